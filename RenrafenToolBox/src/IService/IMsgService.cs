/*
 * Message service: mark one message read, list the latest or historical messages as view entities,
 * and delete a list of messages.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService
{
    interface IMsgService : IServiceBase
    {
        void SetMsgRead(Sys_msg msg);
       

        IList<MsgViewEntity> GetLatestMsg();
        IList<MsgViewEntity> GetHistotyMsg();


        
        void DelMsgs(IList<Sys_msg> msgList);
    }
}
