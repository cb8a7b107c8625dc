/*
 * Runs one browser-driven operation at a time for a given system and reports how it ended. A
 * caller passes a browser, a shop id and an operation to ExcOperate. It validates the shop, stores
 * them as the current context and starts a 100 ms UI timer. It then runs the subclass's before,
 * fact and after hooks, either inline, marshalled onto the thread that owns
 * WebBrowserDisposer.CommonLabel, or on a pool thread with OperateCallBack finishing up. Ending a
 * run clears InOperate and the browser reference, and both finish paths check those two values.
 * Subclasses report progress through the protected Fire methods, which raise the internal events.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// Subclasses supply the three Vt hooks and the upload methods, and this base owns the run
    /// state, the timer and finish reporting. Each ExcOperate call overwrites the context fields
    /// below, so an instance tracks a single operation at a time.
    /// </summary>
    public abstract class BaseOperater
    {
        /// <summary>
        /// Matches the signature of VtExcOperateFact so it can be run through Control.Invoke or
        /// asynchronously with BeginInvoke. The returned exception is the operation's outcome; it
        /// is not thrown.
        /// </summary>
        private delegate Exception OperateFactDelegate();
        /// <summary>
        /// Lets SetTimerEnabled be marshalled through Control.Invoke.
        /// </summary>
        private delegate void SetTimerEnabledDel(bool enabled);

        internal event UploadFinishEventHandler UploadFinish;   //上传数据结束事件
        internal event OperateFinishEventHandler ExcOperateFinish;  //执行单个操作结束事件
        internal event NeedSetStepFinishEventHandler NeedSetStepFinish;     //某步骤完成
        internal event NeedSetOpeFinishEventHandler NeedSetOpeFinish;   //某操作完成
        internal event NeedSetStepOrdinaryEventHandler NeedSetStepOrdinary; //步骤还原

        protected abstract void VtBeforeExcOperate();
        protected abstract void VtAfterExcOperate();
        /// <summary>
        /// Returns the failure as a value, with null meaning success. Exceptions thrown from it are
        /// caught and treated the same way by both finish paths.
        /// </summary>
        protected abstract Exception VtExcOperateFact();

        public abstract void SetUploadEnd(BaseDataOperate dataOpe, UploadStep curStep);
        public abstract void SetUploadEnd(BaseDataOperate dataOpe, DataOpeType dataOpeType, string failRs, string key);
        public abstract void InitialUpload(Renrafen.CommonUtil.EntityCustom uploadEntity, string uploadDataKey, int optId);
        public abstract void SavaGatherData(BaseStep step);

        /// <summary>
        /// Browser for the running operation. ExcOperate sets it, and it is reset to null whenever
        /// the timer is disabled, so null here means no operation is live.
        /// </summary>
        private MyWebBrowser wb = null;
        private int sysId;
        private Entity shop = null;
        private Entity sysEntity;
        private BaseOperate curOpe = null;          //当前操作
        private BaseDataOperate dataOpe;
        private object customParams;

        /// <summary>
        /// Set on each call by ExcOperate; when false, ExcOperateFinish is not raised at the end of
        /// that operation.
        /// </summary>
        private bool fireEndOperateEvent = true;    //是否触发结束操作事件
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the thread whose message loop owns it. It stays
        /// enabled for as long as each operation runs, so that VtTimerTick can poll.
        /// </summary>
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private ContentTypeEnum curContentType = ContentTypeEnum.Product; //用于区分上传的是什么类型  产品、订单


        protected BaseOperater(int sysId)
        {
            this.sysId = sysId;
            this.sysEntity = SysInfoGetter.GetSysInfoById(sysId);
            this.IfExcuteGatherOpe = true;
            // 100 ms gives about ten VtTimerTick calls per second while an operation runs.
            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
            // Starts idle: InOperate is false and there is no browser.
            SetTimerEnabledSafe(false);
        }

        private void SetTimerEnabled(bool enabled)
        {
            // InOperate and the timer always change together; StopOperate and the finish paths
            // read InOperate to tell a live run from a stopped one.
            this.InOperate = enabled;
            timer.Enabled = enabled;
            // Dropping the browser on disable is how the finish paths detect that a run was
            // stopped.
            if (!enabled)
                wb = null;
        }

        //线程安全方式设置timer.Enabled
        private void SetTimerEnabledSafe(bool enabled)
        {
            // Timer and state changes are made on the thread owning CommonLabel; from any other
            // thread the call is marshalled synchronously with Invoke.
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                SetTimerEnabledDel dl = new SetTimerEnabledDel(SetTimerEnabled);
                WebBrowserDisposer.CommonLabel.Invoke(dl, new object[] { enabled });
            }
            else
            {
                SetTimerEnabled(enabled);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Handles a tick that arrives after InOperate was cleared by switching the timer off
            // instead of polling.
            if (!InOperate)
            {
                SetTimerEnabledSafe(false);
                return;
            }
            VtTimerTick();
        }

        /// <summary>
        /// Completion callback for the asynchronous branch of ExcOperateSafe. It runs on a
        /// thread-pool thread and gets the delegate back from AsyncState so EndInvoke can collect
        /// the result.
        /// </summary>
        private void OperateCallBack(IAsyncResult ar)
        {
            OperateFactDelegate ofd = (OperateFactDelegate)ar.AsyncState;
            Exception exc;
            try
            {
                // EndInvoke returns the exception that VtExcOperateFact returned, or rethrows one
                // it threw; either way it ends up in exc.
                exc = ofd.EndInvoke(ar);
            }
            catch (Exception factExc)
            {
                exc = factExc;
            }
            // An error after the run was stopped (InOperate false, browser dropped) ends quietly,
            // with no after hook and no finish event.
            if (exc != null && !InOperate && this.WB == null)
            {
                SetTimerEnabledSafe(false);
                return;
            }
            try
            {
                VtAfterExcOperate();
            }
            catch (Exception afterExc)
            {
                // An error from the after hook is reported only when the operation itself
                // succeeded, so the first failure is the one passed on.
                if (exc == null)
                    exc = afterExc;
            }
            SetTimerEnabledSafe(false);
            if (ExcOperateFinish != null && fireEndOperateEvent)
            {
                ExcOperateFinish(this.CurOpe, exc);
            }
        }

        //线程安全方式执行操作
        private void ExcOperateSafe(BaseOperate ope)
        {
            // Tells the finally block whether OperateCallBack, rather than this method, owns the
            // completion steps.
            bool isAsync = false;
            Exception executeExc = null;

            try
            {
                VtBeforeExcOperate();

                // A DoNothing operation skips the fact hook but still goes through the after hook
                // and the finish event below, with a null exception.
                if (ope.OperateType != OperateTypeEnum.DoNothing)
                {
                    // There are four cases, chosen by thread and IsSimpleOperate. A simple
                    // operation on the UI thread runs inline, and one off the UI thread is
                    // marshalled with Invoke. A non-simple operation on the UI thread goes to a
                    // pool thread through BeginInvoke, and one off the UI thread runs inline on
                    // the current thread.
                    if (!WebBrowserDisposer.CommonLabel.InvokeRequired && ope.IsSimpleOperate)
                    {
                        executeExc = VtExcOperateFact();
                    }
                    else if (WebBrowserDisposer.CommonLabel.InvokeRequired && ope.IsSimpleOperate)
                    {
                        OperateFactDelegate ofd = new OperateFactDelegate(VtExcOperateFact);
                        object result = WebBrowserDisposer.CommonLabel.Invoke(ofd);
                        if (result != null)
                            executeExc = (Exception)result;
                    }
                    else if (!WebBrowserDisposer.CommonLabel.InvokeRequired && !ope.IsSimpleOperate)
                    {
                        isAsync = true;
                        OperateFactDelegate ofd = new OperateFactDelegate(VtExcOperateFact);
                        // Returns at once; the after hook and finish event are handled in
                        // OperateCallBack, which receives the delegate as its state.
                        ofd.BeginInvoke(new AsyncCallback(OperateCallBack), ofd);
                    }
                    else if (WebBrowserDisposer.CommonLabel.InvokeRequired && !ope.IsSimpleOperate)
                    {
                        executeExc = VtExcOperateFact();
                    }
                }
            }
            catch (Exception exc)
            {
                executeExc = exc;
            }
            finally
            {
                // The same stopped-run check as in OperateCallBack.
                if (executeExc != null && !InOperate && this.WB == null)
                {
                    //此时如果wb被引擎自己释放，则等待超时之后恢复为指定步骤初始状态。此处取消关闭时间等待机制
                    SetTimerEnabledSafe(false);
                }
                else if (executeExc != null || (executeExc == null && !isAsync))
                {
                    // Reached on any failure or on synchronous completion; a successful
                    // asynchronous start is left to OperateCallBack.
                    VtAfterExcOperate();
                    SetTimerEnabledSafe(false);
                    if (ExcOperateFinish != null && fireEndOperateEvent)
                    {
                        ExcOperateFinish(this.CurOpe, executeExc);
                    }
                }
            }
        }

        /// <summary>
        /// Called on each tick while InOperate is true; empty by default.
        /// </summary>
        protected virtual void VtTimerTick()
        {
        }

        #region internal operate mothed

        /// <summary>
        /// Entry point for one run. Before any state is touched, it throws a plain Exception for a
        /// null browser or for a shop that is missing, is not from the sys_shop table (compared in
        /// lower case), or has a different sysid.
        /// </summary>
        internal void ExcOperate(MyWebBrowser wb, int shopId, BaseOperate ope, BaseDataOperate dataOpe, bool fireEndOperateEvent)
        {
            if (wb == null)
            {
                throw new Exception("浏览器参数不能为空");
            }

            Entity shop = ShopGetter.GetShopById(shopId);
            if (shop == null || shop.TableName.ToLower() != "sys_shop" || shop.GetInt("sysid") != this.SysId)
            {
                throw new Exception("网店参数不正确");
            }
            this.shop = shop;

            this.wb = wb;
            this.curOpe = ope;
            // The content type is taken from the operation's step, so CurContentType matches what
            // is being processed.
            this.curContentType = ope.Step.DataType;
            this.dataOpe = dataOpe;

            this.fireEndOperateEvent = fireEndOperateEvent;

            // The timer and InOperate are switched on before execution, so ticks happen during an
            // asynchronous run and the finish paths see a live operation.
            SetTimerEnabledSafe(true);
            ExcOperateSafe(ope);
        }

        internal void ExcOperate(MyWebBrowser wb, int shopId, BaseOperate ope, BaseDataOperate dataOpe)
        {
            // Overload that always raises ExcOperateFinish.
            ExcOperate(wb, shopId, ope, dataOpe, true);
        }

        /// <summary>
        /// Does not interrupt a running hook; it only disables the timer, clears InOperate and
        /// drops the browser.
        /// </summary>
        internal void StopOperate()
        {
            if (!InOperate)
                return;
            SetTimerEnabledSafe(false);
        }
        #endregion

        protected BaseDataOperate DataOperate
        {
            get { return dataOpe; }
        }
        
        protected BaseOperate CurOpe
        {
            get { return curOpe; }
        }

        protected BaseStep CurStep
        {
            get
            {
                if (CurOpe != null)
                    return CurOpe.Step;
                else
                    return null;
            }
        }

        protected DataOpeType CurDataOpeType
        {
            get
            {
                if (CurStep != null)
                    return CurStep.DataOpeType;
                // With no current step the result is null.
                return null;
            }
        }

        protected ContentTypeEnum CurContentType
        {
            get { return curContentType; }
        }

        //发送步骤完成事件
        protected void FireNeedSetStepFinishEvent()
        {
            if (NeedSetStepFinish != null && CurOpe != null)
            {
                NeedSetStepFinish(CurOpe.Step);
            }
        }

        //发送某一个操作完成事件
        protected void FireNeedSetOpeFinishEvent()
        {
            if (NeedSetOpeFinish != null && CurOpe != null)
            {
                NeedSetOpeFinish(CurOpe);
            }
        }

        //步骤还原
        protected void FireNeedSetStepOrdinaryEvent()
        {
            if (NeedSetStepOrdinary != null && CurOpe != null)
            {
                NeedSetStepOrdinary(CurOpe.Step);
            }
        }

        //发送数据结束事件
        protected void FireUploadFinishEvent(string uploadDataKey)
        {
            if (UploadFinish != null)
            {
                UploadFinish(this, new UploadFinishEventArgs(uploadDataKey));
            }
        }

        /// <summary>
        /// Reads the document at the current operation's FrameUrl, or passes null when there is no
        /// operation. It must be called during a run, because WB is cleared when the timer stops.
        /// </summary>
        protected MyHtmlDocument GetHtmlDocument()
        {
            if (CurOpe == null)
                return WB.GetMyDocumentByUrlSafe(null);
            else
                return WB.GetMyDocumentByUrlSafe(CurOpe.FrameUrl);
        }

        public object CustomParams
        {
            get { return customParams; }
            set { customParams = value; }
        }

        public GatherConditionDictionary GatherConditionDic
        {
            get; set;
        }

        //excute补采集操作
        public bool IfExcuteGatherOpe { get; set; }

        #region Public properties

        public int SysId
        {
            get { return sysId; }
        }

        internal Entity SysEntity
        {
            get { return sysEntity; }
        }

        protected MyWebBrowser WB
        {
            get { return wb; }
        }

        internal Entity Shop
        {
            get { return shop; }
        }

        public int ShopId
        {
            get
            {
                // Id of the shop validated by the last ExcOperate, or 0 before any run; the shop
                // is not cleared when a run ends.
                if (shop != null)
                    return shop.GetInt("id");
                else
                    return 0;
            }
        }

        /// <summary>
        /// True from ExcOperate until the run finishes or StopOperate is called; it is only set
        /// through SetTimerEnabled.
        /// </summary>
        public bool InOperate { get; private set; }
        #endregion
        
    }
}
