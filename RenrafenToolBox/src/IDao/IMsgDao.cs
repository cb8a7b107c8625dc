/*
 * Declares message persistence: upserting messages, listing, inserting and bulk-deleting read
 * records, getting and setting a last fetch time, latest and history message lists with bulk
 * delete, and system log listing and deletion.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IMsgDao : IDaoBase
    {
        void InsertOrUpdateMsg(Sys_msg msg);
        IList<Sys_msgRead> GetMsgReads();
        void DeleteMsgRead(IList<Sys_msgRead> msgReadList);
        DateTime GetLastGetTime();
        void UpdateLastGetTime(DateTime lastGetTime);
        void InsertMsgRead(Sys_msgRead msgRead);
        IList<Sys_msg> GetLatestMsg();
        IList<Sys_msg> GetHistotyMsg();
        void DelMsg(IList<Sys_msg> msgList);
        IList<Sys_sysLog> GetSysLogList();
        void DelLog(IList<Sys_sysLog> logList);
    }
}
