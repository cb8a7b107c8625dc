/*
 * Defines an exception base type that carries a message for users, and a global handler for
 * anything not caught elsewhere. Start must be called to hook the Windows Forms UI-thread event
 * and the AppDomain event for other threads; until then neither handler runs. Each handler logs
 * the error and decides whether to show it, skipping certain memory, thread-abort and
 * window-handle cases. If a handler itself throws, it logs the failure and kills the process.
 */
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace jalrero.Demo
{
    /// <summary>
    /// 引擎异常基类
    /// </summary>
    [Description("引擎异常基类")]
    public abstract class BaseEngineException : Exception
    {
        /// <summary>
        /// 友好异常信息，供提示给客户用
        /// </summary>
        [Description("友好异常信息，供提示给客户用")]
        public string FriendlyMsg { get; private set; }

        public BaseEngineException(OpeTypeEnum opeType, string exMsg, string friendlyMsg)
            : this(opeType,exMsg, friendlyMsg, null)
        {

        }

        public BaseEngineException(OpeTypeEnum opeType, string exMsg,string friendlyMsg,System.Exception innerEx)
            : base(exMsg, innerEx)
        {
            // A null, empty or whitespace-only friendlyMsg is replaced by the generic text for the
            // operation type, so FriendlyMsg is never empty.
            if (friendlyMsg == null || friendlyMsg.Trim().Length <= 0)
                FriendlyMsg = GetFriendlyMsg(opeType);
            else
                FriendlyMsg = friendlyMsg;
        }

        /// <summary>
        /// Download gets a plain retry hint; every other OpeTypeEnum value gets the hint to retry
        /// or upload manually.
        /// </summary>
        public static string GetFriendlyMsg(OpeTypeEnum opeType)
        {
            string friendlyWarn = "";
            if (opeType == OpeTypeEnum.Download)
            {
                friendlyWarn += "请重试。多次重试失败，请与客服联系";
            }
            else
            {
                friendlyWarn += "请重试或手动上传。多次重试或手动上传仍然失败，请与客服联系";
            }
            return friendlyWarn;
        }
    }

    /// <summary>
    /// Global exception handler. Catch any uncatched exception at the end 
    /// of the work, log it and show it to the user.
    /// </summary>
    class ExceptionPresenter
    {
        public ExceptionPresenter()
        {
        }

        public void Start()
        {
            // Application.ThreadException covers exceptions on the Windows Forms UI thread. The
            // AppDomain event covers all other threads, where the runtime normally ends the
            // process after the handler returns.
            Application.ThreadException+=new ThreadExceptionEventHandler(Application_ThreadException);//UI线程的异常事件 
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// Logs ex only when sendErrMsg is true; otherwise the call does nothing.
        /// </summary>
        public void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack)
        {
            if (sendErrMsg)//如果确认发送错误信息
            {
                Log.WriteLog(ex);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject may be an object that is not an Exception. Such values are
                // logged and shown through their ToString text.
                Exception ex = e.ExceptionObject as Exception;
                if (ex == null)
                {
                    if (e.ExceptionObject != null)
                    {
                        Log.WriteLog("未处理非UI异常，" + e.ExceptionObject.ToString());
                        MessageBox.Show(e.ExceptionObject.ToString());
                    }
                    else
                        Log.WriteLog("出现未知未处理非UI异常");
                    return;
                }

                // For engine exceptions, the inner exception, when present, replaces the outer one
                // in both the log and the message box.
                if (ex is BaseEngineException)
                {
                    if (ex.InnerException == null)
                    {
                        Log.ErrorHandler("未处理非UI自定义异常:", ex);
                        MessageBox.Show("未处理非UI自定义异常:" + ex.Message);
                    }
                    else
                    {
                        Log.ErrorHandler("未处理非UI自定义异常:", ex.InnerException);
                        MessageBox.Show("未处理非UI自定义异常:" + ex.InnerException.Message);
                    }
                }
                else if (ex is System.Threading.ThreadAbortException)
                {
                    // Thread aborts return without logging or showing anything.
                    return;
                }
                else
                {
                    Log.ErrorHandler("未处理非UI异常:", ex);
                    // Out-of-memory errors and messages containing the storage phrase are logged
                    // but not shown. Every other exception is shown with its full ToString text.
                    if (ex is OutOfMemoryException)
                    {
                        return;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ex.Message))
                        {
                            if (ex.Message.IndexOf("存储空间不足，无法处理此命令") >= 0)
                            {
                                return;
                            }
                            else
                            {
                                MessageBox.Show(ex + "未处理非UI异常");
                            }
                        }
                        else
                        {
                            MessageBox.Show(ex + "未处理非UI异常");
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // If handling fails, logging is tried once and any error from it is swallowed;
                // finally then kills the process regardless.
                try
                {
                    Log.WriteLog("系统出现致命未处理的非UI异常,需要立即退出", ex2);
                }
                catch { }
                finally
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// Static, shared by every UI exception for the life of the process, and never cleared, so
        /// each distinct exception stays referenced.
        /// </summary>
        private static IList<Exception> exCacheList = new List<Exception>();
        void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                #region 缓存异常信息
                // Suppresses repeats: an exception whose message and stack trace match one already
                // seen returns before logging or showing anything. A failure raised over and over
                // in a loop therefore produces one dialog. Each check scans the whole list.
                if (e.Exception != null)
                {
                    foreach (Exception ex in exCacheList)
                    {
                        if (ex.Message == e.Exception.Message &&
                            ex.StackTrace == e.Exception.StackTrace)
                        {
                            return;
                        }
                    }
                    exCacheList.Add(e.Exception);
                }
                #endregion

                if (e.Exception is BaseEngineException)
                {
                    if (e.Exception.InnerException == null)
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception);
                    }
                    else
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception.InnerException);
                    }
                    // Unlike the non-UI path, the dialog shows the outer exception's Message even
                    // when the inner exception was the one logged.
                    XtraMessageBox.Show(e.Exception.Message);
                }
                else
                {
                    Log.ErrorHandler("未处理的UI异常", e.Exception);
                    if (e.Exception != null)
                    {
                        if (e.Exception is OutOfMemoryException)
                        {
                            MessageBox.Show("程序运行时出现内存不足，将会立即重启。请在重启后，继续您未完成的工作。" + Environment.NewLine + "同时，建议关闭其他内存占用大的程序");
                        }
                        else if (!string.IsNullOrEmpty(e.Exception.Message))
                        {
                            // Messages containing the storage or memory phrases get the same
                            // restart notice as OutOfMemoryException.
                            if (e.Exception.Message.IndexOf("存储空间不足，无法处理此命令") >= 0 ||
                                e.Exception.Message.IndexOf("内存不足") >= 0
                                )
                            {
                                MessageBox.Show("程序运行时出现内存不足，将会立即重启。请在重启后，继续您未完成的工作。" + Environment.NewLine + "同时，建议关闭其他内存占用大的程序");
                            }
                            else if ((e.Exception.Message.IndexOf("系统找不到指定的文件") < 0)
                                && (e.Exception.Message.IndexOf("creating window handle", StringComparison.OrdinalIgnoreCase) < 0)
                                && (e.Exception.Message.IndexOf("句柄", StringComparison.OrdinalIgnoreCase) < 0)
                                && (e.Exception.Message.IndexOf("handle already exists", StringComparison.OrdinalIgnoreCase) < 0)
                                )
                            {
                                MessageBox.Show(e.Exception.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception ex2)
            {
                // If the handler itself throws, it shows a fatal-error dialog, then always kills
                // the process in finally, even when logging or the dialog throws.
                try
                {
                    Log.ErrorHandler("系统出现致命未处理的UI异常,需要立即退出", ex2);
                    MessageBox.Show("系统出现致命错误，需要立即退出，请联系客服予以解决", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch { }
                finally
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }
    }
}
