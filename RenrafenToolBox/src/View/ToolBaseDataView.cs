/*
 * Shows the progress of a tool's base-data update: the task, the overall progress, the current item
 * and its progress.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// A progress dialog built in code with the same members as SysBaseDataView but without a
    /// background button. It keeps the default control box, so the user can also close it from the
    /// title bar.
    /// </summary>
    internal class ToolBaseDataView : XtraForm, Renrafen.ToolBox.IView.IToolBaseDataView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// Created with the form and positioned once in the constructor; later calls only change
        /// their text and values.
        /// </summary>
        private LabelControl lblTaskInfo = new LabelControl();
        private LabelControl lblCurProgressInfo = new LabelControl();
        private ProgressBarControl pbMain = new ProgressBarControl();
        private ProgressBarControl pbCurTask = new ProgressBarControl();

        public ToolBaseDataView()
        {
            this.Text = "更新基础数据";
            this.Icon = ToolServer.ToolBoxIcon;
            this.ClientSize = new Size(420, 120);
            this.StartPosition = FormStartPosition.CenterScreen;
            // From top to bottom: task label, overall bar, current-item label and current-item
            // bar. All sit at x = 10, and the 400 px bars fit inside the 420 px client width.
            lblTaskInfo.Location = new Point(10, 10);
            pbMain.SetBounds(10, 32, 400, 16);
            lblCurProgressInfo.Location = new Point(10, 58);
            pbCurTask.SetBounds(10, 80, 400, 16);
            this.Controls.AddRange(new Control[] { lblTaskInfo, pbMain, lblCurProgressInfo, pbCurTask });
        }

        #region IToolBaseDataView 成员

        public IToolBaseDataPresenter Presenter { get; set; }

        public void InitialAndShowUseDialog(string taskInfo)
        {
            // Set before ShowDialog, which blocks the caller until CloseView or the close box ends
            // the dialog.
            lblTaskInfo.Text = taskInfo;
            this.ShowDialog();
        }

        public void SetCurProgressInfo(string curProgressInfo, int maxValueForMainBar, int curValueForMainBar,
            int maxValueForCurTaskInfo, int curValueForCurTaskInfo, string taskInfo)
        {
            lblTaskInfo.Text = taskInfo;
            lblCurProgressInfo.Text = curProgressInfo;
            // Each Maximum is set before its Position, and Math.Min clamps to it: a current value
            // of 150 with a maximum of 100 shows a full bar instead of running past the range.
            pbMain.Properties.Maximum = maxValueForMainBar;
            pbMain.Position = Math.Min(curValueForMainBar, maxValueForMainBar);
            pbCurTask.Properties.Maximum = maxValueForCurTaskInfo;
            pbCurTask.Position = Math.Min(curValueForCurTaskInfo, maxValueForCurTaskInfo);
        }

        public void CloseView()
        {
            this.Close();
        }

        #endregion
    }
}
