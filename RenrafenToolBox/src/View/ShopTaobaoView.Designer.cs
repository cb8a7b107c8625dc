namespace Renrafen.ToolBox.View
{
    partial class ShopTaobaoView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopTaobaoView));
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txbCode = new System.Windows.Forms.TextBox();
            this.renrafenLabel3 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.renrafenLabel1 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblAuthCodeInfo = new System.Windows.Forms.Label();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.renrafenLabel2 = new Renrafen.ToolBox.Controls.RenrafenLabel();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupBox1.Controls.Add(this.pictureBox1);
            this.groupBox1.Controls.Add(this.txbCode);
            this.groupBox1.Controls.Add(this.renrafenLabel3);
            this.groupBox1.Controls.Add(this.renrafenLabel1);
            this.groupBox1.Controls.Add(this.txtUserName);
            this.groupBox1.Controls.Add(this.txtPassword);
            this.groupBox1.Controls.Add(this.lblAuthCodeInfo);
            this.groupBox1.Controls.Add(this.pictureEdit1);
            this.groupBox1.Controls.Add(this.renrafenLabel2);
            this.groupBox1.Location = new System.Drawing.Point(2, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(352, 161);
            this.groupBox1.TabIndex = 11;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(227, 111);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 47;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // txbCode
            // 
            this.txbCode.Location = new System.Drawing.Point(99, 118);
            this.txbCode.Name = "txbCode";
            this.txbCode.Size = new System.Drawing.Size(122, 21);
            this.txbCode.TabIndex = 46;
            // 
            // renrafenLabel3
            // 
            this.renrafenLabel3.AutoSize = true;
            this.renrafenLabel3.Location = new System.Drawing.Point(20, 121);
            this.renrafenLabel3.Name = "renrafenLabel3";
            this.renrafenLabel3.ShowSuffix = true;
            this.renrafenLabel3.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel3.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel3.SuffixText = "*";
            this.renrafenLabel3.TabIndex = 45;
            this.renrafenLabel3.Text = "输入验证码*";
            // 
            // renrafenLabel1
            // 
            this.renrafenLabel1.AutoSize = true;
            this.renrafenLabel1.Location = new System.Drawing.Point(20, 35);
            this.renrafenLabel1.Name = "renrafenLabel1";
            this.renrafenLabel1.ShowSuffix = true;
            this.renrafenLabel1.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel1.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel1.SuffixText = "*";
            this.renrafenLabel1.TabIndex = 44;
            this.renrafenLabel1.Text = "拼多多帐号*";
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(99, 32);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(215, 21);
            this.txtUserName.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(99, 78);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(215, 21);
            this.txtPassword.TabIndex = 2;
            // 
            // lblAuthCodeInfo
            // 
            this.lblAuthCodeInfo.AutoSize = true;
            this.lblAuthCodeInfo.ForeColor = System.Drawing.Color.Black;
            this.lblAuthCodeInfo.Location = new System.Drawing.Point(86, 204);
            this.lblAuthCodeInfo.Name = "lblAuthCodeInfo";
            this.lblAuthCodeInfo.Size = new System.Drawing.Size(0, 14);
            this.lblAuthCodeInfo.TabIndex = 41;
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureEdit1.Location = new System.Drawing.Point(0, 160);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Size = new System.Drawing.Size(352, 1);
            this.pictureEdit1.TabIndex = 17;
            // 
            // renrafenLabel2
            // 
            this.renrafenLabel2.AutoSize = true;
            this.renrafenLabel2.Location = new System.Drawing.Point(20, 81);
            this.renrafenLabel2.Name = "renrafenLabel2";
            this.renrafenLabel2.ShowSuffix = true;
            this.renrafenLabel2.Size = new System.Drawing.Size(74, 14);
            this.renrafenLabel2.SuffixColor = System.Drawing.Color.Red;
            this.renrafenLabel2.SuffixText = "*";
            this.renrafenLabel2.TabIndex = 2;
            this.renrafenLabel2.Text = "拼多多密码*";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(193, 168);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(279, 167);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ShopTaobaoView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 195);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShopTaobaoView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "拼多多店铺配置";
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel2;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.SimpleButton btnSave;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private System.Windows.Forms.Label lblAuthCodeInfo;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel1;
        private System.Windows.Forms.TextBox txbCode;
        private Renrafen.ToolBox.Controls.RenrafenLabel renrafenLabel3;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
