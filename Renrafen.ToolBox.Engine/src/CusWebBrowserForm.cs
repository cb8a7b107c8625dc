/*
 * Hosts a browser control in a dialog with an address bar, picture buttons for back, forward,
 * refresh and stop, status text and a progress bar, and can close itself once the browser reaches
 * one of a set of target URLs. The constructor either creates a browser or borrows the caller's
 * one through BuildWB, then wires browser events to handlers that keep the address bar, title,
 * buttons and status in step. When auto-close is on, each completed document is checked in
 * myWebBrowser_MyDocumentComplete: the initial page is skipped once, then a URL match raises
 * NavigatedToAimUrl, sets DialogResult to OK and closes the form. FormClosing gives a borrowed
 * browser back to its old parent and unhooks every handler.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using csExWB;
using IfacesEnumsStructsClasses;

namespace Renrafen.ToolBox.Engine
{
    public class CusWebBrowserForm : XtraForm
    {
        /// <summary>
        /// When not null, this is used as the window title in place of the page title, both on Load
        /// and on every title change.
        /// </summary>
        private string info;

        /// <summary>
        /// Gate for aim-URL matching: a browser created here must first complete its initial URL,
        /// while a borrowed browser sets it on its first non-blank document.
        /// </summary>
        private bool hasArriveInitialUrl;
        private bool autoCloseWhenArriveAimUrl;
        private string initialUrl;
        /// <summary>
        /// Each entry is matched as a case-insensitive substring of the completed URL, after
        /// UrlUtil.RemoveParmFromUrl has run on both sides.
        /// </summary>
        private IList<string> aimUrls;
        private MyWebBrowser myWebBrowser;
        /// <summary>
        /// True when BuildWB created the browser. It decides whether Load navigates to initialUrl,
        /// whether the initial page is skipped before matching, and whether FormClosing passes the
        /// browser to WebBrowserDisposer.
        /// </summary>
        private bool wbIsCreateInCurForm;
        /// <summary>
        /// The container a borrowed browser came from, restored as its parent in FormClosing. It is
        /// null for a browser created here, so closing leaves that browser without a parent.
        /// </summary>
        private Control lastParent;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PictureBox picForward;
        private System.Windows.Forms.PictureBox picBack;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ComboBox cobUrl;
        private System.Windows.Forms.PictureBox picRefresh;
        private System.Windows.Forms.PictureBox picStop;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar;
        private System.Windows.Forms.ToolTip toolTip1;

        /// <summary>
        /// Raised at most once per form, just before it closes, with the browser's WebBrowserInfo
        /// as sender, the stripped event URL and the matching aim URL as given.
        /// </summary>
        public event NavigatedToAimUrlEventHandler NavigatedToAimUrl;

        public CusWebBrowserForm(MyWebBrowser wb, string initialUrl, string info, bool autoCloseWhenArriveAimUrl, IList<string> aimUrls)
        {
            // InitializeComponent must run first, because BuildWB adds the browser to
            // splitContainer.Panel2.
            InitializeComponent();
            this.myWebBrowser = BuildWB(wb);
            this.info = info;
            this.initialUrl = initialUrl;
            // The form stays on top only until Load, which turns TopMost off again.
            this.TopMost = true;
            this.hasArriveInitialUrl = false;
            this.autoCloseWhenArriveAimUrl = autoCloseWhenArriveAimUrl;
            this.aimUrls = aimUrls;


            // The document-complete handler is attached only when auto-close has at least one aim
            // URL; without it the form never closes itself.
            if (this.autoCloseWhenArriveAimUrl && this.aimUrls != null && this.aimUrls.Count > 0)
            {
                this.myWebBrowser.MyDocumentComplete += new MyDocumentCompleteHandler(myWebBrowser_MyDocumentComplete);
            }
            myWebBrowser.TitleChange += new TitleChangeEventHandler(myWebBrowser_TitleChange);
            myWebBrowser.NavigateComplete2 += new NavigateComplete2EventHandler(myWebBrowser_NavigateComplete2);
            myWebBrowser.HandleDestroyed += new EventHandler(myWebBrowser_HandleDestroyed);
            myWebBrowser.StatusTextChange += new StatusTextChangeEventHandler(myWebBrowser_StatusTextChange);
            myWebBrowser.ProgressChange += new ProgressChangeEventHandler(myWebBrowser_ProgressChange);
        }

        /// <summary>
        /// 本窗口内部新建浏览器，或关闭时的恢复调用该方法
        /// </summary>
        /// <param name="wb"></param>
        /// <returns></returns>
        private MyWebBrowser BuildWB(MyWebBrowser wb)
        {
            // A null argument means the form owns the browser: it starts on about:blank and Load
            // later navigates it to initialUrl.
            if (wb == null)
            {
                wb = new MyWebBrowser();
                wb.LocationUrl = "about:blank";
                this.wbIsCreateInCurForm = true;
                this.lastParent = null;//为了确保lastParent合法
            }
            else
            {
                this.wbIsCreateInCurForm = false;
                // Remembered so that FormClosing can put the borrowed control back where the
                // caller had it.
                this.lastParent = wb.Parent;//保存父级对象以便最后恢复
            }


            // These settings are applied to borrowed browsers as well, so those browsers keep them
            // after they are returned.
            wb.AlertConfirm = false;//true-显示，false-不显示
            wb.AllowAlertInfo = true;
            wb.Border3DEnabled = false;
            wb.Dock = System.Windows.Forms.DockStyle.Fill;
            wb.DownloadActiveX = true;
            wb.DownloadFrames = true;
            wb.DownloadImages = true;
            wb.DownloadJava = true;
            wb.DownloadScripts = true;
            wb.DownloadSounds = true;
            wb.DownloadVideo = true;
            wb.InserJsCodeWhenDocumentComplete = true;
            wb.IsLeftMouseClicked = false;
            wb.IsWebBrowserContextMenuEnabled = true;
            wb.Location = new System.Drawing.Point(0, 0);
            wb.MinimumSize = new System.Drawing.Size(20, 20);
            wb.Name = "myWebBrowser";
            wb.NeedInsertJSCode = true;
            wb.ObjectForScripting = wb;
            wb.OffLine = false;
            wb.RegisterAsBrowser = false;
            wb.RegisterAsDropTarget = false;
            wb.RegisterForInternalDragDrop = true;
            wb.ScrollBarsEnabled = true;
            wb.SendSourceOnDocumentCompleteWBEx = false;
            wb.Silent = true;
            wb.Size = new System.Drawing.Size(992, 462);
            wb.TabIndex = 0;
            wb.TextSize = TextSizeWB.Medium;
            wb.UseInternalDownloadManager = true;
            wb.WBDOCDOWNLOADCTLFLAG = 112;
            wb.WBDOCHOSTUIDBLCLK = DOCHOSTUIDBLCLK.DEFAULT;
            wb.WBDOCHOSTUIFLAG = (int)DOCHOSTUIFLAG.THEME | (int)DOCHOSTUIFLAG.FLAT_SCROLLBAR | (int)DOCHOSTUIFLAG.NO3DBORDER;
            if (wb.Parent != null)
            {
                wb.Parent = null;//一定要先删除
            }
            // The browser is docked to fill Panel2, the lower pane under the fixed 40-pixel
            // toolbar pane.
            splitContainer.Panel2.Controls.Add(wb); 

            return wb;
        }




        /// <summary>
        /// Every finished navigation copies the real location into the address bar and re-evaluates
        /// the back and forward buttons; no other handler updates them.
        /// </summary>
        void myWebBrowser_NavigateComplete2(object sender, NavigateComplete2EventArgs e)
        {
            this.cobUrl.Text = myWebBrowser.LocationUrl;
            myWebBrowser_CanGoBackChanged();
            myWebBrowser_CanGoForwardChanged();
        }

        void myWebBrowser_TitleChange(object sender, TitleChangeEventArgs e)
        {
            if (info != null)
            {
                this.Text = info;
            }
            else
            {
                this.Text = myWebBrowser.DocumentTitle;
            }
        }


        /// <summary>
        /// 安全登录时，如果该登录不是安全设备，则刷新，否则会出现问题
        /// </summary>
        /// <param name="eUrl"></param>
        private void RefreshWhenSafeLogin(string eUrl)
        {
            // A null or empty URL does nothing. Otherwise the page is refreshed only when the URL
            // contains "safe/login_unusual.htm" after its first character, compared ignoring case.
            if (string.IsNullOrEmpty(eUrl))
            {
                return;
            }
            //现在发现安全登录时，必须刷新，否则无效
            if (eUrl.IndexOf("safe/login_unusual.htm", StringComparison.OrdinalIgnoreCase) > 0)
            {
                myWebBrowser.Refresh();
            }
        }


        /// <summary>
        /// The checks run in order: configuration, blank pages, capture of the source, a one-time
        /// skip of the initial page, then aim matching. Any early return leaves the form open.
        /// </summary>
        private void myWebBrowser_MyDocumentComplete(WebBrowserInfo wbInfo)
        {
            // This repeats the constructor's condition, so the handler stays inert if the caller's
            // list is emptied later.
            if (!this.autoCloseWhenArriveAimUrl || this.aimUrls == null || this.aimUrls.Count <= 0)
            {
                return;
            }
            MyHtmlDocument myDocument = myWebBrowser.MyDocument;
            if (myDocument == null)
            {
                return;
            }
            string curLocationUrl = myDocument.Url.OriginalString;
            string eventUrl = wbInfo.Uri.OriginalString;
            // Blank pages, such as the one a new browser starts on, are ignored whether they show
            // up as the document URL or the event URL.
            if (curLocationUrl == "about:blank" || eventUrl == "about:blank")
            {
                return;
            }

            // Only the body of the top-level frame is kept, so frames that complete later do not
            // overwrite it. It is saved before the initial-page check, so it also holds the
            // initial page's HTML.
            if (myDocument.Body != null && wbInfo.IsTopLevel)
            {
                this.DocumentSource = myDocument.Body.InnerHtml;
            }

            // For a browser created here, the first top-level completion whose URL starts with
            // initialUrl only marks the start as reached and returns, so the initial page never
            // counts as an aim even if it matches one. The event URL must equal the document URL
            // so that completed frames do not trigger this.
            if (this.wbIsCreateInCurForm && curLocationUrl.IndexOf(this.initialUrl) == 0 && !this.hasArriveInitialUrl && curLocationUrl == eventUrl)
            {
                this.hasArriveInitialUrl = true;
                RefreshWhenSafeLogin(eventUrl);
                return;
            }

            // A borrowed browser already shows a page the caller chose, so matching begins at
            // once.
            if (!this.wbIsCreateInCurForm)
            {
                hasArriveInitialUrl = true;
            }
            if (hasArriveInitialUrl)
            {
                // Example: with aims "a/done.htm" and "b/ok.htm", a completed URL ending in
                // "/B/OK.htm" after stripping misses the first, matches the second ignoring case,
                // raises the event with "b/ok.htm" and closes the form. Only the first match in
                // list order counts.
                for (int i = 0; i < this.aimUrls.Count; i++)
                {
                    //先去掉eventUrl中的一些变化参数（主要是_等）
                    eventUrl = UrlUtil.RemoveParmFromUrl(eventUrl);
                    if (eventUrl.IndexOf(UrlUtil.RemoveParmFromUrl(this.aimUrls[i]), StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        if (NavigatedToAimUrl != null)
                        {
                            NavigatedToAimUrl(wbInfo, new NavigatedToUrlEventArgs(eventUrl, this.aimUrls[i]));
                        }
                        // Setting OK before Close lets a ShowDialog caller tell arrival apart from
                        // the user closing the window, which yields Cancel.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 最初的源代码
        /// </summary>
        public string DocumentSource { get; set; }

        /// <summary>
        /// If the browser's window handle is destroyed while the form is not being disposed, the
        /// form closes rather than showing an empty pane.
        /// </summary>
        private void myWebBrowser_HandleDestroyed(object sender, EventArgs e)
        {
            if (!this.Disposing)
            {
                this.Close();
            }
        }

        private void cobUrl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a dropdown entry navigates at once; text that is only whitespace is ignored.
            string tmpUrl = this.cobUrl.Text.Trim();
            if (tmpUrl.Length > 0)
            {
                Navigate(tmpUrl);
            }
        }

        private void cobUrl_KeyDown(object sender, KeyEventArgs e)
        {
            string tmpUrl = this.cobUrl.Text.Trim();
            // Only Enter navigates; other keys just edit the text.
            if (e.KeyCode == Keys.Return)
            {
                if (tmpUrl.Length > 0)
                {
                    Navigate(tmpUrl);
                }
            }
        }

        /// <summary>
        /// 后退
        /// </summary>
        private void GoBack()
        {
            if (this.myWebBrowser.CanGoBack)
            {
                this.myWebBrowser.GoBack();
            }
        }

        /// <summary>
        /// 浏览指定 URL 的内容。
        /// </summary>
        /// <param name="url"></param>
        private void Navigate(string url)
        {
            try
            {
                // Every typed or initial URL passes through UrlUtil.AddParmToUrl first. Any
                // failure is logged and the user is asked for a valid address, so the exception
                // does not escape the UI handler.
                url = UrlUtil.AddParmToUrl(url);
                this.myWebBrowser.Navigate(url);
            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex);
                DevExpress.XtraEditors.XtraMessageBox.Show("请输入正确的网页地址");
            }
        }

        /// <summary>
        /// 前进
        /// </summary>
        private void GoForward()
        {
            if (this.myWebBrowser.CanGoForward)
            {
                this.myWebBrowser.GoForward();
            }
        }

        /// <summary>
        /// 停止正在进行的网页浏览和下载。
        /// </summary>
        private void Stop()
        {
            this.myWebBrowser.Stop();
        }

        /// <summary>
        /// 重新加载当前文档
        /// </summary>
        public override void Refresh()
        {
            // This overrides Control.Refresh, so any call to the form's Refresh, including from
            // picRefresh, reloads the page instead of repainting the form. Mono's Hide calls it too,
            // also while the form closes, after the closing has released the browser.
            if (this.myWebBrowser != null)
            {
                this.myWebBrowser.Refresh();
            }
        }

        private void CusWebBrowserForm_SizeChanged(object sender, EventArgs e)
        {
            // The address bar stretches to 6 pixels left of the right-anchored refresh button; at
            // the designer size, 894 − 72 − 6 gives its initial width of 816.
            this.cobUrl.Width = this.picRefresh.Left - this.cobUrl.Left - 6;
        }

        private void picBack_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void picForward_Click(object sender, EventArgs e)
        {
            GoForward();
        }

        private void picRefresh_Click(object sender, EventArgs e)
        {
            Refresh();
        }

        private void picStop_Click(object sender, EventArgs e)
        {
            Stop();
        }

        private void CusWebBrowserForm_Load(object sender, EventArgs e)
        {
            this.TopMost = false;
            // An owned browser starts at initialUrl; a borrowed one keeps its page and only shows
            // that page's address.
            if (wbIsCreateInCurForm)
            {
                Navigate(this.initialUrl);
            }
            else
            {
                this.cobUrl.Text = myWebBrowser.LocationUrl;
                // The safe-login refresh is applied to a borrowed browser only when the form's Tag
                // is an Entity whose table name, in any letter case, is "sys_shop".
                if (this.Tag != null && this.Tag is DataUtil.Entity && ((DataUtil.Entity)this.Tag).TableName.ToLower() == "sys_shop")
                {
                    RefreshWhenSafeLogin(myWebBrowser.LocationUrl);
                }
            }

            if (info != null)
            {
                this.Text = info;
            }


            // WB returns the same control as myWebBrowser; scroll bars are switched on again after
            // loading.
            WB.ScrollBarsEnabled = true;
        }

        private void picBack_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Hovering shows the highlighted arrow only when there is history to go back to;
                // otherwise the disabled image is kept. Image errors are logged, not thrown.
                if (this.myWebBrowser.CanGoBack)
                {
                    this.picBack.Image = Properties.Resources.btn_left_hover;
                }
                else
                {
                    this.picBack.Image = Properties.Resources.btn_left_disable;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void picBack_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Leaving the button restores the normal or the disabled image, matching
                // CanGoBack.
                if (this.myWebBrowser.CanGoBack)
                {
                    this.picBack.Image = Properties.Resources.btn_left;
                }
                else
                {
                    this.picBack.Image = Properties.Resources.btn_left_disable;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void picForward_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The forward button follows the same hover rule, using CanGoForward.
                if (this.myWebBrowser.CanGoForward)
                {
                    this.picForward.Image = Properties.Resources.btn_right_hover;
                }
                else
                {
                    this.picForward.Image = Properties.Resources.btn_right_disable;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void picForward_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                if (this.myWebBrowser.CanGoForward)
                {
                    this.picForward.Image = Properties.Resources.btn_right;
                }
                else
                {
                    this.picForward.Image = Properties.Resources.btn_right_disable;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void myWebBrowser_CanGoBackChanged()
        {
            try
            {
                // Called from NavigateComplete2. It ties the button's Enabled state and image to
                // CanGoBack, so clicks do nothing when there is no history.
                if (this.myWebBrowser.CanGoBack)
                {
                    this.picBack.Enabled = true;
                    this.picBack.Image = Properties.Resources.btn_left;
                }
                else
                {
                    this.picBack.Enabled = false;
                    this.picBack.Image = Properties.Resources.btn_left_disable;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void myWebBrowser_CanGoForwardChanged()
        {
            try
            {
                // The forward counterpart, tied to CanGoForward.
                if (this.myWebBrowser.CanGoForward)
                {
                    this.picForward.Enabled = true;
                    this.picForward.Image = Properties.Resources.btn_right;
                }
                else
                {
                    this.picForward.Enabled = false;
                    this.picForward.Image = Properties.Resources.btn_right_disable;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void picRefresh_MouseHover(object sender, EventArgs e)
        {
            this.picRefresh.Image = Properties.Resources.btn_refresh_hover;
        }

        private void picRefresh_MouseLeave(object sender, EventArgs e)
        {
            this.picRefresh.Image = Properties.Resources.btn_refresh;
        }

        private void picStop_MouseHover(object sender, EventArgs e)
        {
            this.picStop.Image = Properties.Resources.btn_stop_hover;
        }

        private void picStop_MouseLeave(object sender, EventArgs e)
        {
            this.picStop.Image = Properties.Resources.btn_stop;
        }

        void myWebBrowser_StatusTextChange(object sender, StatusTextChangeEventArgs e)
        {
            this.toolStripStatusLabel.Text = e.text;
        }

        void myWebBrowser_ProgressChange(object sender, ProgressChangeEventArgs e)
        {
            // Maximum is set before Value so that the new range applies first. Values outside 0 to
            // progressmax, such as -1, are skipped, because ProgressBar throws on them.
            this.toolStripProgressBar.Maximum = e.progressmax;
            if (e.progress >= 0 && e.progress <= e.progressmax)
            {
                this.toolStripProgressBar.Value = e.progress;
            }
        }

        private void CusWebBrowserForm_ClientSizeChanged(object sender, EventArgs e)
        {
            // This leaves 250 pixels for the 200-pixel progress bar and margins; a form 992 pixels
            // wide gives a label 742 pixels wide.
            this.toolStripStatusLabel.Size = new System.Drawing.Size(this.Width - 250, 18);
        }

        private void CusWebBrowserForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The field is null after the first close, so later FormClosing calls do nothing. The
            // parent is restored before the handlers are removed.
            if (myWebBrowser != null)
            {
                //恢复浏览器在调用窗口中的位置
                myWebBrowser.Parent = this.lastParent;//为了顺利的关闭

                // Handlers are removed with new delegate instances, which C# matches by target and
                // method. The document-complete handler was added only when auto-close was
                // configured, so its removal has its own try.
                try
                {
                    try
                    {
                        myWebBrowser.MyDocumentComplete -= new MyDocumentCompleteHandler(myWebBrowser_MyDocumentComplete);//有可能不合法
                    }
                    catch { }
                    myWebBrowser.TitleChange -= new TitleChangeEventHandler(myWebBrowser_TitleChange);
                    myWebBrowser.NavigateComplete2 -= new NavigateComplete2EventHandler(myWebBrowser_NavigateComplete2);
                    myWebBrowser.HandleDestroyed -= new EventHandler(myWebBrowser_HandleDestroyed);
                    myWebBrowser.StatusTextChange -= new StatusTextChangeEventHandler(myWebBrowser_StatusTextChange);
                    myWebBrowser.ProgressChange -= new ProgressChangeEventHandler(myWebBrowser_ProgressChange);
                }
                catch
                {
                }

                // Only a browser created here is passed to WebBrowserDisposer; a borrowed one
                // stays with its caller.
                if (this.wbIsCreateInCurForm)
                {
                    //释放掉浏览器占用的（下载）资源
                    WebBrowserDisposer.AddWebBrowserNeedDispose(myWebBrowser);
                }

                // Once this is cleared, WB returns null.
                myWebBrowser = null;
            }
        }

        public MyWebBrowser WB
        {
            get
            {
                return myWebBrowser;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a horizontal split whose upper pane is fixed at 40 pixels and holds the arrows,
        /// the address bar, refresh and stop. The lower pane holds the status strip, and BuildWB
        /// adds the browser to it afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CusWebBrowserForm));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.picStop = new System.Windows.Forms.PictureBox();
            this.picRefresh = new System.Windows.Forms.PictureBox();
            this.cobUrl = new System.Windows.Forms.ComboBox();
            this.picForward = new System.Windows.Forms.PictureBox();
            this.picBack = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picForward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer.Panel1.Controls.Add(this.picStop);
            this.splitContainer.Panel1.Controls.Add(this.picRefresh);
            this.splitContainer.Panel1.Controls.Add(this.cobUrl);
            this.splitContainer.Panel1.Controls.Add(this.picForward);
            this.splitContainer.Panel1.Controls.Add(this.picBack);
            this.splitContainer.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer.Size = new System.Drawing.Size(992, 529);
            this.splitContainer.SplitterDistance = 40;
            this.splitContainer.TabIndex = 1;
            // 
            // picStop
            // 
            this.picStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picStop.Image = Properties.Resources.btn_stop;
            this.picStop.Location = new System.Drawing.Point(927, 7);
            this.picStop.Name = "picStop";
            this.picStop.Size = new System.Drawing.Size(27, 26);
            this.picStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picStop.TabIndex = 30;
            this.picStop.TabStop = false;
            this.toolTip1.SetToolTip(this.picStop, "停止");
            this.picStop.MouseLeave += new System.EventHandler(this.picStop_MouseLeave);
            this.picStop.Click += new System.EventHandler(this.picStop_Click);
            this.picStop.MouseHover += new System.EventHandler(this.picStop_MouseHover);
            // 
            // picRefresh
            // 
            this.picRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picRefresh.Image = Properties.Resources.btn_refresh;
            this.picRefresh.Location = new System.Drawing.Point(894, 7);
            this.picRefresh.Name = "picRefresh";
            this.picRefresh.Size = new System.Drawing.Size(27, 26);
            this.picRefresh.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picRefresh.TabIndex = 29;
            this.picRefresh.TabStop = false;
            this.toolTip1.SetToolTip(this.picRefresh, "刷新");
            this.picRefresh.MouseLeave += new System.EventHandler(this.picRefresh_MouseLeave);
            this.picRefresh.Click += new System.EventHandler(this.picRefresh_Click);
            this.picRefresh.MouseHover += new System.EventHandler(this.picRefresh_MouseHover);
            // 
            // cobUrl
            // 
            this.cobUrl.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cobUrl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
            this.cobUrl.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cobUrl.FormattingEnabled = true;
            this.cobUrl.Location = new System.Drawing.Point(72, 9);
            this.cobUrl.Name = "cobUrl";
            this.cobUrl.Size = new System.Drawing.Size(816, 22);
            this.cobUrl.TabIndex = 28;
            this.cobUrl.SelectedIndexChanged += new System.EventHandler(this.cobUrl_SelectedIndexChanged);
            this.cobUrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cobUrl_KeyDown);
            // 
            // picForward
            // 
            this.picForward.Image = Properties.Resources.btn_right_disable;
            this.picForward.Location = new System.Drawing.Point(39, 7);
            this.picForward.Name = "picForward";
            this.picForward.Size = new System.Drawing.Size(27, 26);
            this.picForward.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picForward.TabIndex = 27;
            this.picForward.TabStop = false;
            this.toolTip1.SetToolTip(this.picForward, "前进");
            this.picForward.MouseLeave += new System.EventHandler(this.picForward_MouseLeave);
            this.picForward.Click += new System.EventHandler(this.picForward_Click);
            this.picForward.MouseHover += new System.EventHandler(this.picForward_MouseHover);
            // 
            // picBack
            // 
            this.picBack.Image = Properties.Resources.btn_left_disable;
            this.picBack.InitialImage = Properties.Resources.btn_left;
            this.picBack.Location = new System.Drawing.Point(6, 7);
            this.picBack.Name = "picBack";
            this.picBack.Size = new System.Drawing.Size(27, 26);
            this.picBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBack.TabIndex = 26;
            this.picBack.TabStop = false;
            this.toolTip1.SetToolTip(this.picBack, "返回");
            this.picBack.MouseLeave += new System.EventHandler(this.picBack_MouseLeave);
            this.picBack.Click += new System.EventHandler(this.picBack_Click);
            this.picBack.MouseHover += new System.EventHandler(this.picBack_MouseHover);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 462);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(992, 23);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.AutoSize = false;
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(750, 18);
            this.toolStripStatusLabel.Text = "等待";
            this.toolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(200, 17);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "btn_left.png");
            this.imageList.Images.SetKeyName(1, "btn_left_disable.png");
            this.imageList.Images.SetKeyName(2, "btn_left_hover.png");
            this.imageList.Images.SetKeyName(3, "btn_right.png");
            this.imageList.Images.SetKeyName(4, "btn_right_disable.png");
            this.imageList.Images.SetKeyName(5, "btn_right_hover.png");
            this.imageList.Images.SetKeyName(6, "btn_refresh.png");
            this.imageList.Images.SetKeyName(7, "btn_refresh_hover.png");
            // 
            // CusWebBrowserForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 529);
            this.Controls.Add(this.splitContainer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CusWebBrowserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网店浏览器";
            this.Load += new System.EventHandler(this.CusWebBrowserForm_Load);
            this.ClientSizeChanged += new System.EventHandler(this.CusWebBrowserForm_ClientSizeChanged);
            this.SizeChanged += new System.EventHandler(this.CusWebBrowserForm_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CusWebBrowserForm_FormClosing);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picForward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBack)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
