/*
 * Defers disposal of MyWebBrowser controls. AddWebBrowserNeedDispose stops a browser, points it at
 * a blank page and records when it was queued, and a thread-pool timer started by
 * StartWebBrowserDisposer checks the queue every two seconds. Browsers queued more than five
 * seconds earlier, or already disposed, are disposed through Invoke on the thread that owns a
 * hidden Label, then removed from the queue. StartWebBrowserDisposer must therefore run on the UI
 * thread before browsers are queued, because the label's creating thread is where Stop, NavToBlank
 * and disposal are marshalled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public static class WebBrowserDisposer
    {
        /// <summary>
        /// Time of the last ClearMemory call; ClearMemory only resets this stamp. MEMORY_CLEAR_TIME
        /// is the interval in seconds after which a timer tick resets it again.
        /// </summary>
        static DateTime dateLastClearMemory = DateTime.Now;
        const int MEMORY_CLEAR_TIME = 60;

        /// <summary>
        /// Access is guarded by locking on the dictionary itself. It is written from the caller's
        /// thread and read and changed by the timer callback on a thread-pool thread.
        /// </summary>
        static Dictionary<MyWebBrowser, DateTime> dirWb = new Dictionary<MyWebBrowser, DateTime>();
        /// <summary>
        /// Holding the timer in a static field keeps it reachable, so it keeps firing for the life
        /// of the process.
        /// </summary>
        static System.Threading.Timer threadTimer = null;

        /// <summary>
        /// Used only as a marshalling target: InvokeRequired and Invoke refer to the thread that
        /// created its handle.
        /// </summary>
        static Label label = null;

        public static void StartWebBrowserDisposer()
        {
            try
            {
                if (label == null)
                {
                    label = new Label();
                    // Reading Handle forces the window handle to be created now, on this thread.
                    // Without a handle, InvokeRequired returns false and the work would run on the
                    // timer thread.
                    IntPtr handle = label.Handle;
                }
                if (threadTimer == null)
                {
                    // The event is only the timer's state object; DisposeWB never reads its
                    // argument.
                    AutoResetEvent autoEvent = new AutoResetEvent(false);
                    // The first tick comes after 2000 ms, then one every 2000 ms. Ticks run on
                    // thread-pool threads and a slow tick does not delay the next one, so two
                    // ticks can overlap.
                    threadTimer = new System.Threading.Timer(DisposeWB, autoEvent, 2000, 2000);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e);
            }
        }

        /// <summary>
        /// True when the browser is gone, when more than five seconds have passed since dt, or when
        /// reading its state throws. With ticks two seconds apart, a browser is disposed between
        /// five and seven seconds after being queued. For example, a browser queued 4.9 s before a
        /// tick stays through that tick and goes at the next one, 6.9 s after queuing.
        /// </summary>
        static bool NeedDisposeSafe(MyWebBrowser wb, DateTime dt)
        {
            try
            {
                if (wb == null || wb.IsDisposed || wb.Disposing)
                { return true; }

                TimeSpan ts = DateTime.Now - dt;
                if (ts.TotalSeconds > 5)//超过5秒后销毁 
                {
                    return true;
                }
            }
            catch (COMException ex)
            {
                Log.WriteLog("获取是否需要销毁由于COM异常而失败，" + ex.Message + ex.StackTrace);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取是否需要销毁失败，" + ex.Message + ex.StackTrace);
                return true;
            }
            return false;
        }

        private delegate void DisposeWBFactDel(MyWebBrowser wb);

        /// <summary>
        /// Runs on the label's thread when invoked from the timer. A browser that is already
        /// disposed or disposing is not disposed again, but its queue entry is still dropped.
        /// </summary>
        private static void DisposeWBFact(MyWebBrowser wb)
        {
            if (!wb.IsDisposed && !wb.Disposing)
            {
                wb.DisposeFact();
            }
            // The removal happens on the UI thread under the dictionary lock, so it cannot overlap
            // an enumeration in DisposeWB.
            lock (dirWb)
            {
                if (dirWb.ContainsKey(wb))
                {
                    dirWb.Remove(wb);
                }
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the timer thread waits for each browser in turn. An exception
        /// stops the loop and is logged; browsers not yet handled keep their queue entries and are
        /// tried on a later tick. Disposing three or more browsers in one pass resets the memory
        /// timestamp.
        /// </summary>
        private static void DisposeWBFactSafe(IList<MyWebBrowser> listWb)
        {
            try
            {
                if (listWb == null || listWb.Count <= 0)
                {
                    return;
                }
                foreach (MyWebBrowser wb in listWb)
                {
                    if (label != null && label.InvokeRequired)
                    {
                        DisposeWBFactDel theDel = new DisposeWBFactDel(DisposeWBFact);
                        label.Invoke(theDel, new object[] { wb });
                    }
                    else
                    {
                        DisposeWBFact(wb);
                    }
                }
                int count = listWb.Count;
                listWb.Clear();
                if (count >= 3)
                {
                    ClearMemory();
                }
            }
            catch (COMException ex)
            {
                Log.WriteLog("销毁浏览器时出现COM异常，" + ex.Message + ex.StackTrace);
            }
            catch (Exception ex)
            {
                Log.WriteLog("销毁浏览器时出现异常，" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Called at the start of every tick; it resets the timestamp once more than 60 seconds
        /// have passed, for example 61 s after the last reset.
        /// </summary>
        private static void ClearMemoryIfNeed()
        {
            TimeSpan ts = DateTime.Now - dateLastClearMemory;
            if (ts.TotalSeconds > MEMORY_CLEAR_TIME)
            {
                ClearMemory();
            }
        }

        internal static void ClearMemory()
        {
            dateLastClearMemory = DateTime.Now;
        }

        /// <summary>
        /// Candidates are collected under the lock but disposed only after it is released.
        /// DisposeWBFact takes the same lock on the UI thread while this thread waits in Invoke, so
        /// holding it here would leave both threads waiting. The removals also must not run during
        /// the enumeration.
        /// </summary>
        static void DisposeWB(object stateInfo)
        {
            ClearMemoryIfNeed();
            try
            {
                if (dirWb.Count > 0)
                {
                    IList<MyWebBrowser> listWb = new List<MyWebBrowser>();
                    MyWebBrowser wbTmp = null;
                    lock (dirWb)
                    {
                        foreach (KeyValuePair<MyWebBrowser, DateTime> kp in dirWb)
                        {
                            wbTmp = kp.Key;
                            if (NeedDisposeSafe(wbTmp, kp.Value))
                            {
                                listWb.Add(wbTmp);
                            }
                        }
                    }
                    DisposeWBFactSafe(listWb);
                }
            }
            catch (COMException ex)
            {
                Log.WriteLog("销毁浏览器时由于COM异常而失败，" + ex.Message + ex.StackTrace);
            }
            catch (Exception ex)
            {
                Log.WriteLog("销毁浏览器时出现异常，" + ex.Message + ex.StackTrace);
            }
        }

        private delegate void StopWBFactDel(MyWebBrowser wb);

        /// <summary>
        /// Halts any load and then navigates to a blank page, so the browser sits idle while it
        /// waits in the queue.
        /// </summary>
        private static void StopWBFact(MyWebBrowser wb)
        {
            if (wb != null && (!wb.IsDisposed && !wb.Disposing))
            {
                wb.Stop();
                wb.NavToBlank();
            }
        }

        private static void StopWBFactSafe(MyWebBrowser wb)
        {
            if (wb == null)
            {
                return;
            }
            try
            {
                if (label != null && label.InvokeRequired)
                {
                    StopWBFactDel theDel = new StopWBFactDel(StopWBFact);
                    label.Invoke(theDel, new object[] { wb });
                }
                else
                {
                    StopWBFact(wb);
                }
            }
            catch (COMException ex)
            {
                Log.WriteLog("停止浏览器运行时由于COM异常而失败，" + ex.Message + ex.StackTrace);
            }
            catch (Exception ex)
            {
                Log.WriteLog("停止浏览器运行时出现异常，" + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Ignores null and already disposed browsers. The browser is stopped before it is queued,
        /// and queuing it again overwrites its time, which restarts the five-second wait.
        /// </summary>
        public static void AddWebBrowserNeedDispose(MyWebBrowser wb)
        {
            if (wb == null || wb.IsDisposed || wb.Disposing)
            { return; }

            StopWBFactSafe(wb);

            lock (dirWb)
            {
                dirWb[wb] = DateTime.Now;
            }
        }

        /// <summary>
        /// Null until StartWebBrowserDisposer has created the label.
        /// </summary>
        public static Label CommonLabel
        {
            get
            {
                return label;
            }
        }
    }
}
