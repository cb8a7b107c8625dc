/*
 * Queues a command for another process by writing its text form to the shared command store
 * through PrcessSycnCmdService, recording both the target and the sending process. It returns true
 * once the target process is found and the command has been inserted or a matching row was found.
 * It returns false when the process is not running or any step throws; a throw is also logged.
 */
using System;
using System.Diagnostics;
using Renrafen.ToolBox.Engine.DataUtil;
using System.IO.Ports;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 进程同步命令发送器
    /// </summary>
    public class ProcessSycnCmdSender
    {
        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="acceptProcessId"></param>
        /// <param name="cmd"></param>
        public static bool SendCmdToProcess(int acceptProcessId, ProcessSycnCmd cmd)
        {
            try
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                // IsProcessExist swallows the lookup exception, so a missing target falls through
                // to return false without logging.
                if (ProcessOpeUtil.IsProcessExist(acceptProcessId))
                {
                    System.Diagnostics.Process pOperate = System.Diagnostics.Process.GetProcessById(acceptProcessId);
                    if (pOperate != null)
                    {
                        string jsonStr = cmd.ToCommondText();

                        //如果已经存在此命令则不处理
                        PrcessSycnCmdService service = new PrcessSycnCmdService();
                        // The lookup uses the target id, the command text and this process's id.
                        // When it finds a row, nothing is inserted and true is still returned.
                        Entity existCmd = service.GetFirstCmdNotExc(pOperate.Id, jsonStr, p.Id);
                        if (existCmd == null)
                        {
                            service.InsertCmd(pOperate.Id, pOperate.ProcessName, jsonStr, p.ProcessName, p.Id);
                        }

                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionLog.WriteLog(ex, "发送进程同步命令时出现异常");
            }

            return false;
        }

    }
}
