/*
 * Queues requests to put a file path into an HTML file input and fills each one by driving the
 * native file dialog that clicking the element opens. SelectFile adds a task and starts a 100 ms
 * WinForms timer. Each tick takes the head of the shared static queue as curTask, closes any
 * dialog already open, starts a background poll for the dialog window and clicks the element. When
 * the poll completes, the result goes back through WebBrowserDisposer.CommonLabel to
 * EndSelectFile, which types the path, presses the open button and checks the element's value.
 * EndSelectFile then either removes the task or raises its retry count, and clears inSelect and
 * count so the next tick can move on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    class FileSelector
    {
        /// <summary>
        /// The timer is only created here, not enabled. selectFileInfo must exist before
        /// InitialSelectFileWinInfo writes into it.
        /// </summary>
        static FileSelector()
        {
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);

            selectFileInfo = new SelectFileWinInfo();

            InitialSelectFileWinInfo();    // 初始化选择文件窗口特征
        }

        // 取得选择文件窗口特征
        private static void InitialSelectFileWinInfo()
        {
            // 文件选择窗口
            selectFileInfo.SelectFileWinTitle = "选择要加载的文件|选择文件|Choose File to Upload|选择要上载的文件，通过: my.paipai.com";  // 加|是因为QQ邮箱问题
            // FindWindow matches this class name together with each title from the pipe-separated
            // list above.
            selectFileInfo.SelectFileWinClassName = "#32770";
            // GetChildWinHandle walks this chain in order: the first ComboBoxEx32 child, then its
            // ComboBox, then that one's Edit.
            selectFileInfo.InputFileNameWinClass = new string[] { "ComboBoxEx32", "ComboBox", "Edit" };
            // Three null titles keep the arrays the same length, which GetChildWinHandle requires,
            // and leave each level unfiltered by title.
            selectFileInfo.InputFileNameWinTitle = new string[3];
            selectFileInfo.SelectButtonWinClass = "Button";
            // Split on '|' and tried one at a time until a button is found.
            selectFileInfo.SelectButtonWinTitle = "打开(&O)|&Open";
        }

        /// <summary>
        /// While an attempt is pending, ticks only count. After more than 15 ticks (about 1.6 s)
        /// with no dialog left open, the attempt is ended as a failure. If the dialog is still
        /// open, the tick returns and keeps waiting.
        /// </summary>
        private static void timer_Tick(object sender, EventArgs e)
        {
            // 计时器无须运行的可能性
            if (inSelect)
            {
                count++;
                if (count > 15 && GetSelectFileWinHandle(0) == IntPtr.Zero)   // 超时或者没有文件选择窗口，退出选择文件
                {
                    EndSelectFile(false);
                }
                else
                {
                    return;
                }
            }
            // The head task is only read here, not removed; it stays in listTask until
            // EndSelectFile drops it.
            if (curTask == null)
            {
                if (listTask.Count > 0)
                {
                    lock (listTask)
                    {
                        curTask = listTask[0];
                    }
                    SelectFileFact(curTask.HE);
                    return;
                }
                else
                {
                    // With an empty queue the timer stops, and SelectFile turns it back on.
                    timer.Enabled = false;
                    return;
                }
            }
            // A task left as curTask after a failed attempt is tried again on this tick.
            SelectFileFact(curTask.HE);
        }

        // 安全置计时器状态
        private static void SetTimerEnabled(bool enabled)
        {
            if (timer.Enabled != enabled)
            {
                timer.Enabled = enabled;
            }
        }

        // 大概是因为跨线程的问题，webbrowser直接调用 SetTimerEnabled 无效。。。。。
        private static void SetTimerEnabledSafe(MyWebBrowser wb, bool enabled)
        {
            // The toggle runs on the thread that owns CommonLabel when the caller is on another
            // thread.
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                WebBrowserDisposer.CommonLabel.Invoke(new SetTimerEnabledDel(SetTimerEnabled), new object[] { enabled });
            }
            else
            {
                SetTimerEnabled(enabled);
            }
        }

        /// <summary>
        /// A null or nonexistent path is ignored and nothing is queued.
        /// </summary>
        public static void SelectFile(MyWebBrowser wb, IfacesEnumsStructsClasses.IHTMLElement he, string fileName)
        {
            if (fileName == null || !System.IO.File.Exists(fileName))
            {
                return;
            }
            lock (listTask)
            {
                listTask.Add(new FileSelectTask(wb, he, fileName));
            }
            if (listTask.Count > 0)
            {
                SetTimerEnabledSafe(wb, true);
            }
        }

        // 触发选择文件操作
        private static void ClickFileElement(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            // Passing 0 means one lookup pass with no sleeping, so the UI thread is not held here.
            IntPtr hwnd = GetSelectFileWinHandle(0);
            if (hwnd != IntPtr.Zero)
            {
                // Any dialog already open is closed so the poll that follows finds the one this
                // click opens.
                WindowsApi.SendMessage(hwnd, 0x0112, (IntPtr)0xF060, (string)null);  // 关闭已存在的文件选择窗口
            }
            // The worker is started before the click, so its polling is already under way when the
            // click opens the dialog.
            DelayOperateFileDialog();  // 延时操作文件选择窗口
            HtmlUtil.InvokeMember(he, "click");
        }

        // 选择文件操作
        private static void SelectFileFact(IfacesEnumsStructsClasses.IHTMLElement he)
        {
            try
            {
                // With inSelect set, ticks that arrive during the dialog only count toward the
                // timeout.
                inSelect = true;
                count = 0;

                // On a retry, a non-empty value means an earlier attempt already took effect, so
                // it ends as a success without opening the dialog again.
                if (curTask.RetryCount > 0)
                {
                    string result = HtmlUtil.GetAttributeAutoTrim(he, "value");
                    if (result.Length <= 0)
                    {
                        ClickFileElement(he);
                    }
                    else
                    {
                        EndSelectFile(true);
                    }
                }
                else
                {
                    ClickFileElement(he);
                }
            }
            catch
            {
                // Any exception counts as one failed attempt.
                EndSelectFile(false);
            }
        }

        // 延时操作文件选择窗口
        private static void DelayOperateFileDialog()
        {
            BackgroundWorker bw = new BackgroundWorker();
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(b_RunWorkerCompleted);
            bw.DoWork += new DoWorkEventHandler(b_DoWork);
            bw.RunWorkerAsync();
        }

        private static void b_DoWork(object sender, DoWorkEventArgs e)
        {
            // After this 50 ms wait, up to 10 more passes 50 ms apart follow, about 550 ms in all.
            // The result is IntPtr.Zero if no dialog turns up.
            Thread.Sleep(50);   // 延时后方可操作文件选择窗口
            IntPtr hwindow = GetSelectFileWinHandle(10);
            e.Result = hwindow;
        }

        private static void b_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IntPtr hwindow = (IntPtr)e.Result;
            try
            {
                if (WebBrowserDisposer.CommonLabel.InvokeRequired)
                {
                    // The dialog is filled in on CommonLabel's thread.
                    WebBrowserDisposer.CommonLabel.Invoke(new EndSelectFileDelegate(EndSelectFile), new object[] { hwindow });
                }
                else
                {
                    EndSelectFile(hwindow);
                }
            }
            catch
            {
                // If the marshalled call throws, it is tried directly while a task with a browser
                // is still current.
                if (curTask != null && curTask.WB != null)
                {
                    EndSelectFile(hwindow);
                }
            }
        }

        /// <summary>
        /// Makes one pass over every title, then up to maxReCount more passes, each after a 50 ms
        /// sleep. It returns the first handle found.
        /// </summary>
        private static IntPtr GetSelectFileWinHandle(int maxReCount)
        {
            int count = 0;
            IntPtr winHandle = IntPtr.Zero;
            var titles = selectFileInfo.SelectFileWinTitle.Split('|');
            for (int i = 0; i < titles.Length; i++)   // 依次尝试各个窗口标题
            {
                winHandle = WindowsApi.FindWindow(selectFileInfo.SelectFileWinClassName, titles[i]);
                if (winHandle != IntPtr.Zero)
                {
                    break;
                }
            }
            while (winHandle == IntPtr.Zero && count < maxReCount)
            {
                count++;
                Thread.Sleep(50);
                for (int i = 0; i < titles.Length; i++)   // 依次尝试各个窗口标题
                {
                    winHandle = WindowsApi.FindWindow(selectFileInfo.SelectFileWinClassName, titles[i]);
                    if (winHandle != IntPtr.Zero)
                    {
                        break;
                    }
                }
            }

            return winHandle;
        }

        // 取得子窗口句柄
        private static IntPtr GetChildWinHandle(IntPtr parentWinHandle, string[] childWinClassNames, string[] childWinTitles)
        {
            // Returns IntPtr.Zero for a missing parent, null arrays or arrays of unequal length.
            if (parentWinHandle == IntPtr.Zero || childWinClassNames == null || childWinTitles == null || childWinClassNames.Length != childWinTitles.Length)
            {
                return System.IntPtr.Zero;
            }

            IntPtr resHandle = parentWinHandle;
            for (int i = 0; i < childWinClassNames.Length; i++)
            {
                // Each level searches only the children of the handle found at the level before.
                // The walk stops at the first level with no match.
                resHandle = WindowsApi.FindWindowEx(resHandle, System.IntPtr.Zero, childWinClassNames[i], childWinTitles[i]);
                if (resHandle == IntPtr.Zero)
                {
                    return resHandle;
                }
            }

            return resHandle;
        }

        /// <summary>
        /// Needs a non-null curTask. RetryCount starts at 0, so failures raise it to 1, 2 and 3,
        /// and the fourth failure, at 3, drops the task, which allows at most four attempts.
        /// </summary>
        private static void EndSelectFile(bool selectFinish)
        {
            // 选择结束/重试选择文件次数超限
            if (selectFinish || curTask.RetryCount >= 3)
            {
                lock (listTask)
                {
                    // Only the current task is removed; later queued tasks stay in order.
                    if (listTask.Contains(curTask))
                    {
                        listTask.Remove(curTask);
                    }
                }
                curTask = null;
            }
            else
            {
                // The task stays current and is tried again on the next tick.
                curTask.RetryCount += 1;
            }

            // Clearing these lets the next tick start another attempt or take another task.
            inSelect = false;
            count = 0;
        }

        // 结束选择文件操作
        private static void EndSelectFile(IntPtr selectFileWinHandle)
        {
            // 文件选择窗口句柄无效
            if (selectFileWinHandle == IntPtr.Zero)
            {
                // No dialog was found, so the attempt fails.
                EndSelectFile(false);
                return;
            }

            IntPtr inputHandle = GetChildWinHandle(selectFileWinHandle, selectFileInfo.InputFileNameWinClass, selectFileInfo.InputFileNameWinTitle);

            // 文件选择输入框句柄无效
            if (inputHandle == IntPtr.Zero)
            {
                EndSelectFile(false);
                return;
            }
            // 输入要上传的文件名
            WindowsApi.SendMessage(inputHandle, 12, IntPtr.Zero, "");
            // The box is first set to empty text and then to the path.
            WindowsApi.SendMessage(inputHandle, 12, IntPtr.Zero, curTask.FileName);

            // 找到选择文件对话框的打开按钮控件句柄
            var btnTitles = selectFileInfo.SelectButtonWinTitle.Split('|');
            for (int i = 0; i < btnTitles.Length; i++)
            {
                // Each button title is tried as a one-level chain under the dialog; inputHandle is
                // reused to hold the button handle.
                inputHandle = GetChildWinHandle(selectFileWinHandle, new string[] { selectFileInfo.SelectButtonWinClass }, new string[] { btnTitles[i] });
                if (inputHandle != IntPtr.Zero)
                {
                    break;
                }
            }

            // 文件选择按钮句柄无效
            if (inputHandle == IntPtr.Zero)
            {
                EndSelectFile(false);
                return;
            }
            // Presses the open button found above.
            WindowsApi.SendMessage(inputHandle, 0xF5, IntPtr.Zero, (string)null);

            // An empty value after the button press means the element did not take the file, so
            // the attempt counts as failed.
            string result = HtmlUtil.GetAttributeAutoTrim(curTask.HE, "value");
            if (result.Length <= 0)
            {
                EndSelectFile(false);
                return;
            }
            else
            {
                EndSelectFile(true);
            }
        }

        #region 内部类

        /// <summary>
        /// Holds the class names and titles used to find the dialog, its file name box and its open
        /// button.
        /// </summary>
        private class SelectFileWinInfo
        {
            // 文件选择窗口
            public string SelectFileWinClassName { get; set; }
            public string SelectFileWinTitle { get; set; }
            // 文件名输入框
            public string[] InputFileNameWinClass { get; set; }
            public string[] InputFileNameWinTitle { get; set; }
            // 选择按钮
            public string SelectButtonWinClass { get; set; }
            public string SelectButtonWinTitle { get; set; }
        }

        // 文件选择任务
        private class FileSelectTask
        {
            /// <summary>
            /// Every task starts with RetryCount 0.
            /// </summary>
            public FileSelectTask(MyWebBrowser wb, IfacesEnumsStructsClasses.IHTMLElement he, string fileName)
            {
                this.fileName = fileName;
                this.he = he;
                this.wb = wb;
                RetryCount = 0;
            }

            // 该选择文件的网页
            private MyWebBrowser wb;
            public MyWebBrowser WB { get { return wb; } }

            private IfacesEnumsStructsClasses.IHTMLElement he;
            // 选择文件的Web元素
            public IfacesEnumsStructsClasses.IHTMLElement HE { get { return he; } }

            // 该网页对应选择的文件
            private string fileName;
            public string FileName { get { return fileName; } }

            // 重试次数
            public int RetryCount { get; set; }
        }

        /// <summary>
        /// Both delegates let Invoke marshal these calls to CommonLabel's thread.
        /// </summary>
        delegate void EndSelectFileDelegate(IntPtr selectFileWinHandle);
        private delegate void SetTimerEnabledDel(bool enabled);

        #endregion

        #region 私有变量

        static System.Windows.Forms.Timer timer;
        /// <summary>
        /// Locked around each add, remove and read of the head. Counts are read without the lock.
        /// </summary>
        static IList<FileSelectTask> listTask = new List<FileSelectTask>();
        /// <summary>
        /// null means no task is in progress, so the next tick takes the head of listTask.
        /// </summary>
        static FileSelectTask curTask;
        static SelectFileWinInfo selectFileInfo;
        /// <summary>
        /// Set while a dialog attempt is pending so ticks only count.
        /// </summary>
        static bool inSelect = false;
        /// <summary>
        /// Ticks counted during the current attempt, compared with 15 for the timeout.
        /// </summary>
        static int count = 0;
        #endregion
    }
}
