/*
 * The download/upgrade tab's content: one row per tool being downloaded or upgraded, with its task
 * text, a progress bar and the current step.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.View
{
    internal class DownOrUpgradeToolView : XtraUserControl, Renrafen.ToolBox.IView.IDownOrUpgradeToolView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// Maps each tool code to its row group; the row's child controls are, in order, task
        /// label, progress bar and step label, and SetDownOrUpgradeProgress relies on that order by
        /// index.
        /// </summary>
        private Dictionary<string, GroupControl> _rows = new Dictionary<string, GroupControl>();

        public DownOrUpgradeToolView()
        {
            this.AutoScroll = true;
        }

        public IDownOrUpgradeToolPresenter Presenter { get; set; }

        public UserControl ToUserControl()
        {
            return this;
        }

        public void AddDownOrUpgradeProgressBar(string toolCode, string toolName, string taskInfo)
        {
            GroupControl row = new GroupControl();
            row.Text = toolName;
            row.Dock = DockStyle.Top;
            row.Height = 80;
            LabelControl lblTaskInfo = new LabelControl();
            lblTaskInfo.Text = taskInfo;
            lblTaskInfo.Location = new Point(10, 22);
            ProgressBarControl pb = new ProgressBarControl();
            pb.Location = new Point(10, 40);
            pb.Size = new Size(400, 16);
            LabelControl lblProgress = new LabelControl();
            lblProgress.Location = new Point(10, 60);
            row.Controls.AddRange(new Control[] { lblTaskInfo, pb, lblProgress });
            // A repeated tool code overwrites the map entry while the earlier row remains among
            // the view's controls.
            _rows[toolCode] = row;
            this.Controls.Add(row);
        }

        public void RemoveAllProgressBar()
        {
            // Iterates over a copy of the keys because RemoveProgressBar removes entries from the
            // dictionary, which would break enumeration of the live key collection.
            foreach (string toolCode in new List<string>(_rows.Keys))
            {
                RemoveProgressBar(toolCode);
            }
        }

        public void RemoveProgressBar(string toolCode)
        {
            // An unknown tool code leaves both the map and the controls unchanged.
            if (_rows.ContainsKey(toolCode))
            {
                this.Controls.Remove(_rows[toolCode]);
                _rows.Remove(toolCode);
            }
        }

        public void SetDownOrUpgradeProgress(string toolCode, int maxValue, int curValue, string curProgressInfo, string taskInfo)
        {
            // Updates for unknown or already removed tool codes are ignored.
            if (!_rows.ContainsKey(toolCode))
            {
                return;
            }
            GroupControl row = _rows[toolCode];
            ProgressBarControl pb = (ProgressBarControl)row.Controls[1];
            row.Controls[0].Text = taskInfo;
            pb.Properties.Maximum = maxValue;
            // Clamped so a current value above the maximum, e.g. 120 of 100, shows a full bar at
            // 100.
            pb.Position = System.Math.Min(curValue, maxValue);
            row.Controls[2].Text = curProgressInfo;
        }
    }
}
