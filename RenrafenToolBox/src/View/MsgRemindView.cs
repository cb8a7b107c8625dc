/*
 * Pops up a small, always-on-top window at the bottom right of the primary screen that lists the
 * titles of new messages. Clicking a title hides the window and passes that message's id to the
 * presenter. ShowMsg may be called from any thread: it rebuilds the list each time and shows the
 * window without blocking.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 新消息提醒：列出新到的消息，点击查看详情
    /// </summary>
    class MsgRemindView : XtraForm, Renrafen.ToolBox.IView.IMsgRemindView
    {
        private FlowLayoutPanel _panel = new FlowLayoutPanel();

        public MsgRemindView()
        {
            this.Text = "新消息";
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ClientSize = new Size(260, 150);
            _panel.Dock = DockStyle.Fill;
            _panel.FlowDirection = FlowDirection.TopDown;
            this.Controls.Add(_panel);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Width and Height already include the border here, because ClientSize was set first.
            // For example, a working area whose right edge is 1920 and a width of 276 give a left
            // edge of 1644.
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
        }

        public IMsgRemindPresenter Presenter { get; set; }

        public void ShowMsg(IList<Sys_msg> msgList)
        {
            if (this.InvokeRequired)
            {
                // Calls from another thread are re-run on the window's own thread through Invoke,
                // which waits until the list is rebuilt.
                this.Invoke(new MethodInvoker(delegate { ShowMsg(msgList); }));
                return;
            }
            // The old links are copied out and disposed, because Controls.Clear alone does not
            // dispose them.
            Control[] oldControls = new Control[_panel.Controls.Count];
            _panel.Controls.CopyTo(oldControls, 0);
            _panel.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            foreach (Sys_msg msg in msgList)
            {
                LinkLabel lnk = new LinkLabel();
                lnk.AutoSize = true;
                lnk.Text = msg.Title;
                // Each link's closure gets its own copy of the message.
                Sys_msg m = msg;
                lnk.LinkClicked += delegate
                {
                    // The window is hidden rather than closed, so the next ShowMsg can show it
                    // again.
                    this.Hide();
                    Presenter.OnViewMsgDetail(m.Id.ToString());
                };
                _panel.Controls.Add(lnk);
            }
            this.Show();
        }
    }
}
