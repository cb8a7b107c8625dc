/*
 * Shows message titles in one list, latest messages first and then history, with the selected
 * message's title and content beside them. Selecting a message reports it as read. The delete
 * button passes every selected message to the presenter and removes them from the list. ShowView
 * refills the list, preselects the message with the given id, and opens the window modally only
 * when it is not already showing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 消息：最新消息和历史消息，选中即读，可删除
    /// </summary>
    class MsgView : XtraForm, Renrafen.ToolBox.IView.IMsgView
    {
        private ListBox _lstMsg = new ListBox();
        private TextBox _txtContent = new TextBox();

        public MsgView()
        {
            this.Text = "消息";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(520, 360);
            _lstMsg.SetBounds(5, 5, 200, 320);
            // With several items selected, SelectedItem is the first of them, so the text box
            // shows that one.
            _lstMsg.SelectionMode = SelectionMode.MultiExtended;
            _lstMsg.FormattingEnabled = true;
            _lstMsg.SelectedIndexChanged += delegate
            {
                MsgViewEntity msg = _lstMsg.SelectedItem as MsgViewEntity;
                // SelectedItem is null when the selection is cleared, for example by ClearSelected
                // during delete. Nothing is then shown or reported as read.
                if (msg == null)
                    return;
                _txtContent.Text = msg.Msg.Title + "\r\n\r\n" + msg.Msg.Content;
                Presenter.OnReadMsg(msg.Msg);
            };
            // Format shows each entry by its title instead of by the entity's ToString.
            _lstMsg.Format += delegate(object sender, ListControlConvertEventArgs e) { e.Value = ((MsgViewEntity)e.ListItem).Msg.Title; };
            _txtContent.SetBounds(210, 5, 305, 320);
            _txtContent.Multiline = true;
            _txtContent.ReadOnly = true;
            SimpleButton btnDel = new SimpleButton();
            btnDel.Text = "删除";
            btnDel.SetBounds(5, 330, 75, 25);
            btnDel.Click += delegate
            {
                // The selected items are copied before the list changes, because removing items
                // alters SelectedItems while it is being looped over.
                List<MsgViewEntity> selected = new List<MsgViewEntity>();
                List<Sys_msg> msgList = new List<Sys_msg>();
                foreach (MsgViewEntity msg in _lstMsg.SelectedItems)
                {
                    selected.Add(msg);
                    msgList.Add(msg.Msg);
                }
                Presenter.OnDelMsg(msgList);
                // Clearing the selection first fires SelectedIndexChanged with no item, which
                // returns early, so removed messages are not reported as read.
                _lstMsg.ClearSelected();
                foreach (MsgViewEntity msg in selected)
                    _lstMsg.Items.Remove(msg);
                _txtContent.Text = "";
            };
            this.Controls.AddRange(new Control[] { _lstMsg, _txtContent, btnDel });
            // The presenter is told when the window closes, whichever way it is closed.
            this.FormClosed += delegate { Presenter.OnViewHide(); };
        }

        public IMsgPresenter Presenter { get; set; }

        public void ShowView(IList<MsgViewEntity> latestMsgList, IList<MsgViewEntity> historyMsgList, string id)
        {
            _lstMsg.Items.Clear();
            _txtContent.Text = "";
            foreach (MsgViewEntity msg in latestMsgList)
                _lstMsg.Items.Add(msg);
            foreach (MsgViewEntity msg in historyMsgList)
                _lstMsg.Items.Add(msg);
            // The loop does not stop at the first match. Each match sets the selection, which
            // fires SelectedIndexChanged and so reports that message as read. If no id matches,
            // nothing is selected and the content stays empty.
            for (int i = 0; i < _lstMsg.Items.Count; i++)
            {
                if (((MsgViewEntity)_lstMsg.Items[i]).Msg.Id.ToString() == id)
                    _lstMsg.SelectedIndex = i;
            }
            // A second call while the window is open only refreshes the list. ShowDialog blocks
            // until the window closes.
            if (!this.Visible)
                this.ShowDialog();
        }
    }
}
