/*
 * Serializes login windows across processes. ApplyLogin queues the sender process of a command by
 * its id. AllowNext grants the single slot to the first queued process that accepts an
 * ALLOW_SHOW_LOGIN_WIN command. EndLogin frees the slot. The queue and loginProcessId are shared
 * by these calls, and Start empties both.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 主进程中的登录界面调度：各进程申请显示登录界面，同一时刻只允许一个进程显示
    /// </summary>
    internal class LoginController
    {
        /// <summary>
        /// The single shared instance, handed out by GetLoginController.
        /// </summary>
        private static LoginController controller = new LoginController();

        private PrcessSycnCmdService service = new PrcessSycnCmdService();
        private Queue<int> applyProcessIds = new Queue<int>();
        /// <summary>
        /// 正在显示登录界面的进程，0表示没有
        /// </summary>
        private int loginProcessId;

        public static LoginController GetLoginController()
        {
            return controller;
        }

        public void Start()
        {
            applyProcessIds.Clear();
            loginProcessId = 0;
        }

        /// <summary>
        /// 申请显示登录界面：申请者是命令的发送进程
        /// </summary>
        public void ApplyLogin(ProcessSycnCmd cmd)
        {
            int processId = GetSenderProcessId(cmd);
            // Duplicate applications are ignored, so a process that is already showing the window
            // or already waiting is never queued twice.
            if (processId == loginProcessId || applyProcessIds.Contains(processId))
            {
                return;
            }
            applyProcessIds.Enqueue(processId);
            AllowNext();
        }

        /// <summary>
        /// 结束显示登录界面，轮到下一个申请者
        /// </summary>
        public void EndLogin(ProcessSycnCmd cmd)
        {
            // Only the current holder can release the slot. An EndLogin from any other process
            // still runs AllowNext, which reclaims the slot if the holder has exited.
            if (GetSenderProcessId(cmd) == loginProcessId)
            {
                loginProcessId = 0;
            }
            AllowNext();
        }

        private void AllowNext()
        {
            // The slot stays taken while the holder's process is alive, so a holder that exited
            // without sending EndLogin is dropped here.
            if (loginProcessId != 0 && ProcessOpeUtil.IsProcessExist(loginProcessId))
            {
                return;
            }
            loginProcessId = 0;
            // Dequeues until one process accepts, and processes that cannot be reached are
            // discarded, not requeued. For example, with queue [A, B], if the send to A fails and
            // B accepts, loginProcessId becomes B and the queue is empty.
            while (applyProcessIds.Count > 0 && loginProcessId == 0)
            {
                int processId = applyProcessIds.Dequeue();
                ProcessSycnCmd allow = new ProcessSycnCmd();
                allow.CmdEnum = ProcessSycnCmdEnum.ALLOW_SHOW_LOGIN_WIN;
                if (ProcessSycnCmdSender.SendCmdToProcess(processId, allow))
                {
                    loginProcessId = processId;
                }
            }
        }

        private int GetSenderProcessId(ProcessSycnCmd cmd)
        {
            // The sender's id is read from the stored command found by cmd.Id, under the key
            // "senderProcessId".
            return service.GetCmdById(cmd.Id).GetInt("senderProcessId");
        }
    }
}
