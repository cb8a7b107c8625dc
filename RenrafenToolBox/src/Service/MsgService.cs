/*
 * Message operations for the UI, all done through IMsgDao: marking a message read, listing latest
 * and history messages, and deleting messages. Lists are wrapped as MsgViewEntity, each holding
 * the stored message plus an HTML snippet with its title, sender, date and content. Marking a
 * message read saves it and inserts a read record stamped with the current time. MsgGetService's
 * cycle later collects and deletes those records through GetMsgReads and DeleteMsgRead.
 */
using System;
using System.Collections.Generic;
using System.Net;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// IMsgService实现类
    /// </summary>
    class MsgService : IMsgService
    {
        #region private members
        IMsgDao _msgDao = null;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="msgDao">IMsgDao实现对象</param>
        public MsgService(IMsgDao msgDao)
        {
            if (_msgDao == null)
                _msgDao = msgDao;
        }

        #region IMsgService 成员
        /// <summary>
        /// 标记消息为已读
        /// </summary>
        /// <param name="msg">消息实体</param>
        public void SetMsgRead(Sys_msg msg)
        {
            if (msg==null)
                return;
            // Isread is set to 1 and the message is saved before the read record is inserted. If
            // the insert throws, the local read state is already stored.
            msg.Isread = 1;
            _msgDao.InsertOrUpdateMsg(msg);
            Sys_msgRead msgRead = new Sys_msgRead();
            msgRead.Msgid = msg.Id;
            msgRead.Readtime = DateTime.Now;
            _msgDao.InsertMsgRead(msgRead);
        }

        /// <summary>
        /// 获取最新消息
        /// </summary>
        public IList<MsgViewEntity> GetLatestMsg()
        {
            IList<Sys_msg> msgList = _msgDao.GetLatestMsg();
            return ConvertToMsgViewEntity(msgList);
        }

        /// <summary>
        /// 获取历史消息
        /// </summary>
        public IList<MsgViewEntity> GetHistotyMsg()
        {
            IList<Sys_msg> msgList = _msgDao.GetHistotyMsg();
            return ConvertToMsgViewEntity(msgList);
        }

        /// <summary>
        /// 删除消息
        /// </summary>
        public void DelMsgs(IList<Sys_msg> msgList)
        {
            // A null or empty list returns without calling the dao.
            if (msgList==null || msgList.Count<=0)
                return;
            _msgDao.DelMsg(msgList);
        }
        #endregion

        private IList<MsgViewEntity> ConvertToMsgViewEntity(IList<Sys_msg> msgList)
        {
            IList<MsgViewEntity> retList = new List<MsgViewEntity>();
            // Always returns a list, empty for null or empty input, so callers can bind the result
            // without a null check.
            if (msgList == null || msgList.Count <= 0)
                return retList;
            MsgViewEntity viewEntity = null;
            for (int i = 0; i < msgList.Count; i++)
            {
                viewEntity = new MsgViewEntity();
                viewEntity.Msg = msgList[i];
                viewEntity.DisplayInfo = GetDisplayString(msgList[i]);
                retList.Add(viewEntity);
            }
            return retList;
        }

        private string GetDisplayString(Sys_msg msg)
        {
            string msgContent = "";
            if (msg == null)
                return msgContent;
            // Title, sender name and content are HTML-encoded, so any markup in them shows as
            // text. The date is formatted yyyy-MM-dd, showing the day only and no time.
            string startTag = @"<html>                     
                       <head>
                         <style type=""text/css"">
                            body{font-size:10px;}
                         </style>
                       </head>
                       <body><table>";
            string endTag = @"</table></body></html>";
            string content = @"
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span ><strong>" + WebUtility.HtmlEncode(msg.Title) + @"</strong></span>
                                </td>
                            </tr>
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span>" + WebUtility.HtmlEncode(msg.Sendername) + @"于" + msg.Crtdate.ToString("yyyy-MM-dd") + @"发送</span>
                                </td>
                            </tr>
                            <tr>
                                <td colspan=""3"" align=""center"">
                                    <span >&nbsp;&nbsp;</span>
                                </td>
                            </tr>
                            <tr>
                                <td  style=""width:5px""></td>
                                <td width=""100%"">&nbsp;&nbsp;" + WebUtility.HtmlEncode(msg.Content) + @"</td>
                                <td  style=""width:5px""></td>
                            </tr>";
            return startTag + content + endTag;
        }
    }
}
