/*
 * Appends timestamped lines to a text file in the application directory. The overloads fold an
 * exception's full text into the message, and ExceptionLog only forwards to the same writer.
 */
using System;
using System.IO;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 日志：写入程序目录下的 sysLog.txt
    /// </summary>
    public static class Log
    {
        private static readonly object locker = new object();

        public static string LogFile
        {
            get { return AppConfig.CurrentDomainDirectory + "sysLog.txt"; }
        }

        public static void WriteLog(string msg)
        {
            // The lock serializes writes within this process so concurrent lines do not
            // interleave. Any I/O failure is swallowed, so logging never throws to the caller.
            lock (locker)
            {
                try
                {
                    File.AppendAllText(LogFile, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + msg + Environment.NewLine);
                }
                catch { }
            }
        }

        public static void WriteLog(Exception ex)
        {
            // Convert.ToString gives an empty string for a null exception instead of throwing.
            WriteLog(Convert.ToString(ex));
        }

        public static void WriteLog(string msg, Exception ex)
        {
            WriteLog(msg + " " + ex);
        }

        /// <summary>
        /// 未处理异常的记录
        /// </summary>
        public static void ErrorHandler(string errorHead, Exception ex)
        {
            WriteLog("[错误] " + errorHead, ex);
        }
    }

    /// <summary>
    /// 异常日志
    /// </summary>
    public static class ExceptionLog
    {
        public static void WriteLog(Exception ex, string msg)
        {
            Log.WriteLog(msg, ex);
        }
    }
}
