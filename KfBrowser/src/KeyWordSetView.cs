/*
 * Modal dialog that checks a keyword and a reply, saves them at once as an enabled rule for the
 * account in _userId, and exposes the saved entity through AutoReply. Setting DialogResult to OK
 * or Cancel closes the dialog.
 */
namespace KfBrowser
{
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 新增一条关键词回复：确定时保存，AutoReply 为保存的回复
    /// </summary>
    public class KeyWordSetView : XtraForm
    {
        /// <summary>
        /// Set by the caller before the dialog is shown; copied into the new rule's UserId.
        /// </summary>
        public string _userId;
        private Dao _dao = new Dao();
        private Label label1;
        private Label label2;
        private TextBox txtKeyWord;
        private TextBox txtMessage;
        private SimpleButton btOk;
        private SimpleButton btCancel;

        public KeyWordSetView()
        {
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        public AutoReplyEntity AutoReply { get; private set; }

        private void btOk_Click(object sender, EventArgs e)
        {
            // Both fields must be non-blank after trimming; if either is blank the dialog stays
            // open and nothing is saved.
            if (this.txtKeyWord.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请输入关键词", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (this.txtMessage.Text.Trim().Length == 0)
            {
                XtraMessageBox.Show("请输入回复内容", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            AutoReplyEntity entity = new AutoReplyEntity();
            // The keyword text may hold several comma-separated keywords, which HasKeyWord in the
            // browser tab splits when it matches messages.
            entity.KeyWord = this.txtKeyWord.Text.Trim();
            entity.Message = this.txtMessage.Text.Trim();
            entity.UserId = this._userId;
            entity.IsUse = true;
            this._dao.AddAutoReply(entity);
            // Set only after the insert, so AutoReply stays null when the dialog is cancelled.
            this.AutoReply = entity;
            base.DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtKeyWord = new TextBox();
            this.txtMessage = new TextBox();
            this.btOk = new SimpleButton();
            this.btCancel = new SimpleButton();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "关键词：";
            this.txtKeyWord.Location = new Point(80, 12);
            this.txtKeyWord.Name = "txtKeyWord";
            this.txtKeyWord.Size = new Size(300, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 45);
            this.label2.Name = "label2";
            this.label2.Text = "回复内容：";
            this.txtMessage.Location = new Point(80, 42);
            this.txtMessage.Multiline = true;
            this.txtMessage.Name = "txtMessage";
            this.txtMessage.Size = new Size(300, 80);
            this.btOk.Location = new Point(200, 135);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(80, 23);
            this.btOk.Text = "确定";
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btCancel.Location = new Point(300, 135);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(80, 23);
            this.btCancel.Text = "取消";
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            base.ClientSize = new Size(400, 170);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.txtKeyWord);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtMessage);
            base.Controls.Add(this.btOk);
            base.Controls.Add(this.btCancel);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "KeyWordSetView";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新增关键词";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
