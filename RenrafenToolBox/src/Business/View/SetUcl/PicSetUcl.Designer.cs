namespace Renrafen.ToolBox.Business.View.SetUcl
{
    partial class PicSetUcl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.chkKeepHighQuality = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkSaveInOneDirectory = new DevExpress.XtraEditors.CheckEdit();
            this.chkDownloadSeepUp = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepHighQuality.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveInOneDirectory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadSeepUp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkKeepHighQuality
            // 
            this.chkKeepHighQuality.Location = new System.Drawing.Point(10, 44);
            this.chkKeepHighQuality.Name = "chkKeepHighQuality";
            this.chkKeepHighQuality.Properties.Caption = "下载或搬家描述图片时，进行高保真处理";
            this.chkKeepHighQuality.Size = new System.Drawing.Size(250, 19);
            this.chkKeepHighQuality.TabIndex = 12;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(28, 69);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(214, 14);
            this.labelControl1.TabIndex = 13;
            this.labelControl1.Text = "(勾选后，图片会更清晰，同时也会更大)";
            // 
            // chkSaveInOneDirectory
            // 
            this.chkSaveInOneDirectory.Location = new System.Drawing.Point(10, 97);
            this.chkSaveInOneDirectory.Name = "chkSaveInOneDirectory";
            this.chkSaveInOneDirectory.Properties.Caption = "下载描述图片时，图片保存在同一文件夹";
            this.chkSaveInOneDirectory.Size = new System.Drawing.Size(247, 19);
            this.chkSaveInOneDirectory.TabIndex = 14;
            // 
            // chkDownloadSeepUp
            // 
            this.chkDownloadSeepUp.Location = new System.Drawing.Point(10, 137);
            this.chkDownloadSeepUp.Name = "chkDownloadSeepUp";
            this.chkDownloadSeepUp.Properties.Caption = "下载描述图片时，智能加速，防卡死";
            this.chkDownloadSeepUp.Size = new System.Drawing.Size(221, 19);
            this.chkDownloadSeepUp.TabIndex = 16;
            this.chkDownloadSeepUp.Visible = false;
            // 
            // PicSetUcl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDownloadSeepUp);
            this.Controls.Add(this.chkSaveInOneDirectory);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.chkKeepHighQuality);
            this.Name = "PicSetUcl";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Size = new System.Drawing.Size(260, 285);
            ((System.ComponentModel.ISupportInitialize)(this.chkKeepHighQuality.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaveInOneDirectory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDownloadSeepUp.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkKeepHighQuality;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit chkSaveInOneDirectory;
        private DevExpress.XtraEditors.CheckEdit chkDownloadSeepUp;
    }
}
