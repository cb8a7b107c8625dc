using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using CefSharp;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;
using KfBrowser;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace melroVia
{
    public partial class MainForm : Form
    {
        private BrowserTabUserControl browserCtrl;

        //窗体
        private bool isCloseKf = false;

        private bool isCloseHt = false;


        private delegate void AddTabPage(XtraTabPage tabpage);
        private AddTabPage addHome;

        public MainForm()
        {
            InitializeComponent();
            this.Icon = ToolServer.ToolBoxIcon;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            #region 初始化浏览器
            CefSettings settings = new CefSettings();
            settings.CachePath = Program._CurrentPath;//缓存路径
            settings.PersistSessionCookies = true;//得到数据设置为true，让系统记住Session
            settings.MultiThreadedMessageLoop = true;//多线程模型设置为true
            CefSharp.Cef.Initialize(settings);
            #endregion

            SetBool();

            //创建一个定时器，用于操作完界面后操作
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Tick += new EventHandler(timer_Tick);
            timer.Interval = 1000;
            timer.Start();
        }

        //设置传进来的参数打开的窗体类型和更改窗体大小
        private void SetBool()
        {
            switch (Program._Close)
            {
                case "00":
                    break;
                case "11":
                    break;
                case "01":
                    this.isCloseKf = false;
                    this.isCloseHt = true;
                    break;
                case "10":
                    this.isCloseKf = true;
                    this.isCloseHt = false;
                    break;
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            try
            {
                ((System.Windows.Forms.Timer)sender).Stop();
                String webUrl = "http://mms.pinduoduo.com/assets/chats/dist/indexMain.html?r=" + Guid.NewGuid().ToString("N") + "#/chats/-999";

                if (Program._UserId == "new")
                {
                    webUrl = "http://mms.pinduoduo.com/Pdd.html#/login";
                }

                BrowserTabUserControl.UserId = Program._UserId;
                BrowserTabUserControl.ConnectPath = Program._ConncetPath;
                if (this.isCloseKf == false)
                {
                    XtraTabPage tabpage = new XtraTabPage();
                    tabpage.Text = "多多客服";
                    BrowserTabUserControl _browserCtrl = new BrowserTabUserControl(webUrl, true, false, false);
                    _browserCtrl.Dock = DockStyle.Fill;
                    tabpage.Controls.Add(_browserCtrl);
                    this.browsweTab.TabPages.Add(tabpage);

                    browserCtrl = _browserCtrl;

                    if (this.isCloseHt == false)
                    {
                        if (BrowserTabUserControl.UserId != "new")
                        {
                            System.Threading.Thread.Sleep(1000);
                            webUrl = "http://mms.pinduoduo.com/Pdd.html#/index";
                            BrowserTabUserControl _browser = new BrowserTabUserControl(webUrl, true, true, false);
                            _browser.Dock = DockStyle.Fill;
                            XtraTabPage _tabpage = new XtraTabPage();
                            _tabpage.Text = "多多管理后台";
                            _tabpage.Controls.Add(_browser);
                            this.browsweTab.TabPages.Add(_tabpage);
                        }
                        else
                        {
                            addHome = new AddTabPage(AddHome);

                            XtraTabPage _tabpage = new XtraTabPage();
                            _tabpage.Text = "多多管理后台";
                            webUrl = "http://mms.pinduoduo.com/Pdd.html#/index";
                            BrowserTabUserControl _browser = new BrowserTabUserControl(webUrl, true, true, false);
                            _browser.Dock = DockStyle.Fill;
                            _tabpage.PageVisible = false;
                            _tabpage.Controls.Add(_browser);
                            this.browsweTab.TabPages.Add(_tabpage);

                            Thread threadHome = new Thread(new ParameterizedThreadStart(OpenHome));
                            threadHome.IsBackground = true;
                            threadHome.Start(_tabpage);
                        }
                    }
                }
                else
                {
                    if (this.isCloseHt == false)
                    {
                        if (Program._UserId == "new")
                        {
                            webUrl = " http://mms.pinduoduo.com/Pdd.html#/login";
                        }
                        else
                        {
                            webUrl = "http://mms.pinduoduo.com/Pdd.html#/index";
                        }
                        BrowserTabUserControl _browserCtrl = new BrowserTabUserControl(webUrl, true, true, true);
                        _browserCtrl.Dock = DockStyle.Fill;
                        XtraTabPage _tabpage = new XtraTabPage();
                        _tabpage.Text = "多多管理后台";
                        _tabpage.Controls.Add(_browserCtrl);
                        this.browsweTab.TabPages.Add(_tabpage);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        private void OpenHome(object tabPage)
        {
            XtraTabPage tabpage = tabPage as XtraTabPage;
            bool isLogin = false;
            while (!isLogin)
            {
                if (BrowserTabUserControl.UserId == "112233")
                {
                    isLogin = true;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
            }
            this.Invoke(this.addHome, tabpage);
            Thread.CurrentThread.Abort();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //关闭浏览器
            if (this.browserCtrl != null)
            {
                this.browserCtrl.StopThread();
            }
            CefSharp.Cef.Shutdown();
        }

        private void AddHome(XtraTabPage tabpage)
        {
            tabpage.PageVisible = true;
        }
    }
}
