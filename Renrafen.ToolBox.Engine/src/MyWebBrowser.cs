/*
 * Extends the csExWB browser control so that each loaded page or frame gets a WebBrowserInfo
 * record, kept in wbQueue and found by URL, with JavaScript helper functions injected into it. The
 * constructor wires the browser's native events to private handlers, which keep that queue up to
 * date and then raise this class's own My* events. The control sets itself as ObjectForScripting,
 * so page script can reach public members such as SetAlertInfo and Confirm. Lookups go through
 * GetWBByUrlSafe, which marshals onto the thread that owns WebBrowserDisposer.CommonLabel before
 * reading the queue.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Engine
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class MyWebBrowser : csExWB.cEXWB
    {
        /// <summary>
        /// Per-URL WebBrowserInfo records. The navigate and document-complete handlers and
        /// AddWebBrowserInfo fill it; IsComplete and GetWBByUrlFact read it.
        /// </summary>
        private WebBrowserInfoQueue wbQueue;

        public event AlertInfoChangeHandler AlertInfoChange;
        public event MyDocumentCompleteHandler MyDocumentComplete;
        public event MyNavigateCompleteHandler MyNavigateComplete;
        public event MyBeforeNavigateHandler MyBeforeNavigate;
        public event MyNewWindowHandler MyNewWindow;
        [Description("空白页面")]
        public const string ABOUTBLANK = "about:blank";
        public MyWebBrowser()
        {
            InitializeComponent();
            wbQueue = new WebBrowserInfoQueue();
            this.AllowNewWindow = false;
            // The blank page load and the event wiring happen only outside design mode, so the
            // designer host never navigates or injects script.
            if (!DesignMode)
            {
                this.ObjectForScripting = this;
                this.Silent = true;
                this.NeedInsertJSCode = true;
                base.Navigate(ABOUTBLANK);
                this.InserJsCodeWhenDocumentComplete = true;
                this.IsWebBrowserContextMenuEnabled = true;
            
                this.WBContextMenu += new csExWB.ContextMenuEventHandler(this.MyWebBrowser_WBContextMenu);
                this.NavigateComplete2 += new csExWB.NavigateComplete2EventHandler(this.MyWebBrowser_NavigateComplete2);
                this.BeforeNavigate2 += new csExWB.BeforeNavigate2EventHandler(this.MyWebBrowser_BeforeNavigate2);
                this.NewWindow3 += new csExWB.NewWindow3EventHandler(this.MyWebBrowser_NewWindow3);
                this.DocumentComplete += new csExWB.DocumentCompleteEventHandler(this.MyWebBrowser_DocumentComplete);
            }
        }

        private void MyWebBrowser_BeforeNavigate2(object sender, csExWB.BeforeNavigate2EventArgs e)
        {
            // Silent is set again before each navigation, and the event args are then passed on
            // unchanged to MyBeforeNavigate subscribers.
            this.Silent = true;
            if (MyBeforeNavigate != null)
            {
                MyBeforeNavigate(sender, e);
            }
        }

        private void MyWebBrowser_WBContextMenu(object sender, csExWB.ContextMenuEventArgs e)
        {
            // The default menu is suppressed when ShowContextMenu displayed a WinForms menu, or
            // when menus are disabled altogether. When no WinForms menu is attached, the default
            // one still appears.
            if (this.IsWebBrowserContextMenuEnabled)
            {
                if (this.ShowContextMenu(e))
                {
                    e.displaydefault = false;
                }
            }
            else
            {
                e.displaydefault = false;
            }
        }

        public bool AllowNewWindow { get; set; }
        public bool InserJsCodeWhenDocumentComplete { get; set; }
        public bool NeedInsertJSCode { get; set; }
        private void MyWebBrowser_NewWindow3(object sender, csExWB.NewWindow3EventArgs e)
        {
            // Unless new windows are allowed and something handles MyNewWindow, the popup is
            // cancelled. Its URL, with a parameter added by AddParmToUrl, is then opened in this
            // same control instead.
            if ((!AllowNewWindow)||MyNewWindow == null)
            {
                e.Cancel = true;
                //添加标识防止重复抓取
                e.url = Renrafen.CommonUtil.UrlUtil.AddParmToUrl(e.url);
                Navigate(e.url);
                return;
            }
            MyNewWindow(sender, e);
        }

        private void MyWebBrowser_DocumentComplete(object sender, csExWB.DocumentCompleteEventArgs e)
        {
            // The record created at NavigateComplete2 for this URL is reused when one exists.
            // Otherwise a new one is built for the frame or top-level document named by e.browser
            // and queued.
            IfacesEnumsStructsClasses.IWebBrowser2 target = e.browser as IfacesEnumsStructsClasses.IWebBrowser2;
            string url = e.url;
            WebBrowserInfo wbInfo = wbQueue.GetWBByUrl(url);
            if (wbInfo == null)
            {
                wbInfo = new WebBrowserInfo(this, target, url, e.istoplevel);
                wbQueue.AddWebBrowserInfo(wbInfo);
            }
            // A record whose functions were already inserted during navigation is not injected a
            // second time.
            if (this.NeedInsertJSCode && (!wbInfo.JsFunctionInserted))
            {
                wbInfo.InsertJsFunction();
            }
            // The flag is set whether or not injection succeeded, so IsComplete reports true for
            // this URL from now on.
            wbInfo.IsCompete = true;
            if (MyDocumentComplete != null)
            {
                MyDocumentComplete(wbInfo);
            }
        }

        private void MyWebBrowser_NavigateComplete2(object sender, csExWB.NavigateComplete2EventArgs e)
        {
            IfacesEnumsStructsClasses.IWebBrowser2 wb2 = e.browser as IfacesEnumsStructsClasses.IWebBrowser2;
            string url = e.url;
            wb2.Silent = true;
            // A fresh record is built on every navigation completion. It enters the queue only if
            // injection succeeded, so DocumentComplete later finds it already injected.
            // MyNavigateComplete receives the record either way.
            WebBrowserInfo wbInfo = new WebBrowserInfo(this, wb2, url, e.istoplevel);
            if (this.NeedInsertJSCode)
            {
                wbInfo.InsertJsFunction();
            }
            if (wbInfo.JsFunctionInserted)
            {
                wbInfo.IsCompete = true;
                wbQueue.AddWebBrowserInfo(wbInfo);
            }
            if (MyNavigateComplete != null)
                MyNavigateComplete(wbInfo);
        }

        /// <summary>
        /// Registers a record that was created elsewhere, marking it complete first so that
        /// IsComplete treats its URL as ready.
        /// </summary>
        internal void AddWebBrowserInfo(WebBrowserInfo wbInfo)
        {
            wbInfo.IsCompete = true;
            wbQueue.AddWebBrowserInfo(wbInfo);
        }
        private string alertInfo;
        public string GetAlertInfo()
        {
            return alertInfo;
        }
        /// <summary>
        /// The text is stored first and AlertInfoChange fires only when AllowAlertInfo is on.
        /// GetAlertInfo returns the latest value either way.
        /// </summary>
        public void SetAlertInfo(string info)
        {
            alertInfo = info;
            if (this.AllowAlertInfo&&AlertInfoChange != null)
            {
                AlertInfoChange(this, new AlertInfoEventArgs(alertInfo));
            }
        }

        private bool allowAlertInfo = true;
        public bool AllowAlertInfo
        {
            get { return allowAlertInfo; }
            set { allowAlertInfo = value; }
        }
        /// <summary>
        /// Never null: a null or empty LocationUrl becomes an empty string.
        /// </summary>
        public string Url
        {
            get
            {
                if (string.IsNullOrEmpty(this.LocationUrl))
                {
                    return "";
                }
                return this.LocationUrl;
            }
        }
        private bool alertConfirm;

        public bool AlertConfirm
        {
            get { return alertConfirm; }
            set { alertConfirm = value; }
        }
        /// <summary>
        /// With AlertConfirm off, every question is answered true without a dialog. Otherwise an
        /// OK/Cancel box with Cancel as the default button is shown, and only OK yields true.
        /// </summary>
        public bool Confirm(string askInfo)
        {
            if (!alertConfirm)
            {
                return true;
            }
            DialogResult d = DevExpress.XtraEditors.XtraMessageBox.Show(askInfo, "提示", MessageBoxButtons.OKCancel,
                 MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (d.Equals(DialogResult.OK))
            {
                return true;
            }
            return false;
        }
        public bool IsWebBrowserContextMenuEnabled { get; set; }
        /// <summary>
        /// Shows the attached ContextMenuStrip, or the ContextMenu when no strip is set, and
        /// returns true only if one was shown. An X of -1 is replaced by the control's centre, so a
        /// 400x300 control shows the menu at (200,150). A point outside the client area shows
        /// nothing.
        /// </summary>
        private bool ShowContextMenu(csExWB.ContextMenuEventArgs e)
        {
            ContextMenuStrip cms = this.ContextMenuStrip;
            ContextMenu cm = cms == null ? this.ContextMenu : null;
            if ((cms == null) && (cm == null))
            {
                return false;
            }
            Point pt = e.clientpt;
            if (pt.X == -1)
            {
                pt = new Point(Width / 2, Height / 2);
            }
            if (!ClientRectangle.Contains(pt))
            {
                return false;
            }
            if (cms != null)
            {
                cms.Show(this, pt);
            }
            else if (cm != null)
            {
                cm.Show(this, pt);
            }
            return true;
        }

        #region 获取网页对象
        /// <summary>
        /// A null or blank frameurl means the top-level page. The result is true only when a record
        /// for that URL exists and is marked complete, so an unknown URL gives false.
        /// </summary>
        public bool IsComplete(string frameurl)
        {
            if (frameurl == null || frameurl.Trim().Length <= 0)
            {
                frameurl = this.LocationUrl;
            }
            WebBrowserInfo wbInfo = wbQueue.GetWBByUrl(frameurl);
            return wbInfo != null && wbInfo.IsCompete;
        }
        private delegate WebBrowserInfo GetWBByUrlDelegate(string url);
        /// <summary>
        /// Never returns null. When the queue has no record, a temporary top-level record is built
        /// from the active IWebBrowser2, or from the control's own object, using the current
        /// LocationUrl rather than the requested URL. That record is not added to the queue.
        /// </summary>
        private WebBrowserInfo GetWBByUrlFact(string url)
        {
            if (url == null || url.Trim().Length <= 0)
            {
                url = this.LocationUrl;
            }
            WebBrowserInfo ret = wbQueue.GetWBByUrl(url);
            if (ret == null)
            {
                IfacesEnumsStructsClasses.IWebBrowser2 browser2 = this.GetActiveWebBrowser2();
                if (browser2 == null)
                {
                    browser2 = this.WebbrowserObject;
                }
                ret = new WebBrowserInfo(this, browser2, this.LocationUrl, true);
                return ret;
            }
            return ret;
        }
        /// <summary>
        /// Calls from another thread are marshalled through CommonLabel.Invoke, which blocks until
        /// GetWBByUrlFact has returned on the owning thread.
        /// </summary>
        public WebBrowserInfo GetWBByUrlSafe(string url)
        {
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                GetWBByUrlDelegate del = new GetWBByUrlDelegate(GetWBByUrlFact);
                return (WebBrowserInfo)WebBrowserDisposer.CommonLabel.Invoke(del, new object[] { url });
            }
            return GetWBByUrlFact(url);
        }

        public MyHtmlDocument GetMyDocumentByUrlSafe(string url)
        {
            WebBrowserInfo wb = GetWBByUrlSafe(url);
            return wb.MyDocument;
        }
        /// <summary>
        /// 获取首页的文档对象
        /// </summary>
        public MyHtmlDocument MyDocument
        {
            // Each read looks up the top-level page and wraps its Document2 in a new
            // MyHtmlDocument.
            get
            {
                WebBrowserInfo wbInfo = GetWBByUrlSafe(null);
                return new MyHtmlDocument(wbInfo.Document2);
            }
        }

        #endregion
        #region 子页释放，必须调用主页面的方法来完成释放
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Unlike Dispose, this destroys the native window handle first and only then disposes the
        /// components and the base control.
        /// </summary>
        internal void DisposeFact()
        {
            if (base.IsHandleCreated)
            {
                this.DestroyHandle();
            }
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose(true);
        }
        #endregion
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }


        private System.ComponentModel.IContainer components;

        #endregion
    }

    /// <summary>
    /// Carries the alert text that SetAlertInfo passes to AlertInfoChange subscribers.
    /// </summary>
    public class AlertInfoEventArgs : EventArgs
    {
        private string alertInfo;
        public AlertInfoEventArgs()
        {
        }
        public AlertInfoEventArgs(string alertInfo)
        {
            this.alertInfo = alertInfo;
        }

        public string AlertInfo
        {
            get { return alertInfo; }
            set { alertInfo = value; }
        }
    }
}
