namespace Renrafen.ToolBox.View
{
    partial class SysBaseDataView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTaskInfo = new DevExpress.XtraEditors.LabelControl();
            this.pbMain = new DevExpress.XtraEditors.ProgressBarControl();
            this.lblCurProgressInfo = new DevExpress.XtraEditors.LabelControl();
            this.pbCurTask = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnBackground = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTaskInfo
            // 
            this.lblTaskInfo.Location = new System.Drawing.Point(20, 18);
            this.lblTaskInfo.Name = "lblTaskInfo";
            // 
            // pbMain
            // 
            this.pbMain.Location = new System.Drawing.Point(20, 42);
            this.pbMain.Name = "pbMain";
            this.pbMain.Size = new System.Drawing.Size(380, 18);
            // 
            // lblCurProgressInfo
            // 
            this.lblCurProgressInfo.Location = new System.Drawing.Point(20, 72);
            this.lblCurProgressInfo.Name = "lblCurProgressInfo";
            // 
            // pbCurTask
            // 
            this.pbCurTask.Location = new System.Drawing.Point(20, 96);
            this.pbCurTask.Name = "pbCurTask";
            this.pbCurTask.Size = new System.Drawing.Size(380, 18);
            // 
            // btnBackground
            // 
            this.btnBackground.Location = new System.Drawing.Point(300, 128);
            this.btnBackground.Name = "btnBackground";
            this.btnBackground.Size = new System.Drawing.Size(100, 23);
            this.btnBackground.Text = "后台更新";
            this.btnBackground.Click += new System.EventHandler(this.btnBackground_Click);
            // 
            // SysBaseDataView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 165);
            this.ControlBox = false;
            this.Controls.Add(this.lblTaskInfo);
            this.Controls.Add(this.pbMain);
            this.Controls.Add(this.lblCurProgressInfo);
            this.Controls.Add(this.pbCurTask);
            this.Controls.Add(this.btnBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SysBaseDataView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "更新系统基础数据";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblTaskInfo;
        private DevExpress.XtraEditors.ProgressBarControl pbMain;
        private DevExpress.XtraEditors.LabelControl lblCurProgressInfo;
        private DevExpress.XtraEditors.ProgressBarControl pbCurTask;
        private DevExpress.XtraEditors.SimpleButton btnBackground;
    }
}
