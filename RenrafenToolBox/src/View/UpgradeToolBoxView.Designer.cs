namespace Renrafen.ToolBox.View
{
    partial class UpgradeToolBoxView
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
            this.lblInfo = new DevExpress.XtraEditors.LabelControl();
            this.btnUpgrade = new DevExpress.XtraEditors.SimpleButton();
            this.btnLater = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(24, 24);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "检测到多多管家有新版本，是否现在升级？";
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUpgrade.Location = new System.Drawing.Point(80, 64);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(75, 23);
            this.btnUpgrade.Text = "立即升级";
            // 
            // btnLater
            // 
            this.btnLater.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnLater.Location = new System.Drawing.Point(180, 64);
            this.btnLater.Name = "btnLater";
            this.btnLater.Size = new System.Drawing.Size(75, 23);
            this.btnLater.Text = "以后再说";
            // 
            // UpgradeToolBoxView
            // 
            this.AcceptButton = this.btnUpgrade;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnLater;
            this.ClientSize = new System.Drawing.Size(330, 105);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.btnLater);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeToolBoxView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "升级提示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.SimpleButton btnUpgrade;
        private DevExpress.XtraEditors.SimpleButton btnLater;
    }
}
