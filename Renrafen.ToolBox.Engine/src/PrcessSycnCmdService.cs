/*
 * Passes commands between processes through the sys_cmd table. A sender inserts a row addressed to
 * a receiving process with excState 0. The receiver reads its own pending rows through
 * GetFirstCmdNeedOperate and parses the command text. After handling, SetCmdOperateFisish marks
 * the row with excState 1 and an execution time. GetFirstCmdNotExc finds a given command that is
 * still pending, and IfCmdSenderExist checks whether the process that sent a command is still
 * running.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics;
using System.Text;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    class PrcessSycnCmdService
    {
        /// <summary>
        /// 插入执行命令
        /// </summary>
        /// <param name="commandText"></param>
        public void InsertCmd(int acceptProcessId, string acceptProcessName, string commandText, string senderProcessName,int senderProcessId)
        {
            // New rows start unexecuted, with excState 0, and are stamped with local time.
            Entity cmd = new Entity("sys_cmd");
            cmd["acceptProcessId"] = acceptProcessId;
            cmd["acceptProcessName"] = acceptProcessName;
            cmd["commandText"] = commandText;
            cmd["excState"] = 0;
            cmd["senderProcessName"] = senderProcessName;
            cmd["senderProcessId"] = senderProcessId;
            cmd["createTime"] = DateTime.Now;
            cmd.Insert();
        }
        /// <summary>
        /// 获取已创建，但未操作的命令
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public Entity GetFirstCmdNotExc(int acceptProcessId, string commandText, int senderProcessId)
        {
            Entity entity = new Entity("sys_cmd");
            // commandText is bound through the {0} parameter, while the numeric IDs are written
            // into the text. Only rows still at excState 0 are considered, and the first match is
            // returned.
            string where = "acceptProcessId=" + acceptProcessId + " and commandText={0} and senderProcessId=" + senderProcessId + " and excState=0";
            return entity.GetFirstByWhere(where, commandText);
        }

        /// <summary>
        /// 指定一个命令为命令已操作完成
        /// </summary>
        /// <param name="cmdId"></param>
        public void SetCmdOperateFisish(int cmdId)
        {
            // Marks the row whose key is cmdId as executed, with excState 1 and the current time.
            Entity cmd = new Entity("sys_cmd");
            cmd["excState"] = 1;
            cmd["excTime"] = DateTime.Now;
            cmd.UpdateByKey(cmdId);
        }


        /// <summary>
        /// 根据Id获取指定数据库记录实体
        /// </summary>
        /// <param name="cmdId"></param>
        /// <returns></returns>
        public Entity GetCmdById(int cmdId)
        {
            Entity cmd = new Entity("sys_cmd");
            return cmd.FindByKey(cmdId);
        }

        /// <summary>
        /// 判断指定已操作命令的发送者是否存在（该发送者可能是发出命令操作的进程，也有可能是本进程）
        /// </summary>
        /// <param name="cmdId"></param>
        /// <returns></returns>
        public bool IfCmdSenderExist(int cmdId)
        {
            // An unknown command ID counts as a missing sender.
            Entity cmd = GetCmdById(cmdId);
            if (cmd == null)
            {
                return false;
            }
            return ProcessOpeUtil.IsProcessExist(cmd.GetInt("senderProcessId"));
        }
        /// <summary>
        /// 获取第一条需要操作的命令
        /// </summary>
        /// <param name="listenProcessNameList">要获取的命令来自哪类子系统进程</param>
        /// <returns></returns>
        public ProcessSycnCmd GetFirstCmdNeedOperate(IList<string> listenProcessNameList)
        {
            // Only commands addressed to the calling process's own ID and still at excState 0 are
            // read.
            Process thisProcess = Process.GetCurrentProcess();
            Entity cmd = new Entity("sys_cmd");
            string where ="acceptProcessId="+thisProcess.Id+" and excState=0";
            object[] whereParams = null;
            // Each given name becomes a numbered placeholder, joined with or. Two names, for
            // example, add "and (senderProcessName={0} or senderProcessName={1})". A null or empty
            // list accepts commands from any sender.
            if ((listenProcessNameList != null) && (listenProcessNameList.Count>0))
            {
                string processNameWhere=null;
                whereParams = new object[listenProcessNameList.Count];
                for(int i=0;i< listenProcessNameList.Count;i++)
                {
                    whereParams[i] = listenProcessNameList[i];
                    if (processNameWhere == null)
                    {
                        processNameWhere = "senderProcessName={" + i + "}";
                    }
                    else
                    {
                        processNameWhere += " or senderProcessName={" + i + "}";
                    }
                }
                where += " and (" + processNameWhere + ")";
            }
            if (whereParams == null)
            {
                cmd = cmd.GetFirstByWhere(where);
            }
            else
            {
                cmd = cmd.GetFirstByWhere(where, whereParams);
            }
            if (cmd == null)
            {
                return null;
            }
            // The row id is copied onto the parsed command, so it carries the key that
            // SetCmdOperateFisish and IfCmdSenderExist take.
            ProcessSycnCmd ret = ProcessSycnCmdParser.Parser(cmd.GetString("commandText"));
            ret.Id = cmd.GetInt("id");
            return ret;
        }
    }
}
