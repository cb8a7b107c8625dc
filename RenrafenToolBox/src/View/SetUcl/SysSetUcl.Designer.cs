namespace Renrafen.ToolBox.View.SetUcl
{
    partial class SysSetUcl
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
            this.chkRemind = new DevExpress.XtraEditors.CheckEdit();
            this.chkAlertBack = new DevExpress.XtraEditors.CheckEdit();
            this.cbxInterval = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.rdoSelectOpe = new DevExpress.XtraEditors.RadioGroup();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkAutoLogin = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemind.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertBack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSelectOpe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoLogin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkRemind
            // 
            this.chkRemind.Location = new System.Drawing.Point(35, 43);
            this.chkRemind.Name = "chkRemind";
            this.chkRemind.Properties.Caption = "始终提示用户是否退出";
            this.chkRemind.Size = new System.Drawing.Size(144, 19);
            this.chkRemind.TabIndex = 1;
            // 
            // chkAlertBack
            // 
            this.chkAlertBack.Location = new System.Drawing.Point(35, 65);
            this.chkAlertBack.Name = "chkAlertBack";
            this.chkAlertBack.Properties.Caption = "每隔";
            this.chkAlertBack.Size = new System.Drawing.Size(48, 19);
            this.chkAlertBack.TabIndex = 2;
            this.chkAlertBack.Visible = false;
            // 
            // cbxInterval
            // 
            this.cbxInterval.Location = new System.Drawing.Point(83, 63);
            this.cbxInterval.Name = "cbxInterval";
            this.cbxInterval.Properties.AutoComplete = false;
            this.cbxInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxInterval.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbxInterval.Size = new System.Drawing.Size(42, 21);
            this.cbxInterval.TabIndex = 3;
            this.cbxInterval.Visible = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(131, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "天提示用户备份数据";
            this.label2.Visible = false;
            // 
            // rdoSelectOpe
            // 
            this.rdoSelectOpe.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.rdoSelectOpe.Location = new System.Drawing.Point(28, 124);
            this.rdoSelectOpe.Name = "rdoSelectOpe";
            this.rdoSelectOpe.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdoSelectOpe.Properties.Appearance.Options.UseBackColor = true;
            this.rdoSelectOpe.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdoSelectOpe.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(new decimal(new int[] {
                0,
                0,
                0,
                0}), "退出多多管家")});
            this.rdoSelectOpe.Size = new System.Drawing.Size(217, 60);
            this.rdoSelectOpe.TabIndex = 8;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 108);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(84, 14);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "关闭多多管家后";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 21);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(84, 14);
            this.labelControl2.TabIndex = 10;
            this.labelControl2.Text = "关闭多多管家时";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(12, 203);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(36, 14);
            this.labelControl3.TabIndex = 11;
            this.labelControl3.Text = "登录时";
            this.labelControl3.Visible = false;
            // 
            // chkAutoLogin
            // 
            this.chkAutoLogin.Location = new System.Drawing.Point(35, 229);
            this.chkAutoLogin.Name = "chkAutoLogin";
            this.chkAutoLogin.Properties.Caption = "自动登录";
            this.chkAutoLogin.Size = new System.Drawing.Size(76, 19);
            this.chkAutoLogin.TabIndex = 12;
            this.chkAutoLogin.Visible = false;
            // 
            // SysSetUcl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chkAutoLogin);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.chkRemind);
            this.Controls.Add(this.chkAlertBack);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbxInterval);
            this.Controls.Add(this.rdoSelectOpe);
            this.Controls.Add(this.label2);
            this.Name = "SysSetUcl";
            this.Size = new System.Drawing.Size(260, 285);
            ((System.ComponentModel.ISupportInitialize)(this.chkRemind.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAlertBack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoSelectOpe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAutoLogin.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit chkRemind;
        private DevExpress.XtraEditors.CheckEdit chkAlertBack;
        private DevExpress.XtraEditors.ComboBoxEdit cbxInterval;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.RadioGroup rdoSelectOpe;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkAutoLogin;
    }
}
