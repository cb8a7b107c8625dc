/*
 * Drives one browser through a configured tree of steps and operations for a single shop, timing
 * each navigation and operation from a UI timer and ending every run with the ExcFinish event. An
 * Exc or Test call resets the shared run state in InitialBeginExc, and ExcFact picks the first
 * top-level step; the next timer tick starts that step, logging the shop in first when SysLogin
 * says it is not logged in. BeginTransfer navigates toward a list of target steps,
 * wb_MyDocumentComplete matches each loaded URL to one of them, and ExcStep queues that step's
 * next operation, which the timer releases to the BaseOperater through CanExcOpe. The operater's
 * finish event comes back to EndOperate, which advances operation indexes and moves on until
 * GotoNextStep finds no step left. AfterExc then retries, or resets the state and raises
 * ExcFinish, while subclasses supply the step tree through the virtual hooks at the end.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Engine.DataUtil;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.CommonUtil;
using System.Threading;
using DevExpress.XtraEditors;
using System.Web;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// Runs one job at a time: nearly every private field below describes the current run, and
    /// InitialBeginExc resets them at the start while AfterExc clears them at the end. Most event
    /// handlers return at once unless both InExc and AutoExc are true.
    /// </summary>
    public class BaseEngine
    {
        /// <summary>
        /// Stop passes this text to AfterExcSafe as the result with no exception, so ExcFinish
        /// reports a success flag carrying the cancel text. wb_MyDocumentComplete also ignores any
        /// page whose browser URL equals this text.
        /// </summary>
        public const string STOPINFO = "用户已取消操作";

        /// <summary>
        /// The watchdog thread navigates here to jolt a browser whose timer has stopped ticking.
        /// </summary>
        public const string ABOUTBLANK = "about:blank";

        /// <summary>
        /// NeedRetry allows a retry only while CurRetryCount is below this value. The first try
        /// starts the count at 0, so a run gets at most two retries, at counts 0 and 1.
        /// </summary>
        protected const int MAX_RETRY_COUNT = 2;

        /// <summary>
        /// Measured in seconds. It bounds the wait for a navigation in TransferOverTimeOpe, the
        /// wait for an operation in CanExcOpe, and each reload attempt during a retransfer.
        /// </summary>
        private static int MaxDelay = 45;

        /// <summary>
        /// Seconds before the engine falls back to an aim step flagged OverTimeDefaultStep. Manual
        /// mode uses half of it, which with integer division is 22 seconds.
        /// </summary>
        private static int DefaultStepDelay = 44;

        /// <summary>
        /// Login gets twice this many seconds, 240, in TransferOverTimeOpe before the engine gives
        /// up waiting and redirects.
        /// </summary>
        private static int LoginDelay = 120;

        /// <summary>
        /// Milliseconds a queued operation must wait before CanExcOpe lets it run. GetWaitTime
        /// returns this by default, and each new engine copies it into waitTotalTime.
        /// </summary>
        public static int CommonsWaitTotalTime = 50;

        /// <summary>
        /// Milliseconds to wait after an operation flagged WaitToExcOther. GetWaitTime returns
        /// this, except on the first page of an operation list.
        /// </summary>
        public static int SpecialWaitTotalTime = 2000;

        /// <summary>
        /// The system record that the constructor reads once to fill the login URLs below.
        /// </summary>
        private Entity sysEntity;

        /// <summary>
        /// Passed through SysLogin.GetLoginUrlsFromLoginUrl when Login starts a login.
        /// </summary>
        private string loginUrl;

        /// <summary>
        /// IfLogin treats any browser URL that contains this text as the login page, which means
        /// the shop is not logged in.
        /// </summary>
        private string loginKey;

        /// <summary>
        /// Converted by SysLogin.GetAimUrlsFromSucLoginUrl into the URLs that mark a successful
        /// login.
        /// </summary>
        private string sucLoginUrl;

        private string errLoginUrl;

        public event ExcFinishEventHandler ExcFinish;

        /// <summary>
        /// Start of the current navigation. TransferOverTimeOpe measures its timeouts from this
        /// value, and some handlers move it into the past so that a timeout fires within a few
        /// seconds.
        /// </summary>
        private DateTime beginTransDt = DateTime.Now;

        /// <summary>
        /// Stamped at every timer tick. WatchEngineRun compares it with the current time to find
        /// out whether the UI timer has stalled.
        /// </summary>
        private DateTime lastDateTimeOfRunTimer = DateTime.Now;

        /// <summary>
        /// A WinForms timer, so its ticks run on the UI thread. Its interval is 50 ms between
        /// navigations and 1000 ms while a navigation is pending.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Test target step. Reaching it ends a test run unless needTestChild asks the run to go on
        /// into its children.
        /// </summary>
        private BaseStep testStep;

        /// <summary>
        /// Test target operation. When it finishes, a test without children ends with its OpeResult
        /// as the result text.
        /// </summary>
        private BaseOperate testOpe;

        private bool needTestChild;

        /// <summary>
        /// The browser being driven. It is either supplied by the caller or built by BuildBrowser,
        /// in which case disposeWBWhenExcFinish is set.
        /// </summary>
        private MyWebBrowser wb;

        /// <summary>
        /// Set when the engine built its own browser. AfterExc then queues that browser for
        /// disposal, but only when no control has taken it as a child.
        /// </summary>
        private bool disposeWBWhenExcFinish;

        /// <summary>
        /// Steps that the pending navigation may land on, with the primary target first.
        /// BeginTransfer fills it and EndTransfer empties it, and page matching searches it in
        /// order.
        /// </summary>
        private IList<BaseStep> aimStepList;

        /// <summary>
        /// URLs collected from navigate-complete events during the current navigation.
        /// GetNavigatedStep searches them on timeout when the document-complete matching never
        /// fired.
        /// </summary>
        private IList<string> navigateCompleteUrls;

        /// <summary>
        /// Explicit start address for the current transfer. RedirectWhileOverTime reuses it when it
        /// restarts the initial transfer.
        /// </summary>
        private string aimUrl;

        /// <summary>
        /// True while a navigation is pending. Each timer tick then runs TransferOverTimeOpe.
        /// </summary>
        private bool beginTrans;

        /// <summary>
        /// Counts redirects during one navigation. An automatic run throws a timeout once more than
        /// 3 redirects have timed out, and EndTransfer resets the count after a real arrival.
        /// </summary>
        private int totalTransCount;

        /// <summary>
        /// Start of the current reload attempt in retransfer mode. TransferOverTimeOpe restarts the
        /// clock at each reload.
        /// </summary>
        private DateTime beginInRetransDt = DateTime.Now;

        /// <summary>
        /// Set when Login starts. TransferOverTimeOpe gives up on the login after 2 × LoginDelay
        /// seconds from this time.
        /// </summary>
        private DateTime beginLoginDt = DateTime.Now;

        /// <summary>
        /// Optional address that picks the first top-level step. It is kept so that a retry
        /// restarts from the same place.
        /// </summary>
        private string firstUrl;

        /// <summary>
        /// Per-run timing and error lines. AfterExc writes them through WirteExcLog and then clears
        /// them.
        /// </summary>
        private IList<string> excLogList;

        /// <summary>
        /// The step that was current when the user switched to manual mode. GetOperateOfClick uses
        /// it to find which steps a click may lead to.
        /// </summary>
        private BaseStep lastAutoExcStep;

        /// <summary>
        /// The latest login result, or null while a login is in progress. The login failure message
        /// is built from it.
        /// </summary>
        private LoginFinishEventArgs loginFinishArgs;

        /// <summary>
        /// The page URL just before an operation-driven transfer. RedirectWhileOverTime reloads it
        /// on timeout.
        /// </summary>
        private string lastStepUrl;

        /// <summary>
        /// Set while the engine reloads lastStepUrl after a timeout. Document completion then goes
        /// to AfterRetransfer instead of the normal step matching.
        /// </summary>
        private bool inRetransfer;

        private string inRetransUrl;

        /// <summary>
        /// Number of reload attempts in retransfer mode. More than 3 attempts combined with a
        /// timeout ends the run.
        /// </summary>
        private int inRetransCount;

        /// <summary>
        /// Login attempts in this run. Page and alert handlers try a new login only while it is
        /// below 2, and a logged-in page resets it.
        /// </summary>
        private int totalLoginCount;

        private bool inLogin;

        /// <summary>
        /// Set after a login finishes. The next page is then matched against the whole step tree,
        /// and the first step reached marks its parents finished.
        /// </summary>
        private bool isFirstStepAfterLogin;

        /// <summary>
        /// True while the manual-operation dialog is open. Document completion and the watchdog
        /// both ignore the engine during that time.
        /// </summary>
        private bool inExcManulOpe;

        /// <summary>
        /// When set, a TransferPage operation finishes without navigating. OpeNextData sets it
        /// while later siblings are still undone, and EndTransfer and a finished TransferPage or
        /// OperateList clear it.
        /// </summary>
        private bool noNeedTransferPage;

        /// <summary>
        /// ExcFact sets this flag instead of starting the first step directly, so the start happens
        /// on the next timer tick, which can first wait for another login of the same shop.
        /// </summary>
        private bool needStartFirstStep;

        private StartFirstStepArgs startFirstStepArgs;

        /// <summary>
        /// True while an operation waits in waitExcOpe for CanExcOpe. Each tick checks it again.
        /// </summary>
        private bool inWaitExcOpe;

        /// <summary>
        /// Minimum milliseconds the queued operation must wait, as chosen by GetWaitTime.
        /// </summary>
        private int waitTotalTime = CommonsWaitTotalTime;

        private BaseOperate waitExcOpe;

        private DateTime beginWaitExcOpeTime = DateTime.Now;

        /// <summary>
        /// Start time of the current operation, used for the timing lines in excLogList.
        /// </summary>
        private DateTime beginExcOpeTime = DateTime.Now;

        /// <summary>
        /// Result text from the last operation flagged IsExcRs. AfterExc uses it when it is given
        /// no result text of its own.
        /// </summary>
        private string excRs;

        /// <summary>
        /// The browser's AllowNewWindow setting before the run. The engine forces that setting to
        /// false during the run and AfterExc restores it.
        /// </summary>
        private bool oldWbAllowNewWindow;

        /// <summary>
        /// Set by StartFirstStep when it has to log in first. SysLogin_LoginFinish then starts the
        /// transfer saved in startExcAfterLoginArgs.
        /// </summary>
        private bool startExcAfterLogin;

        private StartExcAfterLoginArgs startExcAfterLoginArgs;

        public WriteExcLogEnum WriteExcLog { get; set; }

        public bool InTest { get; private set; }

        public bool InExc { get; private set; }

        private bool autoExc = true;

        /// <summary>
        /// While manual operation is not allowed, the getter always reports true and the setter
        /// forces the field back to true, so only manual-capable runs can pause.
        /// </summary>
        public bool AutoExc
        {
            get
            {
                if (AllowManualOperate)
                {
                    return autoExc;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                if (AllowManualOperate)
                {
                    bool oldValue = autoExc;
                    autoExc = value;
                    if (autoExc)
                    {
                        inExcManulOpe = false;
                        // Coming back from manual mode drops any pending navigation, so the timer
                        // does not apply a timeout measured from before the pause. beginTransDt
                        // then restarts the clock for the next navigation.
                        if (!oldValue)
                        {
                            beginTrans = false;
                        }
                        beginTransDt = DateTime.Now;
                    }
                    else
                    {
                        // Switching to manual remembers the current step, so GetOperateOfClick can
                        // later match the user's clicks against the steps that follow it.
                        if (CurStep != null)
                        {
                            lastAutoExcStep = CurStep;
                        }
                    }
                    // Raised only in manual-capable runs, with the previous and new values. A
                    // return to automatic mode therefore reports an old value of false.
                    if (AutoExcChanged != null)
                    {
                        AutoExcChanged(this, oldValue, autoExc);
                    }
                }
                else
                {
                    autoExc = true;
                }
            }
        }

        public bool AllowManualOperate { get; private set; }

        public BaseDataOperate CurDataOperate { get; private set; }

        internal Entity Shop { get; set; }

        /// <summary>
        /// Returns 0 when no shop is loaded. The setter looks the entity up by id through
        /// ShopGetter and replaces Shop with the result.
        /// </summary>
        public int ShopId
        {
            get
            {
                if (Shop != null)
                {
                    return Shop.GetInt("id");
                }
                else
                {
                    return 0;
                }
            }
            protected set
            {
                Entity shop = ShopGetter.GetShopById(value);
                Shop = shop;
            }
        }

        public bool AutoStopWhenAlertInfo { get; set; }

        public ContentTypeEnum ContentType { get; private set; }

        public DataOpeType DataOpeType { get; private set; }

        public int SysInfo { get; private set; }

        /// <summary>
        /// The step being navigated or operated. BeginTransfer sets it to null while it waits for
        /// the first page.
        /// </summary>
        protected BaseStep CurStep { get; private set; }

        protected BaseOperate CurOperate { get; private set; }

        /// <summary>
        /// Retries already made for the current job. InitialBeginExc resets it on the first try and
        /// adds 1 on each retry.
        /// </summary>
        protected int CurRetryCount { get; private set; }

        public MyWebBrowser WB
        {
            get { return wb; }
            private set { wb = value; }
        }

        protected BaseOperater BaseOperater { get; private set; }

        #region 公共方法
        /// <summary>
        /// Ends the run from outside through the same path as a normal finish. It passes no
        /// exception, so unless a retry applies, ExcFinish reports success with the cancel text as
        /// its result.
        /// </summary>
        public void Stop()
        {
            AfterExcSafe(null, STOPINFO);
        }

        /// <summary>
        /// 当引擎运行于自动操作模式下时，转换到手动操作模式
        /// </summary>
        public void TranToManualOperate()
        {
            // Clearing AutoExc makes every timer, page and finish handler return early. Stopping
            // the browser and the operater then freezes the run in place for the user.
            if (AllowManualOperate)
            {
                AutoExc = false;
                if (WB != null)
                {
                    WB.Stop();
                }
                if (BaseOperater != null && BaseOperater.InOperate)
                {
                    BaseOperater.StopOperate();
                    return;
                }
            }
            else
            {
                throw new Exception("当前操作模式下不支持该方法");
            }
        }

        /// <summary>
        /// Returns null in the base class. Subclasses that know their steps map an address to a
        /// step here.
        /// </summary>
        public virtual BaseStep GetStepByUrl(ContentTypeEnum contentType, DataOpeType dataOpeType, string aimUrl)
        {

            return null;
        }

        /// <summary>
        /// ExcFact reads Count on the returned list, so any subclass that calls Exc or
        /// TestNavToStep must return a list here, even an empty one.
        /// </summary>
        public virtual IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum contentType, DataOpeType dataOpeType)
        {
            return null;
        }

        /// <summary>
        /// Captures the browser before Stop, because AfterExc may already queue its own browser for
        /// disposal and set WB to null. The captured reference keeps disposeWB effective either
        /// way.
        /// </summary>
        public void Dispose(bool disposeWB)
        {
            try
            {
                MyWebBrowser wb = null;
                if (disposeWB && this.WB != null)
                {
                    wb = this.WB;
                }
                if (InExc)
                {
                    Stop();
                }
                if (this.WB != null)
                {
                    try
                    {
                        // Each handler that InitialBeginExc attached is removed, so a browser that
                        // lives on no longer calls into this engine.
                        WB.AlertInfoChange -= new AlertInfoChangeHandler(wb_AlertInfoChange);
                        WB.MyDocumentComplete -= new MyDocumentCompleteHandler(wb_MyDocumentComplete);
                        WB.MyNavigateComplete -= new MyNavigateCompleteHandler(WB_MyNavigateComplete);
                        WB.BeforeNavigate2 -= new csExWB.BeforeNavigate2EventHandler(wb_BeforeNavigate2);
                    }
                    catch
                    {
                    }
                }
                if (disposeWB && wb != null)
                {
                    // Disposal goes through WebBrowserDisposer's queue and is skipped for a
                    // browser that is already disposing or disposed.
                    if (!wb.Disposing && !wb.IsDisposed)
                    {
                        WebBrowserDisposer.AddWebBrowserNeedDispose(wb);
                    }
                }
                // SysLogin.LoginFinish is static, so this removal is what stops the shared event
                // from holding and calling a disposed engine.
                SysLogin.LoginFinish -= new LoginFinishEventHandler(SysLogin_LoginFinish);
                timer.Dispose();
                VtDispose();
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.ErrorHandler(SysInfoGetter.GetSysName(this.SysInfo), ex);
            }
        }

        public void Dispose()
        {
            Dispose(false);
        }
        #endregion
        
        public static bool IsInitial { get; private set; }

        /// <summary>
        /// Sets the static factories that every engine uses. It must run before any Exc or Test
        /// call, because InitialBeginExc checks IsInitial through CheckInitialState. The gather
        /// factory may be null.
        /// </summary>
        public static void Initial(BaseDataOperateFactory currentDataOperateFactory,
            BaseOperaterFactory uploaderFactory,
            BaseOperaterFactory gatherFactory)
        {
            if (currentDataOperateFactory == null)
            {
                throw new Exception("引擎当前所使用的数据操作器工厂对象不能为空");
            }
            if (uploaderFactory == null)
            {
                throw new Exception("登录流程执行器工厂对象不能为空");
            }
            BaseDataOperateFactory.CurrentDataOperateFactory = currentDataOperateFactory;
            Renrafen.ToolBox.Engine.BaseOperaterFactory.UploaderFactory = uploaderFactory;
            Renrafen.ToolBox.Engine.BaseOperaterFactory.GatherFactory = gatherFactory;
            IsInitial = true;
        }

        /// <summary>
        /// Subscribes to the static SysLogin.LoginFinish. Dispose removes that handler.
        /// </summary>
        protected BaseEngine(BaseOperater baseOperater)
        {
            if (baseOperater == null)
            {
                throw new Exception("所有参数不能为空");
            }
            BaseOperater = baseOperater;
            // Operater events drive the engine's progress: the finish event leads to EndOperate,
            // and the others mark steps or operations finished or ordinary.
            baseOperater.ExcOperateFinish += new OperateFinishEventHandler(baseOperater_OperateFinish);
            baseOperater.NeedSetStepFinish += new NeedSetStepFinishEventHandler(baseOperater_NeedSetStepFinish);
            baseOperater.NeedSetOpeFinish += new NeedSetOpeFinishEventHandler(baseOperater_NeedSetOpeFinish);
            baseOperater.NeedSetStepOrdinary += new NeedSetStepOrdinaryEventHandler(baseOperater_NeedSetStepOrdinary);
            SysInfo = baseOperater.SysId;
            sysEntity = baseOperater.SysEntity;
            loginUrl = sysEntity.GetString("loginUrl");
            sucLoginUrl = sysEntity.GetString("sucLoginUrl");
            errLoginUrl = sysEntity.GetString("errLoginUrl");
            loginKey = sysEntity.GetString("loginUrlKey");
            AutoStopWhenAlertInfo = true;
            WriteExcLog = WriteExcLogEnum.WriteLogWhenExcFail;
            // Ticks every 100 ms until SetTimerEnabled sets 50 ms. Between runs the timer stays
            // disabled.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
            // Every engine listens to the shared login event, and SysLogin_LoginFinish filters the
            // notifications by shop id.
            SysLogin.LoginFinish += new LoginFinishEventHandler(SysLogin_LoginFinish);
            aimStepList = new List<BaseStep>();
            navigateCompleteUrls = new List<string>();
            excLogList = new List<string>();
        }

        protected BaseDataOperate GetDataOperate(ContentTypeEnum dataType)
        {
            // Gets the data operator for one content type from the factory that Initial installed.
            return BaseDataOperateFactory.CurrentDataOperateFactory.GetBaseDataOperate(dataType);
        }

        protected BaseOperater GetLoginOperater(int sysId)
        {
            // Gets the operater that SysLogin.Login uses to run the login flow for this system.
            return BaseOperaterFactory.UploaderFactory.GetBaseOperater(sysId);
        }

        protected void CheckInitialState()
        {
            if (!IsInitial)
            {
                throw new Exception("引擎尚未初始化");
            }
        }

        #region 公共方法

        /// <summary>
        /// Tests one operation: after setting up the run it queues that operation directly, without
        /// navigating. InTest and the test fields are set after InitialBeginExc because that call
        /// clears them.
        /// </summary>
        protected void TestExcOpe(MyWebBrowser wb,
            int shopId, CommonUtil.EntityCustom opeEntity, bool needTestChild)
        {
            try
            {
                if (wb == null)
                {
                    throw new Exception("浏览器参数不能为空");
                }
                // Lets the subclass build its step tree before GetStepById looks up the step.
                InitialSteps();
                BaseStep step = GetStepById(opeEntity.GetInt("stepid"));
                if (step == null)
                {
                    throw new Exception(opeEntity.GetInt("stepid") + "对应的步骤不存在"); ;
                }
                BaseOperate ope = step.GetOpeById(opeEntity.GetInt("id"));
                if (ope == null)
                {
                    throw new SysEngineException(step.DataOpeType.OpeType,
                        step.OpeTypeName + "步骤" + step.ID + "中不存在操作" + opeEntity.GetInt("id"));
                }
                bool allowNewWindow = false;
                if (wb != null)
                {
                    allowNewWindow = wb.AllowNewWindow;
                }
                // With firstTry true, the browser handlers are attached and the retry count
                // restarts; manual operation is off during tests.
                InitialBeginExc(wb, shopId, step.DataType, step.DataOpeType, null, true, false, allowNewWindow);
                InTest = true;
                this.needTestChild = needTestChild;
                testStep = step;
                testOpe = ope;
                // The operation waits for the current page, so it runs against whatever the
                // browser is already showing.
                BeginOperate(ope);
            }
            catch (Exception ex)
            {
                // Failures, including a missing step or operation, end the test through AfterExc
                // and are reported in ExcFinish.
                ExcError(ex);
            }
        }

        /// <summary>
        /// Tests navigation to a step by running the flow from the first top-level step.
        /// wb_MyDocumentComplete ends the run once the browser lands on the test step, unless
        /// needTestChild is set.
        /// </summary>
        protected void TestNavToStep(MyWebBrowser wb,
            int shopId, CommonUtil.EntityCustom stepEntity, bool needTestChild)
        {
            try
            {
                if (wb == null)
                {
                    throw new Exception("浏览器参数不能为空");
                }
                InitialSteps();
                BaseStep step = GetStepById(stepEntity.GetInt("id"));
                if (step == null)
                {
                    throw new Exception("步骤" + stepEntity.GetInt("id") + "不存在");
                }
                bool allowNewWindow = false;
                if (wb != null)
                {
                    allowNewWindow = wb.AllowNewWindow;
                }
                InitialBeginExc(wb, shopId, step.DataType, step.DataOpeType, null, true, false, allowNewWindow);
                InTest = true;
                testStep = step;
                testOpe = null;
                this.needTestChild = needTestChild;
                ExcFact();
            }
            catch (Exception ex)
            {
                ExcError(ex);
            }
        }

        /// <summary>
        /// Without a browser, InitialBeginExc builds one and the engine disposes of it when the run
        /// ends.
        /// </summary>
        protected void Exc(int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, bool allowManualOpe)
        {
            Exc(null, shopId, dataType, dataOpeType, allowManualOpe);
        }

        protected void Exc(int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, string aimUrl, bool allowManualOpe)
        {
            Exc(null, shopId, dataType, dataOpeType, aimUrl, allowManualOpe);
        }

        protected void Exc(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, bool allowManualOpe)
        {
            try
            {
                bool allowNewWindow = false;
                if (wb != null)
                {
                    allowNewWindow = wb.AllowNewWindow;
                }
                InitialBeginExc(wb, shopId, dataType, dataOpeType, null, true, allowManualOpe, allowNewWindow);
                ExcFact();
            }
            catch (Exception ex)
            {
                ExcError(ex);
            }
        }

        protected void Exc(MyWebBrowser wb, int shopId, ContentTypeEnum dataType, DataOpeType dataOpeType, string aimUrl, bool allowManualOpe)
        {
            try
            {
                // An empty address becomes null, so ExcFact starts from the first top-level step
                // rather than searching for a match.
                if (string.IsNullOrEmpty(aimUrl))
                {
                    aimUrl = null;
                }
                bool allowNewWindow = false;
                if (wb != null)
                {
                    allowNewWindow = wb.AllowNewWindow;
                }
                InitialBeginExc(wb, shopId, dataType, dataOpeType, aimUrl, true, allowManualOpe, allowNewWindow);
                ExcFact();
            }
            catch (Exception ex)
            {
                ExcError(ex);
            }
        }
        #endregion

        #region 事件处理方法

        /// <summary>
        /// Runs on the UI thread. It starts the deferred first step, then releases a queued
        /// operation, then checks the pending navigation for a timeout. Each tick stamps
        /// lastDateTimeOfRunTimer before anything else, even in manual mode.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            lastDateTimeOfRunTimer = DateTime.Now;
            try
            {
                if (!AutoExc)
                {
                    return;
                }
                // The timer disables itself once the run has ended or the browser is going away.
                // That also sets InExc false, which stops the watchdog loop.
                if (!InExc || WB == null || WB.IsDisposed || WB.Disposing)
                {
                    SetTimerEnabledSafe(false);
                    return;
                }
                if (needStartFirstStep)
                {
                    // Waits while another login of the same shop is running, so the first page is
                    // not loaded into a half-finished session. A run whose content is the login
                    // itself is not held back.
                    ShopLoginStateEnum state = SysLogin.GetShopLoginStateByShopId(ShopId);
                    if (state == ShopLoginStateEnum.InLoging && ContentType != ContentTypeEnum.LoginSys)
                    {
                        return;
                    }
                    try
                    {
                        StartFirstStep(startFirstStepArgs.StartStep,
                            startFirstStepArgs.AimSteps);
                    }
                    catch (Exception ex)
                    {
                        ExcError(ex);
                    }
                    finally
                    {
                        // The flag is cleared in finally, so the first step is attempted only once
                        // even when StartFirstStep throws.
                        needStartFirstStep = false;
                        startFirstStepArgs = null;
                    }
                    return;
                }
                if (inWaitExcOpe)
                {
                    EndWaitExcOpe();
                }
                if (beginTrans)
                {
                    TransferOverTimeOpe();
                }
            }
            catch (Exception ex)
            {
                ExcError(ex);
            }
        }

        /// <summary>
        /// Every engine receives every login result from the shared event. Only a run that is
        /// active, automatic and for the same shop acts on it.
        /// </summary>
        private void SysLogin_LoginFinish(object sender, LoginFinishEventArgs e)
        {
            if (!InExc || !AutoExc || e.ShopId == 0 || Shop == null)
            {
                return;
            }
            if (e.ShopId != ShopId)
            {
                return;
            }
            this.loginFinishArgs = e;
            inLogin = false;
            // After a login, the subclass resets step and operation state, because pages seen
            // before the login may have marked operations done.
            ClearStepOperateState(this.ContentType, this.DataOpeType);
            totalLoginCount++;
            isFirstStepAfterLogin = true;
            if (!e.LoginSuc)
            {
                if (loginFinishArgs == null)
                {
                    loginFinishArgs = new LoginFinishEventArgs(null, ShopId, false, null, null, null, false);
                }
                string msg = SysLogin.GetLoginFailMsg(loginFinishArgs);
                Exception ex = new Exception(msg);
                AfterExcSafe(ex, msg);
                return;
            }
            // A login that StartFirstStep triggered now resumes the saved transfer with the same
            // target, address and extra aim steps.
            if (this.startExcAfterLogin)
            {
                StartExcAfterLoginArgs args = this.startExcAfterLoginArgs;
                startExcAfterLogin = false;
                startExcAfterLoginArgs = null;
                BeginTransfer(args.AimStep, args.HasNavToBlank, args.AimUrl, args.OtherAimStepList);
                return;
            }
            if (beginTrans)
            {
                if (!AllowManualOperate)
                {
                    // Moves the navigation start into the past by MaxDelay minus 2 seconds. With
                    // MaxDelay 45 that is 43 seconds, so TransferOverTimeOpe sees the 45-second
                    // timeout about 2 seconds later and redirects.
                    double transfer = 2 - MaxDelay;
                    beginTransDt = DateTime.Now.AddSeconds(transfer);
                    return;
                }
                else
                {
                    // In manual mode the interrupted navigation is redone at once instead of
                    // waiting for the timeout.
                    RedirectWhileOverTime();
                }
            }
        }

        /// <summary>
        /// The operater may report from another thread. Control.Invoke on the shared label runs
        /// EndOperate on the UI thread and blocks until it returns.
        /// </summary>
        private void baseOperater_OperateFinish(BaseOperate ope, Exception ex)
        {
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                EndOperateDelegate de = new EndOperateDelegate(EndOperate);
                WebBrowserDisposer.CommonLabel.Invoke(de, ope, ex);
            }
            else
            {
                EndOperate(ope, ex);
            }
        }

        private void baseOperater_NeedSetOpeFinish(BaseOperate ope)
        {
            if (ope != null)
            {
                ope.HasOperate = true;
            }
        }

        private void baseOperater_NeedSetStepFinish(BaseStep step)
        {
            if (step != null)
            {
                step.SetAllOpeFinish(true);
            }
        }

        private void baseOperater_NeedSetStepOrdinary(BaseStep step)
        {
            if (step != null)
            {
                step.SetAllOpeOrdiry();
            }
        }

        private void wb_BeforeNavigate2(object sender, csExWB.BeforeNavigate2EventArgs e)
        {
            try
            {
                // During a TransferPage operation, navigations to a URL that contains this search
                // host at an index above 0 are cancelled.
                if (CurOperate != null && CurOperate.OperateType == OperateTypeEnum.TransferPage
                && e.url != null
                && e.url.IndexOf("search.paipai.com") > 0)
                {
                    e.Cancel = true;
                    if (beginTrans)
                    {
                        // Moves the timeout forward: 3 minus 45 puts the start 42 seconds in the
                        // past, so the pending navigation is treated as timed out about 3 seconds
                        // later.
                        beginTransDt = DateTime.Now.AddSeconds(3 - MaxDelay);
                    }
                }
            }
            catch
            { }
        }

        private void wb_AlertInfoChange(object sender, AlertInfoEventArgs e)
        {
            if (!InExc || !AutoExc)
            {
                return;
            }
            // An alert that mentions a verification code starts a fresh login while fewer than 2
            // attempts were made, instead of ending the run.
            if (e.AlertInfo != null && e.AlertInfo.IndexOf("验证码") >= 0
                && totalLoginCount < 2)
            {
                Login();
                return;
            }
            if (AutoStopWhenAlertInfo)
            {
                // Other alerts end the run with the alert text as the error, but only when the
                // page is not the login page.
                if (IfLogin())
                {
                    AfterExcSafe(new Exception(e.AlertInfo), e.AlertInfo);
                }
                return;
            }
        }

        /// <summary>
        /// Removing the handler before adding it leaves exactly one Click subscription, even though
        /// this runs on both navigate-complete and document-complete. It does nothing outside
        /// manual-capable runs.
        /// </summary>
        private void OrderEvent(MyHtmlDocument doc)
        {
            if (AllowManualOperate)
            {
                try
                {
                    doc.Click -= new MyHtmlElementEventHandler(Document_Click);
                }
                catch { }
                try
                {
                    doc.Click += new MyHtmlElementEventHandler(Document_Click);
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds a CSS selector for the clicked element and asks each step that may follow
        /// lastAutoExcStep on this URL for an operation that goes to another step with that
        /// selector. The first match wins.
        /// </summary>
        private BaseOperate GetOperateOfClick(string docUrl, MyHtmlElement he)
        {
            if (he == null)
            {
                return null;
            }
            string url = WB.Url;
            string cssSelt = HtmlUtil.GetCssSelector(he.DomElement);
            IList<BaseStep> aimSteps = GetSteps(ContentType, DataOpeType, url, lastAutoExcStep);
            BaseOperate ope = null;
            for (int i = 0; i < aimSteps.Count; i++)
            {
                ope = aimSteps[i].GetGoToOtherStepOpe(WB, docUrl, cssSelt);
                if (ope != null)
                {
                    return ope;
                }
            }
            return null;
        }

        /// <summary>
        /// In manual mode, a click on an element configured as a step link resumes automatic mode.
        /// BeginTransfer with needExcOpe false then only waits for the navigation that the user's
        /// click already started.
        /// </summary>
        private void Document_Click(object sender, MyHtmlElementEventArgs e)
        {
            try
            {
                MyHtmlDocument doc = (MyHtmlDocument)sender;
                Point clientMousePosition = e.ClientMousePosition;
                MyHtmlElement he = doc.GetElementFromPoint(clientMousePosition);
                BaseOperate ope = GetOperateOfClick(doc.Url.OriginalString, he);
                if (ope != null)
                {
                    AutoExc = true;
                    BeginTransfer(ope, false);
                }
            }
            catch(Exception ex)
            {
                // Click handling never breaks the page: failures are only logged.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
        }

        /// <summary>
        /// Main page handler. It deals with retransfers and login checks, then matches the loaded
        /// URL to an aim step and runs it. wbInfo.Url can be a frame's address, while WB.Url is the
        /// top page.
        /// </summary>
        private void wb_MyDocumentComplete(WebBrowserInfo wbInfo)
        {
            try
            {
                if (!InExc)
                {
                    return;
                }
                string eUrl = wbInfo.Url;
                if (wbInfo.Document == null)
                {
                    return;
                }
                string wbUrl = WB.Url;
                if (wbUrl == STOPINFO)
                {
                    return;
                }
                // The click hook is attached before the AutoExc check, so that manual mode can
                // detect a click on a step link.
                OrderEvent(wbInfo.MyDocument);
                if (!AutoExc)
                {
                    return;
                }
                BaseStep curAimStep = null;
                // A page that loads during a retransfer goes to AfterRetransfer, which replays the
                // interrupted operation, instead of going through step matching.
                if (inRetransfer)
                {
                    AfterRetransfer(wbUrl, eUrl);
                    return;
                }
                bool hasLogin = IfLogin();
                if (!hasLogin
                    && !inLogin
                    && ContentType != ContentTypeEnum.LoginSys && ContentType != ContentTypeEnum.Logoff)
                {
                    // Only the top document is acted on. Frames finishing on a login page are
                    // ignored, so only one login starts per page load.
                    if (wbUrl != eUrl)
                    {
                        return;
                    }
                    // Two login attempts are allowed. After that the run ends with the failure
                    // message built from the last login result.
                    if (this.totalLoginCount < 2)
                    {
                        Login();
                    }
                    else
                    {
                        if (loginFinishArgs == null)
                        {
                            loginFinishArgs = new LoginFinishEventArgs(null, ShopId, false, null, null, null, false);
                        }
                        string msg = SysLogin.GetLoginFailMsg(loginFinishArgs);
                        Exception ex = new Exception(msg);
                        AfterExcSafe(ex, msg);
                    }
                    return;
                }
                // Reaching a logged-in page resets the login counter, so a later logout can again
                // trigger two attempts.
                totalLoginCount = 0;
                inLogin = false;
                // Right after a login without a start address, the subclass chooses the step for
                // this exact URL, since the login may have landed anywhere in the flow.
                if (isFirstStepAfterLogin && string.IsNullOrEmpty(firstUrl))
                {
                    curAimStep = GetStepEqualUrl(ContentType, DataOpeType, wbUrl, CurStep, testStep);
                }
                else
                {
                    curAimStep = GetStepInAimList(wbUrl);
                }
                if (curAimStep == null)
                {
                    // When the top URL matches no aim step, the URL of the frame that just
                    // completed is tried as well.
                    if (wbUrl != eUrl)
                    {
                        curAimStep = GetStepInAimList(eUrl);
                    }
                }
                if (curAimStep == null)
                {
                    return;
                }
                // A step flagged OpeAfterStepLoaded waits for the top document, whose URL must
                // equal the completed one, ignoring case.
                if (curAimStep.OpeAfterStepLoaded && String.Compare(wbUrl, eUrl, true) != 0)
                {
                    return;
                }
                if (inExcManulOpe)
                {
                    return;
                }
                curAimStep.FactUrl = wbUrl;
                // Arriving on the test step ends a navigation test, or, when children are tested,
                // marks everything else finished and continues. A completed test operation
                // continues likewise.
                if (curAimStep.Equals(testStep) && testOpe == null)
                {
                    if (!needTestChild)
                    {
                        this.AfterExcSafe(null, null);
                        return;
                    }
                    else
                    {
                        BeforeTestChildren();
                    }
                }
                else if (testOpe != null && testOpe.Equals(CurOperate))
                {
                    BeforeTestChildren();
                }
                ExcStep(curAimStep);
            }
            catch (Exception ex)
            {
                ExcError(ex);
            }
        }

        private void FireProgressChanged(string progressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ExcProgressChangedEventArgs(progressInfo));
            }
        }

        protected int GetHtmlElementCount(BaseOperate ope)
        {
            return ope.GetHtmlElementCount(WB);
        }

        /// <summary>
        /// Searches the aim steps in order of priority against every URL that navigation reported.
        /// The first aim step whose Url occurs in any of them, ignoring case, is returned,
        /// otherwise null.
        /// </summary>
        private BaseStep GetNavigatedStep()
        {
            BaseStep curAimStep = null;
            string navedUrl = null;
            for (int i = 0; i < aimStepList.Count; i++)
            {
                for (int j = 0; j < navigateCompleteUrls.Count; j++)
                {
                    navedUrl = navigateCompleteUrls[j];
                    if (navedUrl != null
                        && navedUrl.IndexOf(aimStepList[i].Url, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        return aimStepList[i];
                    }
                }
            }
            return curAimStep;
        }

        /// <summary>
        /// Decides which operation to replay after a timed-out page was reloaded. It acts once the
        /// whole page has loaded, or when the current simple operation with FixExist already finds
        /// its element on a step that does not wait for loading.
        /// </summary>
        private void AfterRetransfer(string wbUrl, string eUrl)
        {
            if ((CurOperate != null && String.Compare(wbUrl, eUrl, true) == 0)
                || (CurOperate != null
                    && !CurOperate.Step.OpeAfterStepLoaded
                    && CurOperate.FixExist
                    && CurOperate.IsSimpleOperate
                    && GetHtmlElementCount(CurOperate) > 0))
            {
                BaseOperate parentOpe = CurOperate.ParentOpe;
                // Inside an operation list, every child up to the current one that had advanced
                // its index is rewound, and the list restarts from its first child. For children
                // [A, B] with B current and both advanced, both lose one index and A runs again.
                if (parentOpe != null && parentOpe.OperateType == OperateTypeEnum.OperateList)
                {
                    if (aimStepList.Count <= 0)
                    {
                        EndTransfer(null, false);
                    }
                    else
                    {
                        EndTransfer(aimStepList[0], false);
                    }
                    int i = 0;
                    for (i = 0; i < parentOpe.ChildOpeList.Count; i++)
                    {
                        if (parentOpe.ChildOpeList[i] == CurOperate)
                        {
                            if (!CurOperate.LastOpeIndexAdded)
                            {
                                break;
                            }
                            parentOpe.ChildOpeList[i].AddOpeIndex(-1);
                            parentOpe.ChildOpeList[i].HasOperate = false;
                            break;
                        }
                        else
                        {
                            if (parentOpe.ChildOpeList[i].LastOpeIndexAdded)
                            {
                                parentOpe.ChildOpeList[i].AddOpeIndex(-1);
                                parentOpe.ChildOpeList[i].HasOperate = false;
                            }
                        }
                    }
                    CurStep = CurOperate.Step;
                    BeginOperate(parentOpe.ChildOpeList[0]);
                    return;
                }
                // Outside a list, the first sibling still undone before the current operation is
                // replayed; otherwise the current operation itself runs again after its index is
                // rewound.
                BaseOperate ope = null;
                IList<BaseOperate> aimOpes = null;
                if (parentOpe != null)
                {
                    aimOpes = parentOpe.ChildOpeList;
                }
                else
                {
                    aimOpes = CurOperate.Step.ListOperate;
                }
                for (int i = 0; i < aimOpes.Count; i++)
                {
                    if (!aimOpes[i].HasOperate)
                    {
                        ope = aimOpes[i];
                        break;
                    }
                    if (aimOpes[i] == CurOperate)
                    {
                        break;
                    }
                }
                if (aimStepList.Count <= 0)
                {
                    EndTransfer(null, false);
                }
                else
                {
                    EndTransfer(aimStepList[0], false);
                }
                if (CurOperate.LastOpeIndexAdded)
                {
                    CurOperate.AddOpeIndex(-1);
                    CurOperate.HasOperate = false;
                }
                CurStep = CurOperate.Step;
                if (ope != null)
                {
                    BeginOperate(ope);
                }
                else
                {
                    BeginOperate(CurOperate);
                }
            }
        }

        /// <summary>
        /// Interactive counts as loaded, so operations can start before every image or script has
        /// finished.
        /// </summary>
        private bool IfLoadFinish()
        {
            if (WB.ReadyState == IfacesEnumsStructsClasses.tagREADYSTATE.READYSTATE_COMPLETE
                || WB.ReadyState == IfacesEnumsStructsClasses.tagREADYSTATE.READYSTATE_INTERACTIVE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called each tick for the queued operation. It holds the operation for the minimum wait,
        /// lets a pending Judge operation keep re-running until its result is true, and forces a
        /// start after MaxDelay. Otherwise it waits for the operation's frame to complete or its
        /// element to appear.
        /// </summary>
        private bool CanExcOpe(BaseOperate ope)
        {
            TimeSpan interval = DateTime.Now - beginWaitExcOpeTime;
            // With waitTotalTime at 50 ms, the first tick, 50 ms after queuing, can pass this
            // check; with 2000 ms, about 40 ticks of 50 ms are held back.
            if (interval.TotalMilliseconds < waitTotalTime)
            {
                return false;
            }
            // A current Judge operation is rewound and run again, and its result is checked each
            // tick. Until it returns "true", the queued operation waits, for at most MaxDelay
            // seconds.
            if (CurOperate != null && CurOperate.OperateType == OperateTypeEnum.Judge)
            {
                BaseOperate temp = CurOperate;
                if (temp.HasOperate)
                {
                    temp.AddOpeIndex(-1);
                    temp.HasOperate = false;
                }
                this.BaseOperater.ExcOperate(WB, ShopId, temp, CurDataOperate);
                if (temp != null)
                {
                    if (temp.OpeResult == null || temp.OpeResult.ToString().ToLower() != "true")
                    {
                        if (interval.TotalSeconds < MaxDelay)
                        {
                            return false;
                        }
                    }
                }
            }
            // After MaxDelay seconds, the queued operation runs no matter what the page state is.
            if (interval.TotalSeconds > MaxDelay)
            {
                return true;
            }
            if (WB.IsComplete(ope.FrameUrl))
            {
                // Once the frame is complete, the only reason to wait longer is a step flagged
                // OpeAfterStepLoaded whose browser is not yet interactive or complete.
                if (CurStep != null)
                {
                    if (CurStep.OpeAfterStepLoaded && IfLoadFinish())
                    {
                        return true;
                    }
                    if (CurStep.OpeAfterStepLoaded && !IfLoadFinish())
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                return true;
            }
            // Before the frame completes, a simple operation may still start as soon as its target
            // element exists.
            if (ope.IsSimpleOperate && GetHtmlElementCount(ope) > 0)
            {
                return true;
            }
            return false;
        }

        private void EndWaitExcOpe()
        {
            if (!CanExcOpe(waitExcOpe))
            {
                return;
            }
            // The wait flag is cleared before running, because a synchronous finish may queue the
            // next operation through BeginWaitExcOpe, and clearing afterwards would lose that
            // queue.
            inWaitExcOpe = false;
            BaseOperate ope = waitExcOpe;
            waitExcOpe = null;
            BeginOperateFact(ope);
        }

        /// <summary>
        /// The subclass hook may end the run, so the state is checked again afterwards. The same
        /// step continues with its next operation, while a different step is navigated to with its
        /// temporary data cleared.
        /// </summary>
        private void GotoNextStep()
        {
            BeforeGotoNextStep(CurStep);
            if (!InExc || !AutoExc)
            {
                return;
            }
            BaseStep nextStep = GetStepCanOperate(ContentType, DataOpeType, CurStep, testStep);
            if (nextStep == null)
            {
                AfterExcSafe(null, null);
                return;
            }
            if (nextStep.Equals(CurStep))
            {
                BaseOperate ope = nextStep.NextOperate(testStep);
                BeginOperate(ope);
            }
            else
            {
                nextStep.TmpData.ClearField();
                BeginTransfer(nextStep, false);
            }
        }

        /// <summary>
        /// Marks every other step or operation finished, so the run continues only into the test
        /// target's children. It then leaves test mode by clearing the test fields.
        /// </summary>
        private void BeforeTestChildren()
        {
            if (testStep != null && testOpe != null)
            {
                SetAllOpeFinishBesidesOpe(testOpe);
            }
            else if (testStep != null)
            {
                SetAllStepFinishBesidesStep(testStep);
            }
            testOpe = null;
            testStep = null;
            needTestChild = false;
        }

        /// <summary>
        /// Used when NeedContinueGather returns false. It finishes the operation and every later
        /// sibling, advancing each index by 1, then decides through noNeedTransferPage whether a
        /// page transfer is still needed before going to the next step.
        /// </summary>
        private void OpeNextData(BaseOperate ope, int oldOpeIndex)
        {
            if (!ope.HasOperate)
            {
                // An operation still pending whose index AfterOperate left unchanged is forced
                // finished here, so it is not picked again.
                if (ope.OpeIndex == oldOpeIndex)
                {
                    SetOperateFinish(ope);
                    ope.AddOpeIndex(1);
                }
            }
            bool isSync = false;
            IList<BaseOperate> ops = null;
            if (ope.ParentOpe != null)
            {
                ops = ope.ParentOpe.ChildOpeList;
            }
            else
            {
                ops = ope.Step.ListOperate;
            }
            BaseOperate temp = null;
            bool childAllHasOpe = true;
            for (int i = 0; i < ops.Count; i++)
            {
                temp = ops[i];
                if (temp.Equals(ope))
                {
                    isSync = true;
                }
                else
                {
                    if (isSync)
                    {
                        ope.Step.CurOpe = temp;
                        InitialOpe(temp);
                        SetOperateFinish(temp);
                        temp.AddOpeIndex(1);
                    }
                }
                if (!temp.HasOperate)
                {
                    childAllHasOpe = false;
                }
            }
            ope.Step.TmpData.ClearField();
            // If any sibling remains undone, for instance one before this operation, a following
            // TransferPage operation finishes without navigating.
            if (!childAllHasOpe)
            {
                noNeedTransferPage = true;
            }
            else
            {
                noNeedTransferPage = false;
            }
            GotoNextStep();
        }

        /// <summary>
        /// Runs on the UI thread after every operation. It logs the timing, ends the run on errors
        /// or on finish flags, and otherwise advances the operation and moves to the next step,
        /// unless the operation started a navigation that the page handler will pick up.
        /// </summary>
        private void EndOperate(BaseOperate ope, Exception ex)
        {
            if (!InExc || !AutoExc)
            {
                return;
            }
            if (WriteExcLog != WriteExcLogEnum.NotWriteLog)
            {
                TimeSpan interval = DateTime.Now - beginExcOpeTime;
                excLogList.Add("执行操作" + ope.ID.ToString() + "，执行时间" + interval.TotalMilliseconds + "毫秒");
            }
            beginExcOpeTime = DateTime.Now;
            if (ex != null)
            {
                // A configured CustomErrInfo replaces the technical message in what the caller
                // sees, while ExcError keeps the original exception.
                if (ope.CustomErrInfo != null && ope.CustomErrInfo.Trim().Length > 0)
                {
                    AfterExcSafe(ex, ope.CustomErrInfo.Trim());
                }
                else
                {
                    ExcError(ex);
                }
                return;
            }
            // An operation flagged IsFinishWhenErr ends the run as a failure even though it did
            // not throw. Its result text, or else its custom message, becomes the error.
            if (ope.IsFinishWhenErr)
            {
                string msg = null;
                if (ope.OpeResult != null && ope.OpeResult.Trim().Length > 0)
                {
                    msg = ope.OpeResult;
                }
                else
                {
                    msg = ope.CustomErrInfo;
                }
                Exception exNew = new Exception(msg);
                AfterExcSafe(exNew, msg);
                return;
            }
            // An operation flagged IsFinishWhenSuc ends the run successfully. A tested operation
            // reports its own result text.
            if (ope.IsFinishWhenSuc)
            {
                if (ope.IsExcRs)
                {
                    excRs = ope.OpeResult;
                }
                if (testOpe != null && ope.Equals(testOpe))
                {
                    AfterExcSafe(null, testOpe.OpeResult);
                }
                else
                {
                    AfterExcSafe(null, null);
                }
                return;
            }
            try
            {
                bool needTransfer = NeedTransfer(ope);
                if (ope.OperateType == OperateTypeEnum.TransferPage
                    || ope.OperateType == OperateTypeEnum.OperateList)
                {
                    // A page turn or list operation starts new page data, so the step's temporary
                    // data is cleared and TransferPage is allowed to navigate again.
                    ope.Step.TmpData.ClearField();
                    noNeedTransferPage = false;
                }
                if (ope.IsExcRs)
                {
                    excRs = ope.OpeResult;
                }
                if (!InExc || !AutoExc)
                {
                    return;
                }
                // Only operations that did not start a navigation continue from here. When
                // beginTrans is set, wb_MyDocumentComplete resumes the flow once the target page
                // loads.
                if (!beginTrans && (ope.TotalCount <= 0 || needTransfer == false))
                {
                    // The finished operation must be the one the engine started. A mismatch means
                    // the run's state is out of step, so the run ends.
                    if (!CurOperate.Equals(ope))
                    {
                        throw new Exception(ope.OpeTypeName + "操作过程中可能隐藏了问题，引擎当前执行操作" + CurOperate.ID + "与当前完成操作" + ope.ID + "不一致");
                    }
                    if (testOpe != null && ope.Equals(testOpe))
                    {
                        if (!needTestChild)
                        {
                            this.AfterExcSafe(null, testOpe.OpeResult);
                            return;
                        }
                        else
                        {
                            BeforeTestChildren();
                        }
                    }
                    // The index is read before AfterOperate adds 1, so OpeNextData can tell
                    // whether AfterOperate really advanced it.
                    int oldOpeIndex = ope.OpeIndex;
                    AfterOperate(ope);
                    if (!NeedContinueGather(ope))
                    {
                        OpeNextData(ope, oldOpeIndex);
                        return;
                    }
                    noNeedTransferPage = false;
                    // Skipped when an operation is already queued, because that queued operation
                    // will carry the flow forward.
                    if (!inWaitExcOpe)
                    {
                        GotoNextStep();
                    }
                }
            }
            catch (Exception ex1)
            {
                this.ExcError(ex1);
            }
        }

        /// <summary>
        /// Returns the first aim step flagged OverTimeDefaultStep equal to 1, or null.
        /// TransferOverTimeOpe uses that step as a fallback when the navigation is slow.
        /// </summary>
        private BaseStep GetOverTimeDefaultStep(IList<BaseStep> aimStepList)
        {
            if (aimStepList == null)
            {
                return null;
            }
            for (int i = 0; i < aimStepList.Count; i++)
            {
                if (aimStepList[i].OverTimeDefaultStep == 1)
                {
                    return aimStepList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Redoes a timed-out navigation. Without a current step, the initial transfer to the first
        /// aim step restarts; otherwise the page where the operation started is reloaded via a
        /// blank page in retransfer mode, so AfterRetransfer can replay the operation.
        /// </summary>
        private void RedirectWhileOverTime()
        {
            WB.Stop();
            totalTransCount++;
            if (CurStep == null && aimStepList.Count > 0)
            {
                BaseStep aimStep = aimStepList[0];
                BeginTransfer(aimStep, false, aimUrl);
            }
            else
            {
                if (lastStepUrl != null
                    && lastStepUrl.IndexOf("http") > 0)
                {
                    lastStepUrl = lastStepUrl.Substring(lastStepUrl.IndexOf("http"));
                }
                inRetransUrl = lastStepUrl;
                inRetransCount = 0;
                beginInRetransDt = DateTime.Now;
                inRetransfer = true;
                WB.NavToBlank();
                WBNavigateSafe(inRetransUrl);
            }
        }

        /// <summary>
        /// Called each tick while a navigation is pending. It handles waiting on login, reloads in
        /// retransfer mode, falls back to the default step, and redirects or fails once MaxDelay
        /// seconds pass.
        /// </summary>
        private void TransferOverTimeOpe()
        {
            if (inLogin && !AllowManualOperate)
            {
                // While an automatic login runs, the navigation clock keeps restarting, so login
                // time never counts against the page timeout. After 240 seconds the login is
                // counted as failed and the engine redirects.
                beginTransDt = DateTime.Now;
                TimeSpan loginSpan = DateTime.Now - beginLoginDt;
                if (loginSpan.TotalSeconds > 2 * LoginDelay)
                {
                    inLogin = false;
                    totalLoginCount = totalLoginCount + 1;
                    RedirectWhileOverTime();
                }
                return;
            }
            if (inRetransfer && !AllowManualOperate)
            {
                TimeSpan span = DateTime.Now - beginInRetransDt;
                // The page reloads every MaxDelay seconds. Counting up from 0, the fifth 45-second
                // wait, about 225 seconds after the first reload started, finds more than 3
                // attempts and throws.
                if (span.TotalSeconds > MaxDelay && inRetransCount > 3)
                {
                    // The exception type of an UploaderEngine differs from other engines only in
                    // its upload or download kind and its advice text.
                    if (this is UploaderEngine)
                    {
                        throw new NavigateOverTimeException(OpeTypeEnum.Upload,
                            "导航到网页：" + inRetransUrl + "超时",
                            "请重试或手动上传。多次重试失败，请与客服联系");
                    }
                    else//Downloader
                    {
                        throw new NavigateOverTimeException(OpeTypeEnum.Download,
                            "导航到网页：" + inRetransUrl + "超时",
                            "请重试。多次重试失败，请与客服联系");
                    }
                }
                if (span.TotalSeconds > MaxDelay)
                {
                    inRetransCount = inRetransCount + 1;
                    beginInRetransDt = DateTime.Now;
                    WB.Stop();
                    WB.NavToBlank();
                    WBNavigateSafe(inRetransUrl);
                }
                return;
            }
            TimeSpan interval = DateTime.Now - beginTransDt;

            BaseStep aimStep = GetOverTimeDefaultStep(aimStepList);
            if (aimStep != null)
            {
                bool needRedirect = false;
                // A default step is tried after DefaultStepDelay seconds, 22 in manual mode and 44
                // otherwise. A step that was reached by some navigated URL wins over the default
                // step.
                if (AllowManualOperate && interval.TotalSeconds >= DefaultStepDelay / 2)
                {
                    needRedirect = true;
                }
                else if (!AllowManualOperate && interval.TotalSeconds >= DefaultStepDelay)
                {
                    needRedirect = true;
                }
                // 需要设置OverTimeDefaultStep==1并且计算出步骤OverTimeDefaultStep==1
                //的默认操作步骤的Url时间超过客户端指定的步骤打开时间时，重定向
                if (needRedirect)
                {
                    BaseStep navigatedAimStep = GetNavigatedStep();
                    if (navigatedAimStep != null)
                    {
                        ExcStep(navigatedAimStep);
                        return;
                    }
                    else
                    {
                        string wbUrl = WB.Url;
                        // By operator precedence this reads as (URL contains the default step's
                        // Url) or (not the first step after login), so the default step is forced
                        // anywhere except on the first page after a login.
                        if (wbUrl != null
                            && wbUrl.IndexOf(aimStep.Url, StringComparison.OrdinalIgnoreCase) >= 0
                            || !isFirstStepAfterLogin)
                        {
                            ExcStep(aimStep);
                            return;
                        }
                    }
                }
            }
            if (!AllowManualOperate)
            {
                // An automatic run that still times out after more than 3 redirects fails with the
                // first aim step named in the exception, which NeedRetry may then turn into a full
                // retry.
                if (interval.TotalSeconds > MaxDelay && totalTransCount > 3)
                {
                    BaseStep aimStepFirst = aimStepList[0];
                    throw new NavigateOverTimeException(aimStepFirst);
                }
                if (interval.TotalSeconds > MaxDelay)
                {
                    BaseStep navigatedAimStep = GetNavigatedStep();
                    if (navigatedAimStep == null)
                    {
                        RedirectWhileOverTime();
                    }
                    else
                    {
                        ExcStep(navigatedAimStep);
                    }
                }
            }
            else
            {
                // A manual run never redirects. After MaxDelay seconds it either runs a step that
                // was reached or clears the navigation and fails.
                if (interval.TotalSeconds > MaxDelay)
                {
                    BaseStep navigatedAimStep = GetNavigatedStep();
                    if (navigatedAimStep == null)
                    {
                        beginTrans = false;
                        BaseStep aimStepFirst = aimStepList[0];
                        aimStepList.Clear();
                        throw new NavigateOverTimeException(aimStepFirst);
                    }
                    ExcStep(navigatedAimStep);
                }
            }
        }

        /// <summary>
        /// Runs a step the browser has arrived on: a tested operation first, then the step's own
        /// next operation. If none is left and the arrival came from a TransferPage operation, the
        /// old step continues with its remaining operations, as when paging through a list.
        /// </summary>
        private void ExcStep(BaseStep step)
        {
            if (!InExc || !AutoExc)
            {
                return;
            }
            if (step.Equals(testStep) && testOpe != null)
            {
                EndTransfer(step, true);
                BeginOperate(testOpe);
                return;
            }
            BaseOperate nextOpe = step.NextOperate(testStep);
            if (nextOpe != null)
            {
                ExcStepOpe(step, nextOpe);
                return;
            }
            if (CurStep != null
                && CurOperate != null && CurOperate.OperateType == OperateTypeEnum.TransferPage)
            {
                // EndTransfer sets CurStep to the arrived step, so the old step is restored
                // afterwards to keep the page turn inside the step that owns the list.
                BaseStep oldCurStep = CurStep;
                EndTransfer(step, true);
                CurStep = oldCurStep;
                nextOpe = oldCurStep.NextOperate(testStep);
                if (nextOpe != null)
                {
                    CurStep.TmpData.ClearField();
                    BeginOperate(nextOpe);
                    return;
                }
                else
                {
                    EndTransfer(step, true);
                    GotoNextStep();
                }
                return;
            }
            // A step without pending operations is closed at once and the flow moves on.
            EndTransfer(step, true);
            GotoNextStep();
        }

        /// <summary>
        /// The first step reached after a login marks its parent steps finished, so the flow does
        /// not go back up to pages that the login skipped.
        /// </summary>
        private void ExcStepOpe(BaseStep step, BaseOperate ope)
        {
            EndTransfer(step, true);
            if (isFirstStepAfterLogin)
            {
                CurStep.SetParentFinish();
                isFirstStepAfterLogin = false;
            }
            BeginOperate(ope);
        }

        /// <summary>
        /// Login and logoff runs always count as logged in. Any other URL counts as logged out when
        /// it contains loginKey. WB.Url must not be null here.
        /// </summary>
        private bool IfLogin()
        {
            if (ContentType == ContentTypeEnum.LoginSys
                || ContentType == ContentTypeEnum.Logoff)
            {
                return true;
            }
            string url = WB.Url;
            if (url.IndexOf(loginKey) >= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects the Url of each aim step. The manual dialog watches for these addresses to know
        /// when the user has reached a target.
        /// </summary>
        private IList<string> GetUrlsFromAimStep()
        {
            IList<BaseStep> aimSteps = aimStepList;
            IList<string> aimUrls = new List<string>();
            for (int i = 0; i < aimSteps.Count; i++)
            {
                aimUrls.Add(aimSteps[i].Url);
            }
            return aimUrls;
        }

        /// <summary>
        /// True when any aim step wants frames, so a transfer with several possible targets loads
        /// frames if one of them needs them.
        /// </summary>
        private bool GetDownloadFramesFromAimStep(IList<BaseStep> aimStepList)
        {
            if (aimStepList == null)
            {
                return false;
            }
            bool rs = false;
            for (int i = 0; i < aimStepList.Count; i++)
            {
                if (aimStepList[i].DownloadFrames)
                {
                    rs = true;
                    break;
                }
            }
            return rs;
        }

        /// <summary>
        /// True when any aim step wants images, the same rule as for frames.
        /// </summary>
        private bool GetDownloadImageFromAimStep(IList<BaseStep> aimStepList)
        {
            if (aimStepList == null)
            {
                return false;
            }
            bool rs = false;
            for (int i = 0; i < aimStepList.Count; i++)
            {
                if (aimStepList[i].DownloadImage)
                {
                    rs = true;
                    break;
                }
            }
            return rs;
        }
        #endregion


        /// <summary>
        /// Records the attempt and clears the previous result. SysLogin.Login runs asynchronously,
        /// and the outcome arrives through SysLogin_LoginFinish.
        /// </summary>
        private void Login()
        {
            beginLoginDt = DateTime.Now;
            this.loginFinishArgs = null;
            inLogin = true;
            totalLoginCount++;
            IList<string> loginUrls = SysLogin.GetLoginUrlsFromLoginUrl(loginUrl);
            IList<string> aimUrls = SysLogin.GetAimUrlsFromSucLoginUrl(sucLoginUrl);
            SysLogin.Login(ShopId, loginUrls, aimUrls, GetLoginOperater(SysInfo), true);
        }

        /// <summary>
        /// Returns the first aim step whose Url occurs in the given URL, comparing
        /// case-sensitively, unlike GetNavigatedStep. An aim Url "/list" matches ".../list?p=2".
        /// The url must not be null.
        /// </summary>
        private BaseStep GetStepInAimList(string url)
        {
            BaseStep curAimStep = null;
            for (int i = 0; i < aimStepList.Count; i++)
            {
                curAimStep = aimStepList[i];
                if (url.IndexOf(curAimStep.Url) >= 0)
                {
                    return curAimStep;
                }
            }
            return null;
        }

        /// <summary>
        /// Ends or retries the run, always on the UI thread through AfterExcSafe. It stops the
        /// timer and operater, writes the log, retries on a navigation or element timeout, and
        /// otherwise resets all state, restores the browser and raises ExcFinish.
        /// </summary>
        private void AfterExc(Exception ex, string excRs)
        {
            // Errors that arrive after a run has ended and its browser has been released are
            // dropped.
            if (!InExc && WB == null && ex != null)
            {
                return;
            }
            // In manual-capable runs an error does not end the run: the engine switches to manual
            // mode and asks the user to finish the work by hand.
            if (InExc && AllowManualOperate && ex != null)
            {
                this.AutoExc = false;
                XtraMessageBox.Show(ex.Message + ",\r\n\r\n请您在当前网页上更正错误并手动完成上传操作。");
                return;
            }
            // Disabling the timer also sets InExc false, which ends the watchdog thread's loop.
            SetTimerEnabledSafe(false);
            if (this.BaseOperater != null && this.BaseOperater.InOperate)
            {
                this.BaseOperater.StopOperate();
            }
            // Logs are written on every finish or only on failures, depending on WriteExcLog.
            // Failures of a login run are not logged in the second mode.
            if (WriteExcLog == WriteExcLogEnum.AllwaysWriteLog
                || (WriteExcLog == WriteExcLogEnum.WriteLogWhenExcFail
                    && ex != null && ContentType != ContentTypeEnum.LoginSys))
            {
                //try to add exc log
                if (ex != null)
                {
                    if (CurOperate != null)
                    {
                        excLogList.Add("执行操作" + CurOperate.ID + "出现错误");
                    }
                    else if (CurStep != null)
                    {
                        excLogList.Add("导航步骤" + CurStep.ID + "出现错误");
                    }
                }
                // WirteExcLog may swap ex for one that carries the friendly message, so the retry
                // check and ExcFinish see that version.
                WirteExcLog(excLogList, ref ex);
                excLogList.Clear();
            }
            if (NeedRetry(ex))
            {
                // A retry keeps the browser, its handlers and the disposal flag, adds 1 to
                // CurRetryCount, and restarts from the same firstUrl.
                InitialBeginExc(WB, ShopId, ContentType, DataOpeType, firstUrl, false, AllowManualOperate, oldWbAllowNewWindow);
                ExcFact();
            }
            else
            {
                BeforeExcAfterExcFact(ex, excRs);

                CurStep = null;
                CurOperate = null;
                if (aimStepList.Count > 0)
                {
                    aimStepList.Clear();
                }
                if (navigateCompleteUrls.Count > 0)
                {
                    navigateCompleteUrls.Clear();
                }
                this.beginTrans = false;
                totalTransCount = 0;
                this.lastStepUrl = null;
                this.inExcManulOpe = false;
                AllowManualOperate = false;
                this.totalLoginCount = 0;
                this.isFirstStepAfterLogin = false;
                this.inRetransfer = false;
                this.inWaitExcOpe = false;
                CurRetryCount = 0;
                ClearStepOperateState(this.ContentType, this.DataOpeType);
                needStartFirstStep = false;
                startFirstStepArgs = null;
                if (WB != null)
                {
                    try
                    {
                        WB.AlertInfoChange -= new AlertInfoChangeHandler(wb_AlertInfoChange);
                        WB.MyDocumentComplete -= new MyDocumentCompleteHandler(wb_MyDocumentComplete);
                        WB.MyNavigateComplete -= new MyNavigateCompleteHandler(WB_MyNavigateComplete);
                        WB.BeforeNavigate2 -= new csExWB.BeforeNavigate2EventHandler(wb_BeforeNavigate2);

                    }
                    catch { }
                    // The caller's new-window setting comes back only on the final finish, not on
                    // a retry.
                    WB.AllowNewWindow = this.oldWbAllowNewWindow;
                }
                this.InTest = false;
                this.needTestChild = false;
                this.testOpe = null;
                this.testStep = null;
                // A browser the engine built is disposed only when no control has taken it as a
                // child; otherwise its owner keeps it.
                if (disposeWBWhenExcFinish && WB != null && WB.Parent == null)
                {
                    WebBrowserDisposer.AddWebBrowserNeedDispose(WB);
                    WB = null;
                }
                disposeWBWhenExcFinish = false;

                if (ExcFinish != null)
                {
                    // With no result text passed in, the last IsExcRs operation result is
                    // reported.
                    if (excRs == null)
                    {
                        excRs = this.excRs;
                    }
                    if (ex != null)
                    {
                        ExcFinish(this, new ExcFinishEventArgs(false, ex, excRs));
                    }
                    else
                    {
                        ExcFinish(this, new ExcFinishEventArgs(true, null, excRs));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a summary line of flow name, outcome and collected entries, and writes it to the
        /// error or normal log. A BaseEngineException is logged with its inner exception and then
        /// replaced by a plain exception holding FriendlyMsg.
        /// </summary>
        private void WirteExcLog(IList<string> excLogList, ref Exception ex)
        {
            bool hasProblem = false;
            if (ex != null)
            {
                hasProblem = true;
            }

            string msg = "执行" + ContentTypeGetter.GetContentNameByEnum(ContentType) + "流程“" + this.DataOpeType.Name + "”";
            if (hasProblem)
            {
                msg = msg + "失败：";
            }
            else
            {
                msg = msg + "成功或停止：";
            }
            for (int i = 0; i < excLogList.Count; i++)
            {
                msg = msg + "\n\r" + excLogList[i];
            }
            if (hasProblem)
            {
                if (ex is BaseEngineException)
                {
                    if (ex.InnerException != null)
                    {
                        ExceptionLog.WriteLog(ex.InnerException);
                        ExceptionLog.WriteLog(ex);
                    }
                    else
                    {
                        ExceptionLog.WriteLog(ex);
                    }
                    ex = new Exception(((BaseEngineException)ex).FriendlyMsg);
                }
                else
                {
                    ExceptionLog.WriteLog(ex);
                }
                ExceptionLog.WriteLog(msg);
            }
            else
            {
                Renrafen.CommonUtil.Log.WriteLog(msg);
            }
        }

        private string GetCurExcMsg()
        {
            string msg = "数据类型|" + ContentTypeGetter.GetContentNameByEnum(ContentType) + "，平台：" + SysInfoGetter.GetSysName(SysInfo);
            if (DataOpeType != null)
            {
                msg = msg + ",操作流程|" + DataOpeType.Name;
            }
            if (CurStep != null)
            {
                msg = msg + ",步骤|" + CurStep.ID;
            }
            if (CurOperate != null)
            {
                msg = msg + ",操作|" + CurOperate.ID;
            }
            return msg;
        }

        /// <summary>
        /// Watchdog loop on a background thread. Every 2 seconds it checks whether the UI timer has
        /// ticked recently. After 30 seconds of silence, or 180 during a login, it navigates the
        /// browser to a blank page to break the stall.
        /// </summary>
        private void WatchEngineRun()
        {
            try
            {
                while (InExc)
                {
                    Thread.Sleep(2000);
                    TimeSpan interval = DateTime.Now - lastDateTimeOfRunTimer;
                    // An open manual dialog or a deferred first step stops the timer from doing
                    // work on purpose, so those times never count as a stall.
                    if (inExcManulOpe || needStartFirstStep)
                    {
                        lastDateTimeOfRunTimer = DateTime.Now;
                        continue;
                    }
                    if (inLogin && interval.TotalSeconds > 180)
                    {
                        lastDateTimeOfRunTimer = DateTime.Now;
                        WBNavigateSafe(ABOUTBLANK);
                        continue;
                    }
                    if (!inLogin && interval.TotalSeconds > 30)
                    {
                        lastDateTimeOfRunTimer = DateTime.Now;
                        WBNavigateSafe(ABOUTBLANK);
                        continue;
                    }
                }
            }
            catch (OutOfMemoryException ex)
            {
                // An out-of-memory failure asks WebBrowserDisposer to free memory before the
                // thread ends.
                WebBrowserDisposer.ClearMemory();
                Renrafen.CommonUtil.ExceptionLog.WriteLog(ex, "监视引擎方法运行时出现异常");
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.ExceptionLog.WriteLog(ex, "监视引擎方法运行时出现异常");
            }
            Thread.CurrentThread.Abort();
        }

        /// <summary>
        /// Decodes the URL and passes it through UrlUtil.AddParmToUrl before navigating. A browser
        /// in offline mode is brought online first, so the page is fetched.
        /// </summary>
        private void WBNavigate(string url)
        {
            if (WB != null && !WB.IsDisposed && !WB.Disposing)
            {
                url = HttpUtility.UrlDecode(url);
                url = UrlUtil.AddParmToUrl(url);
                if (WB.OffLine)
                {
                    WB.OffLine = false;
                }
                WB.Navigate(url);
            }
        }

        /// <summary>
        /// Navigation must happen on the UI thread, so calls from other threads such as the
        /// watchdog go through Control.Invoke on the shared label.
        /// </summary>
        private void WBNavigateSafe(string url)
        {
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                WBNavigateDel de = new WBNavigateDel(WBNavigate);
                WebBrowserDisposer.CommonLabel.Invoke(de, url);
            }
            else
            {
                WBNavigate(url);
            }
        }

        private void SetTimerIntervalSafe(int interval)
        {
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                SetTimerIntervalDel de = new SetTimerIntervalDel(SetTimerInterval);
                WebBrowserDisposer.CommonLabel.Invoke(de, interval);
            }
            else
            {
                SetTimerInterval(interval);
            }
        }

        private void SetTimerInterval(int interval)
        {
            timer.Interval = interval;
        }

        /// <summary>
        /// InExc follows the timer's state, so enabling starts a run and disabling ends it. In
        /// automatic runs each enable also starts a new watchdog thread, which lives while InExc
        /// stays true.
        /// </summary>
        private void SetTimerEnabled(bool enabled)
        {
            InExc = enabled;
            timer.Interval = 50;
            timer.Enabled = enabled;
            if (enabled && !AllowManualOperate)
            {
                try
                {
                    lastDateTimeOfRunTimer = DateTime.Now;
                    Thread watchThread = new Thread(WatchEngineRun);
                    watchThread.IsBackground = true;
                    watchThread.Start();
                }
                catch (Exception ex)
                {
                    ExceptionLog.WriteLog(ex, "启动监视线程时出现异常");
                }
            }
        }

        private void SetTimerEnabledSafe(bool enabled)
        {
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                SetTimerEnabledDel de = new SetTimerEnabledDel(SetTimerEnabled);
                WebBrowserDisposer.CommonLabel.Invoke(de, enabled);
            }
            else
            {
                SetTimerEnabled(enabled);
            }
        }

        /// <summary>
        /// Queues an operation for CanExcOpe and restarts its wait clock. If the previous operation
        /// does not lead to another step, any pending navigation state is dropped, so
        /// TransferOverTimeOpe stops running.
        /// </summary>
        private void BeginWaitExcOpe(BaseOperate ope, BaseOperate lastOpe, int waitTotalTime)
        {
            inWaitExcOpe = true;
            this.waitTotalTime = waitTotalTime;
            waitExcOpe = ope;
            beginWaitExcOpeTime = DateTime.Now;

            beginExcOpeTime = DateTime.Now;
            if (!NeedTransfer(lastOpe))
            {
                beginTrans = false;
                aimStepList.Clear();
                navigateCompleteUrls.Clear();
            }
        }

        /// <summary>
        /// The long wait applies after an operation flagged WaitToExcOther. A page turn on the
        /// first page of an operation list, where the parent's index is 0 or less, keeps the short
        /// wait, because no real page change happened.
        /// </summary>
        private int GetWaitTime(BaseOperate lastOpe)
        {
            int wait = CommonsWaitTotalTime;
            if (lastOpe != null)
            {
                if (lastOpe.WaitToExcOther)
                {
                    //可能存在因操作列表皆非简单操作的可见性，
                    //导致本需要在导航页前尝试一个可见操作，结果等待时间却很长，
                    //所以在判断是否为第二页前要先判断是否为操作列表的第一页
                    BaseOperate parentOpe = lastOpe.ParentOpe;
                    if (lastOpe.OperateType == OperateTypeEnum.TransferPage
                        && parentOpe != null
                        && parentOpe.OperateType == OperateTypeEnum.OperateList
                        && parentOpe.OpeIndex <= 0)
                    {
                        wait = CommonsWaitTotalTime;
                    }
                    else
                    {
                        wait = SpecialWaitTotalTime;
                    }
                }
            }
            return wait;
        }

        /// <summary>
        /// Operations always start through the timer: this only chooses the wait from the previous
        /// operation and queues the new one.
        /// </summary>
        private void BeginOperate(BaseOperate ope)
        {
            BaseOperate lastOpe = CurOperate;
            int wait = GetWaitTime(lastOpe);
            BeginWaitExcOpe(ope, lastOpe, wait);
        }

        /// <summary>
        /// Makes the operation current and runs it. An operation with TotalCount above 0 that leads
        /// to another step starts a transfer instead; a manual one opens the dialog; a TransferPage
        /// that needs no page turn finishes at once.
        /// </summary>
        private void BeginOperateFact(BaseOperate ope)
        {
            if (!InExc || !AutoExc)
            {
                return;
            }
            try
            {
                CurOperate = ope;
                CurOperate.Step.CurOpe = ope;
                CurStep = CurOperate.Step;
                InitialOpe(ope);
                if (ope.TotalCount <= 0)
                {
                    this.BaseOperater.ExcOperate(WB, ShopId, ope, CurDataOperate);
                }
                else
                {
                    if (NeedTransfer(ope))
                    {
                        BeginTransfer(ope);
                    }
                    else if (ope.OperateType == OperateTypeEnum.ManualOpe)
                    {
                        ExcManulOpe(WB.Url, null);
                    }
                    else if (ope.OperateType == OperateTypeEnum.TransferPage && noNeedTransferPage)
                    {
                        EndOperate(ope, null);
                    }
                    else
                    {
                        this.BaseOperater.ExcOperate(WB, ShopId, ope, CurDataOperate);
                    }
                }
            }
            catch (OperateExcException oEx)
            {
                // A configured CustomErrInfo replaces the operater's message, and the exception
                // goes on to the caller, usually a tick's catch that ends the run.
                if (ope.CustomErrInfo != null && ope.CustomErrInfo.Trim().Length > 0)
                {
                    throw new Exception(ope.CustomErrInfo);
                }
                else
                {
                    throw oEx;
                }
            }
        }

        /// <summary>
        /// Decides whether an operation navigates. Operations without GoToOtherStep never do; a
        /// null operation always does. A TransferPage navigates only from the enclosing list's
        /// second page on, and not while noNeedTransferPage is set. A tested operation navigates
        /// only when its children are tested too.
        /// </summary>
        private bool NeedTransfer(BaseOperate ope)
        {
            if (ope != null && !ope.GoToOtherStep)
            {
                return false;
            }
            if (testOpe == null || ope == null
                || (testOpe != null && !ope.Equals(testOpe))
                || (testOpe != null && ope.Equals(testOpe) && needTestChild))
            {
                if (ope != null)
                {
                    if (ope.OperateType == OperateTypeEnum.TransferPage)
                    {
                        int curIndex = 0;
                        BaseOperate opListOpe = BaseOperate.GetOperateListOpe(ope);
                        if (opListOpe != null)
                        {
                            curIndex = opListOpe.OpeIndex;
                        }
                        // A list index of 0 or 1 means the first page is already shown. At index 2
                        // the page turn navigates, unless noNeedTransferPage is set.
                        if (curIndex <= 1)
                        {
                            return false;
                        }
                        else
                        {
                            if (noNeedTransferPage)
                            {
                                return false;
                            }
                            else
                            {
                                return true;
                            }
                        }
                    }
                    return true;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Closes a navigation. Aim steps other than the one reached are marked finished so they
        /// are not chosen later, the timer returns to 50 ms, the timing is logged, and the
        /// operation that caused the navigation is advanced through AfterOperate.
        /// </summary>
        private void EndTransfer(BaseStep curStep, bool clearTotalTransCount)
        {
            if (curStep != null)
            {
                for (int i = 0; i < aimStepList.Count; i++)
                {
                    if (!aimStepList[i].Equals(curStep))
                    {
                        aimStepList[i].SetAllOpeFinish(true);
                    }
                }
            }
            aimStepList.Clear();
            navigateCompleteUrls.Clear();
            SetTimerIntervalSafe(50);
            string excLogInfo = null;
            if (WriteExcLog != WriteExcLogEnum.NotWriteLog && curStep != null)
            {
                TimeSpan interval = DateTime.Now - beginTransDt;
                excLogInfo = "导航步骤" + curStep.ID + "，执行时间" + interval.TotalMilliseconds + "毫秒";
            }
            // A real arrival resets the redirect count and reports which list page was reached; a
            // replay after a retransfer is logged as repeated instead.
            if (clearTotalTransCount)
            {
                totalTransCount = 0;
                BaseOperate ope = this.CurOperate;
                string progressInfo = null;
                if (ope != null && ope.OperateType == OperateTypeEnum.TransferPage && ope.ParentOpe != null
                    && ope.ParentOpe.OperateType == OperateTypeEnum.OperateList)
                {
                    progressInfo = "已导航到" + ope.ParentOpe.Name + "第" + ope.ParentOpe.OpeIndex + "页";
                    progressInfo = progressInfo + "，并将执行该页上的操作";
                    FireProgressChanged(progressInfo);
                }
            }
            else
            {
                if (excLogInfo != null)
                {
                    excLogInfo = "重复" + excLogInfo;
                }
            }
            if (excLogInfo != null)
            {
                excLogList.Add(excLogInfo);
            }
            beginTransDt = DateTime.Now;
            beginTrans = false;
            noNeedTransferPage = false;
            CurStep = curStep;
            AfterOperate(this.CurOperate);
        }

        /// <summary>
        /// Sets what the browser downloads for one target step: everything in manual mode,
        /// otherwise the step's frame and image flags. The step's cache entries are cleared when it
        /// asks for that. This variant enables ActiveX.
        /// </summary>
        private void SetDownloadContent(BaseStep aimStep)
        {
            try
            {
                WB.DownloadJava = false;
                WB.DownloadSounds = false;
                WB.DownloadVideo = false;
                WB.DownloadActiveX = true;
                if (AllowManualOperate)
                {
                    WB.DownloadFrames = true;
                    WB.DownloadImages = true;
                }
                else
                {
                    if (aimStep != null)
                    {
                        WB.DownloadFrames = aimStep.DownloadFrames;
                        WB.DownloadImages = aimStep.DownloadImage;
                        if (aimStep.ClearCache)
                        {
                            ClearIECache.DeleteIECacheByUrl(aimStep.Url);
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Like the single-step variant, but the frame and image flags are the OR over all aim
        /// steps. Each step that asks for it has its cache cleared, and ActiveX is turned off.
        /// </summary>
        private void SetDownloadContent(IList<BaseStep> listAimStep)
        {
            try
            {
                WB.DownloadJava = false;
                WB.DownloadSounds = false;
                WB.DownloadVideo = false;
                WB.DownloadActiveX = false;
                if (AllowManualOperate)
                {
                    WB.DownloadFrames = true;
                    WB.DownloadImages = true;
                }
                else
                {
                    if (listAimStep != null && listAimStep.Count > 0)
                    {
                        WB.DownloadFrames = GetDownloadFramesFromAimStep(listAimStep);
                        WB.DownloadImages = GetDownloadImageFromAimStep(listAimStep);
                        BaseStep aimStep = null;
                        for (int i = 0; i < listAimStep.Count; i++)
                        {
                            aimStep = listAimStep[i];
                            if (aimStep.ClearCache)
                            {
                                ClearIECache.DeleteIECacheByUrl(aimStep.Url);
                            }
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Builds a silent browser, so script errors and alert or confirm dialogs do not block the
        /// run.
        /// </summary>
        private MyWebBrowser BuildBrowser()
        {
            MyWebBrowser wb = new MyWebBrowser();
            wb.ScrollBarsEnabled = true;
            wb.Silent = true;
            wb.AlertConfirm = false;
            return wb;
        }

        /// <summary>
        /// Starts navigation toward aimStep, with the other aim steps as alternatives and
        /// duplicates skipped. If the browser already shows the target and no blank page came
        /// first, the step runs at once. Otherwise the step's last real URL is preferred over its
        /// configured Url.
        /// </summary>
        private void BeginTransfer(BaseStep aimStep, bool hasNavToBlank, string aimUrl, IList<BaseStep> otherAimStepList)
        {
            if (aimStep == null)
            {
                throw new Exception("参数不能为空");
            }
            aimStepList.Clear();
            aimStepList.Add(aimStep);
            if(otherAimStepList!=null)
            {
                for(int i=0;i<otherAimStepList.Count;i++)
                {
                    if (!aimStepList.Contains(otherAimStepList[i]))
                    {
                        aimStepList.Add(otherAimStepList[i]);
                    }
                }
            }
            this.aimUrl = aimUrl;
            navigateCompleteUrls.Clear();
            CurStep = null;
            CurOperate = null;
            lastStepUrl = null;
            // The timer slows to 1000 ms during a transfer, so timeout checks run once a second
            // until EndTransfer sets it back to 50 ms.
            SetTimerIntervalSafe(1000);
            beginTransDt = DateTime.Now;
            beginTrans = true;
            inRetransCount = 0;
            inRetransUrl = null;
            this.inRetransfer = false;
            beginInRetransDt = DateTime.Now;
            SetDownloadContent(aimStep);
            if (string.IsNullOrEmpty(aimUrl))
            {
                if (!hasNavToBlank)
                {
                    // The step already on screen runs without reloading. hasNavToBlank is true
                    // after ExcFact cleared the page, which forces a real navigation.
                    if (WB.Url != null && aimStep == GetStepInAimList(WB.Url))
                    {
                        ExcStep(aimStep);
                        return;
                    }
                }
                if (aimStep.FactUrl != null)
                {
                    WBNavigateSafe(aimStep.FactUrl);
                }
                else
                {
                    WBNavigateSafe(aimStep.Url);
                }
            }
            else //当此参数不为null时，aimStep必须为aimUrl所指向网页后面的那个步骤
            {
                if (!hasNavToBlank)
                {
                    if (WB.Url != null)
                    {
                        if (WB.Url == aimUrl)
                        {
                            ExcStep(aimStep);
                            return;
                        }
                    }
                }
                WBNavigateSafe(aimUrl);
            }
        }

        private void BeginTransfer(BaseStep aimStep, bool hasNavToBlank, string aimUrl)
        {
            this.BeginTransfer(aimStep, hasNavToBlank, aimUrl, null);
        }

        private void BeginTransfer(BaseStep aimStep, bool hasNavToBlank)
        {
            BeginTransfer(aimStep, hasNavToBlank, null);
        }

        private void BeginTransfer(BaseOperate parentOpe)
        {
            BeginTransfer(parentOpe, true);
        }

        /// <summary>
        /// Starts navigation caused by an operation, targeting its child steps whose ParentOpeId is
        /// this operation. With needExcOpe false, as after a user click, the operation is not
        /// executed again; the engine only re-arms it and waits, and does nothing when a transfer
        /// is already pending.
        /// </summary>
        private void BeginTransfer(BaseOperate parentOpe, bool needExcOpe)
        {
            if (parentOpe == null)
            {
                throw new Exception("参数不能为空");
            }
            if (!parentOpe.GoToOtherStep)
            {
                throw new Exception("未设置" + parentOpe.OpeTypeName
                    + "操作" + parentOpe.ID + "的目标跳转步骤，不能进行页面跳转");
            }
            if (!needExcOpe && beginTrans)
            {
                return;
            }
            if (!needExcOpe)
            {
                parentOpe.GoOrdiryState();
                parentOpe.Initial(WB);
            }
            aimStepList.Clear();
            navigateCompleteUrls.Clear();
            BaseStep aimStep = null;
            for (int i = 0; i < parentOpe.Step.ChildSteps.Count; i++)
            {
                aimStep = parentOpe.Step.ChildSteps[i];
                // In test mode only the children on the path to or from the test step become
                // targets, so the run cannot wander into other branches.
                if (aimStep.ParentOpeId == parentOpe.ID)
                {
                    if (testStep != null)
                    {
                        if (testStep.Equals(aimStep) || testStep.IsMyParent(aimStep) || aimStep.IsMyParent(testStep))
                        {
                            aimStepList.Add(aimStep);
                        }
                    }
                    else
                    {
                        aimStepList.Add(aimStep);
                    }
                }
            }
            // An operation without any matching child step cannot navigate anywhere, so the run
            // ends with an error.
            if (aimStepList.Count <= 0)
            {
                throw new Exception(parentOpe.OpeTypeName + "操作" + parentOpe.ID + "没有跳转目标");
            }
            lastStepUrl = WB.Url;
            CurStep = parentOpe.Step;
            CurOperate = parentOpe;
            SetTimerIntervalSafe(1000);
            // A manual operation opens the dialog instead of arming the timeout; the user's
            // navigation ends it through cusWb_NavigatedToAimUrl.
            if (parentOpe.OperateType == OperateTypeEnum.ManualOpe)
            {
                if (needExcOpe)
                {
                    ExcManulOpe(lastStepUrl, GetUrlsFromAimStep());
                }
            }
            else
            {
                SetDownloadContent(aimStepList);
                beginTransDt = DateTime.Now;
                inRetransCount = 0;
                inRetransUrl = null;
                this.inRetransfer = false;
                beginInRetransDt = DateTime.Now;
                beginTrans = true;
                // Executing the operation triggers the navigation itself; the timeout clock was
                // started just before it.
                if (needExcOpe)
                {
                    this.BaseOperater.ExcOperate(WB, ShopId, CurOperate, CurDataOperate);
                }
            }
        }

        /// <summary>
        /// Shows the browser in a modal dialog and blocks until it closes. With target URLs,
        /// reaching one resumes the flow through cusWb_NavigatedToAimUrl, and cancelling fails the
        /// run. Without targets, a non-OK close simply counts the operation as done.
        /// </summary>
        private void ExcManulOpe(string initialUrl, IList<string> aimUrls)
        {
            if (aimUrls != null && aimUrls.Count <= 0)
            {
                aimUrls = null;
            }
            string dataTypeName = GetDataOpeTypeName();
            string msg = "请您在当前页面上手动执行" + dataTypeName + "相关操作";
            bool showAutoBtn = true;
            if (aimUrls == null)
            {
                showAutoBtn = false;
            }
            // The auto button appears only when target URLs exist, since only then can the dialog
            // tell when automatic operation can resume.
            CusWebBrowserForm wbWinForm = new CusWebBrowserForm(WB, this.WB.Url, msg, showAutoBtn, aimUrls);
            wbWinForm.TopMost = true;
            wbWinForm.Tag = Shop;
            if (aimUrls != null)
            {
                wbWinForm.NavigatedToAimUrl += new NavigatedToAimUrlEventHandler(cusWb_NavigatedToAimUrl);
            }
            this.inExcManulOpe = true;
            DialogResult result = wbWinForm.ShowDialog();
            this.inExcManulOpe = false;
            if (result != DialogResult.OK)
            {
                if (aimUrls != null)
                {
                    ExcError(new Exception("用户已取消或未正确执行" + dataTypeName + "操作"));
                    return;
                }
                else
                {
                    EndOperate(CurOperate, null);
                }
            }
        }

        /// <summary>
        /// The dialog reached a target URL: the engine takes over the dialog's browser info and
        /// runs the step that the URL matches.
        /// </summary>
        private void cusWb_NavigatedToAimUrl(Renrafen.ToolBox.Engine.WebBrowserInfo wbInfo, NavigatedToUrlEventArgs e)
        {
            inExcManulOpe = false;
            WB.AddWebBrowserInfo(wbInfo);
            BaseStep curAimStep = GetStepInAimList(e.CurUrl);
            ExcStep(curAimStep);
        }

        /// <summary>
        /// Prepares a run or a retry. It checks that the shop belongs to this system, builds a
        /// browser when none was given, attaches handlers only on the first try, resets all run
        /// state, and enables the timer. It throws before any state changes if the engine is not
        /// initialized.
        /// </summary>
        private void InitialBeginExc(MyWebBrowser wb, int shopId,
            ContentTypeEnum dataType, DataOpeType dataOpeType, 
            string firstUrl, bool firstTry, 
            bool allowManualOperate, bool oldWbAllowNewWindow)
        {
            this.CheckInitialState();
            if (wb == null)
            {
                wb = BuildBrowser();
                disposeWBWhenExcFinish = true;
            }
            else
            {
                if (firstTry)
                {
                    disposeWBWhenExcFinish = false;
                }
            }
            Entity shop = ShopGetter.GetShopById(shopId);
            // The shop must be a row of the shop table with the same sysid as this engine's
            // system.
            if (shop == null || (shop.TableName.ToLower() != "sys_shop")
                || shop.GetInt("sysid") != SysInfo)
            {
                throw new Exception("网店参数不正确");
            }
            Shop = shop;
            WB = wb;
            this.oldWbAllowNewWindow = oldWbAllowNewWindow;
            AllowManualOperate = allowManualOperate;
            // New windows are blocked during the run, so every page stays in the driven browser.
            // AfterExc restores the saved setting.
            WB.AllowNewWindow = false;
            if (firstTry)
            {
                WB.AlertInfoChange += new AlertInfoChangeHandler(wb_AlertInfoChange);
                WB.MyDocumentComplete += new MyDocumentCompleteHandler(wb_MyDocumentComplete);
                WB.MyNavigateComplete += new MyNavigateCompleteHandler(WB_MyNavigateComplete);
                WB.BeforeNavigate2 += new csExWB.BeforeNavigate2EventHandler(wb_BeforeNavigate2);
            }
            ContentType = dataType;
            DataOpeType = dataOpeType;
            startExcAfterLogin = false;
            startExcAfterLoginArgs = null;
            this.firstUrl = firstUrl;
            if (firstTry)
            {
                CurRetryCount = 0;
            }
            else
            {
                CurRetryCount += 1;
            }
            excRs = null;
            inExcManulOpe = false;
            CurStep = null;
            CurOperate = null;
            if (aimStepList.Count > 0)
            {
                aimStepList.Clear();
            }
            if (navigateCompleteUrls.Count > 0)
            {
                navigateCompleteUrls.Clear();
            }
            aimUrl = null;
            this.lastStepUrl = null;
            this.beginTrans = false;
            totalTransCount = 0;
            excLogList.Clear();
            needStartFirstStep = false;
            startFirstStepArgs = null;
            InTest = false;
            needTestChild = false;
            testOpe = null;
            testStep = null;
            totalLoginCount = 0;
            inRetransfer = false;
            inWaitExcOpe = false;
            noNeedTransferPage = false;
            isFirstStepAfterLogin = false;
            // The data operator is chosen anew for each run's content type, and the subclass
            // clears any step or operation state left over from the last run.
            CurDataOperate = GetDataOperate(ContentType);
            ClearStepOperateState(dataType, dataOpeType);
            WB.Silent = true;
            SetTimerEnabledSafe(true);
        }

        /// <summary>
        /// Records every completed navigation URL for GetNavigatedStep and hooks the click handler
        /// as early as possible.
        /// </summary>
        private void WB_MyNavigateComplete(WebBrowserInfo wbInfo)
        {
            OrderEvent(wbInfo.MyDocument);
            if (navigateCompleteUrls != null)
            {
                navigateCompleteUrls.Add(wbInfo.Url);
            }
        }

        /// <summary>
        /// Advances an operation after it runs. A Condition or Circle whose result is not "true"
        /// has its children finished so they are skipped. A Circle returning "true" gets its index
        /// rewound and stays undone, so it runs again as a loop. The step forgets its current
        /// operation when nothing is left.
        /// </summary>
        private void AfterOperate(BaseOperate ope)
        {
            if (ope == null)
            {
                return;
            }
            ope.AddOpeIndex(1);
            if ((ope.OperateType == OperateTypeEnum.Condition || ope.OperateType == OperateTypeEnum.Circle)
                && (ope.OpeResult == null || ope.OpeResult.ToLower().Trim() != "true"))
            {
                SetOperateFinish(ope);
            }
            if (ope.OperateType == OperateTypeEnum.Circle && ope.OpeResult != null && ope.OpeResult.ToLower().Trim() == "true")
            {
                ope.AddOpeIndex(-1);
                ope.HasOperate = false;
            }
            if (ope.Step.NextOperate(this.testStep) == null)
            {
                ope.Step.CurOpe = null;
            }
            this.VtAfterOperate(ope);
        }

        /// <summary>
        /// Marks an operation's child steps and child operations finished, recursing through every
        /// level of child operations.
        /// </summary>
        protected void SetOperateFinish(BaseOperate ope)
        {
            ope.SetChildStepFinish();
            ope.SetChildOpeFinish();
            for (int i = 0; i < ope.ChildOpeList.Count; i++)
            {
                SetOperateFinish(ope.ChildOpeList[i]);
            }
        }

        #region  
        protected string GetDataOpeTypeName()
        {
            if (DataOpeType == null)
            {
                return null;
            }
            return this.DataOpeType.Name;
        }

        /// <summary>
        /// Picks a step by address: with no address the first step wins, then an exact match
        /// ignoring case, then the first step whose Url occurs in the address. It returns null when
        /// nothing matches.
        /// </summary>
        private BaseStep GetStepByUrlFromStepList(IList<BaseStep> stepList, string url)
        {
            if (stepList == null || stepList.Count <= 0)
            {
                return null;
            }
            if (string.IsNullOrEmpty(url))
            {
                return stepList[0];
            }
            for (int i = 0; i < stepList.Count; i++)
            {
                if (String.Compare(stepList[i].Url, url, true) == 0)
                {
                    return stepList[i];
                }
            }
            for (int i = 0; i < stepList.Count; i++)
            {
                if (url.IndexOf(stepList[i].Url, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return stepList[i];
                }
            }
            return null;
        }
        /// <summary>
        /// Returning false makes EndOperate finish every later sibling through OpeNextData instead
        /// of continuing normally.
        /// </summary>
        protected virtual bool NeedContinueGather(BaseOperate ope)
        {
            return true;
        }

        /// <summary>
        /// Only automatic, non-test runs with a browser retry, and only after a navigation timeout
        /// or a missing element, and only while CurRetryCount is below MAX_RETRY_COUNT.
        /// </summary>
        private bool NeedRetry(Exception ex)
        {
            if (WB != null && ex != null && !InTest && AutoExc
                    && CurRetryCount < MAX_RETRY_COUNT)
            {
                if (ex is NavigateOverTimeException
                    || ex is HtmlElementNotFindException)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks the flow and picks the first step: the first top-level step, or the one matching
        /// firstUrl. It clears the browser and leaves the actual start to the next timer tick.
        /// </summary>
        private void ExcFact()
        {
            AutoExc = true;
            string msg1 = "下载";
            if (DataOpeType.OpeType == OpeTypeEnum.Upload)
            {
                msg1 = "上传";
            }
            string msg = null;
            IList<BaseStep> topSteps = GetStepOfTopLevel(ContentType, DataOpeType);
            if (topSteps.Count <= 0)
            {
                msg = SysInfoGetter.GetSysName(SysInfo) + "平台的"
                        + ContentTypeGetter.GetContentNameByEnum(ContentType) + msg1 + "流程“"
                        + DataOpeType.Name + "”没有设定任何操作步骤";
                throw new SysEngineException(DataOpeType.OpeType, msg);
            }
            BaseStep firstStep = null;
            if (string.IsNullOrEmpty(firstUrl))
            {
                firstStep = topSteps[0];
            }
            else
            {
                firstStep = GetStepByUrlFromStepList(topSteps, firstUrl);
                if (firstStep == null)
                {
                    msg = SysInfoGetter.GetSysName(SysInfo) + "平台的"
                        + ContentTypeGetter.GetContentNameByEnum(ContentType) + msg1 + "流程“"
                        + DataOpeType.Name + "”中，未找到与地址" + firstUrl + "相符合的顶层操作步骤";
                    throw new Exception(msg);
                }
            }
            WB.NavToBlank();
            startFirstStepArgs = new StartFirstStepArgs();
            startFirstStepArgs.AimSteps = topSteps;
            startFirstStepArgs.StartStep = firstStep;
            this.needStartFirstStep = true;
        }

        /// <summary>
        /// Logs in first unless the run is a login, a logoff or a SpecificPrd, saving the transfer
        /// for SysLogin_LoginFinish. hasNavToBlank is true because ExcFact already loaded a blank
        /// page.
        /// </summary>
        private void StartFirstStep(BaseStep startStep, IList<BaseStep> aimStepList)
        {
            if (ContentType != ContentTypeEnum.LoginSys && ContentType != ContentTypeEnum.Logoff
                && ContentType != ContentTypeEnum.SpecificPrd)
            {
                ShopLoginStateEnum state = SysLogin.GetShopLoginStateByShopId(ShopId);
                if (state == ShopLoginStateEnum.NotLogin || state == ShopLoginStateEnum.InLoging)
                {
                    startExcAfterLoginArgs = new StartExcAfterLoginArgs(startStep, true, firstUrl, aimStepList);
                    this.startExcAfterLogin = true;
                    this.Login();
                    return;
                }
            }
            BeginTransfer(startStep, true, firstUrl, aimStepList);
        }

        /// <summary>
        /// All endings go through the UI thread, because AfterExc touches the timer, the browser
        /// and message boxes.
        /// </summary>
        protected void AfterExcSafe(Exception ex, string excRs)
        {
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                AfterExcFactDelegate de = new AfterExcFactDelegate(AfterExc);
                WebBrowserDisposer.CommonLabel.Invoke(de, ex, excRs);
            }
            else
            {
                AfterExc(ex, excRs);
            }
        }

        /// <summary>
        /// Ends the run with the error and no result text. AfterExc may still turn it into a retry.
        /// </summary>
        protected void ExcError(Exception ex)
        {
            AfterExcSafe(ex, null);
        }

        /// <summary>
        /// Called before each move to the next step. A subclass may end the run here, and
        /// GotoNextStep checks the state again afterwards.
        /// </summary>
        protected virtual void BeforeGotoNextStep(BaseStep curStep)
        { }

        /// <summary>
        /// Called once on the final finish, before state is cleared, so a subclass can still read
        /// the current step and operation.
        /// </summary>
        protected virtual void BeforeExcAfterExcFact(Exception ex, string excRs)
        { }

        protected virtual void InitialSteps()
        { }

        protected virtual BaseStep GetStepById(int stepId)
        {
            return null;
        }

        /// <summary>
        /// Called at start, after login and at the end to reset the subclass's step and operation
        /// progress.
        /// </summary>
        protected virtual void ClearStepOperateState(ContentTypeEnum contentType, DataOpeType dataOpeType)
        { }

        protected virtual BaseStep GetStepEqualUrl(ContentTypeEnum contentType,
            DataOpeType dataOpeType, string url,
            BaseStep curStep, BaseStep testStep)
        {
            return null;
        }

        /// <summary>
        /// Returns the steps that a user's click may lead to. The base class returns an empty list,
        /// so manual-mode clicks never resume automatic mode here.
        /// </summary>
        protected virtual IList<BaseStep> GetSteps(ContentTypeEnum dataType, DataOpeType dataOpeType,
            string url, BaseStep lastAutoExcStep)
        {
            return new List<BaseStep>();
        }

        /// <summary>
        /// Returns the next step with work left, or null to finish the run. The base class always
        /// returns null.
        /// </summary>
        protected virtual BaseStep GetStepCanOperate(ContentTypeEnum contentType,
            DataOpeType dataOpeType, BaseStep curStep, BaseStep testStep)
        {
            return null;
        }

        /// <summary>
        /// Prepares an operation for the current browser before it runs. Subclasses may add their
        /// own setup.
        /// </summary>
        protected virtual void InitialOpe(BaseOperate ope)
        {
            ope.Initial(WB);
        }

        protected virtual void VtDispose()
        { }

        protected virtual void SetAllStepFinishBesidesStep(BaseStep besidesStep)
        { }

        protected virtual void SetAllOpeFinishBesidesOpe(BaseOperate besidesOpe)
        { }

        protected virtual void VtAfterOperate(BaseOperate ope)
        { }

        #endregion

        #region 定义委托
        /// <summary>
        /// Signatures used with Control.Invoke to move work onto the UI thread.
        /// </summary>
        private delegate void EndOperateDelegate(BaseOperate ope, Exception ex);

        private delegate void SetTimerIntervalDel(int interval);

        private delegate void SetTimerEnabledDel(bool enabled);

        private delegate void WBNavigateDel(string url);

        private delegate void AfterExcFactDelegate(Exception ex, string excRs);
        #endregion

        /// <summary>
        /// 当AutoExcChanged指被还原为自动操作模式时，AutoExcChanged对应的的oldValue将为false。
        /// </summary>
        public event AutoExcChangedEventHandler AutoExcChanged;

        /// <summary>
        /// Raised from EndTransfer when a paginated list reaches a new page.
        /// </summary>
        public event ExcProgressChangedEventHandler ProgressChanged;
    }
}
