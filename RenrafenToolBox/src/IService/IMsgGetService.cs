/*
 * Message fetch service with Start and Stop; fetched messages arrive through the HaveGetMsg event
 * as a Sys_msg list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService
{
    public delegate void HaveGetMsgHandler(IList<Sys_msg> msgList);


   interface IMsgGetService:IServiceBase
    {
        event HaveGetMsgHandler HaveGetMsg;
        
        void Start();
        void Stop();
    }
}
