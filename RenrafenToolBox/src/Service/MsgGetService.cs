/*
 * Polls user messages in the background. Start launches a background thread that waits 5 seconds,
 * then wakes every 2 seconds and runs a sync cycle once every 300 wake-ups. A cycle pulls messages
 * newer than the stored last-fetch time from the user service, stores each one locally and raises
 * HaveGetMsg on the UI thread. It then clears local read records and system log rows. _inExc is
 * the only link between Start, Stop and the loop, so Stop takes effect at the loop's next wake-up.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Service
{
    class MsgGetService : IMsgGetService
    {
        #region private members

        /// <summary>
        /// Set by Start and cleared by Stop; the loop checks it once per 2-second wake-up.
        /// </summary>
        private bool _inExc = false;
        private IMsgDao _msgDao = null;

        /// <summary>
        /// Counts wake-ups since the last cycle. At 2000 ms per wake-up, 300 wake-ups is about 10
        /// minutes between cycles.
        /// </summary>
        private int _count = 0;

        #endregion
        
        #region constructor

        public MsgGetService(IMsgDao msgDao)
        {
            if (_msgDao == null)
                _msgDao = msgDao;
        }

        #endregion

        #region //IMsgGetService 成员

        public void Start()
        {
            // Start does not launch another thread while the flag is set. After Stop, the next
            // Start launches a new thread even if the old one has not yet seen the cleared flag.
            if (!_inExc)
            {
                _inExc = true;
                Thread thread = new Thread(Operate);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        public void Stop()
        {
            _inExc = false;
        }
        #endregion

        #region private methods
        /// <summary>
        /// 每隔一段时间获取消息，并更新消息已读状态和日志
        /// </summary>
        private void Operate() 
        {
            Thread.Sleep(5000);
            int interval = 2000;
            // Starting the counter at 300 makes the first cycle run right after the initial
            // 5-second sleep, instead of after 10 minutes.
            _count = 300;
            while (_inExc)
            {
                if (_count >= 300)
                {
                    try
                    {
                        GetMsg();
                        UpdateMsgState();
                        UpdateLog();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("消息服务运行时出现异常，" + ex);
                    }
                    finally
                    {
                        // Reset in finally, so a cycle that throws still waits the full interval
                        // before the next attempt rather than retrying every 2 seconds.
                        _count = 0;
                    }
                }
                else
                {
                    _count++;
                }
                Thread.Sleep(interval);
            }
            Thread.CurrentThread.Abort();
        }
        /// <summary>
        /// 获取消息
        /// </summary>
        private void GetMsg()
        {
            try
            {
                // The stored last-fetch time bounds the request. It advances only after an OK
                // response, so a failed call asks for the same window again next cycle.
                DateTime last = _msgDao.GetLastGetTime();
                GetUserMsgsResponse response = UserService.GetUserMsgs(CurrentLoginUser.Sequence, last);
                if (response.IsOk)
                {
                    if (response.MsgList != null && response.MsgList.Length > 0)
                    {
                        IList<Sys_msg> msgList = new List<Sys_msg>();
                        Sys_msg dbEntity = null;
                        foreach (Msg msg in response.MsgList)
                        {
                            dbEntity = new Sys_msg();
                            dbEntity.Content = msg.Content;
                            dbEntity.Crtdate = DataConvert.ToDateTime(msg.CrtDate);
                            dbEntity.Id = msg.Id;
                            dbEntity.Isdo = msg.IsDo;
                            dbEntity.Isread = msg.IsRead;
                            dbEntity.Isreaddel = msg.IsReadDel;
                            dbEntity.Issenddel = msg.IsSendDel;
                            dbEntity.Receiver = msg.Receiver;
                            dbEntity.Reid = msg.ReId;
                            dbEntity.Sender = msg.Sender;
                            dbEntity.Sendername = msg.SenderName;
                            dbEntity.Title = msg.Title;
                            // Each message is written locally before the event fires, so handlers
                            // receive messages that are already stored.
                            _msgDao.InsertOrUpdateMsg(dbEntity);
                            msgList.Add(dbEntity);
                        }
                        FireHaveGetMsgSafe(msgList);
                    }
                    // The new last-fetch time comes from the server's LastUpdateTime rather than
                    // the local clock. It is saved even when the response holds no messages.
                    _msgDao.UpdateLastGetTime(DataConvert.ToDateTime(response.LastUpdateTime));
                }
                else
                {
                    Log.WriteLog("获取消息时出现错误，" + response.ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取消息时出现异常，" + ex);
            }
        }
        /// <summary>
        /// 更新消息已读状态
        /// </summary>
        private void UpdateMsgState()
        {
            try
            {
                int[] msgIds = null;
                IList<Sys_msgRead> msgReadList = _msgDao.GetMsgReads();
                if (msgReadList != null && msgReadList.Count > 0)
                {
                    msgIds = new Int32[msgReadList.Count];
                    for (int i = 0; i < msgReadList.Count; i++)
                    {
                        msgIds[i] = msgReadList[i].Msgid;
                    }
                    _msgDao.DeleteMsgRead(msgReadList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新消息已读状态时出现异常，" + ex);
            }
        }
        /// <summary>
        /// 更新日志
        /// </summary>
        private void UpdateLog()
        {
            try
            {
                IList<Sys_sysLog> sysLogList = _msgDao.GetSysLogList();
                if (sysLogList != null && sysLogList.Count>0)
                {
                    _msgDao.DelLog(sysLogList);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("更新消息已读状态时出现异常，" + ex);
            }
        }
        #endregion
        public event HaveGetMsgHandler HaveGetMsg;

        private void FireHaveGetMsg(IList<Sys_msg> msgList)
        {
            if (HaveGetMsg != null)
            {
                HaveGetMsg.Invoke(msgList);
            }
        }

        delegate void FireHaveGetMsgDel(IList<Sys_msg> msgList);
        /// <summary>
        /// The event is raised through ToolServer.InvokeLabel, so handlers run on that control's
        /// thread when called from the polling thread. Control.Invoke blocks the polling thread
        /// until the handlers return.
        /// </summary>
        private void FireHaveGetMsgSafe(IList<Sys_msg> msgList)
        {
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireHaveGetMsgDel del = new FireHaveGetMsgDel(FireHaveGetMsg);
                Tool.ToolServer.InvokeLabel.Invoke(del,msgList);
            }
            else
            {
                FireHaveGetMsg(msgList);
            }
        }
    }
}
