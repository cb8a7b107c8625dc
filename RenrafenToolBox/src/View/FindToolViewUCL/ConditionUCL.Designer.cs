namespace Renrafen.ToolBox.View.FindToolViewUCL
{
    partial class ConditionUCL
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

        private void InitializeComponent()
        {
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.picClose = new DevExpress.XtraEditors.PictureEdit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblName.Location = new System.Drawing.Point(5, 5);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(31, 14);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "label1";
            // 
            // picClose
            // 
            this.picClose.EditValue = Renrafen.ToolBox.Business.Properties.Resources.浏览器_关闭1;
            this.picClose.Location = new System.Drawing.Point(82, 3);
            this.picClose.Name = "picClose";
            this.picClose.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Properties.Appearance.Options.UseBackColor = true;
            this.picClose.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picClose.Properties.ShowMenu = false;
            this.picClose.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.picClose.Size = new System.Drawing.Size(16, 16);
            this.picClose.TabIndex = 1;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // ConditionUCL
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.lblName);
            this.Name = "ConditionUCL";
            this.Size = new System.Drawing.Size(102, 21);
            ((System.ComponentModel.ISupportInitialize)(this.picClose.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.PictureEdit picClose;
    }
}
