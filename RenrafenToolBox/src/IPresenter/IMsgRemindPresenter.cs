/*
 * Public presenter that shows a batch of messages, marks one as read, and opens a message's detail
 * by id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    public interface IMsgRemindPresenter : IPresenterBase
    {
        void ShowMsg(IList<Sys_msg> msgList);

        void OnReadMsg(Sys_msg msg);

        void OnViewMsgDetail(string id);
    }
}
