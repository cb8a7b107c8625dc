/*
 * Changes the login password: the old password and the new one twice go to the presenter, whose
 * message is shown when the change is refused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.IPresenter;

namespace Renrafen.ToolBox.Business.View
{
    /// <summary>
    /// The Presenter must be set before the user can press Save, since btnSave_Click calls it
    /// directly.
    /// </summary>
    class PwdView : XtraForm
    {
        private TextBox txtOldPwd;
        private TextBox txtNewPwd1;
        private TextBox txtNewPwd2;

        public PwdView()
        {
            this.Text = "更改密码";
            this.ClientSize = new Size(300, 160);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Icon = Renrafen.ToolBox.Tool.ToolServer.ToolBoxIcon;
            txtOldPwd = AddPwdRow("旧密码：", 20);
            txtNewPwd1 = AddPwdRow("新密码：", 50);
            txtNewPwd2 = AddPwdRow("确认密码：", 80);
            SimpleButton btnSave = new SimpleButton();
            btnSave.Text = "保存";
            btnSave.Location = new Point(110, 120);
            btnSave.Click += new EventHandler(btnSave_Click);
            this.Controls.Add(btnSave);
            // AcceptButton lets Enter in any password box trigger Save.
            this.AcceptButton = btnSave;
        }

        public IPwdPresenter Presenter { get; set; }

        /// <summary>
        /// Each row puts a label 3 px below the box's top so the texts line up. Rows sit 30 px
        /// apart, and the asterisk PasswordChar hides what is typed.
        /// </summary>
        private TextBox AddPwdRow(string caption, int top)
        {
            LabelControl label = new LabelControl();
            label.Text = caption;
            label.Location = new Point(20, top + 3);
            TextBox textBox = new TextBox();
            textBox.PasswordChar = '*';
            textBox.Location = new Point(100, top);
            textBox.Size = new Size(170, 21);
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            return textBox;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string msg = null;
            // On refusal the form stays open with the entries kept, and the presenter's msg is
            // shown.
            if (this.Presenter.OnSave(txtOldPwd.Text, txtNewPwd1.Text, txtNewPwd2.Text, out msg))
            {
                XtraMessageBox.Show("密码已更改");
                this.Close();
            }
            else
            {
                XtraMessageBox.Show(msg);
            }
        }
    }
}
