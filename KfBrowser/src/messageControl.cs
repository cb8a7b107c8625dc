/*
 * Shows one saved keyword rule and lets its owner remove it. The delete button raises DeleteMC
 * with the rule's Id and the control itself, leaving the database delete and the removal from the
 * layout to the handler. autoReply must be set before SetText is called or the delete button is
 * clicked.
 */
namespace KfBrowser
{
    using DevExpress.XtraEditors;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 自动回复设置中的一条关键词回复，可删除
    /// </summary>
    public class messageControl : UserControl
    {
        public delegate void deleteMc(int id, UserControl c);

        public event deleteMc DeleteMC;

        public AutoReplyEntity autoReply;

        private Label lblKeyWord;
        private Label lblMessage;
        private SimpleButton btnDelete;

        public messageControl()
        {
            this.InitializeComponent();
        }

        public void SetText()
        {
            this.lblKeyWord.Text = "关键词：" + this.autoReply.KeyWord;
            this.lblMessage.Text = "回复：" + this.autoReply.Message;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no subscriber, a click does nothing.
            if (this.DeleteMC != null)
            {
                this.DeleteMC(this.autoReply.Id, this);
            }
        }

        private void InitializeComponent()
        {
            this.lblKeyWord = new Label();
            this.lblMessage = new Label();
            this.btnDelete = new SimpleButton();
            base.SuspendLayout();
            this.lblKeyWord.Location = new Point(3, 5);
            this.lblKeyWord.Name = "lblKeyWord";
            this.lblKeyWord.Size = new Size(380, 14);
            this.lblMessage.ForeColor = Color.DimGray;
            this.lblMessage.Location = new Point(3, 24);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(380, 28);
            this.btnDelete.Location = new Point(400, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(60, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            base.Controls.Add(this.lblKeyWord);
            base.Controls.Add(this.lblMessage);
            base.Controls.Add(this.btnDelete);
            base.BorderStyle = BorderStyle.FixedSingle;
            base.Name = "messageControl";
            base.Size = new Size(470, 56);
            base.ResumeLayout(false);
        }
    }
}
