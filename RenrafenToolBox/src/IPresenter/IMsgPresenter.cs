/*
 * Message presenter: Start opens by id, and the handlers read or delete messages or hide the view.
 * ViewHided is an EventHandler event for subscribers.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IPresenter
{
    interface IMsgPresenter : IPresenterBase
    {
        void Start(string id);

        void OnReadMsg(Sys_msg msg);

        void OnDelMsg(IList<Sys_msg> msgList);

        void OnViewHide();
        
        event EventHandler  ViewHided;

    }
}
