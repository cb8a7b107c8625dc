using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao
{
    class MsgDao : BaseDao, IMsgDao
    {
        /// <summary>
        /// 插入或更新消息实体
        /// </summary>
        /// <param name="msg"></param>
        public void InsertOrUpdateMsg(Sys_msg msg)
        {
            if (msg == null)
            {
                return;
            }
            //把内容长度控制在2000以内
            if (msg.Content != null && msg.Content.Length > 2000)
            {
                msg.Content = msg.Content.Substring(0, 1999);
            }
            //插入或更新
            Session.InsertOrUpdateByKey<Sys_msg>(msg);        
        }

        /// <summary>
        /// 获取已阅读的消息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_msgRead> GetMsgReads()
        {
            IList<Sys_msgRead> msgList = Session.GetAllEntity<Sys_msgRead>();//读取已阅读的消息
            return msgList;
        }


        /// <summary>
        /// 删除已阅读实体
        /// </summary>
        /// <returns></returns>
        public void DeleteMsgRead(IList<Sys_msgRead> msgReadList)
        {
            if (msgReadList == null || msgReadList.Count <= 0)
            {
                return;
            }
            string ids = Sys_msgRead.ConnectValuesWithChar(msgReadList, "id", WrapCharType.None, false);
            if (!string.IsNullOrEmpty(ids))
            {
                Session.DeleteByWhere<Sys_msgRead>("id in(" + ids + ")", null);//删除已阅读实体
            }
        }

        /// <summary>
        /// 获取本地保存的GetMessage的时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetLastGetTime()
        {
            string str = Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Msg", "LastUpdateTime", "2011-01-01 00:00");
            return DataConvert.ToDateTime(str);
        }

        /// <summary>
        /// 设置GetMessage的时间
        /// </summary>
        /// <param name="lastGetTime"></param>
        public void UpdateLastGetTime(DateTime lastGetTime)
        {
            string str = lastGetTime.ToString("yyyy-MM-dd HH:mm:ss");
            Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Msg", "LastUpdateTime", str);
        }

        /// <summary>
        /// 插入已阅读实体
        /// </summary>
        /// <param name="msgRead"></param>
        public void InsertMsgRead(Sys_msgRead msgRead)
        {
            Session.Insert<Sys_msgRead>(msgRead);
        }

        /// <summary>
        /// 查询最新的Msg
        /// </summary>
        /// <returns></returns>
        public IList<Sys_msg> GetLatestMsg()
        {
            //查找最近7天的Msg
            DateTime t = System.DateTime.Now.AddDays(-7);
            string cond = "receiver={0} and crtDate>{1} order by crtDate desc";
            object[] paras = new object[] { Renrafen.ToolBox.Common.CurrentLoginUser.UserName, t.ToString("yyyy-MM-dd HH:mm:ss") };
            return Session.GetEntityListByWhere<Sys_msg>(cond, paras);            
        }

        /// <summary>
        /// 获取历史消息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_msg> GetHistotyMsg()
        {
            DateTime t = System.DateTime.Now.AddDays(-7);
            string cond = "receiver={0} and crtDate<{1} order by crtDate desc";
            object[] paras = new object[] { Renrafen.ToolBox.Common.CurrentLoginUser.UserName, t.ToString("yyyy-MM-dd HH:mm:ss") };
            return Session.GetEntityListByWhere<Sys_msg>(cond, paras);   
        }

        /// <summary>
        /// 删除Msgs
        /// </summary>
        /// <returns></returns>
        public void DelMsg(IList<Sys_msg> msgList)
        {
            if (msgList == null || msgList.Count <= 0)
            {
                return;
            }
            string msgIds = Sys_msg.ConnectValuesWithChar(msgList, "id", WrapCharType.None, true);//拼接ids
            if (string.IsNullOrEmpty(msgIds))
            {
                return;
            }
            string cond = "id in(" + msgIds + ") and receiver={0}";
            object[] paras = new object[] { Renrafen.ToolBox.Common.CurrentLoginUser.UserName };
            Session.DeleteByWhere<Sys_msg>(cond, paras); //删除消息
        }

        /// <summary>
        /// 获取系统日志列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysLog> GetSysLogList()
        {
            return Session.GetAllEntity<Sys_sysLog>();
        }

        public void DelLog(IList<Sys_sysLog> logList)
        {
            if (logList == null || logList.Count <= 0)
            {
                return;
            }
            string logIds = Sys_sysLog.ConnectValuesWithChar(logList, "id", WrapCharType.None, false);
            if (!string.IsNullOrEmpty(logIds))
            {
                string sql = "id in(" + logIds + ")";
                Session.DeleteByWhere<Sys_sysLog>(sql, null); //删除日志
            }
        }
    }
}
