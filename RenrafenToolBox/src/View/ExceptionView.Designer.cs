namespace Renrafen.ToolBox.View
{
    partial class ExceptionView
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
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblFeedBack = new DevExpress.XtraEditors.LabelControl();
            this.txtFeedBack = new System.Windows.Forms.TextBox();
            this.chkSendErrMsg = new DevExpress.XtraEditors.CheckEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(20, 16);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "多多管家运行时出现错误，您可以继续使用：";
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(20, 40);
            this.lblMessage.Name = "lblMessage";
            // 
            // lblFeedBack
            // 
            this.lblFeedBack.Location = new System.Drawing.Point(20, 70);
            this.lblFeedBack.Name = "lblFeedBack";
            this.lblFeedBack.Text = "出错时您在做什么（可不填）：";
            // 
            // txtFeedBack
            // 
            this.txtFeedBack.Location = new System.Drawing.Point(20, 92);
            this.txtFeedBack.Multiline = true;
            this.txtFeedBack.Name = "txtFeedBack";
            this.txtFeedBack.Size = new System.Drawing.Size(380, 60);
            // 
            // chkSendErrMsg
            // 
            this.chkSendErrMsg.Checked = true;
            this.chkSendErrMsg.Location = new System.Drawing.Point(18, 162);
            this.chkSendErrMsg.Name = "chkSendErrMsg";
            this.chkSendErrMsg.Properties.Caption = "发送错误报告";
            this.chkSendErrMsg.Size = new System.Drawing.Size(120, 19);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(325, 160);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ExceptionView
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 198);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblFeedBack);
            this.Controls.Add(this.txtFeedBack);
            this.Controls.Add(this.chkSendErrMsg);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExceptionView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "错误提示";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.LabelControl lblMessage;
        private DevExpress.XtraEditors.LabelControl lblFeedBack;
        private System.Windows.Forms.TextBox txtFeedBack;
        private DevExpress.XtraEditors.CheckEdit chkSendErrMsg;
        private DevExpress.XtraEditors.SimpleButton btnOk;
    }
}
