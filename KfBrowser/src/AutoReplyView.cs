/*
 * Dialog that lists one user's auto-reply entries and toggles whether auto-reply is on. InitView
 * loads the entries through Dao and shows each as a messageControl in a top-down flow panel.
 * Adding goes through a modal KeyWordSetView; deleting calls Dao at once and removes the control.
 * OK and Cancel only set DialogResult, and IsChange and IsUse are left as properties for the code
 * that showed the dialog.
 */
namespace KfBrowser
{
    using DevExpress.XtraEditors;
    using Renrafen.ToolBox.Tool;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AutoReplyView : XtraForm
    {
        private SimpleButton btAddKeyWord;
        private SimpleButton btExcel;
        private SimpleButton btOk;
        private IContainer components;
        private Dao _dao = new Dao();
        /// <summary>
        /// Set in InitView and handed to KeyWordSetView, so InitView must run before the add button
        /// is used.
        /// </summary>
        private string _userId;
        private CheckBox chkAutoreply;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label2;

        public AutoReplyView()
        {
            this.InitializeComponent();
            base.Icon = ToolServer.ToolBoxIcon;
        }

        private void AutoReplyView_Load(object sender, EventArgs e)
        {
        }

        private void btAddKeyWord_Click(object sender, EventArgs e)
        {
            KeyWordSetView view = new KeyWordSetView();
            view._userId = this._userId;
            // Only an OK result adds a control, but the view is disposed either way.
            if (view.ShowDialog() == DialogResult.OK)
            {
                messageControl control = new messageControl();
                control.autoReply = view.AutoReply;
                control.SetText();
                control.DeleteMC += new messageControl.deleteMc(this.mc_DeleteMC);
                this.flowLayoutPanel1.Controls.Add(control);
                // IsChange is set here and on delete and never cleared in this form.
                this.IsChange = true;
            }
            view.Dispose();
        }

        private void btExcel_Click(object sender, EventArgs e)
        {
            // Cancel does not undo deletes already sent to Dao.
            base.DialogResult = DialogResult.Cancel;
        }

        private void btOk_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
        }

        private void chkAutoreply_CheckedChanged(object sender, EventArgs e)
        {
            // The notice shows only on user clicks, because InitView detaches this handler while
            // it sets Checked.
            if (this.chkAutoreply.Checked)
            {
                this.IsUse = true;
                XtraMessageBox.Show("注意：开启自动回复后，将根据设置的关键词自动回复买家，聊天信息不进行及时刷新显示；\r\n关闭自动回复后会自动刷新显示聊天信息", "消息提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                this.IsUse = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitView(string userId, bool isUse)
        {
            this._userId = userId;
            var list = this._dao.GetAllAutoReply(userId);
            // A null or empty result just leaves the panel empty.
            if ((list != null) && (list.Count > 0))
            {
                foreach (AutoReplyEntity entity in list)
                {
                    messageControl control = new messageControl();
                    control.autoReply = entity;
                    control.SetText();
                    control.DeleteMC += new messageControl.deleteMc(this.mc_DeleteMC);
                    this.flowLayoutPanel1.Controls.Add(control);
                }
            }
            // Unhooking first keeps the stored state from triggering the notice. IsUse is then set
            // directly, since the handler will not run for this change.
            this.chkAutoreply.CheckedChanged -= new EventHandler(this.chkAutoreply_CheckedChanged);
            this.chkAutoreply.Checked = isUse;
            this.IsUse = isUse;
            this.chkAutoreply.CheckedChanged += new EventHandler(this.chkAutoreply_CheckedChanged);
        }

        private void InitializeComponent()
        {
            this.btOk = new SimpleButton();
            this.btExcel = new SimpleButton();
            this.btAddKeyWord = new SimpleButton();
            this.label2 = new Label();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.chkAutoreply = new CheckBox();
            base.SuspendLayout();
            this.btOk.Anchor = AnchorStyles.Left;
            this.btOk.Location = new Point(0x12a, 0x236);
            this.btOk.Name = "btOk";
            this.btOk.Size = new Size(90, 0x17);
            this.btOk.TabIndex = 0x25;
            this.btOk.Text = "确定";
            this.btOk.Click += new EventHandler(this.btOk_Click);
            this.btExcel.Anchor = AnchorStyles.Left;
            this.btExcel.Location = new Point(0x199, 0x236);
            this.btExcel.Name = "btExcel";
            this.btExcel.Size = new Size(90, 0x17);
            this.btExcel.TabIndex = 0x26;
            this.btExcel.Text = "取消";
            this.btExcel.Click += new EventHandler(this.btExcel_Click);
            this.btAddKeyWord.Anchor = AnchorStyles.Left;
            this.btAddKeyWord.Location = new Point(0xbb, 0x236);
            this.btAddKeyWord.Name = "btAddKeyWord";
            this.btAddKeyWord.Size = new Size(90, 0x17);
            this.btAddKeyWord.TabIndex = 0x27;
            this.btAddKeyWord.Text = "新增关键词";
            this.btAddKeyWord.Click += new EventHandler(this.btAddKeyWord_Click);
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Red;
            this.label2.Location = new Point(3, 0x21);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0xb1, 14);
            this.label2.TabIndex = 0x29;
            this.label2.Text = "多个关键词请用英文逗号隔开(,)";
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new Point(6, 0x32);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(0x1ed, 510);
            this.flowLayoutPanel1.TabIndex = 0x2a;
            this.flowLayoutPanel1.WrapContents = false;
            this.chkAutoreply.AutoSize = true;
            this.chkAutoreply.ForeColor = Color.DarkViolet;
            this.chkAutoreply.Location = new Point(6, 12);
            this.chkAutoreply.Name = "chkAutoreply";
            this.chkAutoreply.Size = new Size(0x176, 0x12);
            this.chkAutoreply.TabIndex = 0x2b;
            this.chkAutoreply.Text = "开启自动回复（开启后，系统会自动根据设置的关键词回复买家）";
            this.chkAutoreply.UseVisualStyleBackColor = true;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1f7, 0x259);
            base.Controls.Add(this.chkAutoreply);
            base.Controls.Add(this.flowLayoutPanel1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.btAddKeyWord);
            base.Controls.Add(this.btExcel);
            base.Controls.Add(this.btOk);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "AutoReplyView";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "自动回复设置";
            base.Load += new EventHandler(this.AutoReplyView_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public bool IsChange { get; set; }

        public bool IsUse { get; set; }

        /// <summary>
        /// Raised by each messageControl's DeleteMC event. The Dao delete happens immediately,
        /// before the dialog is confirmed or cancelled.
        /// </summary>
        private void mc_DeleteMC(int id, UserControl control)
        {
            this._dao.DeleteAutoReply(id);
            this.flowLayoutPanel1.Controls.Remove(control);
            this.IsChange = true;
        }
    }
}
