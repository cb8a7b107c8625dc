/*
 * Drives the host's shop, settings, message, picker, charge and skin jobs through its presenters,
 * services and real forms, against a server process and a logged-in database. The constructor
 * starts the server on the port of the configured login address, runs a fresh install only when
 * the container has no program presenter yet, then creates the database and logs in; Dispose kills
 * the server. Modal forms are handled by OnDialog, which must be armed before the call that shows
 * the form, and private controls are reached through Field. The tests share the container, the
 * user's settings and the log file, so they restore the skins, user name and password they change
 * and delete the shops they add.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    /// <summary>
    /// The host's other jobs (001): shops, settings, messages, pickers, charge, logged in at the stand-in server.
    /// </summary>
    public class HostJobsTests : IDisposable
    {
        /// <summary>
        /// The server process started for each test and killed in Dispose.
        /// </summary>
        private readonly Process _server;

        public HostJobsTests()
        {
            _server = HostTests.StartServer(new Uri(Renrafen.CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login")).Port);
            // The container is static and outlives each test, so the install runs only while no
            // program presenter is registered.
            if (!ObjectGetter.Container.IsRegistered<IProgramPresenter>())
            {
                HostTests.FreshInstall();
            }
            HostTests.CreateDbAndLogin();
        }

        public void Dispose()
        {
            _server.Kill();
        }

        /// <summary>
        /// Once a modal form of type T shows, act on it (a test's ShowDialog waits for it), then close it unless the act ended it.
        /// </summary>
        internal static void OnDialog<T>(Action<T> act) where T : Form
        {
            // A Windows Forms timer ticks on this thread inside the modal loop of ShowDialog, and
            // it keeps ticking until a form of type T is visible.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // The timer is stopped before act, so act runs only once, even when act itself
                    // waits in another modal loop.
                    timer.Stop();
                    act(form);
                    // A form that act already ended, by setting DialogResult or by closing it, is
                    // left alone; any other form is closed so the waiting ShowDialog returns.
                    if (form.DialogResult == DialogResult.None)
                    {
                        form.Close();
                    }
                }
            };
            timer.Start();
        }

        internal static T Field<T>(object o, string name)
        {
            // Reads a private instance field, by name, from those declared on the object's own
            // type, then casts it to T.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Click(Control form, string text)
        {
            // Searches only the direct child buttons and clicks the first one whose text matches
            // exactly.
            form.Controls.OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        private static ShopViewEntity StartPageShop(string account)
        {
            // Returns null when the start page lists no shop with this account.
            return ObjectGetter.GetService<IStartPageService>().GetShops().FirstOrDefault(s => s.Acount == account);
        }

        [Fact]
        public void AShopIsAddedWithThePlatformAccountShownOnTheStartPageAndDeleted()
        {
            // Armed before AddShop, which shows the shop form modally; the timer fills the form
            // and saves it.
            OnDialog<Renrafen.ToolBox.View.ShopTaobaoView>(form =>
            {
                Field<TextBox>(form, "txtUserName").Text = "果园食品";
                Field<TextBox>(form, "txtPassword").Text = "guoyuan123";
                SaveWithTheCaptcha(form);
            });
            Assert.True(ObjectGetter.GetPresenter<IShopTaobaoPresenter>().AddShop());

            ShopViewEntity shown = StartPageShop("果园食品");
            // The start page shows the remark and the platform user id saved with the shop.
            Assert.Equal("PDUFnmuzwLsoqf=9D7G1S7A6N9P4760I1", shown.Remark);
            Assert.Equal(100002, Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shown.ShopId).UserId);
            // The shop is deleted so the account does not remain for later tests.
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnDelShop(shown.ShopId);
            Assert.Null(StartPageShop("果园食品"));
        }

        /// <summary>
        /// 保存 in the shop form, with the captcha's digits as the user reads them off its picture
        /// </summary>
        private static void SaveWithTheCaptcha(Form form)
        {
            // The captcha is the value of the first entry under captchas in the platform data
            // file, typed in as the user would type it.
            Field<TextBox>(form, "txbCode").Text = (string)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(AppConfig.CurrentDomainDirectory + "platform.json"))["captchas"].First.First;
            Field<DevExpress.XtraEditors.SimpleButton>(form, "btnSave").PerformClick();
        }

        [Fact]
        public void AShopsNewPasswordIsSavedFromTheShopSettingsTab()
        {
            // saved before the shop's password changed on the platform
            ObjectGetter.GetService<IShopTaobaoService>().InserOrUpdateShop(new ShopViewEntity { Acount = "果园食品", ShopName = "果园食品", AuthCode = "guoyuan000", SysId = 26 });
            int shopId = StartPageShop("果园食品").ShopId;
            OnDialog<Renrafen.ToolBox.View.ShopTaobaoView>(form =>
            {
                Field<TextBox>(form, "txtPassword").Text = "guoyuan123";
                SaveWithTheCaptcha(form);
            });
            // 修改 in 店铺配置
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnViewShop(shopId);
            // The row is read and the shop deleted before the assert, so a failing assert leaves
            // no shop behind; the stored Authcode is encrypted and is decrypted for the check.
            Sys_shop saved = new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).GetEntityByKey<Sys_shop>(shopId);
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnDelShop(shopId);
            Assert.Equal("guoyuan123", RijndaelCrypt.DecryptTo(saved.Authcode));
        }

        [Fact]
        public void TheShopFormRefusesAnEmptyOrWrongPassword()
        {
            IShopTaobaoService service = ObjectGetter.GetService<IShopTaobaoService>();
            ShopViewEntity shop = new ShopViewEntity();
            shop.Acount = "果园食品";
            // The checks come in order: no password, then a wrong one, then a wrong captcha.
            Assert.Equal("请输入密码", service.CheckShop(shop));
            shop.AuthCode = "wrong";
            Assert.Equal("账号或密码错误", service.CheckShop(shop));
            // the captcha of the form goes with the account (a token with another code is refused)
            shop.AuthCode = "guoyuan123";
            // A token fetched apart from the form, with code "0", must be refused as a wrong
            // captcha even though the password is right.
            shop.codeToken = new TELBEVEL.getCaptchaCodeRequest { rd = 1 }.getCaptchaCode().CaptchaCodeData.token;
            shop.code = "0";
            Assert.Equal("验证码错误", service.CheckShop(shop));
        }

        [Fact]
        public void AnAlibabaShopIsAddedThroughItsFormOnceItsRequiredFieldsAreFilled()
        {
            // When only an account is given, this check asks for an authorization code.
            Assert.Equal("请输入授权码", ObjectGetter.GetService<Renrafen.ToolBox.Business.IService.Shop.IShopAlibabaService>().CheckShop(new ShopViewEntity { Acount = "ali" }));
            bool stayedOpen = false;
            OnDialog<Renrafen.ToolBox.Business.View.Shop.ShopAlibabaView>(form =>
            {
                Field<TextBox>(form, "txtUserName").Text = "阿里商铺";
                // The first save, with no authorization code, leaves the form open, which
                // stayedOpen records; the second save, with the code, saves the shop and closes
                // the form.
                Click(form, "保存");
                stayedOpen = form.Visible;
                Field<TextBox>(form, "txtAuthCode").Text = "ali-auth";
                Click(form, "保存");
            });
            // This presenter is resolved by its enum name, and its AddShop shows the form that the
            // timer fills.
            Assert.True(ObjectGetter.GetPresenterByName<IShopPresenter>(ShopPresenterTypeEnum.ShopPresenter_Alibaba.ToString()).AddShop());
            Assert.True(stayedOpen);

            Sys_shop shop = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.Shop.IShopAlibabaPresenter>().GetShopBySysIdAndAcount("阿里商铺");
            Assert.Equal("ali-auth", RijndaelCrypt.DecryptTo(shop.Authcode));
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnDelShop(shop.Id);
        }

        [Fact]
        public void TheStartPagesNewShopOpensTheFormOfEachPlatformAndAnAlibabaShopsLinkOpensItsForm()
        {
            OpenToolTests.Sync();
            IStartPagePresenter start = ObjectGetter.GetPresenter<IStartPagePresenter>();
            bool pdd = false, alibaba = false;
            // Each AddNewShop first shows the platform picker: there the button tagged "1" leads
            // to the first shop form and the one tagged "7" to the second. Both timers are armed
            // before the call, and each form is cancelled once it is seen.
            OnDialog<Renrafen.ToolBox.View.ShopSelectSysView>(view => view.Controls.OfType<Button>().First(b => (string)b.Tag == "1").PerformClick());
            OnDialog<Renrafen.ToolBox.View.ShopTaobaoView>(form => { pdd = true; form.DialogResult = DialogResult.Cancel; });
            start.AddNewShop();
            OnDialog<Renrafen.ToolBox.View.ShopSelectSysView>(view => view.Controls.OfType<Button>().First(b => (string)b.Tag == "7").PerformClick());
            OnDialog<Renrafen.ToolBox.Business.View.Shop.ShopAlibabaView>(form => { alibaba = true; form.DialogResult = DialogResult.Cancel; });
            start.AddNewShop();
            Assert.True(pdd && alibaba);

            // A shop saved through its service, whose link on the start page must open the same
            // form with the account filled in.
            ShopViewEntity shop = new ShopViewEntity { Acount = "阿里商铺", ShopName = "阿里商铺", AuthCode = "ali-auth" };
            ObjectGetter.GetService<Renrafen.ToolBox.Business.IService.Shop.IShopAlibabaService>().InserOrUpdateShop(shop);
            int shopId = StartPageShop("阿里商铺").ShopId;
            string edited = null;
            OnDialog<Renrafen.ToolBox.Business.View.Shop.ShopAlibabaView>(form =>
            {
                edited = Field<TextBox>(form, "txtUserName").Text;
                form.DialogResult = DialogResult.Cancel;
            });
            start.OnViewShop(shopId);
            // Deleted before the assert, so the shop does not outlive a failure.
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnDelShop(shopId);
            Assert.Equal("阿里商铺", edited);
        }

        [Fact]
        public void LinksAndTheLogAreHandedToTheSystemOpener()
        {
            // no browser here: the opener refuses and UrlUtil logs the address it was given
            File.Delete(Log.LogFile);
            IMainPresenter main = ObjectGetter.GetPresenter<IMainPresenter>();
            main.OnHelp();
            main.OnAsk();
            main.OnLinkToRenrafen();
            Assert.True(main.OnExpressQuery());
            string log = File.ReadAllText(Log.LogFile);
            // Each of the four actions logs a failed open with its address; the space after each
            // path keeps "/" from matching the longer paths.
            foreach (string page in new[] { "/ ", "/feedback ", "/contact ", "/express?userName=demo " })
            {
                Assert.Contains("打开地址失败:http://127.0.0.1:17081" + page, log);
            }

            File.Delete(Log.LogFile);
            // The private click handler of the system log button is invoked on the resolved main
            // view. Invoke wraps anything the handler throws, so the inner exception may only be a
            // Win32Exception from the opener, and the log file must exist whether or not opening
            // it failed.
            Exception opened = Record.Exception(() => typeof(Renrafen.ToolBox.View.MainView).GetMethod("btnViewSysLog_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ObjectGetter.Container.Resolve<IMainView>(), new object[] { null, EventArgs.Empty }));
            Assert.True(File.Exists(Log.LogFile));
            Assert.True(opened == null || opened.InnerException is System.ComponentModel.Win32Exception);
        }

        [Fact]
        public void TheMainWindowShowsTheWholeToolbarAndTheTopRightPanelInsideItself()
        {
            // under Mono the form is scaled by its font (7/6): the panel and its buttons and links still lie in the window
            Form main = (Form)ObjectGetter.Container.Resolve<IMainView>();
            ((IMainView)main).Initial("1.02.12", "1.02", null, null, 0);
            main.Show();
            Application.DoEvents();
            try
            {
                ToolStrip bar = Field<Control>(main, "barDockControlTop").Controls.OfType<ToolStrip>().First();
                Control panel = Field<Control>(main, "panelSmallTool");
                // The last toolbar item must end at or before the panel's left edge, so the two do
                // not overlap.
                Assert.True(bar.Items[bar.Items.Count - 1].Bounds.Right <= panel.Left);
                foreach (Control c in panel.Controls.Cast<Control>().Where(c => c.Visible))
                {
                    // its middle lies in the window and no other control covers it there
                    System.Drawing.Point middle = main.PointToClient(c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2)));
                    // GetChildAtPoint returns the main form's direct child at that point, which
                    // must be the panel itself.
                    Assert.True(main.ClientRectangle.Contains(middle) && main.GetChildAtPoint(middle) == panel, c.Text);
                }
            }
            finally
            {
                // Hidden, not disposed, so the resolved main view stays usable for later tests.
                main.Hide();
            }
        }

        [Fact]
        public void TheMainWindowShownAgainFromTheTrayOpensTheSettingsFromItsTopRightPanel()
        {
            // the main presenter takes the window's closing
            ObjectGetter.GetPresenter<IMainPresenter>();
            Form main = (Form)ObjectGetter.Container.Resolve<IMainView>();
            ((IMainView)main).Initial("1.02.12", "1.02", null, null, 0);
            main.Show();
            ISetService setService = ObjectGetter.GetService<ISetService>();
            // With exit option 1 and no reminder, closing asks no question; the reminder flag is
            // reset in finally.
            setService.SelectOpeWhenExit = 1;
            setService.NoRemindNextTimeWhenExit = true;
            try
            {
                // closed to the tray, then 显示主界面 in the tray's menu
                main.Close();
                // The tray menu's private click handler is invoked by reflection to show the
                // window again.
                typeof(Renrafen.ToolBox.View.MainView).GetMethod("tsMenuOpen_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { null, EventArgs.Empty });
                // 设置 and its menu's 系统设置 clicked where they are seen, through X
                bool opened = false;
                OnDialog<Renrafen.ToolBox.View.SetView>(view => opened = true);
                Control set = Field<Control>(main, "ddButtonSet");
                // The click lands at the middle of the settings drop-down button on screen, which
                // opens its menu.
                ClickOnScreen(set.PointToScreen(new System.Drawing.Point(set.Width / 2, set.Height / 2)));
                // The menu is the private _menu of the popup object; its item is clicked 10 pixels
                // in from its left edge and at half its height.
                ContextMenuStrip menu = Field<ContextMenuStrip>(Field<object>(main, "popupMenuForSet"), "_menu");
                ToolStripItem item = menu.Items.Cast<ToolStripItem>().First(i => i.Text == "系统设置");
                ClickOnScreen(menu.PointToScreen(new System.Drawing.Point(item.Bounds.X + 10, item.Bounds.Y + item.Height / 2)));
                Assert.True(opened);
            }
            finally
            {
                setService.NoRemindNextTimeWhenExit = false;
                main.Hide();
            }
        }

        /// <summary>
        /// A click at this point of the screen as a user's (xdotool), while this thread's windows take it
        /// </summary>
        private static void ClickOnScreen(System.Drawing.Point point)
        {
            Process xdotool = Process.Start("xdotool", "mousemove " + point.X + " " + point.Y + " click 1");
            // Pumps messages for at least 20 rounds of about 50 ms and for as long as xdotool
            // runs; the loop ends only when both hold, so a dialog the click opens is handled on
            // this thread meanwhile. For example, if xdotool exits after 300 ms, the loop still
            // runs its 20 rounds.
            for (int i = 0; i < 20 || !xdotool.HasExited; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void AShopStaysUnorderedAndOrderingOnlyOpensTheOrderPage()
        {
            // saved as the shop form's presenter saves it (its OnSave closes the form, which only a shown form survives)
            ShopViewEntity shop = new ShopViewEntity { Acount = "果园食品", ShopName = "果园食品", AuthCode = "guoyuan123", SysId = 26 };
            IShopTaobaoService shops = ObjectGetter.GetService<IShopTaobaoService>();
            // CheckShop runs first, as the form's presenter would run it before saving.
            shops.CheckShop(shop);
            shops.InserOrUpdateShop(shop);
            int shopId = StartPageShop("果园食品").ShopId;
            // With no order placed, the start page lists a to-do tip for editing this shop, the
            // user is not in the white list, and the login reports the shop as unordered.
            Assert.Contains(ObjectGetter.GetService<IStartPageService>().GetToolTips(), t => t.ToolCode == "EDITSHOP" && t.Tips.Contains("[果园食品] 未订购或未授权"));
            Assert.False(ObjectGetter.GetService<IChargeService>().InWhiteList());
            Assert.Equal("未订购", Renrafen.ToolBox.Tool.ToolServer.RenrafenData.LoginRENRAFEN("demo", "demo123"));

            File.Delete(Log.LogFile);
            string info = null;
            // The timer reads the charge form and clicks its order button; with no browser, the
            // order page's address only shows up in the log.
            OnDialog<Renrafen.ToolBox.View.ChargeView>(view =>
            {
                info = Field<Control>(view, "lblChargeInfo").Text;
                Click(view, "立即订购");
            });
            ObjectGetter.GetPresenter<IChargePresenter>().ShowOrderView(new ChargeViewEntity { ShopId = shopId, NeedPay = true, ChargeInfo = "请先订购" });
            // The shop is deleted before the asserts.
            ObjectGetter.GetPresenter<IShopSetPresenter>().OnDelShop(shopId);

            Assert.Equal("请先订购", info);
            Assert.Contains("打开地址失败:http://127.0.0.1:17081/order", File.ReadAllText(Log.LogFile));
        }

        [Fact]
        public void TheStartPageShowsItsToDoTipsAndThePromotionOfTheSyncedConfig()
        {
            ISysBaseDataService sync = ObjectGetter.GetService<ISysBaseDataService>();
            bool synced = false;
            // The finish event only sets a flag; this test does not check the sync for failures.
            sync.SysBaseDataProgressFinish += delegate(bool suc, string errMsg) { synced = true; };
            sync.StartUpdate();
            // Up to 600 rounds of 50 ms, about 30 seconds, are pumped while the sync runs.
            for (int i = 0; i < 600 && !synced; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }

            ObjectGetter.GetPresenter<IStartPagePresenter>().InitialStartPageView();
            IStartPageView view = ObjectGetter.Container.Resolve<IStartPageView>();
            PictureBox promotion = Field<PictureBox>(view, "picPromotion");
            bool loaded = false;
            promotion.LoadCompleted += delegate { loaded = true; };
            Assert.Equal("http://127.0.0.1:17080/promotion.png", promotion.ImageLocation);
            // the picture loads through the message loop; a load left running would hold up the test's end once the
            // start page was made in an earlier test
            for (int i = 0; i < 100 && !loaded; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // The first waiting tip shown must carry the text of the service's first tool tip.
            Renrafen.ToolBox.Business.View.WaitOperateUCL.WaitOperateInfo tip = Field<Control>(view, "groupControl1").Controls.OfType<Renrafen.ToolBox.Business.View.WaitOperateUCL.WaitOperateInfo>().First();
            Assert.Equal(ObjectGetter.GetService<IStartPageService>().GetToolTips()[0].Tips, tip.Tips);
        }

        [Fact]
        public void ThePickersThatToolsCallShowTheCategoriesAndTheShopsSorts()
        {
            // the categories (the property service's sync replaces Mono's configuration system: given here)
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            // The sorts of platform 26 are cleared, so the tree holds only the two written here,
            // 食品 at the top and 水果 under it.
            session.DeleteByWhere<Sys_sysSort>("sysid={0}", 26);
            Sys_sysSort food = session.Insert(new Sys_sysSort { Sysid = 26, Parentid = 0, Name = "食品" });
            Sys_sysSort fruit = session.Insert(new Sys_sysSort { Sysid = 26, Parentid = food.Id, Name = "水果" });
            string[] tops = null;
            OnDialog<Renrafen.ToolBox.View.SelectPrdSortView>(view =>
            {
                TreeView tree = Field<TreeView>(view, "_tree");
                tops = tree.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                // The first top node is expanded and its first child selected before 确定, so
                // SelectPrdSort returns the id of 水果.
                tree.Nodes[0].Expand();
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                Click(view, "确定");
            });
            Assert.Equal(fruit.Id, Renrafen.ToolBox.Tool.ToolServer.ProductData.SelectPrdSort(26));
            Assert.Equal(new[] { "食品" }, tops);

            // the shop's own sorts (the host fetches none for the platform: given here)
            Sys_shopSort sort = session.Insert(new Sys_shopSort { Shopid = 90, Sortname = "新品", Isdelete = 0 });
            OnDialog<Renrafen.ToolBox.View.SelectShopSortsView>(view =>
            {
                Field<TreeView>(view, "tvShopSorts").Nodes.Cast<TreeNode>().First(n => n.Text == "新品").Checked = true;
                Click(view, "确定");
            });
            Assert.Equal(new[] { sort.Id }, Renrafen.ToolBox.Tool.ToolServer.ShopData.SelectShopSorts(90, new List<int>()));
            // The shop sort is deleted so it does not stay for later tests; the product sorts are
            // cleared the next time this test starts.
            session.DeleteByKey(sort);
        }

        [Fact]
        public void AMissingTableIsRepairedAfterTheActionThatReadsItFails()
        {
            // A fresh install and login give a database with every table in place before one table
            // is dropped.
            HostTests.FreshInstall();
            HostTests.CreateDbAndLogin();
            Renrafen.ToolBox.Tool.ToolServer.UpgradeToolDb = ObjectGetter.Container.Resolve<Renrafen.ToolBox.Tool.IUpgradeToolDb>();
            // the messages' table dropped, as with sqlite3 on the database file
            new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).ExecuteNonQuery("DROP TABLE sys_msg");
            IMsgService service = ObjectGetter.GetService<IMsgService>();
            // The read fails on the missing table; Record.Exception keeps the exception, to hand
            // it to the handler, instead of failing the test.
            Exception failed = Record.Exception(() => service.GetHistotyMsg());

            // the message loop hands the action's exception to the host's handler
            string shown = null;
            // (the message box itself: forms other tests left open are shown too)
            DDPMCXTests.OnDialog<Form>(box => { shown = Field<string>(box, "msgbox_text"); box.Close(); }, "MessageBoxForm");
            // The exception presenter's private thread exception handler gets the recorded
            // exception, as the message loop would pass it; the handler shows the repair message,
            // and the timer closes the message box.
            typeof(Renrafen.ToolBox.Presenter.ExceptionPresenter).GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(ObjectGetter.GetPresenter<IExceptionPresenter>(), new object[] { null, new ThreadExceptionEventArgs(failed) });
            Assert.StartsWith("数据库结构不正确，系统已自动完成对数据库结构进行修复。", shown);
            // After the repair, the table is back and empty, so the same read now succeeds.
            Assert.Empty(service.GetHistotyMsg());
        }

        [Fact]
        public void AboutShowsTheToolboxVersionAndWebSite()
        {
            string shown = null;
            OnDialog<Renrafen.ToolBox.View.AboutView>(about => shown = Field<Label>(about, "_lblName").Text + " " + Field<LinkLabel>(about, "_lnkSite").Text);
            ObjectGetter.GetPresenter<IMainPresenter>().OnAbout();
            // The expected text is the curVer entry of the update config, then a space, then the
            // site link.
            Assert.Equal(new XmlConfigUtil(AppConfig.CurrentDomainDirectory + "Update\\updateConfig.xml").GetXmlConfig("curVer") + " http://127.0.0.1:17081/", shown);
        }
    
        [Fact]
        public void SystemSettingsAreSavedForTheUser()
        {
            ISetService service = ObjectGetter.GetService<ISetService>();
            SetViewEntity settings = service.GetSetViewEntity();
            // The quality flag is flipped from whatever is stored, so the save shows a change
            // either way; the interval is set to 7.
            bool keep = !settings.PicSetData.KeepHighQuality;
            settings.PicSetData.KeepHighQuality = keep;
            settings.BackData.Interval = 7;
            ObjectGetter.GetPresenter<ISetPresenter>().OnSave(settings);

            Assert.Equal(keep, service.GetSetViewEntity().PicSetData.KeepHighQuality);
            Assert.Equal(7, service.GetSetViewEntity().BackData.Interval);
        }

        [Fact]
        public void TheChosenSkinIsKeptForTheNextStart()
        {
            ObjectGetter.GetPresenter<ISkinPresenter>().OnChangeSkin("Coffee");
            // The skin is read back from the user's config with iMaginary as the default, then set
            // back to iMaginary for later tests.
            Assert.Equal("Coffee", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", "iMaginary"));
            ObjectGetter.GetPresenter<ISkinPresenter>().OnChangeSkin("iMaginary");
        }

        [Fact]
        public void AnotherUserOfThisComputerKeepsASkinOfTheirOwn()
        {
            ISkinPresenter skin = ObjectGetter.GetPresenter<ISkinPresenter>();
            skin.OnChangeSkin("Coffee");
            // Switching the login user name makes config reads and writes go to another user, who
            // has no skin yet and so gets the default.
            CurrentLoginUser.UserName = "second";
            try
            {
                Assert.Equal("iMaginary", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", "iMaginary"));
                skin.OnChangeSkin("Caramel");
                Assert.Equal("Caramel", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", "iMaginary"));
            }
            finally
            {
                // The demo user is restored even if an assert fails, and that user still finds its
                // own Coffee skin.
                CurrentLoginUser.UserName = "demo";
            }
            Assert.Equal("Coffee", Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", "iMaginary"));
            skin.OnChangeSkin("iMaginary");
        }

        [Fact]
        public void ThePasswordChangesOnlyWithTheOldOne()
        {
            Renrafen.ToolBox.Business.IPresenter.IPwdPresenter pwd = ObjectGetter.GetPresenter<Renrafen.ToolBox.Business.IPresenter.IPwdPresenter>();
            string msg;
            // A wrong old password is refused with a message; the change is then made and undone,
            // so demo123 is the password again afterwards.
            Assert.False(pwd.OnSave("wrong", "new123", "new123", out msg));
            Assert.Equal("旧密码不正确", msg);
            Assert.True(pwd.OnSave("demo123", "new123", "new123", out msg));
            Assert.True(pwd.OnSave("new123", "demo123", "demo123", out msg));

            // another user of this computer, who logged in last, changes their own password
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            // The password is stored Base16-encoded, then Base64-encoded, then encrypted; a login
            // time one minute ahead makes this user the one who logged in last.
            session.Insert(new Sys_user { Username = "second", Password = RijndaelCrypt.EncryptTo(Base64.ToBase64(Base16.ToBase16("second123"))), Latestlogintime = DateTime.Now.AddMinutes(1) });
            try
            {
                // The change is checked against the user who logged in last, so the second user's
                // old password is accepted.
                Assert.True(pwd.OnSave("second123", "new123", "new123", out msg));
            }
            finally
            {
                // The second user is removed even if the assert fails.
                session.DeleteByWhere<Sys_user>("userName={0}", "second");
            }
        }

        [Fact]
        public void AMessageFromTheServerIsFetchedReadAndDeleted()
        {
            // a new database: none of the stand-in's messages fetched yet
            HostTests.FreshInstall();
            HostTests.CreateDbAndLogin();
            IMsgGetService getter = ObjectGetter.GetService<IMsgGetService>();
            IList<Sys_msg> got = null;
            // The getter raises HaveGetMsg with the list it fetched; the test waits only for the
            // first list.
            getter.HaveGetMsg += delegate(IList<Sys_msg> msgList) { got = msgList; };
            getter.Start();
            // the getter hands the messages over through the message loop
            for (int i = 0; i < 100 && got == null; i++)
            {
                Application.DoEvents();
                Thread.Sleep(200);
            }
            // Stops once messages have arrived, or after about 20 seconds of pumping (100 rounds
            // of 200 ms).
            getter.Stop();
            // the getter's round ends by clearing the reads it has handled; the read below comes after it
            Thread.Sleep(1000);
            IMsgService service = ObjectGetter.GetService<IMsgService>();
            // Message 1 may be among the latest messages or in the history, so both lists are
            // searched.
            Sys_msg msg = service.GetLatestMsg().Concat(service.GetHistotyMsg()).First(m => m.Msg.Id == 1).Msg;
            // the pop-up's link opens 消息 with the message selected: the list shows the titles, one read is recorded
            string[] shown = null;
            OnDialog<Renrafen.ToolBox.View.MsgView>(view =>
            {
                ListBox list = Field<ListBox>(view, "_lstMsg");
                // The item texts are taken as the list box shows them.
                shown = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
            });
            ObjectGetter.GetPresenter<IMsgRemindPresenter>().ShowMsg(new List<Sys_msg> { msg });
            // The pop-up's panel holds one link; its protected OnLinkClicked is invoked to raise
            // the click as a user's click would, and the message form opens modally.
            LinkLabel link = Field<FlowLayoutPanel>(ObjectGetter.Container.Resolve<IMsgRemindView>(), "_panel").Controls.OfType<LinkLabel>().Single();
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            Assert.Contains("欢迎使用多多管家", shown);
            // Exactly one read row is recorded for message 1.
            Assert.Equal(1, new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn).GetCount<Sys_msgRead>("msgid={0}", 1));
            IMsgPresenter presenter = ObjectGetter.GetPresenter<IMsgPresenter>();
            // Deleting removes the message from both lists.
            presenter.OnDelMsg(new List<Sys_msg> { msg });
            Assert.DoesNotContain(service.GetLatestMsg().Concat(service.GetHistotyMsg()), m => m.Msg.Id == 1);
        }

        [Fact]
        public void DeletingSelectedMessagesRemovesJustThoseAndRecordsNoRead()
        {
            Renrafen.DataUtil.Session session = new Renrafen.DataUtil.Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            session.ExecuteNonQuery("DELETE FROM sys_msg");
            session.ExecuteNonQuery("DELETE FROM sys_msgRead");
            for (int id = 101; id <= 105; id++)
            {
                // Creation times go back id minutes, so 101 is the newest and 105 the oldest; the
                // list shows them in that order, so indices 1 and 3 are 102 and 104.
                session.InsertOrUpdateByKey(new Sys_msg { Id = id, Title = "消息" + id, Content = "", Receiver = CurrentLoginUser.UserName, Crtdate = DateTime.Now.AddMinutes(-id) });
            }
            // 消息 opens with 101; the user selects 102 and 104 alone and deletes them
            int[] left = null;
            OnDialog<Renrafen.ToolBox.View.MsgView>(view =>
            {
                ListBox list = Field<ListBox>(view, "_lstMsg");
                list.ClearSelected();
                list.SetSelected(1, true);
                list.SetSelected(3, true);
                // Reads recorded while the form opened with 101 are cleared, so the count below
                // shows only what deleting records.
                session.ExecuteNonQuery("DELETE FROM sys_msgRead");
                view.Controls.OfType<Button>().First(b => b.Text == "删除").PerformClick();
                left = list.Items.Cast<MsgViewEntity>().Select(m => m.Msg.Id).ToArray();
            });
            // Start opens the message form with 101 selected, and the armed timer does the rest.
            ObjectGetter.GetPresenter<IMsgPresenter>().Start("101");
            Assert.Equal(new[] { 101, 103, 105 }, left);
            Assert.Equal(new[] { 101, 103, 105 }, session.GetAllEntity<Sys_msg>().Select(m => m.Id).OrderBy(i => i).ToArray());
            Assert.Equal(0, session.GetCount<Sys_msgRead>("1=1"));
        }
    }
}
