/*
 * Hosts the main window, which shows each opened tool as a tab page, routes button, menu and tray
 * clicks to the presenter, and manages how the window hides to the system tray and how the program
 * exits. Each tab page carries a TabPageViewEntity tag with the tool code and a dispose flag, and
 * holds the tool's ToolViewBase control. GetTabItem and IsRightToolView find a page by code and
 * arguments, and DisplayPage, GetToolView and CloseToolView build on that lookup. Closing a page
 * records usage through the analysis SDK, and removing the last page notifies the presenter.
 * Closing the window asks the presenter whether to cancel, exit or hide; Exit closes every tool,
 * then ends the message loop and kills the process.
 */
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTab.ViewInfo;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Business.ViewEntity;
using user.Analysis.SDK.Response;
using user.Analysis.SDK;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// Acts as both the IMainView the presenter drives and the form it runs under Application.Run,
    /// so the Presenter property must be set before any handler fires, because every handler calls
    /// through it without a null check.
    /// </summary>
    class MainView : DevExpress.XtraEditors.XtraForm, IMainView, IViewBase
    {
        #region 成员变理

        /// <summary>
        /// Set from outside through the Presenter property; none of the handlers below work until
        /// it is assigned.
        /// </summary>
        private IMainPresenter _presenter;
        //处理意外情况循环调用问题的标识
        private bool _beforeAppExit = false;
        
        //用于从系统托盘栏回到核心控制台界面时提供决策依据
        private Point _ptMouseDown = new Point();

        //工具页右键时对应的当前页
        private DevExpress.XtraTab.XtraTabPage _tabPageHeaderClicked = null;
        //右键点击工具页头部后是否允许弹出右键菜单
        private bool _showContextMenuAfterHeaderClicked = false;
        //隐藏到系统托盘栏前的窗口状态，回到界面时恢复
        private FormWindowState _windowStateBeforeHide = FormWindowState.Maximized;
        #endregion

        /// <summary>
        /// The icons are set after InitializeComponent, so the ToolServer icon replaces the one the
        /// designer loads from resources.
        /// </summary>
        public MainView()
        {
            InitializeComponent();
            // 1500 ms; the timer stays off here and is switched on by ShowUseDialog.
            this.timer1.Interval = 1500;
            this.timer1.Enabled = false;
            this.Icon = ToolServer.ToolBoxIcon;
            this.notifyIcon.Icon = ToolServer.ToolBoxIcon;
            // Subscribed here rather than in the designer code so the last-page notification
            // follows any page removal, including the one in CloseToolView.
            this.xtraTabCtl.ControlRemoved += xtraTabCtl_ControlRemoved;
        }

        /// <summary>
        /// Fires for each removed page; the presenter hears about it only when the count has
        /// reached zero, for example when the last of two open tools is closed.
        /// </summary>
        void xtraTabCtl_ControlRemoved(object sender, ControlEventArgs e)
        {
            // The count is read after the removal, so closing the only page gives 0 and triggers
            // OnAllToolPageClosed.
            if (xtraTabCtl.TabPages.Count <= 0)
                this.Presenter.OnAllToolPageClosed();
        }


        #region 私有方法

        /// <summary>
        /// 根据TAB子项获取工具界面控件
        /// </summary>
        /// <param name="item">TAB子项</param>
        /// <returns>工具界面控件</returns>
        private ToolViewBase GetToolViewBaseFromTabItem(DevExpress.XtraTab.XtraTabPage item)
        {
            // Returns the first ToolViewBase child of the page, or null when the page is null or
            // holds no such control; AddToolView puts exactly one tool control on each page.
            ToolViewBase view = null;
            if (item != null)
            {
                for (int index = 0; index < item.Controls.Count; index++)
                {
                    if (item.Controls[index] is ToolViewBase)
                    {
                        view = item.Controls[index] as ToolViewBase; 
                        break;
                    }
                }                   
            }
            return view;
        }

        /// <summary>
        /// 根据工具Code及参数获取TAB子项
        /// </summary>
        /// <param name="toolCode">工具Code</param>
        /// <param name="args">参数</param>
        /// <returns>TAB子项</returns>
        private DevExpress.XtraTab.XtraTabPage GetTabItem(string toolCode, string[] args)
        {
            // An empty or null code finds nothing, so callers such as CloseToolView end up doing
            // nothing.
            if (string.IsNullOrEmpty(toolCode))
                return null;
            // Pages without a TabPageViewEntity tag are skipped, so only pages created by
            // AddToolView can be found.
            string viewTag = "";
            //记录已经打开工具界面的模式是否支持多开和list里面是否有指定的工具子项
            DevExpress.XtraTab.XtraTabPage itemTabNotAllowSameCode = null,
                                           itemTabExisted = null;
            // Scans in tab order and keeps two candidates: an exact match on code and arguments
            // ends the scan at once, while a page whose view forbids a second copy is remembered
            // in case no exact match turns up later.
            for (int index = 0; index < xtraTabCtl.TabPages.Count; index++)
            {
                TabPageViewEntity entity = xtraTabCtl.TabPages[index].Tag as TabPageViewEntity;
                if (entity == null)
                    continue;  
                viewTag = entity.ToolCode;
                // The code match here ignores case; IsRightToolView then also checks the
                // arguments.
                if (string.Compare(viewTag, toolCode, true) == 0)//找到了关联的工具子项
                {
                    ToolViewBase toolView = GetToolViewBaseFromTabItem(xtraTabCtl.TabPages[index]);
                    // When several such pages exist, the one seen last before the scan ends wins.
                    if (!toolView.AllowSameCode)
                        itemTabNotAllowSameCode = xtraTabCtl.TabPages[index];
                    if (IsRightToolView(toolView, toolCode, args))
                    {
                        itemTabExisted = xtraTabCtl.TabPages[index];
                        break;
                    }
                } 
            }
            // Example: page A1 with args ["1"] and page A2 with args ["2"], both allowing copies;
            // a request for ("A", ["2"]) returns A2, while ("A", ["3"]) returns null, so the
            // caller can open a new page.
            if (itemTabExisted != null)
                return itemTabExisted;
            // Reached when there is no exact match; gives back the single-instance page, or null
            // when there is none.
            return itemTabNotAllowSameCode;
        }

        /// <summary>
        /// True only when the view's Code equals toolCode exactly and the argument lists match item
        /// by item, ignoring case.
        /// </summary>
        private bool IsRightToolView(ToolViewBase toolView, string toolCode, string[] args)
        {
            if (toolView == null || toolView.Code != toolCode)
                return false;
            
            // Null and empty argument lists count as equal, so a view opened with no args matches
            // a request with an empty array.
            if ((toolView.Args == null || toolView.Args.Length <= 0) &&
                (args == null || args.Length <= 0))
                return true;
            // Exactly one side has arguments, or the lengths differ; e.g. ["a"] against ["a","b"]
            // fails here before the loop.
            if ((toolView.Args == null && args != null && args.Length > 0) ||
                (toolView.Args != null && toolView.Args.Length > 0 && args == null) ||
                toolView.Args.Length != args.Length)
                return false;
            // Both lists are non-null and the same length at this point; e.g. ["X"] against ["x"]
            // passes because the compare ignores case.
            for (int index = 0; index < args.Length; index++)
            {
                if (string.Compare(toolView.Args[index], args[index], true) != 0)
                    return false;
            }
            return true;
        }
        #endregion

        #region 实现接口
        public IMainPresenter Presenter
        {
            set { _presenter = value; }
            get { return _presenter; }
        }

        /// <summary>
        /// Hides the test button, clears the exit guard, and starts the one-shot timer before
        /// entering the message loop.
        /// </summary>
        public void ShowUseDialog()
        {
            btnIntoTest.Visible = false;
            _beforeAppExit = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            timer1.Enabled = true;
            // Blocks until Application.ExitThread ends the loop, which Exit and the error paths of
            // the close handlers do.
            Application.Run(this);//用这种方式可以防止 *或外多次使用时挡死主程序*的问题
        }

        /// <summary>
        /// 显示指定工具界面
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="args">参数</param>        
        public void DisplayPage(string toolCode, params string[] args)
        {
            // The code is trimmed here but the arguments are passed to the lookup unchanged; when
            // no page matches, nothing is selected or created.
            if (string.IsNullOrEmpty(toolCode))
                return ;
            toolCode = toolCode.Trim();
            DevExpress.XtraTab.XtraTabPage itemTab = GetTabItem(toolCode, args);
            // Selection changes only when a different page was found, so a repeated call for the
            // current page causes no page switch.
            if (itemTab != null && xtraTabCtl.SelectedTabPage !=itemTab)
            {
                xtraTabCtl.SelectedTabPage = itemTab;
            }

        }

        /// <summary>
        /// Returns the tool on the selected tab, or null when no tab is selected or the page has no
        /// tool control.
        /// </summary>
        public ToolViewBase GetCurrentTool()
        {
            DevExpress.XtraTab.XtraTabPage itemTabCurrent = xtraTabCtl.SelectedTabPage;
            if (itemTabCurrent == null)
                return null;
            ToolViewBase view = GetToolViewBaseFromTabItem(itemTabCurrent);
            if (view != null)
                return view;
            return null;
        }

        /// <summary>
        /// 修改小工具栏面板尺寸
        /// </summary>
        private void ChangePanelSmallToolSize()
        {
            // AutoScaleFactor differs from (1,1) when the form was scaled for a DPI or font other
            // than the one it was designed with.
            SizeF sizeFactor = this.AutoScaleFactor;
            if (sizeFactor != new SizeF(1, 1))
            {
                panelSmallTool.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                // When scaled, the panel is pinned at x = 626 and fills to the right edge; e.g. a
                // form 1280 wide gives width 654, and panel2.Top of 66 with a height factor of
                // 1.25 gives height 82 after truncation.
                panelSmallTool.Left = 626;
                panelSmallTool.Width = this.Width - panelSmallTool.Left;
                panelSmallTool.Height = (int)(this.panel2.Top * sizeFactor.Height);
            }
            else
            {
                // At unit scale only the width is refreshed, from the designer's left edge of 627,
                // so the panel keeps reaching the form's right edge.
                panelSmallTool.Width = this.Width - panelSmallTool.Left;
            }
        }

        /// <summary>
        /// 在系统启动后初始化界面
        /// </summary>
        /// <param name="ver"></param>
        /// <param name="mainVer"></param>
        /// <param name="backFile"></param>
        public void Initial(string ver, string mainVer, string backFile, string exparydate, int exparyday)
        {
            // A background file is used only when the path is non-empty and the file exists;
            // otherwise the designer's background image stays.
            if (!string.IsNullOrEmpty(backFile))
            {
                // 本机图片
                if (File.Exists(backFile))
                {
                    // Image.FromFile keeps the file open while the image is alive, so the
                    // background file stays locked while it is in use.
                    Image bitOut = Image.FromFile(backFile);
                    if (bitOut != null)
                    {
                        panelSmallTool.BackgroundImage = bitOut;
                    }
                }
            }
            // Re-run after a new background so the stretch layout and size apply to it.
            ChangePanelSmallToolSize();

            this.Text = "多多管家" + mainVer;     
            // The window title is also stored in ToolServer.MainText for use elsewhere.
            ToolServer.MainText = this.Text; 
            barStaticItem1.Caption = "版本号" + ver;
        }

        /// <summary>
        /// 添加工具界面
        /// </summary>
        /// <param name="toolView">工具界面</param>
        /// <param name="disposeWhenRemove">当移除工具界面时是否释放掉</param>
        public void AddToolView(ToolViewBase toolView, bool disposeWhenRemove)
        {
            // A null view is ignored, but a view without a Code throws, because lookups need the
            // code stored in the tag.
            if (toolView == null)
                return;
            if (string.IsNullOrEmpty(toolView.Code))
                throw new Exception("toolView参数的Code属性未赋值");
            // The tag records the code used by GetTabItem and whether CloseToolView should dispose
            // the page and the view.
            TabPageViewEntity tabPageEntity = new TabPageViewEntity();
            tabPageEntity.ToolCode = toolView.Code;
            tabPageEntity.NeedDispose = disposeWhenRemove;
            DevExpress.XtraTab.XtraTabPage item = new DevExpress.XtraTab.XtraTabPage();
            item.Text = toolView.Caption;
            item.Tag = tabPageEntity;
            // The tab icon is scaled to 16 pixels high, keeping the aspect ratio.
            item.Image = SmallPic(toolView.Img,16);
            item.Controls.Add(toolView);
            toolView.Dock = DockStyle.Fill;
            toolView.Show();
            // The page is added but not selected; callers use DisplayPage to bring it forward.
            xtraTabCtl.TabPages.Add(item);

        }
        /// <summary>
        /// Returns a thumbnail of the given height with the width scaled in proportion; e.g. a
        /// 48x32 image (width x height) at height 16 gives 16/32*48 = 24, so 24x16.
        /// </summary>
        private Image SmallPic(Image oldPic, int newHeight)
        {
            Image bitThumb ;
            Image.GetThumbnailImageAbort imgCallback;
            int newWidth;
            try
            {
                // A null image or a non-positive height hands back the input unchanged.
                if (oldPic == null ||  newHeight<= 0)
                    return oldPic;
                newWidth = DataConvert.ToInt(newHeight*1.0 / oldPic.Height * oldPic.Width);
                // A very wide, short image can give a width of zero after conversion; the original
                // is then returned rather than a zero-size thumbnail.
                if(newWidth <=0)
                    return oldPic;
                bitThumb = null;
                imgCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);
                bitThumb = oldPic.GetThumbnailImage(newWidth, newHeight, imgCallback, IntPtr.Zero);
                return bitThumb;
            }
            catch (Exception ex)
            {
                // Any failure is logged and yields null, so the tab shows no icon.
                Log.WriteLog("转换图片时出现异常，", ex);
                return null;
            }
        }

        #region 缩放图片时的回调暂时未使用的方法  图片缩放成功后
        /// <summary>
        /// GetThumbnailImage requires this delegate; returning false lets the thumbnail finish.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// 获取指定工具界面
        /// </summary>
        /// <param name="toolCode">界面编码</param>
        /// <param name="args">参数</param>
        /// <returns></returns>
        public ToolViewBase GetToolView(string toolCode, params string[] args)
        {
            // Same lookup as DisplayPage, but returns the tool control instead of selecting it;
            // null when nothing matches.
            if (string.IsNullOrEmpty(toolCode))
                return null;
            toolCode = toolCode.Trim();
            DevExpress.XtraTab.XtraTabPage itemTab = GetTabItem(toolCode, args);
            if (itemTab != null)
            {
                ToolViewBase viewbase = GetToolViewBaseFromTabItem(itemTab);
                if (viewbase != null)
                    return viewbase;
                return null;
            }
            return null;
        }

        /// <summary>
        /// 关闭指定的工具
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="args">参数</param>
        public void CloseToolView(string toolCode, params string[] args)
        {
            // The code is not trimmed here, unlike DisplayPage and GetToolView, so a code with
            // surrounding spaces only matches if the page's code has them too.
            DevExpress.XtraTab.XtraTabPage itemTab = GetTabItem(toolCode, args);
            CloseToolView(itemTab);
        }
        #endregion

        #region 窗体事件

        /// <summary>
        /// 用于临时写的测试代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIntoTest_Click(object sender, EventArgs e)
        {
            // Opens the test form modally and disposes it once it closes; ShowUseDialog hides the
            // button that triggers this.
            TestForm test = new TestForm();
            test.ShowDialog();
            test.Dispose();
        }
        private void MainView_Load(object sender, EventArgs e)
        {
            // Reading Handle creates the link label's window if needed, so the message has a
            // target.
            WindowsApi.SendMessage(this.lnkToRenrafen.Handle, 7,
                                   System.IntPtr.Zero, null);
          
        }

        /// <summary>
        /// 直接退出系统  系统托盘菜单的退出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuExit_Click(object sender, EventArgs e)
        {
            try
            {
                // The result of OnEixt is not checked here: the tray Exit item always goes on to
                // Exit, and only an exception leads to ExitThread alone.
                this.Presenter.OnEixt(false);
                Exit();
            }
            catch (Exception ex)
            {
                Log.ErrorHandler("关闭系统时出现异常", ex);
                System.Windows.Forms.Application.ExitThread();
            }
        }

        /// <summary>
        /// 主界面菜单： 显示核心控制台   系统托盘菜单的“显示主界面”菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsMenuOpen_Click(object sender, EventArgs e)
        {
            ShowOrHide(true);
        }

        /// <summary>
        /// 关闭核心控制台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Set by Exit, so the FormClosing raised while Exit shuts the application down
                // returns at once instead of asking the presenter again.
                if (_beforeAppExit)
                    return;
                // Negative keeps the window open, zero exits the program, positive cancels the
                // close and hides the window to the tray.
                int result = this.Presenter.OnEixt(true);
                if (result < 0)
                    e.Cancel = true;
                else if (result == 0)
                {
                    Exit();
                }
                else
                {
                    e.Cancel = true;
                    ShowOrHide(false);
                }
            }
            catch (Exception ex)
            {
                Log.ErrorHandler("关闭系统时出现异常", ex);
                System.Windows.Forms.Application.ExitThread();
            }
        }

        private void Exit()
        {
            // Set first so any close events raised by the shutdown below skip the presenter prompt
            // in MainView_FormClosing.
            _beforeAppExit = true;
            #region 关闭工具界面
            ToolViewBase viewbase = null;
            bool error = false;
            DevExpress.XtraTab.XtraTabPage item = null;
            // Every tool gets CloseTool(true); its error flag is ignored and an exception is only
            // logged, so one failing tool does not stop the others or the exit.
            for (int index = 0; index < xtraTabCtl.TabPages.Count; index++)
            {
                item = xtraTabCtl.TabPages[index];
                viewbase = GetToolViewBaseFromTabItem(item);
                if (viewbase != null)
                {
                    try
                    {
                        viewbase.CloseTool(true, out error);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("关闭工具" + viewbase.Caption + "时出现异常", ex);
                    }
                }
            }
            #endregion
            // After the message loop is told to end, the process is killed outright, so code after
            // this line does not run.
            System.Windows.Forms.Application.ExitThread();
            Process.GetCurrentProcess().Kill();
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowOrHide(true);
        }

        /// <summary>
        /// Hiding remembers the window state and removes the taskbar button; showing restores the
        /// button and, if the window was minimized, the remembered state.
        /// </summary>
        private void ShowOrHide(bool visible)
        {
            if (visible)
            {
                this.ShowInTaskbar = true;
                //Mono重建窗口时按控件顺序叠放子窗口，右上角面板会被工具栏盖住
                panelSmallTool.BringToFront();
                WindowsApi.ShowWinow(this.Handle, WindowsApi.ShowWindowFlags.SW_SHOW);
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = _windowStateBeforeHide;
            }
            else
            {
                // The state is saved only when not already minimized, so hiding twice does not
                // overwrite the real state with Minimized.
                if (this.WindowState != FormWindowState.Minimized)
                    _windowStateBeforeHide = this.WindowState;
                this.WindowState = FormWindowState.Minimized; 
                this.ShowInTaskbar = false;
            }
        }
        #endregion

        #region 右下角登录用户头像菜单事件
        #region 任务栏菜单
        /// <summary>
        /// 记录点击右键时的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Only right clicks record the position; MouseUp uses it as the menu anchor.
            if (e.Button == MouseButtons.Right)
                _ptMouseDown = System.Windows.Forms.Control.MousePosition;
        }

        /// <summary>
        /// 弹出系统托盘右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //根据鼠标当前坐标和菜单宽度判读是否出现右边屏幕外问题
                //若有以下则调整菜单弹出位置
                if ((_ptMouseDown.X + notifyMenuStrip.Width) > Screen.PrimaryScreen.WorkingArea.Width)
                {
                    notifyMenuStrip.Show(_ptMouseDown, ToolStripDropDownDirection.AboveLeft);
                }
                else
                    notifyMenuStrip.Show(_ptMouseDown, ToolStripDropDownDirection.AboveRight);
            }
        }
        #endregion
        #region 登录用户头像菜单
        /// <summary>
        /// These four handlers and btnMsg_Click all open the message view through the presenter.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void lblNoReadMsgCount_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void label2_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }
        #endregion
        #endregion

        #region 其他控件的单击事件处理
        private void tsMenuHelp_Click(object sender, EventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            this.Presenter.OnAbout();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void btnAsk_Click(object sender, EventArgs e)
        {
            this.Presenter.OnAsk();
        }

        private void btnSkin_Click(object sender, EventArgs e)
        {
            this.Presenter.OnChangeSkin();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            this.Presenter.OnSet();
        }

        /// <summary>
        /// Both the shop button and the shop settings button open the same shop settings view.
        /// </summary>
        private void barItemStartPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnOpenShopSet();
        }

        private void barItemShopSet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnOpenShopSet();
        }

        #endregion
        #region tab及相关菜单的事件

        /// <summary>
        /// 点击关闭按钮时关闭当前工具界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void xtraTabCtl_CloseButtonClick(object sender, EventArgs e)
        {
            // The close button always acts on the selected page, whatever tab header holds it.
            DevExpress.XtraTab.XtraTabPage itemTabCurrent = xtraTabCtl.SelectedTabPage;
            if (itemTabCurrent == null)
                return;
            this.CloseToolView(itemTabCurrent);
        }

        private void panelSmallTool_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Keeps the top-right panel stretched to the form's new width.
        /// </summary>
        private void MainView_SizeChanged(object sender, EventArgs e)
        {
            ChangePanelSmallToolSize();
        }
   
        #endregion
       
        #region 使用统计相关

        /// <summary>
        /// 功能使用统计
        /// </summary>
        private void UploadFunUse(string toolCode, string toolName)
        {
            // The response is discarded; each call reports a single use with version "1" and the
            // current local time, using the values held in GatherBaseInfo.
            FunUseResponse res = null;
            const string version = "1";
            global::user.Analysis.SDK.ApiClient.UploadFunUse(GatherBaseInfo.AdminName, GatherBaseInfo.AdminPwd, GatherBaseInfo.LoginId, toolCode, toolName,
                                   1, version, DateTime.Now, true, out res);
        }

        #endregion

        /// <summary>
        /// Asks the tool to close first; when it reports an error the page stays open and nothing
        /// is recorded or disposed.
        /// </summary>
        private void CloseToolView(DevExpress.XtraTab.XtraTabPage item)
        {
            if (item == null)
                return;
            bool error = false;
            ToolViewBase viewbase = GetToolViewBaseFromTabItem(item);
            if (viewbase != null)
            {
                // The tool may refuse to close by setting error.
                viewbase.CloseTool(false, out error);
                if (!error)
                {
                    // Usage is reported only for tools that closed without error.
                    UploadFunUse(viewbase.Code, viewbase.Name);
                }
            }
            // A page with no tool control leaves error false, so it is removed directly.
            if (!error)
            {
                // Removing the page raises ControlRemoved, which notifies the presenter when this
                // was the last page.
                xtraTabCtl.TabPages.Remove(item);
                TabPageViewEntity entity = item.Tag as TabPageViewEntity;
                // Pages added with disposeWhenRemove false are only detached, so the caller can
                // keep and reuse the view.
                if (entity != null && entity.NeedDispose && !item.Disposing && !item.IsDisposed)
                {
                    if (viewbase != null)
                    {
                        // The view is detached and disposed first, then the page.
                        viewbase.Parent = null;
                        viewbase.Dispose();
                    }
                    item.Parent = null;
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// A right click on a header remembers that page and arms the tab menu; any other press
        /// clears the page, so the menu has no target.
        /// </summary>
        private void xtraTabCtl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                //右键时，处理右键菜单弹出的问题
                XtraTabHitInfo info = xtraTabCtl.CalcHitInfo(e.Location);
                // CalcHitInfo tells a header click apart from a click inside the page body.
                if(info.IsValid && info.HitTest == XtraTabHitTest.PageHeader)
                {
                    _tabPageHeaderClicked = info.Page;
                    _showContextMenuAfterHeaderClicked = true;
                    return;
                }
            }
            _tabPageHeaderClicked = null;
        }

        /// <summary>
        /// A left double click on a header closes that page.
        /// </summary>
        private void xtraTabCtl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                XtraTabHitInfo info = xtraTabCtl.CalcHitInfo(e.Location);
                if (info.IsValid && info.HitTest == XtraTabHitTest.PageHeader)//在头部
                    CloseToolView(info.Page);
            }
        }
        /// <summary>
        /// Closes the page whose header was right clicked, which may differ from the selected page.
        /// </summary>
        private void tsMenuCloseTab_Click(object sender, EventArgs e)
        {
            if(_tabPageHeaderClicked !=null)
                CloseToolView(_tabPageHeaderClicked);
        }

        /// <summary>
        /// Opens once per right click on a header: the flag is cleared as the menu opens, so a
        /// later right click in the page body does not reopen it.
        /// </summary>
        private void contextMenuStripForTab_Opening(object sender, CancelEventArgs e)
        {
            if (_tabPageHeaderClicked == null || !_showContextMenuAfterHeaderClicked)
                e.Cancel = true;
            else
                _showContextMenuAfterHeaderClicked = false;
        }

        private void lnkToRenrafen_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Presenter.OnLinkToRenrafen();
        }

        /// <summary>
        /// The log is expected in the application directory; a missing file is created empty so the
        /// open below always has a file to show.
        /// </summary>
        private void btnViewSysLog_Click(object sender, EventArgs e)
        {
            string logFile = AppConfig.CurrentDomainDirectory + "sysLog.txt";
            if (!File.Exists(logFile))
                File.Create(logFile).Close();
            // Starts the program associated with the log file; disposing the Process object does
            // not close that program.
            using (Process proc = new Process())
            {
                proc.StartInfo.FileName = logFile;
                proc.Start();
            }
        }

        /// <summary>
        /// 更改密码菜单的单击事件
        /// 最大化主界面后，更改密码菜单因无法调试出来，有异常 而屏蔽此功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPwd_Click(object sender, EventArgs e)
        {
            this.Presenter.OnChangePwd();
        }

        /// <summary>
        /// 定时器 用户初次进入主界面后，隔一段时间后停用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Fires once, 1500 ms after ShowUseDialog, and only turns itself off.
            timer1.Enabled = false;            
        }

        /// <summary>
        /// Shows the dialog only when both URLs are non-empty, and disposes it after it closes.
        /// </summary>
        private void ShowActiveTipsView(string activeUrl, string orderUrl)
        {
            if (string.IsNullOrEmpty(activeUrl) 
                || string.IsNullOrEmpty(orderUrl))
                return;
            ActiveTipsView view = new ActiveTipsView();
            view.ActiveUrl = activeUrl;
            view.OrderUrl = orderUrl;
            view.ShowDialog();
            view.Dispose();
        }


        private void barItemSet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnSet();
        }

        private void barItemChangeSkin_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnChangeSkin();
        }

        private void barItemPWD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnChangePwd();
        }

        private void barItemFeedBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnAsk();
        }

        private void barItemHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnHelp();
        }

        private void barItemAbout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Presenter.OnAbout();
        }

        private void btnMsg_Click(object sender, EventArgs e)
        {
            this.Presenter.OnViewMsg();
        }

        /// <summary>
        /// A false result from the presenter is shown to the user as a failure to open the
        /// logistics query because the login name is empty.
        /// </summary>
        private void barItemOrder_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.Presenter.OnExpressQuery())
                DevExpress.XtraEditors.XtraMessageBox.Show("登录用户名为空，打开物流查询失败!");
        }

        private void barStaticItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }

        private void picActive_Click(object sender, EventArgs e)
        {
            // Opens a fixed page in the default browser.
            string url = "http://www.toolvendor.example/services/Service.aspx?id=43";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// These toolbar handlers each pass a FunToolEnum name and a caption to Presenter.OpenTool
        /// with no extra arguments; some tools are reachable from two buttons.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDKF4.ToString();
            string tool_name = "多客服管理";
            Presenter.OpenTool(tool_code, tool_name, null);
        }
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDKTTX.ToString();
            string tool_name = "开团提醒";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        /// <summary>
        /// Also wired to barLargeButtonItem4 in the designer code.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDPMCX.ToString();
            string tool_name = "关键字排名";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        private void barLargeButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDKTTX.ToString();
            string tool_name = "开团提醒";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        private void barLargeButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDKF4.ToString();
            string tool_name = "多客服管理";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        private void barLargeButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDSXJ.ToString();
            string tool_name = "一键上下架";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        private void barLargeButtonItem7_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDLMPMCX.ToString();
            string tool_name = "类目排名";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        private void barLargeButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDSPGL.ToString();
            string tool_name = "商品管理";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens a fixed help page in the default browser.
            string url = "http://www.toolvendor.example/help/list116.html";
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        private void barLargeButtonItem9_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string tool_code = FunToolEnum.DDKCZS.ToString();
            string tool_name = "开车助手";
            Presenter.OpenTool(tool_code, tool_name, null);
        }

        #region Windows 窗体设计器生成的代码

        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip notifyMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsMenuOpen;
        private System.Windows.Forms.ToolStripMenuItem tsMenuExit;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraBars.BarLargeButtonItem barItemShop;
        private DevExpress.XtraBars.BarLargeButtonItem barItemShopSet;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar repositoryItemZoomTrackBar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        /// <summary>
        /// Holds one page per open tool; each page's Tag is the TabPageViewEntity set in
        /// AddToolView.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl xtraTabCtl;
        private DevExpress.XtraEditors.PanelControl panel2;
        /// <summary>
        /// Resized by ChangePanelSmallToolSize whenever the form size changes.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelSmallTool;
        private DevExpress.XtraEditors.SimpleButton btnIntoTest;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripForTab;
        private System.Windows.Forms.ToolStripMenuItem tsMenuCloseTab;
        private System.Windows.Forms.LinkLabel lnkToRenrafen;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.SimpleButton btnViewSysLog;
        /// <summary>
        /// One-shot timer; see ShowUseDialog and timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarLargeButtonItem barExpresQuery;
        private DevExpress.XtraBars.BarLargeButtonItem barItemSp;
        private DevExpress.XtraEditors.DropDownButton ddButtonSet;
        private DevExpress.XtraBars.PopupMenu popupMenuForSet;
        private DevExpress.XtraBars.BarButtonItem barItemSet;
        private DevExpress.XtraBars.BarButtonItem barItemChangeSkin;
        private DevExpress.XtraBars.BarButtonItem barItemPWD;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarButtonItem barItemFeedBack;
        private DevExpress.XtraBars.BarButtonItem barItemHelp;
        private DevExpress.XtraBars.BarButtonItem barItemAbout;
        private DevExpress.XtraEditors.SimpleButton btnMsg;
        private DevExpress.XtraBars.BarSubItem barSubItemOrderPrint;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem2;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem3;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem4;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem5;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem6;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem7;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem8;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private DevExpress.XtraBars.BarLargeButtonItem barLargeButtonItem9;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer's component container, which includes the tray icon, menus, bar
        /// manager and timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and attaches every event handler above;
        /// barLargeButtonItem1, barLargeButtonItem5 and bar2 are created here but not added to the
        /// bar manager or the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barLargeButtonItem2 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem3 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem6 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barExpresQuery = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem4 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem7 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem8 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem9 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemShop = new DevExpress.XtraBars.BarLargeButtonItem();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.barItemShopSet = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSp = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barItemSet = new DevExpress.XtraBars.BarButtonItem();
            this.barItemChangeSkin = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPWD = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barItemFeedBack = new DevExpress.XtraBars.BarButtonItem();
            this.barItemHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barItemAbout = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemOrderPrint = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemZoomTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.xtraTabCtl = new DevExpress.XtraTab.XtraTabControl();
            this.contextMenuStripForTab = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsMenuCloseTab = new System.Windows.Forms.ToolStripMenuItem();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.btnIntoTest = new DevExpress.XtraEditors.SimpleButton();
            this.panelSmallTool = new DevExpress.XtraEditors.PanelControl();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnMsg = new DevExpress.XtraEditors.SimpleButton();
            this.btnViewSysLog = new DevExpress.XtraEditors.SimpleButton();
            this.ddButtonSet = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenuForSet = new DevExpress.XtraBars.PopupMenu(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.lnkToRenrafen = new System.Windows.Forms.LinkLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.barLargeButtonItem1 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.barLargeButtonItem5 = new DevExpress.XtraBars.BarLargeButtonItem();
            this.notifyMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).BeginInit();
            this.contextMenuStripForTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallTool)).BeginInit();
            this.panelSmallTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForSet)).BeginInit();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.notifyMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "多多管家";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            this.notifyIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDown);
            this.notifyIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseUp);
            // 
            // notifyMenuStrip
            // 
            this.notifyMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuOpen,
            this.tsMenuExit});
            this.notifyMenuStrip.Name = "contextMenuStrip";
            this.notifyMenuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.notifyMenuStrip.Size = new System.Drawing.Size(137, 48);
            // 
            // tsMenuOpen
            // 
            this.tsMenuOpen.Name = "tsMenuOpen";
            this.tsMenuOpen.Size = new System.Drawing.Size(136, 22);
            this.tsMenuOpen.Text = "显示主界面";
            this.tsMenuOpen.Click += new System.EventHandler(this.tsMenuOpen_Click);
            // 
            // tsMenuExit
            // 
            this.tsMenuExit.Name = "tsMenuExit";
            this.tsMenuExit.Size = new System.Drawing.Size(136, 22);
            this.tsMenuExit.Text = "退出";
            this.tsMenuExit.Click += new System.EventHandler(this.tsMenuExit_Click);
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageList1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barItemShop,
            this.barItemShopSet,
            this.barStaticItem1,
            this.barStaticItem2,
            this.barStaticItem3,
            this.barExpresQuery,
            this.barItemSp,
            this.barItemSet,
            this.barItemChangeSkin,
            this.barItemPWD,
            this.barStaticItem4,
            this.barItemFeedBack,
            this.barItemHelp,
            this.barItemAbout,
            this.barSubItemOrderPrint,
            this.barButtonItem1,
            this.barButtonItem2,
            this.barButtonItem3,
            this.barLargeButtonItem2,
            this.barLargeButtonItem3,
            this.barLargeButtonItem4,
            this.barLargeButtonItem6,
            this.barLargeButtonItem7,
            this.barLargeButtonItem8,
            this.barLargeButtonItem9});
            this.barManager1.MaxItemId = 80;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemZoomTrackBar1});
            this.barManager1.StatusBar = this.bar3;
            // 
            // bar1
            // 
            this.bar1.Appearance.Options.UseTextOptions = true;
            this.bar1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem6),
            new DevExpress.XtraBars.LinkPersistInfo(this.barExpresQuery),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem8),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLargeButtonItem9),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemShop)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.Text = "Tools";
            // 
            // barLargeButtonItem2
            // 
            this.barLargeButtonItem2.Caption = " 多店铺客服 ";
            this.barLargeButtonItem2.Id = 73;
            this.barLargeButtonItem2.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.Kefu;
            this.barLargeButtonItem2.Name = "barLargeButtonItem2";
            this.barLargeButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem2_ItemClick);
            // 
            // barLargeButtonItem3
            // 
            this.barLargeButtonItem3.Caption = "  开团提醒  ";
            this.barLargeButtonItem3.Id = 74;
            this.barLargeButtonItem3.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.group;
            this.barLargeButtonItem3.Name = "barLargeButtonItem3";
            this.barLargeButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem3_ItemClick);
            // 
            // barLargeButtonItem6
            // 
            this.barLargeButtonItem6.Caption = " 一键上下架 ";
            this.barLargeButtonItem6.Id = 76;
            this.barLargeButtonItem6.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.DDSXJ;
            this.barLargeButtonItem6.Name = "barLargeButtonItem6";
            this.barLargeButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem6_ItemClick);
            // 
            // barExpresQuery
            // 
            this.barExpresQuery.Caption = "  物流查询  ";
            this.barExpresQuery.Description = "查询物流单号";
            this.barExpresQuery.Id = 10;
            this.barExpresQuery.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.物流查询;
            this.barExpresQuery.MinSize = new System.Drawing.Size(60, 60);
            this.barExpresQuery.Name = "barExpresQuery";
            this.barExpresQuery.SuperTip = superToolTip1;
            this.barExpresQuery.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemOrder_ItemClick_1);
            // 
            // barLargeButtonItem4
            // 
            this.barLargeButtonItem4.Caption = "关键字排名";
            this.barLargeButtonItem4.Id = 75;
            this.barLargeButtonItem4.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.paiming;
            this.barLargeButtonItem4.Name = "barLargeButtonItem4";
            this.barLargeButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barLargeButtonItem7
            // 
            this.barLargeButtonItem7.Caption = "  类目排名  ";
            this.barLargeButtonItem7.Id = 77;
            this.barLargeButtonItem7.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.lmpm;
            this.barLargeButtonItem7.Name = "barLargeButtonItem7";
            this.barLargeButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem7_ItemClick);
            // 
            // barLargeButtonItem8
            // 
            this.barLargeButtonItem8.Caption = " 标题优化 ";
            this.barLargeButtonItem8.Id = 78;
            this.barLargeButtonItem8.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.SPGL;
            this.barLargeButtonItem8.Name = "barLargeButtonItem8";
            this.barLargeButtonItem8.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem8_ItemClick);
            // 
            // barLargeButtonItem9
            // 
            this.barLargeButtonItem9.Caption = " 开车助手 ";
            this.barLargeButtonItem9.Id = 79;
            this.barLargeButtonItem9.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.ztc;
            this.barLargeButtonItem9.Name = "barLargeButtonItem9";
            this.barLargeButtonItem9.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barLargeButtonItem9_ItemClick);
            // 
            // barItemShop
            // 
            this.barItemShop.Caption = "  店铺配置  ";
            this.barItemShop.Description = "配置拼多多店铺";
            this.barItemShop.Id = 0;
            this.barItemShop.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.set;
            this.barItemShop.MinSize = new System.Drawing.Size(60, 60);
            this.barItemShop.Name = "barItemShop";
            toolTipTitleItem1.Text = "配置拼多多店铺";
            superToolTip2.Items.Add(toolTipTitleItem1);
            this.barItemShop.SuperTip = superToolTip2;
            this.barItemShop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemStartPage_ItemClick);
            // 
            // bar3
            // 
            this.bar3.Appearance.Image = global::Renrafen.ToolBox.Business.Properties.Resources.letter16_16;
            this.bar3.Appearance.Options.UseImage = true;
            this.bar3.BarName = "Status bar";
            this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItem2, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar3.OptionsBar.AllowQuickCustomization = false;
            this.bar3.OptionsBar.DrawDragBorder = false;
            this.bar3.OptionsBar.UseWholeRow = true;
            this.bar3.Text = "Status bar";
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem1.Caption = "版本号1.00.00";
            this.barStaticItem1.Id = 3;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStaticItem1_ItemClick);
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItem3.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem3.Id = 8;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItem3.Width = 600;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItem2.Id = 4;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // barAndDockingController1
            // 
            this.barAndDockingController1.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "clipboard16_16.png");
            this.imageList1.Images.SetKeyName(1, "gear16_16.png");
            this.imageList1.Images.SetKeyName(2, "home16_16.png");
            this.imageList1.Images.SetKeyName(3, "run16_16.png");
            this.imageList1.Images.SetKeyName(4, "search16_16.png");
            this.imageList1.Images.SetKeyName(5, "statistics16_16.png");
            this.imageList1.Images.SetKeyName(6, "systemconfiguration16_16.png");
            this.imageList1.Images.SetKeyName(7, "alibaba.png");
            this.imageList1.Images.SetKeyName(8, "amazon.png");
            this.imageList1.Images.SetKeyName(9, "gys.png");
            this.imageList1.Images.SetKeyName(10, "jingdong.png");
            this.imageList1.Images.SetKeyName(11, "paipai_14.png");
            this.imageList1.Images.SetKeyName(12, "suning14.png");
            this.imageList1.Images.SetKeyName(13, "taobao_14.png");
            this.imageList1.Images.SetKeyName(14, "weidian.png");
            this.imageList1.Images.SetKeyName(15, "美丽说_14.png");
            this.imageList1.Images.SetKeyName(16, "print_small.png");
            this.imageList1.Images.SetKeyName(17, "itemcopy_small.png");
            this.imageList1.Images.SetKeyName(18, "import_small.png");
            this.imageList1.Images.SetKeyName(19, "batch_small.png");
            this.imageList1.Images.SetKeyName(20, "14_批量编辑.png");
            this.imageList1.Images.SetKeyName(21, "14_批量删除.png");
            this.imageList1.Images.SetKeyName(22, "14_手机详情.png");
            this.imageList1.Images.SetKeyName(23, "14_制作数据包.png");
            this.imageList1.Images.SetKeyName(24, "14_重复商品.png");
            this.imageList1.Images.SetKeyName(25, "14_主图视频.png");
            this.imageList1.Images.SetKeyName(26, "yhd.png");
            this.imageList1.Images.SetKeyName(27, "mgj.png");
            this.imageList1.Images.SetKeyName(28, "vip.png");
            this.imageList1.Images.SetKeyName(29, "youzan_14.png");
            this.imageList1.Images.SetKeyName(30, "zhe800_14.png");
            this.imageList1.Images.SetKeyName(31, "dangdang.png");
            this.imageList1.Images.SetKeyName(32, "mgj.png");
            // 
            // barItemShopSet
            // 
            this.barItemShopSet.Caption = "配置网店";
            this.barItemShopSet.Id = 2;
            this.barItemShopSet.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.run32_32;
            this.barItemShopSet.MinSize = new System.Drawing.Size(5, 60);
            this.barItemShopSet.Name = "barItemShopSet";
            this.barItemShopSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemShopSet_ItemClick);
            // 
            // barItemSp
            // 
            this.barItemSp.ActAsDropDown = true;
            this.barItemSp.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barItemSp.Caption = "商品";
            this.barItemSp.Id = 12;
            this.barItemSp.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.商品管理;
            this.barItemSp.MinSize = new System.Drawing.Size(60, 60);
            this.barItemSp.Name = "barItemSp";
            // 
            // barItemSet
            // 
            this.barItemSet.Caption = "系统设置";
            this.barItemSet.Id = 13;
            this.barItemSet.Name = "barItemSet";
            this.barItemSet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemSet_ItemClick);
            // 
            // barItemChangeSkin
            // 
            this.barItemChangeSkin.Caption = "更换皮肤";
            this.barItemChangeSkin.Id = 14;
            this.barItemChangeSkin.Name = "barItemChangeSkin";
            this.barItemChangeSkin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemChangeSkin_ItemClick);
            // 
            // barItemPWD
            // 
            this.barItemPWD.Caption = "更改密码";
            this.barItemPWD.Id = 15;
            this.barItemPWD.Name = "barItemPWD";
            this.barItemPWD.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barItemPWD.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPWD_ItemClick);
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Caption = "---------";
            this.barStaticItem4.Enabled = false;
            this.barStaticItem4.Id = 16;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barItemFeedBack
            // 
            this.barItemFeedBack.Caption = "反馈与建议";
            this.barItemFeedBack.Id = 17;
            this.barItemFeedBack.Name = "barItemFeedBack";
            this.barItemFeedBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemFeedBack_ItemClick);
            // 
            // barItemHelp
            // 
            this.barItemHelp.Caption = "在线帮助";
            this.barItemHelp.Id = 18;
            this.barItemHelp.Name = "barItemHelp";
            this.barItemHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemHelp_ItemClick);
            // 
            // barItemAbout
            // 
            this.barItemAbout.Caption = "关于";
            this.barItemAbout.Id = 19;
            this.barItemAbout.Name = "barItemAbout";
            this.barItemAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemAbout_ItemClick);
            // 
            // barSubItemOrderPrint
            // 
            this.barSubItemOrderPrint.Caption = "打印发货";
            this.barSubItemOrderPrint.Id = 20;
            this.barSubItemOrderPrint.ImageIndex = 16;
            this.barSubItemOrderPrint.Name = "barSubItemOrderPrint";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "多店铺客服";
            this.barButtonItem1.Id = 70;
            this.barButtonItem1.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.Kefu;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "开团提醒";
            this.barButtonItem2.Id = 71;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "排名查询";
            this.barButtonItem3.Id = 72;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // repositoryItemZoomTrackBar1
            // 
            this.repositoryItemZoomTrackBar1.Name = "repositoryItemZoomTrackBar1";
            this.repositoryItemZoomTrackBar1.ScrollThumbStyle = DevExpress.XtraEditors.Repository.ScrollThumbStyle.ArrowDownRight;
            // 
            // bar2
            // 
            this.bar2.Appearance.Options.UseImage = true;
            this.bar2.BarName = "Status bar";
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.barStaticItem2, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Status bar";
            // 
            // xtraTabCtl
            // 
            this.xtraTabCtl.ContextMenuStrip = this.contextMenuStripForTab;
            this.xtraTabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabCtl.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabCtl.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((DevExpress.XtraTab.TabButtons.Close | DevExpress.XtraTab.TabButtons.Default)));
            this.xtraTabCtl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.WhenNeeded;
            this.xtraTabCtl.Location = new System.Drawing.Point(0, 3);
            this.xtraTabCtl.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.xtraTabCtl.Name = "xtraTabCtl";
            this.xtraTabCtl.Size = new System.Drawing.Size(972, 600);
            this.xtraTabCtl.TabIndex = 6;
            this.xtraTabCtl.Text = "xtraTabControl1";
            this.xtraTabCtl.CloseButtonClick += new System.EventHandler(this.xtraTabCtl_CloseButtonClick);
            this.xtraTabCtl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.xtraTabCtl_MouseDoubleClick);
            this.xtraTabCtl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.xtraTabCtl_MouseDown);
            // 
            // contextMenuStripForTab
            // 
            this.contextMenuStripForTab.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMenuCloseTab});
            this.contextMenuStripForTab.Name = "contextMenuStripForTab";
            this.contextMenuStripForTab.Size = new System.Drawing.Size(101, 26);
            this.contextMenuStripForTab.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripForTab_Opening);
            // 
            // tsMenuCloseTab
            // 
            this.tsMenuCloseTab.Name = "tsMenuCloseTab";
            this.tsMenuCloseTab.Size = new System.Drawing.Size(100, 22);
            this.tsMenuCloseTab.Text = "关闭";
            this.tsMenuCloseTab.Click += new System.EventHandler(this.tsMenuCloseTab_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.xtraTabCtl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 66);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.panel2.Size = new System.Drawing.Size(972, 603);
            this.panel2.TabIndex = 7;
            // 
            // btnIntoTest
            // 
            this.btnIntoTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIntoTest.Location = new System.Drawing.Point(56, 9);
            this.btnIntoTest.Name = "btnIntoTest";
            this.btnIntoTest.Size = new System.Drawing.Size(51, 20);
            this.btnIntoTest.TabIndex = 20;
            this.btnIntoTest.Text = "测试";
            this.btnIntoTest.Click += new System.EventHandler(this.btnIntoTest_Click);
            // 
            // panelSmallTool
            // 
            this.panelSmallTool.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelSmallTool.Appearance.Options.UseBackColor = true;
            this.panelSmallTool.BackgroundImage = global::Renrafen.ToolBox.Business.Properties.Resources.Caramel_back;
            this.panelSmallTool.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSmallTool.Controls.Add(this.linkLabel1);
            this.panelSmallTool.Controls.Add(this.btnMsg);
            this.panelSmallTool.Controls.Add(this.btnViewSysLog);
            this.panelSmallTool.Controls.Add(this.ddButtonSet);
            this.panelSmallTool.Controls.Add(this.btnIntoTest);
            this.panelSmallTool.Controls.Add(this.label3);
            this.panelSmallTool.Controls.Add(this.lnkToRenrafen);
            this.panelSmallTool.Location = new System.Drawing.Point(627, 0);
            this.panelSmallTool.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSmallTool.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelSmallTool.Name = "panelSmallTool";
            this.panelSmallTool.Size = new System.Drawing.Size(345, 66);
            this.panelSmallTool.TabIndex = 5;
            this.panelSmallTool.Paint += new System.Windows.Forms.PaintEventHandler(this.panelSmallTool_Paint);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(258, 49);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(55, 14);
            this.linkLabel1.TabIndex = 40;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "使用帮助";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnMsg
            // 
            this.btnMsg.AllowFocus = false;
            this.btnMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMsg.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnMsg.Appearance.Options.UseBackColor = true;
            this.btnMsg.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnMsg.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMsg.Image = global::Renrafen.ToolBox.Business.Properties.Resources.letter16_16;
            this.btnMsg.Location = new System.Drawing.Point(113, 6);
            this.btnMsg.Name = "btnMsg";
            this.btnMsg.Size = new System.Drawing.Size(68, 23);
            this.btnMsg.TabIndex = 38;
            this.btnMsg.Text = "消息";
            this.btnMsg.Visible = false;
            this.btnMsg.Click += new System.EventHandler(this.btnMsg_Click);
            // 
            // btnViewSysLog
            // 
            this.btnViewSysLog.AllowFocus = false;
            this.btnViewSysLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnViewSysLog.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnViewSysLog.Appearance.Options.UseBackColor = true;
            this.btnViewSysLog.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.btnViewSysLog.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewSysLog.Image = global::Renrafen.ToolBox.Business.Properties.Resources.日志;
            this.btnViewSysLog.Location = new System.Drawing.Point(261, 7);
            this.btnViewSysLog.Name = "btnViewSysLog";
            this.btnViewSysLog.Size = new System.Drawing.Size(68, 23);
            this.btnViewSysLog.TabIndex = 33;
            this.btnViewSysLog.Text = "日志";
            this.btnViewSysLog.Click += new System.EventHandler(this.btnViewSysLog_Click);
            // 
            // ddButtonSet
            // 
            this.ddButtonSet.AllowFocus = false;
            this.ddButtonSet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ddButtonSet.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ddButtonSet.Appearance.Options.UseBackColor = true;
            this.ddButtonSet.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.ddButtonSet.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ddButtonSet.DropDownControl = this.popupMenuForSet;
            this.ddButtonSet.Image = global::Renrafen.ToolBox.Business.Properties.Resources.主菜单;
            this.ddButtonSet.Location = new System.Drawing.Point(187, 7);
            this.ddButtonSet.Name = "ddButtonSet";
            this.ddButtonSet.ShowArrowButton = false;
            this.ddButtonSet.Size = new System.Drawing.Size(68, 23);
            this.ddButtonSet.TabIndex = 36;
            this.ddButtonSet.Text = "设置";
            // 
            // popupMenuForSet
            // 
            this.popupMenuForSet.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemSet),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemChangeSkin),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.barItemPWD, false),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemFeedBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemHelp),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemAbout)});
            this.popupMenuForSet.Manager = this.barManager1;
            this.popupMenuForSet.Name = "popupMenuForSet";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(140, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 14);
            this.label3.TabIndex = 32;
            this.label3.Text = "使用时遇到问题，请";
            // 
            // lnkToRenrafen
            // 
            this.lnkToRenrafen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkToRenrafen.AutoSize = true;
            this.lnkToRenrafen.Location = new System.Drawing.Point(258, 30);
            this.lnkToRenrafen.Name = "lnkToRenrafen";
            this.lnkToRenrafen.Size = new System.Drawing.Size(55, 14);
            this.lnkToRenrafen.TabIndex = 31;
            this.lnkToRenrafen.TabStop = true;
            this.lnkToRenrafen.Text = "联系客服";
            this.lnkToRenrafen.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkToRenrafen_LinkClicked);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // barLargeButtonItem1
            // 
            this.barLargeButtonItem1.ActAsDropDown = true;
            this.barLargeButtonItem1.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barLargeButtonItem1.Caption = "商品管理";
            this.barLargeButtonItem1.Description = "管理商品的详情";
            this.barLargeButtonItem1.Id = 10;
            this.barLargeButtonItem1.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.huifu;
            this.barLargeButtonItem1.MinSize = new System.Drawing.Size(60, 60);
            this.barLargeButtonItem1.Name = "barLargeButtonItem1";
            toolTipTitleItem2.Text = "管理商品的详情";
            superToolTip3.Items.Add(toolTipTitleItem2);
            this.barLargeButtonItem1.SuperTip = superToolTip3;
            // 
            // barLargeButtonItem5
            // 
            this.barLargeButtonItem5.Caption = "排名查询";
            this.barLargeButtonItem5.Id = 75;
            this.barLargeButtonItem5.LargeGlyph = global::Renrafen.ToolBox.Business.Properties.Resources.paiming;
            this.barLargeButtonItem5.Name = "barLargeButtonItem5";
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 692);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelSmallTool);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(980, 700);
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "多多管家";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Load += new System.EventHandler(this.MainView_Load);
            this.SizeChanged += new System.EventHandler(this.MainView_SizeChanged);
            this.notifyMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemZoomTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtl)).EndInit();
            this.contextMenuStripForTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSmallTool)).EndInit();
            this.panelSmallTool.ResumeLayout(false);
            this.panelSmallTool.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuForSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
