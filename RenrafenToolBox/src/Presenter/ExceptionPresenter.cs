/*
 * Installs process-wide handlers for unhandled exceptions, both on the UI thread and off it. For
 * each exception it decides whether to log it, show a message, report it through the exception
 * service, repair database schemas or relaunch the program. The handlers are subscribed only when
 * Start is called; the constructor just links the presenter and its view. Out-of-memory cases,
 * whether found by type or by message text, go to StartProcess, which picks a tool code and
 * launches a new instance under the current user. If a handler itself throws, the process is
 * killed.
 */
using System;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Common;

using DevExpress.XtraEditors;

namespace Renrafen.ToolBox.Presenter
{
    class ExceptionPresenter : IExceptionPresenter
    {
        /// <summary>
        /// Shared by every instance and only ever added to; it keeps each distinct UI exception so
        /// that a repeat with the same message and stack trace is ignored.
        /// </summary>
        private static IList<Exception> exCacheList = new List<Exception>();

        private IExceptionService _exceptionService = null;
        private IExceptionView _exceptionView = null;


        public ExceptionPresenter(IExceptionService exceptionService, IExceptionView exceptionView)
        {
            _exceptionService = exceptionService;
            _exceptionView = exceptionView;
            // Links the view back to this presenter; without it the view has no presenter to call.
            _exceptionView.Presenter = this;
        }

        public void Start()
        {
            // Each call adds another subscription, so calling Start twice makes both handlers run
            // twice for every exception.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// Forwards the exception and the feedback text to the service only when sendErrMsg is
        /// true; with false the call does nothing.
        /// </summary>
        public void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack)
        {
            if (sendErrMsg)
            {
                _exceptionService.SendErrorInfo(ex, userFeedBack);
            }
        }

        /// <summary>
        /// 非UI异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Any failure inside this handler falls to the catch below, which ends the process.
            try
            {
                Exception ex = e.ExceptionObject as Exception;
                // ExceptionObject need not be an Exception. A non-null object is logged and
                // reported by its ToString text with a null exception, while a null object is only
                // logged.
                if (ex == null)
                {
                    if (e.ExceptionObject != null)
                    {
                        Log.WriteLog("未处理非UI异常，" + e.ExceptionObject.ToString());
                        _exceptionService.SendErrorInfo(null, "未处理非UI异常，" + e.ExceptionObject.ToString());
                    }
                    else
                    {
                        Log.WriteLog("出现未知未处理非UI异常");
                    }
                    return;
                }

                // Engine exceptions are logged and reported by their inner exception when one
                // exists, so the cause is sent rather than the wrapper.
                if (ex is BaseEngineException)
                {
                    if (ex.InnerException == null)
                    {
                        Log.ErrorHandler("未处理非UI自定义异常:", ex);
                        _exceptionService.SendErrorInfo(ex, "未处理非UI异常");
                    }
                    else
                    {
                        Log.ErrorHandler("未处理非UI自定义异常:", ex.InnerException);
                        _exceptionService.SendErrorInfo(ex.InnerException, "未处理非UI自定义异常");
                    }
                    return;
                }

                // Thread aborts return before anything is logged or sent.
                if (ex is System.Threading.ThreadAbortException)
                {
                    return;
                }

                Log.ErrorHandler("未处理非UI异常:", ex);

                // Relaunching passes the stack trace plus the message so StartProcess can find a
                // tool code in that text; no error report is sent on this path.
                if (ex is OutOfMemoryException)
                {
                    //内存不足则重启程序
                    StartProcess(ex.StackTrace + ex.Message);
                    return;
                }

                if (!string.IsNullOrEmpty(ex.Message))
                {
                    // An out-of-storage message is treated like OutOfMemoryException and also
                    // leads to a relaunch.
                    if (ex.Message.IndexOf("存储空间不足，无法处理此命令") >= 0)
                    {
                        //内存不足则重启程序
                        StartProcess(ex.StackTrace + ex.Message);
                        return;
                    }
                    else
                    {
                        //非UI异常则发送错误报告并写log,不做自动修复处理
                        _exceptionService.SendErrorInfo(ex, "未处理非UI异常");
                    }
                }
                else
                {
                    //非UI异常则发送错误报告并写log,不做自动修复处理
                    _exceptionService.SendErrorInfo(ex, "未处理非UI异常");
                }
            }
            catch (Exception exEx)
            {
                // The log write is wrapped so that even a failure to write the log cannot skip the
                // Kill in finally.
                try
                {
                    try
                    {
                        //写异常报告
                        Log.ErrorHandler("系统出现致命未处理的非UI异常,需要立即退出", exEx);
                    }
                    catch { }
                }
                finally
                {
                    // Ends the process at once, with no further handlers or cleanup.
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }

        /// <summary>
        /// UI异常处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {

            try
            {
                if (e.Exception != null)
                {
                    // An exception whose Message and StackTrace both equal a cached one returns
                    // here with no log, box or dialog. For example, the same faulting click
                    // repeated is shown only once. First occurrences are cached before they are
                    // handled, and a null exception is neither checked nor cached.
                    foreach (Exception ex in exCacheList)
                    {
                        if (ex.Message == e.Exception.Message && ex.StackTrace == e.Exception.StackTrace)
                        {
                            return;
                        }
                    }
                    exCacheList.Add(e.Exception);
                }

                //自定义的引擎异常则弹窗提示
                if (e.Exception is BaseEngineException)
                {
                    //不发送异常情况，直接提示
                    if (e.Exception.InnerException == null)
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception);
                    }
                    else
                    {
                        Log.ErrorHandler("未处理的UI自定义异常", e.Exception.InnerException);
                    }

                    // Engine exceptions are only logged and shown as their Message in a box;
                    // nothing is sent and ShowUseDialog is not called.
                    XtraMessageBox.Show(e.Exception.Message);
                }
                else
                {
                    Log.ErrorHandler("未处理的UI异常", e.Exception);

                    if (e.Exception != null)
                    {
                        //内存溢出则重启
                        if (e.Exception is OutOfMemoryException)
                        {
                            XtraMessageBox.Show("程序运行时出现内存不足，将会立即重启。请在重启后，继续您未完成的工作。" + Environment.NewLine +
                            "同时，建议关闭其他内存占用大的程序");
                            // Only the stack trace is passed here, so the tool code can be found
                            // only in stack text.
                            StartProcess(e.Exception.StackTrace);
                        }
                        else if (!string.IsNullOrEmpty(e.Exception.Message))
                        {
                            //内存不足
                            if (e.Exception.Message.IndexOf("存储空间不足，无法处理此命令") >= 0 ||
                                e.Exception.Message.IndexOf("内存不足") >= 0)
                            {
                                XtraMessageBox.Show("程序运行时出现内存不足，将会立即重启。请在重启后，继续您未完成的工作。" + Environment.NewLine +
                                    "同时，建议关闭其他内存占用大的程序");
                                // StartProcess only launches a new instance; this one is not
                                // closed here.
                                StartProcess(e.Exception.StackTrace + e.Exception.Message);
                            }
                            else if (DBNeedRepair(e.Exception.StackTrace + e.Exception.Message)) //数据库错误则修复数据库
                            {
                                // The schema is repaired before the notice appears; afterwards the
                                // handler returns and the program keeps running.
                                RepairDB(e.Exception.StackTrace + e.Exception.Message);
                                XtraMessageBox.Show("数据库结构不正确，系统已自动完成对数据库结构进行修复。" + Environment.NewLine +
                                    "如果现在仍然不能正常使用，建议重装对应工具或重装多多管家");
                            }
                            else
                            {
                                //弹出异常窗口，然后程序继续运行

                                //动态创建kernel句柄的错误不发送，不弹
                                if (e.Exception.Message.IndexOf("系统找不到指定的文件") < 0 &&
                                    e.Exception.Message.IndexOf("creating window handle", StringComparison.OrdinalIgnoreCase) < 0 &&
                                    e.Exception.Message.IndexOf("句柄", StringComparison.OrdinalIgnoreCase) < 0 &&
                                    e.Exception.Message.IndexOf("handle already exists", StringComparison.OrdinalIgnoreCase) < 0
                                    )
                                {
                                    // Messages about missing files or window handles are skipped
                                    // entirely; any other exception gets the view's dialog, and
                                    // the program then continues.
                                    _exceptionView.ShowUseDialog(e.Exception);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exEx)
            {
                // If handling fails, the fatal notice is attempted and any error from it is
                // swallowed, and the process is then killed regardless.
                try
                {
                    try
                    {
                        //写异常报告
                        Log.ErrorHandler("系统出现致命未处理的UI异常,需要立即退出", exEx);
                        XtraMessageBox.Show("系统出现致命错误，需要立即退出，请联系客服予以解决", "错误",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                    catch { }
                }
                finally
                {
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                }
            }
        }


        /// <summary>
        /// Looks in the combined stack trace and message for schema error text: an invalid column
        /// name, "Column name", a table or view that does not exist, or a column that does not
        /// belong to a table. The paired words may appear anywhere, so text holding both 列 and 不属于表
        /// returns true. Null or empty text returns false.
        /// </summary>
        private bool DBNeedRepair(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                return false;
            }

            if (err.IndexOf("列名无效", StringComparison.OrdinalIgnoreCase) >= 0
                            || err.IndexOf("Column name", StringComparison.OrdinalIgnoreCase) >= 0
                            || (err.IndexOf("表或视图", StringComparison.OrdinalIgnoreCase) >= 0 && err.IndexOf("不存在", StringComparison.OrdinalIgnoreCase) >= 0)
                            || (err.IndexOf("列", StringComparison.OrdinalIgnoreCase) >= 0 && err.IndexOf("不属于表", StringComparison.OrdinalIgnoreCase) >= 0)
                            )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tool databases are tried first; the toolbox database schema is repaired only when
        /// RepairToolDB leaves the flag false.
        /// </summary>
        private void RepairDB(string err)
        {
            bool reapairToolSuc = false;
            RepairToolDB(err, out reapairToolSuc);
            if (!reapairToolSuc)
            {
                RepairToolBoxDB();
            }
        }

        private void RepairToolBoxDB()
        {
            IUpdateDbPresenter updatePres = ObjectGetter.GetPresenter<IUpdateDbPresenter>();
            updatePres.RepaireDbSchema();
        }

        /// <summary>
        /// Sets the flag true only when a named tool matched a key and was repaired, or when no
        /// tool code was found but the text mentions ComModule. With a found code abc and a key
        /// abc, only abc's database is repaired. With no code and no ComModule, every listed tool
        /// is repaired and the flag stays false, so the toolbox is repaired too. An empty
        /// dictionary leaves it false.
        /// </summary>
        private void RepairToolDB(string err, out bool reapairToolSuc)
        {
            reapairToolSuc = false;
            //修复工具数据库
            string toolCode = GetToolCodeFromException(err);
            Dictionary<string, string> toolSqlXmlDic = Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.GetToolSqlXmlDic();
            foreach (var item in toolSqlXmlDic)
            {
                string toolConnStr = string.Empty;
                if (!string.IsNullOrEmpty(toolCode))
                {
                    // Keys are compared case-insensitively by lowering both sides; a tool code
                    // that matches no key repairs nothing and leaves the flag false.
                    if (toolCode.ToLower().CompareTo(item.Key.ToLower()) == 0)
                    {
                        //拼接toolDb
                        toolConnStr = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(toolCode);
                        Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(toolConnStr, item.Value);
                        reapairToolSuc = true;
                        break;
                    }
                }
                else
                {
                    // The ComModule check repeats for each key and only sets the flag; the repair
                    // below still runs for every tool.
                    if (err != null && err.IndexOf("ComModule", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        reapairToolSuc = true;
                    }
                    //修复所有工具
                    toolConnStr = Renrafen.ToolBox.Tool.ToolServer.GetDbConnString(item.Key);
                    Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb.RepaireToolDbSchema(toolConnStr, item.Value);
                }
            }
        }

        /// <summary>
        /// Returns the first key of the service's client tool dictionary, in enumeration order,
        /// that occurs case-insensitively anywhere in err. It returns empty when err is null or
        /// empty or when no key occurs.
        /// </summary>
        private string GetToolCodeFromException(string err)
        {
            if (string.IsNullOrEmpty(err))
            {
                return string.Empty;
            }

            Dictionary<string, string> allToolCodes = _exceptionService.GetAllClientTool();
            foreach (var item in allToolCodes)
            {
                if (err.IndexOf(item.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return item.Key;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 启动进程
        /// </summary>
        /// <param name="errStr"></param>
        private void StartProcess(string errStr)
        {
            // Falls back to the service's latest-used tool when the error text names none.
            string toolCode = GetToolCodeFromException(errStr);
            if (string.IsNullOrEmpty(toolCode))
            {
                toolCode = _exceptionService.GetLatestUseTool();
            }
            RestartProcess(toolCode);
        }

        /// <summary>
        /// Launches this executable again with the user name, the encrypted Sequence, the tool code
        /// and the word restart, joined by spaces and unquoted; the current process is not stopped.
        /// </summary>
        private void RestartProcess(string toolCode)
        {
            string args = CurrentLoginUser.UserName + " " + RijndaelCrypt.EncryptTo(CurrentLoginUser.Sequence) + " " + toolCode + " restart";
            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = System.Windows.Forms.Application.ExecutablePath;
            prc.StartInfo.Arguments = args;
            prc.StartInfo.UseShellExecute = true;
            prc.Start();
        }
    }
}
