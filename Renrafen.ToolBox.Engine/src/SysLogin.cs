/*
 * Coordinates shop logins and tracks their state in static dictionaries: shops still logging in
 * are keyed by shop id, and at most one logged-in shop per system is keyed by system id. Login
 * builds a browser, registers the shop as logging in and starts a LoginEngine. The engine's finish
 * event either ends the attempt through AfterLogin or queues a manual login form, and a one-second
 * timer shows queued forms one at a time as modal dialogs. AfterLogin stores the logged-in entry
 * on success, clears the logging entry and raises the progress and finish events. Browsers dropped
 * from the dictionaries go to WebBrowserDisposer instead of being disposed here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Engine.DataUtil;
using csExWB;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 登录服务
    /// </summary>
    public static class SysLogin
    {
        /// <summary>
        /// A Windows Forms timer, so its ticks arrive through the message loop of the thread that
        /// runs the static constructor.
        /// </summary>
        private static System.Windows.Forms.Timer _timer1;
        /// <summary>
        /// Shops whose login is in progress, keyed by shop id. An entry here makes Login return
        /// InLoging without starting another attempt.
        /// </summary>
        private static Dictionary<int, LoginShopInfo> _dirLogingShop;
        /// <summary>
        /// Logged-in shops keyed by system id, so a success for one shop replaces any earlier shop
        /// of the same system.
        /// </summary>
        private static Dictionary<int, LoginShopInfo> _dirLoginedShop;
        /// <summary>
        /// 手动登录界面(key:网店ID，value:登录界面)
        /// </summary>
        private static Dictionary<int, CusWebBrowserForm> _dicManualLoginForm;
        /// <summary>
        /// 是否正在手动登录
        /// </summary>
        private static bool _inManualLogin;

        public delegate void ShowLoginFormDel();
        /// <summary>
        /// 登录结束事件
        /// </summary>
        public static event LoginFinishEventHandler LoginFinish;
        /// <summary>
        /// 登录进度改变事件
        /// </summary>
        public static event LoginProgessChangedEventHandler LoginProgessChanged;

        /// <summary>
        /// The timer is enabled when the class is first used, so queued manual logins are polled
        /// from then on.
        /// </summary>
        static SysLogin()
        {
            _timer1 = new System.Windows.Forms.Timer();
            _dirLogingShop = new Dictionary<int, LoginShopInfo>();
            _dirLoginedShop = new Dictionary<int, LoginShopInfo>();
            _dicManualLoginForm = new Dictionary<int, CusWebBrowserForm>();
            _inManualLogin = false;
            _timer1.Interval = 1000;
            _timer1.Tick += new EventHandler(timer1_Tick);
            _timer1.Enabled = true;
        }

        /// <summary>
        /// Returns at once when nothing is queued. Otherwise ShowLoginForm runs on the shared
        /// label's thread, and Invoke waits until the dialog has been handled.
        /// </summary>
        public static void ShowLoginFormSafe()
        {
            if (_dicManualLoginForm.Count <= 0)
            {
                return;
            }
            if (WebBrowserDisposer.CommonLabel.InvokeRequired)
            {
                ShowLoginFormDel del = new ShowLoginFormDel(ShowLoginForm);
                WebBrowserDisposer.CommonLabel.Invoke(del);
            }
            else
            {
                ShowLoginForm();
            }
        }
        private static void ShowLoginForm()
        {
            if (_dicManualLoginForm.Count <= 0)
            {
                return;
            }

            Entity shop = null;
            bool loginSuc = false;
            try
            {
                CusWebBrowserForm loginForm = null;
                int shopId = 0;
                // Only the first queued entry is taken, and it is removed before showing, so each
                // call handles one form and the same form is not shown twice.
                foreach (KeyValuePair<int, CusWebBrowserForm> kv in _dicManualLoginForm)
                {
                    shopId = kv.Key;
                    loginForm = kv.Value;
                    break;
                }
                if (shopId > 0)
                {
                    _dicManualLoginForm.Remove(shopId);
                }
                // ManualLogin attached the shop entity to the form's Tag.
                shop = ((Control)loginForm).Tag as Entity;

                loginForm.TopMost = true;
                DialogResult result = loginForm.ShowDialog();
                // OK counts as success. Any other result asks the user whether they logged in by
                // hand, and Yes also counts as success.
                if (result == DialogResult.OK)
                {
                    loginSuc = true;
                }
                else
                {
                    int sysId = shop.GetInt("sysId");
                    result = XtraMessageBox.Show("您是否已经手动登录了" + SysInfoGetter.GetSysName(sysId) + "网店：" + shop.GetString("username") + "？", "登录提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        loginSuc = true;
                    }
                }

                Exception ex = null;
                if (!loginSuc)
                {
                    ex = new Exception("用户取消登录");
                }
                // Both outcomes go through AfterLogin, which clears the logging entry and queued
                // form and raises the events.
                AfterLogin(shop, loginSuc, ex);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("手动登陆网店时出现异常，" + ex.Message);
                // If the exception came before the shop was read there is nothing to report.
                // Otherwise a success already decided is reported without an error, and a failure
                // carries the exception.
                if (shop != null)
                {
                    if (loginSuc)
                    {
                        AfterLogin(shop, loginSuc, null);
                    }
                    else
                    {
                        AfterLogin(shop, loginSuc, ex);
                    }
                }
            }
        }

        /// <summary>
        /// 获取特定的网店登录状态
        /// </summary>
        /// <param name="sys_shop"></param>
        /// <returns></returns>
        internal static ShopLoginStateEnum GetLoginState(Entity sys_shop)
        {
            // The logged-in check looks up the system id and then compares the shop id. If another
            // shop of the same system is logged in, this shop gets InLoging or NotLogin.
            int sysId = sys_shop.GetInt("sysId");
            int shopId = sys_shop.GetInt("id");

            LoginShopInfo shopInfo = null;
            if (_dirLoginedShop.ContainsKey(sysId))
            {
                shopInfo = _dirLoginedShop[sysId];
                if (shopInfo.ShopId == shopId)
                {
                    return ShopLoginStateEnum.HasLogin;
                }
            }
            if (_dirLogingShop.ContainsKey(shopId))
            {
                shopInfo = _dirLogingShop[shopId];
                if (shopInfo.ShopId == shopId)
                {
                    return ShopLoginStateEnum.InLoging;
                }
            }

            return ShopLoginStateEnum.NotLogin;
        }

        private static void timer1_Tick(object sender, EventArgs e)
        {
            // The flag guards against re-entry: a modal dialog keeps pumping messages, so ticks
            // still arrive while a form is open.
            if (_inManualLogin || _dicManualLoginForm.Count <= 0)
            {
                return;
            }

            _inManualLogin = true;
            try
            {
                try
                {
                    ShowLoginFormSafe();
                }
                catch (Exception ex)
                {
                    ExceptionLog.WriteLog("处理手动登陆网店时出现异常，" + ex.Message);
                }
            }
            finally
            {
                // The flag is reset in finally so that an exception cannot leave manual logins
                // blocked.
                _inManualLogin = false;
            }
        }
        /// <summary>
        /// 获取某个网店登录状态
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns></returns>
        public static ShopLoginStateEnum GetShopLoginStateByShopId(int shopId)
        {
            // GetShopById throws for an unknown id, so this method throws instead of returning
            // NotLogin.
            Entity shop = ShopGetter.GetShopById(shopId);
            int sysId = shop.GetInt("sysId");

            LoginShopInfo shopInfo = null;
            if (_dirLoginedShop.ContainsKey(sysId))
            {
                shopInfo = _dirLoginedShop[sysId];
                if (shopInfo.ShopId == shopId)
                {
                    return ShopLoginStateEnum.HasLogin;
                }
            }
            // Unlike GetLoginState, the presence of the key alone gives InLoging.
            if (_dirLogingShop.ContainsKey(shopId))
            {
                return ShopLoginStateEnum.InLoging;
            }

            return ShopLoginStateEnum.NotLogin;
        }
        /// <summary>
        /// 找到此系统的登陆地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        internal static IList<string> GetLoginUrlsFromLoginUrl(int shopId)
        {
            // Loads the system row for the shop's system id and splits its loginUrl column.
            Entity shop = ShopGetter.GetShopById(shopId);
            int sysId = shop.GetInt("sysId");

            Entity sysInfo = new Entity("sys_sysInfo");
            sysInfo = sysInfo.FindByKey(sysId);
            string loginUrls = sysInfo.GetString("loginUrl");

            return SysLogin.GetLoginUrlsFromLoginUrl(loginUrls);
        }
        internal static IList<string> GetLoginUrlsFromLoginUrl(string loginUrl)
        {
            string[] loginUrlArray = null;
            if (loginUrl != null)
            {
                // Splitting on ';' keeps empty pieces, so "a;b;" gives "a", "b" and "", and null
                // gives an empty list.
                loginUrlArray = loginUrl.Split(';');
            }
            IList<string> urls = new List<string>();
            if (loginUrlArray != null)
            {
                for (int i = 0; i < loginUrlArray.Length; i++)
                {
                    urls.Add(loginUrlArray[i]);
                }
            }

            return urls;
        }
        /// <summary>
        /// 获取登录成功后导航的目的地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        internal static IList<string> GetAimUrlsFromSucLoginUrl(int shopId)
        {
            Entity shop = ShopGetter.GetShopById(shopId);
            int sysId = shop.GetInt("sysId");

            Entity sysInfo = new Entity("sys_sysInfo");
            sysInfo = sysInfo.FindByKey(sysId);
            string sucLoginUrls = sysInfo.GetString("sucLoginUrl");

            return SysLogin.GetAimUrlsFromSucLoginUrl(sucLoginUrls);
        }

        internal static IList<string> GetAimUrlsFromSucLoginUrl(string sucLoginUrl)
        {
            string[] sucLoginUrls = null;
            if (sucLoginUrl != null)
            {
                // This is the same splitting as for login URLs: null gives an empty list, and
                // empty pieces from adjacent or trailing ';' are kept.
                sucLoginUrls = sucLoginUrl.Split(';');
            }
            IList<string> urls = new List<string>();
            if (sucLoginUrls != null)
            {
                for (int i = 0; i < sucLoginUrls.Length; i++)
                {
                    urls.Add(sucLoginUrls[i]);
                }
            }

            return urls;
        }

        private static MyWebBrowser BuildBrowser()
        {
            // Every login attempt and every logged-in entry gets its own new browser from here.
            MyWebBrowser wb = new MyWebBrowser();
            //设置相应属性，使之符合登陆需求
            wb.ScrollBarsEnabled = true;
            wb.Silent = true;
            wb.AlertConfirm = false;

            return wb;
        }

        private static void RemoveLoginedInfo(int sysId)
        {
            if (_dirLoginedShop.ContainsKey(sysId))
            {
                // The entry's reference is cleared before the browser goes to the disposer, so the
                // entry no longer points at it.
                MyWebBrowser wb = _dirLoginedShop[sysId].LoginWB;
                if (wb != null)
                {
                    _dirLoginedShop[sysId].LoginWB = null;
                    WebBrowserDisposer.AddWebBrowserNeedDispose(wb);
                }
                _dirLoginedShop.Remove(sysId);
            }
        }
        private static void RemoveLogingInfo(int shopId)
        {
            if (_dirLogingShop.ContainsKey(shopId))
            {
                MyWebBrowser wb = _dirLogingShop[shopId].LoginWB;
                if (wb != null)
                {
                    _dirLogingShop[shopId].LoginWB = null;
                    WebBrowserDisposer.AddWebBrowserNeedDispose(wb);
                }
                _dirLogingShop.Remove(shopId);
            }
            // Any queued manual form for the shop is dropped too, so a finished login is not
            // followed by a stale form.
            if (_dicManualLoginForm.ContainsKey(shopId))
            {
                _dicManualLoginForm.Remove(shopId);
            }
        }

        /// <summary>
        /// Returns InLoging when an attempt is already running or has just started, and NotLogin
        /// when starting fails. The final result arrives later through the LoginFinish event.
        /// </summary>
        public static ShopLoginStateEnum Login(int shopId, IList<string> manualLoginUrls, IList<string> aimUrls, BaseOperater loginOperater, bool showLoginFormWhenAutoLoginFail)
        {
            Entity shop = ShopGetter.GetShopById(shopId);
            if (shop == null)
            {
                shop = new Entity("sys_shop");
                shop["id"] = shopId;
                AfterLogin(shop, false, new Exception("网店" + shopId + "不存在"));
                return ShopLoginStateEnum.NotLogin;
            }
            int sysId = shop.GetInt("sysId");
            try
            {
                if (_dirLogingShop.ContainsKey(shopId))
                {
                    return ShopLoginStateEnum.InLoging;
                }

                LoginShopInfo shopInfo = null;
                // An existing logged-in entry for this same shop is dropped before logging in
                // again, so state reads InLoging during the attempt. A logged-in entry for another
                // shop of the system stays until a success replaces it.
                if (_dirLoginedShop.ContainsKey(sysId))
                {
                    shopInfo = _dirLoginedShop[sysId];
                    if (shopInfo.ShopId == shopId)
                    {
                        SysLogin.RemoveLoginedInfo(sysId);
                    }
                }

                shopInfo = new LoginShopInfo(shopId);
                shopInfo.LoginWB = BuildBrowser();
                // The shop is registered before the engine starts, so another Login call for it
                // meanwhile returns InLoging.
                _dirLogingShop[shopId] = shopInfo;

                if (LoginProgessChanged != null)
                {
                    string msg = "开始登录" + SysInfoGetter.GetSysName(sysId) + "平台网店：" + shop.GetString("name");
                    LoginProgessChanged(null, new LoginProgessChangedEventArgs(shopId, msg));
                }

                LoginEngine loginEngine = new LoginEngine(shopId, ContentTypeEnum.LoginSys, manualLoginUrls, aimUrls, loginOperater, showLoginFormWhenAutoLoginFail);
                // The handler is attached before Login so that a finish raised during the call is
                // not missed; loginEngine_LoginFinish detaches it again.
                loginEngine.LoginFinish += new LoginFinishEventHandler(loginEngine_LoginFinish);
                loginEngine.Login(shopInfo.LoginWB);

                return ShopLoginStateEnum.InLoging;
            }
            catch (Exception ex)
            {
                string msg = "登录" + SysInfoGetter.GetSysName(sysId) + "网店时出现意外错误";
                ExceptionLog.WriteLog(ex, msg);
                // AfterLogin clears the logging entry registered above and reports the failure.
                AfterLogin(shop, false, new Exception(msg));
                return ShopLoginStateEnum.NotLogin;
            }
        }

        private static void loginEngine_LoginFinish(object sender, LoginFinishEventArgs e)
        {
            if (sender is LoginEngine)
            {
                LoginEngine orderEngine = sender as LoginEngine;
                // Removing with a new delegate instance works because delegate removal compares
                // the target and the method, not the instance.
                orderEngine.LoginFinish -= new LoginFinishEventHandler(loginEngine_LoginFinish);
            }

            int shopId = e.ShopId;
            Entity shop = ShopGetter.GetShopById(shopId);
            // Example: LoginSuc false with ShowLoginFormWhenAutoLoginFail true queues a manual
            // form showing the engine's exception message, or a generic message when there is
            // none. LoginSuc false without the flag reports failure, and success reports success.
            if (!e.LoginSuc && e.ShowLoginFormWhenAutoLoginFail)
            {//是否允许手动登录
                string exMsg = "登录时出现未知错误";
                if (e.Ex != null)
                {
                    exMsg = e.Ex.Message;
                }
                // The shop stays in the logging dictionary while its form is queued, and it leaves
                // only when the form's result reaches AfterLogin.
                ManualLogin(e.WB, shop, e.ManualLoginUrls, e.AimUrls, exMsg);
            }
            else if (!e.LoginSuc && !e.ShowLoginFormWhenAutoLoginFail)
            {
                AfterLogin(shop, false, e.Ex);
            }
            else
            {
                AfterLogin(shop, true, null);
            }
        }

        private static void ManualLogin(MyWebBrowser wb, Entity sys_shop, IList<string> manualLoginUrls, IList<string> aimUrls, string loginErrMsg)
        {
            int shopId = sys_shop.GetInt("id");
            int sysId = sys_shop.GetInt("sysId");
            try
            {
                string msg = "请登录您的" + SysInfoGetter.GetSysName(sysId) + "网店“" + sys_shop.GetString("username") + "”。登录成功后本窗口会自动关闭，如果没有关闭，请手工关闭";

                // An empty URL list throws here, and the catch below reports it as a failed login.
                string url = manualLoginUrls[0];
                // When there are several URLs, system id 1 with a username containing ':' after
                // its first character selects the last URL instead of the first.
                if (manualLoginUrls.Count > 1 && sysId == 1)
                {//判断淘宝的情况，如果是淘宝，则只允许用户手工登录到alisoft解析后的第二个地址
                    string userName = sys_shop.GetString("username");
                    if (userName != null && userName.IndexOf(":") > 0)
                    {//淘宝分销账户
                        url = manualLoginUrls[manualLoginUrls.Count - 1];
                    }
                }

                // Only a browser that has moved past about:blank is handed to the form.
                if (wb != null && wb.LocationUrl == "about:blank")
                {
                    wb = null;
                }
                CusWebBrowserForm loginForm = new CusWebBrowserForm(wb, url, msg, true, aimUrls);
                ((Control)loginForm).Tag = sys_shop;
                // The form is queued by shop id, so a later failure for the same shop overwrites
                // an earlier queued form; the timer tick shows it.
                _dicManualLoginForm[shopId] = loginForm;
            }
            catch (Exception ex)
            {
                string msg = "登录" + SysInfoGetter.GetSysName(sysId) + "网店时出现异常";
                ExceptionLog.WriteLog(ex, msg);
                AfterLogin(sys_shop, false, new Exception(msg, ex));
            }
        }

        /// <summary>
        /// The shared ending of every attempt. On success a fresh browser, with frames, images,
        /// scripts, sounds, video and ActiveX downloads turned off, becomes the system's logged-in
        /// entry. In every case the logging entry and any queued form are removed and the events
        /// are raised.
        /// </summary>
        private static void AfterLogin(Entity shop, bool loginSuc, Exception ex)
        {
            int shopId = shop.GetInt("id");
            int sysId = shop.GetInt("sysId");
            if (loginSuc)
            {
                MyWebBrowser wb = BuildBrowser();
                wb.DownloadFrames = false;
                wb.DownloadImages = false;
                wb.DownloadScripts = false;
                wb.DownloadSounds = false;
                wb.DownloadVideo = false;
                wb.DownloadActiveX = false;
                LoginShopInfo shopInfo = new LoginShopInfo(shopId);
                shopInfo.LoginWB = wb;
                // Removing first hands the old entry's browser to the disposer before the new
                // entry takes its key.
                RemoveLoginedInfo(sysId);
                _dirLoginedShop[sysId] = shopInfo;
            }
            RemoveLogingInfo(shopId);

            if (LoginProgessChanged != null)
            {
                string msg = "登录" + SysInfoGetter.GetSysName(sysId) + "平台网店“" + shop.GetString("name") + "”";
                if (loginSuc)
                {
                    msg += "成功";
                }
                else
                {
                    msg += "失败";
                    // A failure message gets the exception's message appended when one is given.
                    if (ex != null)
                    {
                        msg += ("," + ex.Message);
                    }
                }
                LoginProgessChanged(null, new LoginProgessChangedEventArgs(shopId, msg));
            }

            if (LoginFinish != null)
            {
                // The sender and the remaining constructor arguments are null or false; only the
                // shop id, success flag and exception are filled in.
                LoginFinish(null, new LoginFinishEventArgs(null, shopId, loginSuc, ex, null, null, false));
            }
        }

        /// <summary>
        /// 获取登录失败消息
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string GetLoginFailMsg(LoginFinishEventArgs e)
        {
            string msg = null;
            // A null argument gives a generic message. Otherwise the message names the system and
            // shop, and includes the exception message when there is one.
            if (e != null)
            {
                Entity shop = ShopGetter.GetShopById(e.ShopId);
                if (shop == null)
                {
                    msg = "网店不存在或已被删除";
                }
                else
                {
                    int sysId = shop.GetInt("sysId");
                    if (e.Ex == null)
                    {
                        msg = SysInfoGetter.GetSysName(sysId) + "网店“" + shop.GetString("name") + "”未登录或登录失败，请重试";
                    }
                    else
                    {
                        msg = "登录" + SysInfoGetter.GetSysName(sysId) + "网店“" + shop.GetString("name") + "”失败，" + e.Ex.Message;
                    }
                }
            }
            else
            {
                msg = "网店未登录或登录失败，请重试";
            }
            return msg;
        }
    }
}
