/*
 * Shows the progress of the system base-data update: the overall progress, the current item and
 * its progress. The update can be left to run in the background.
 */
using System;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    internal partial class SysBaseDataView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.ISysBaseDataView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// The layout comes from InitializeComponent; only the shared toolbox icon is set here.
        /// </summary>
        public SysBaseDataView()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        #region ISysBaseDataView 成员

        public ISysBaseDataPresenter Presenter { get; set; }

        /// <summary>
        /// The label is set before ShowDialog because ShowDialog does not return until the form is
        /// closed, for example through CloseView.
        /// </summary>
        public void InitialAndShowUseDialog(string taskInfo)
        {
            lblTaskInfo.Text = taskInfo;
            this.ShowDialog();
        }

        public void SetCurProgressInfo(string curProgressInfo, int maxValueForMainBar, int curValueForMainBar,
            int maxValueForCurTaskInfo, int curValueForCurTaskInfo, string taskInfo)
        {
            lblTaskInfo.Text = taskInfo;
            lblCurProgressInfo.Text = curProgressInfo;
            // Maximum is set before Position so the clamp matches the new range; Math.Min turns a
            // current value above the maximum into a full bar, so 12 of 10 shows 10.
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

        private void btnBackground_Click(object sender, EventArgs e)
        {
            // Only passes the request to the presenter; the form does not close itself here.
            this.Presenter.OnUpdateBackground();
        }
    }
}
