namespace Renrafen.ToolBox.Business.View
{
    partial class SelectStartupFileView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectStartupFileView));
            this.lblHasSetup = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectStartupFile = new DevExpress.XtraEditors.SimpleButton();
            this.lblNotSetup = new DevExpress.XtraEditors.LabelControl();
            this.btnSetupOnline = new DevExpress.XtraEditors.SimpleButton();
            this.lblTips = new DevExpress.XtraEditors.LabelControl();
            this.picNoSetup = new System.Windows.Forms.PictureBox();
            this.picHasSetup = new System.Windows.Forms.PictureBox();
            this.txtStartupFile = new System.Windows.Forms.TextBox();
            this.lblStartupFile = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picNoSetup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHasSetup)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHasSetup
            // 
            this.lblHasSetup.Location = new System.Drawing.Point(52, 39);
            this.lblHasSetup.Name = "lblHasSetup";
            this.lblHasSetup.Size = new System.Drawing.Size(144, 14);
            this.lblHasSetup.TabIndex = 1;
            this.lblHasSetup.Text = "已安装过甩手，请单击";
            // 
            // btnSelectStartupFile
            // 
            this.btnSelectStartupFile.Location = new System.Drawing.Point(202, 32);
            this.btnSelectStartupFile.Name = "btnSelectStartupFile";
            this.btnSelectStartupFile.Size = new System.Drawing.Size(84, 27);
            this.btnSelectStartupFile.TabIndex = 5;
            this.btnSelectStartupFile.Text = "选择启动文件";
            this.btnSelectStartupFile.Click += new System.EventHandler(this.btnSelectStartupFile_Click);
            // 
            // lblNotSetup
            // 
            this.lblNotSetup.Location = new System.Drawing.Point(52, 120);
            this.lblNotSetup.Name = "lblNotSetup";
            this.lblNotSetup.Size = new System.Drawing.Size(144, 14);
            this.lblNotSetup.TabIndex = 6;
            this.lblNotSetup.Text = "未安装过甩手，请单击";
            // 
            // btnSetupOnline
            // 
            this.btnSetupOnline.Location = new System.Drawing.Point(202, 115);
            this.btnSetupOnline.Name = "btnSetupOnline";
            this.btnSetupOnline.Size = new System.Drawing.Size(84, 25);
            this.btnSetupOnline.TabIndex = 7;
            this.btnSetupOnline.Text = "在线安装";
            this.btnSetupOnline.Click += new System.EventHandler(this.btnSetupOnline_Click);
            // 
            // lblTips
            // 
            this.lblTips.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblTips.Appearance.Options.UseForeColor = true;
            this.lblTips.Location = new System.Drawing.Point(52, 65);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(258, 14);
            this.lblTips.TabIndex = 8;
            this.lblTips.Text = "注：请选择安装目录下的文件NetShopClient.exe";
            // 
            // picNoSetup
            // 
            this.picNoSetup.Image = global::Renrafen.ToolBox.Business.Properties.Resources.未安装;
            this.picNoSetup.Location = new System.Drawing.Point(14, 110);
            this.picNoSetup.Name = "picNoSetup";
            this.picNoSetup.Size = new System.Drawing.Size(32, 32);
            this.picNoSetup.TabIndex = 10;
            this.picNoSetup.TabStop = false;
            // 
            // picHasSetup
            // 
            this.picHasSetup.Image = global::Renrafen.ToolBox.Business.Properties.Resources.已安装;
            this.picHasSetup.Location = new System.Drawing.Point(14, 32);
            this.picHasSetup.Name = "picHasSetup";
            this.picHasSetup.Size = new System.Drawing.Size(32, 32);
            this.picHasSetup.TabIndex = 9;
            this.picHasSetup.TabStop = false;
            // 
            // txtStartupFile
            // 
            this.txtStartupFile.Location = new System.Drawing.Point(14, 120);
            this.txtStartupFile.Multiline = true;
            this.txtStartupFile.Name = "txtStartupFile";
            this.txtStartupFile.ReadOnly = true;
            this.txtStartupFile.Size = new System.Drawing.Size(298, 61);
            this.txtStartupFile.TabIndex = 11;
            this.txtStartupFile.Visible = false;
            // 
            // lblStartupFile
            // 
            this.lblStartupFile.AutoSize = true;
            this.lblStartupFile.Location = new System.Drawing.Point(12, 103);
            this.lblStartupFile.Name = "lblStartupFile";
            this.lblStartupFile.Size = new System.Drawing.Size(79, 14);
            this.lblStartupFile.TabIndex = 12;
            this.lblStartupFile.Text = "当前安装路径";
            this.lblStartupFile.Visible = false;
            // 
            // SelectStartupFileView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 196);
            this.Controls.Add(this.lblStartupFile);
            this.Controls.Add(this.txtStartupFile);
            this.Controls.Add(this.picNoSetup);
            this.Controls.Add(this.picHasSetup);
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.btnSetupOnline);
            this.Controls.Add(this.lblNotSetup);
            this.Controls.Add(this.btnSelectStartupFile);
            this.Controls.Add(this.lblHasSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectStartupFileView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "甩手安装提示";
            this.Load += new System.EventHandler(this.SelectStartupFileView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picNoSetup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHasSetup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblHasSetup;
        private DevExpress.XtraEditors.SimpleButton btnSelectStartupFile;
        private DevExpress.XtraEditors.LabelControl lblNotSetup;
        private DevExpress.XtraEditors.SimpleButton btnSetupOnline;
        private DevExpress.XtraEditors.LabelControl lblTips;
        private System.Windows.Forms.PictureBox picHasSetup;
        private System.Windows.Forms.PictureBox picNoSetup;
        private System.Windows.Forms.TextBox txtStartupFile;
        private System.Windows.Forms.Label lblStartupFile;
    }
}
