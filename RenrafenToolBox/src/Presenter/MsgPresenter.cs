/*
 * Fills the message view with the latest and historical messages from the message service. The
 * view's actions are passed back: read and delete go to the service, and a hide is raised again as
 * the ViewHided event for any subscribers.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Presenter
{
    class MsgPresenter : IMsgPresenter
    {       
        private IMsgService _msgService = null;
        private IMsgView _msgView = null;
        public MsgPresenter(IMsgService msgService, IMsgView msgView)
        {
            _msgService = msgService;
            _msgView = msgView;
            _msgView.Presenter = this;
        }

        public void Start(string id)
        {
            IList<MsgViewEntity> list1 = _msgService.GetLatestMsg();
            IList<MsgViewEntity> list2 = _msgService.GetHistotyMsg();
            // Both lists are fetched before the view is shown, and id is passed through unchanged
            // for the view to use.
            _msgView.ShowView(list1,list2,id);
        }

        public void OnReadMsg(Sys_msg msg)
        {
            _msgService.SetMsgRead(msg);
        }


        public void OnDelMsg(IList<Sys_msg> msgList)
        {
            _msgService.DelMsgs(msgList);
        }
        public event EventHandler ViewHided;
        public void OnViewHide()
        {
            // Checking for subscribers first avoids calling a null delegate when nobody is
            // listening.
            if (ViewHided != null)
            {
                this.ViewHided(this, new EventArgs());
            }
        }
    }
}
