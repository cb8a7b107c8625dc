namespace Renrafen.ToolBox.View
{
    partial class ExitAppView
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
            this.rdoSelectOpe = new DevExpress.XtraEditors.RadioGroup();
            this.chkNoRemind = new DevExpress.XtraEditors.CheckEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 16);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Text = "关闭多多管家时";
            // 
            // rdoSelectOpe
            // 
            this.rdoSelectOpe.Location = new System.Drawing.Point(28, 38);
            this.rdoSelectOpe.Name = "rdoSelectOpe";
            this.rdoSelectOpe.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "退出多多管家"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "最小化到系统托盘")});
            this.rdoSelectOpe.Size = new System.Drawing.Size(217, 52);
            // 
            // chkNoRemind
            // 
            this.chkNoRemind.Location = new System.Drawing.Point(18, 96);
            this.chkNoRemind.Name = "chkNoRemind";
            this.chkNoRemind.Properties.Caption = "下次不再提示";
            this.chkNoRemind.Size = new System.Drawing.Size(120, 19);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(90, 126);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(180, 126);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            // 
            // ExitAppView
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 165);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.rdoSelectOpe);
            this.Controls.Add(this.chkNoRemind);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExitAppView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "退出提示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblInfo;
        private DevExpress.XtraEditors.RadioGroup rdoSelectOpe;
        private DevExpress.XtraEditors.CheckEdit chkNoRemind;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}
