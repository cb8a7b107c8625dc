/*
 * A single shared receiver that polls every 500 ms on a Windows Forms timer and hands pending
 * commands to an operator object. Start records the operator and the process names whose commands
 * are accepted, always putting the main process name first, and switches polling on through InExc;
 * Stop switches it off. Each tick asks the service for the first command that needs work for those
 * names, marks it finished, then passes it to the operator. Timer changes are marshalled to the
 * thread of a shared label when that label requires it.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Engine.DataUtil;
using System.IO.Ports;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using System.Collections;
using System.Threading;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 进程同步命令接收器
    /// </summary>
    public class ProcessSycnCmdAccepter
    {
        /// <summary>
        /// The constructor is private: the only instance is the static field below. The timer stays
        /// disabled until InExc is set.
        /// </summary>
        private ProcessSycnCmdAccepter()
        {
            this.inExc = false;
            this.cmdOperater = null;
            this.listenProcessNameList = new List<string>();
            this.service = new PrcessSycnCmdService();
            this.timer = new System.Windows.Forms.Timer();
            // Polling interval of 500 ms, which is two checks per second.
            this.timer.Interval = 500;
            this.timer.Tick += new EventHandler(timer_Tick);
        }
        private static object lockObj = new object();
        /// <summary>
        /// The instance is created during type initialization, so GetAccepter needs no locking to
        /// return it.
        /// </summary>
        private static ProcessSycnCmdAccepter accepter = new ProcessSycnCmdAccepter();

        /// <summary>
        /// 获取命令接收器
        /// </summary>
        /// <returns></returns>
        public static ProcessSycnCmdAccepter GetAccepter(string watchProcessName)
        {
            // This writes the shared main-process name before returning the single instance, so a
            // later Start uses it. Null or empty restores the default name.
            ProcessOpeUtil.WatchProcessName = watchProcessName;
            return GetAccepter();
        }

        internal static ProcessSycnCmdAccepter GetAccepter()
        {
            return accepter;
        }
        /// <summary>
        /// 执行命令操作
        /// </summary>
        public void Start(BaseProcessSycnCmdOperater cmdOperater, params string[] listenProcessNames)
        {
            if (cmdOperater == null)
            {
                // A null operator is rejected before any state changes, so a failed Start leaves
                // the previous setup as it was.
                throw new Exception("参数不能为空");
            }
            this.cmdOperater = cmdOperater;

            // Clearing first means each Start replaces the previous listen list instead of adding
            // to it.
            this.listenProcessNameList.Clear();
            string procName = ProcessOpeUtil.WatchProcessName;
            this.listenProcessNameList.Add(procName);

            if (ProcessOpeUtil.IfCurProcessIsWatch)
            {
                LoginController.GetLoginController().Start();
            }

            if (listenProcessNames != null)
            {
                for (int i = 0; i < listenProcessNames.Length; i++)
                {
                    // Null names are skipped, and so are names equal to the main name ignoring
                    // case, so the main name appears once; other repeated names are kept.
                    if (listenProcessNames[i] != null && listenProcessNames[i].ToLower() != procName.ToLower())
                    {
                        this.listenProcessNameList.Add(listenProcessNames[i]);
                    }
                }
            }

            // A second Start while polling only replaces the operator and the name list, because
            // the timer is already enabled.
            if (this.InExc)
            {
                return;
            }
            this.InExc = true;
        }
        /// <summary>
        /// 停止文本接收
        /// </summary>
        public void Stop()
        {
            if (!this.InExc)
            {
                return;
            }
            this.InExc = false;
        }

        private delegate void SetTimerEnabledDel(bool enabled);

        private void timer_Tick(object sender, EventArgs e)
        {
            // Stop only clears the flag through InExc, so a tick that still arrives disables the
            // timer itself.
            if (!this.inExc)
            {
                this.timer.Enabled = false;
                return;
            }
            try
            {
                ProcessSycnCmd commandOperating = this.service.GetFirstCmdNeedOperate(this.listenProcessNameList);
                if (commandOperating != null)
                {
                    // The command is marked before Operate runs, so when Operate throws, the mark
                    // has already been made.
                    this.service.SetCmdOperateFisish(commandOperating.Id);
                    this.cmdOperater.Operate(commandOperating);
                }
            }
            catch (System.Exception ex)
            {
                // The exception is logged and swallowed so that the timer keeps polling on the
                // next tick.
                ExceptionLog.WriteLog(ex, "处理进程同步命令时出现异常");
            }
        }

        #region Props

        private bool inExc;
        private BaseProcessSycnCmdOperater cmdOperater;
        private IList<string> listenProcessNameList;
        private PrcessSycnCmdService service;
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// 开始监听响应命令
        /// </summary>
        public bool InExc
        {
            get { return this.inExc; }
            private set
            {
                this.inExc = value;

                // The setter pushes the flag to the timer, so Start and Stop only need to flip
                // InExc.
                this.SetTimerEnabledSafe(this.inExc);
            }
        }

        #endregion

        #region Private Methods

        private void SetTimerEnabled(bool enabled)
        {
            this.timer.Enabled = enabled;
        }
        private void SetTimerEnabledSafe(bool enabled)
        {
            // When the shared label exists and reports InvokeRequired, the change is invoked on
            // the label's thread; otherwise, including when there is no label, the timer is
            // changed directly.
            if (WebBrowserDisposer.CommonLabel != null && WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                SetTimerEnabledDel del = this.SetTimerEnabled;
                WebBrowserDisposer.CommonLabel.Invoke(del, enabled);
            }
            else
            {
                this.SetTimerEnabled(enabled);
            }
        }
        #endregion
    }
}
