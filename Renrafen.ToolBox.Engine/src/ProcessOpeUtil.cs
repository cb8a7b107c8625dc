/*
 * Static helpers that look up operating-system processes by id or by name, and that keep the name
 * of the main process the other classes compare against. IsProcessExist and GetProcessByName turn
 * lookup exceptions into false or null, so callers test the result instead of catching.
 * WatchProcessName is shared static state: the accepter's GetAccepter(string) writes it, and
 * IfCurProcessIsWatch, GetWatchProcess and the accepter's Start read it.
 */
using System;
using System.Diagnostics;
using Renrafen.ToolBox.Engine.DataUtil;
using System.IO.Ports;
using Renrafen.CommonUtil;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 进程操作工具
    /// </summary>
    public class ProcessOpeUtil
    {
        /// <summary>
        /// 进程是否存在
        /// </summary>
        /// <param name="processId"></param>
        /// <returns></returns>
        public static bool IsProcessExist(int processId)
        {
            // Process.GetProcessById throws when no process has the id, so the empty catch below
            // leaves this false and only a successful lookup sets it true.
            bool isExist = false;
            try
            {
                Process p = Process.GetProcessById(processId);
                if (p != null)
                {
                    isExist = true;
                }
            }
            catch { }
            return isExist;
        }
        /// <summary>
        /// 主进程名称
        /// </summary>
        private static string watchProcessName;
        /// <summary>
        /// 主进程名称
        /// </summary>
        public static string WatchProcessName
        {
            // The getter falls back to the default name lazily, so readers never see null, even
            // before any setter call.
            get
            {
                if (watchProcessName == null)
                {
                    watchProcessName = "NetShopWatch";
                }
                return watchProcessName;
            }
            internal set
            {
                // Null or empty resets the name to the default, and other values are stored
                // trimmed, so " NetShopWatch " becomes "NetShopWatch".
                if (string.IsNullOrEmpty(value))
                {
                    watchProcessName = "NetShopWatch";
                    return;
                }
                watchProcessName = value.Trim();
            }
        }

        /// <summary>
        /// 当前进程是否就是主进程
        /// </summary>
        public static bool IfCurProcessIsWatch
        {
            get
            {
                // Both sides are lower-cased, so the match ignores case.
                if (Process.GetCurrentProcess().ProcessName.ToLower() == WatchProcessName.ToLower())
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// 找到主进程
        /// </summary>
        /// <returns></returns>
        public static Process GetWatchProcess()
        {
            return GetProcessByName(WatchProcessName);
        }

        public static Process GetProcessByName(string processName)
        {
            if (string.IsNullOrEmpty(processName))
            {
                return null;
            }

            try
            {
                // When several processes share the name, the first element of the returned array
                // is used.
                Process[] ps = Process.GetProcessesByName(processName);
                if (ps == null || ps.Length <= 0)
                {
                    return null;
                }
                return ps[0];
            }
            catch
            {
                return null;
            }
        }
    }
}
