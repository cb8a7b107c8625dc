/*
 * Runs login and logout for one shop as an upload whose data is the shop entity, reusing the
 * step-and-operate machinery of UploaderEngine, and reports the outcome through LoginFinish or
 * LogoutFinish. The constructor fixes the content type, the target URLs and the manual-login URLs.
 * Login and Logout both go through Upload, and the completion hook turns the engine's exception
 * and result string into a success flag plus an exception. Which event fires depends only on the
 * content type given to the constructor, not on whether Login or Logout was called. The event
 * argument classes carry these results to subscribers, and LoginShopInfo pairs a shop id with a
 * browser.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 负责登录、登出执行功能的类
    /// </summary>
    public class LoginEngine : UploaderEngine
    {
        /// <summary>
        /// 登陆目标网址
        /// </summary>
        private IList<string> aimUrls;
        /// <summary>
        /// 需要手动登录的网址集合(登录信息有误时可以手动登录的网址)
        /// </summary>
        private IList<string> manualLoginUrls;
        /// <summary>
        /// 指示自动登录失败后是否需要打开登录窗体
        /// </summary>
        private bool showLoginFormWhenAutoLoginFail;
        /// <summary>
        /// 登录完成事件
        /// </summary>
        public event LoginFinishEventHandler LoginFinish;
        /// <summary>
        /// 退出系统执行完成事件
        /// </summary>
        public event LogoutFinishEventHandler LogoutFinish;
        /// <summary>
        /// 操作内容类型
        /// </summary>
        private ContentTypeEnum contentType = ContentTypeEnum.LoginSys;

        /// <summary>
        /// The base constructor runs first, so it subscribes to the operater's UploadFinish event
        /// and loads the step tree before any field here is set. The URL lists are kept as the same
        /// instances the caller passed, and are later handed unchanged to LoginFinishEventArgs.
        /// </summary>
        public LoginEngine(int shopId, ContentTypeEnum contentType, IList<string> manualLoginUrlList, IList<string> aimUrls, BaseOperater loginOperater, bool showLoginFormWhenAutoLoginFail)
            : base(loginOperater)
        {
            this.ShopId = shopId;
            this.aimUrls = aimUrls;
            this.manualLoginUrls = manualLoginUrlList;
            this.showLoginFormWhenAutoLoginFail = showLoginFormWhenAutoLoginFail;
            // contentType later decides which event completion raises: LoginFinish for
            // ContentTypeEnum.LoginSys, and LogoutFinish for any other value.
            this.contentType = contentType;
        }

        /// <summary>
        /// 登录
        /// </summary>
        public void Login(MyWebBrowser wb)
        {
            // The operation type is looked up by its code, and Upload takes the offline path.
            // Upload catches its own exceptions and routes them to ExcError, so failures inside it
            // do not reach the caller of Login. Shop is read here to build the entity before
            // Upload reloads Shop by ShopId. ShopId is passed both as the shop id and in the
            // operator id position.
            DataOpeType dataOpeType = DataOpeTypeGetter.GetDataOpeTypeByCode("log_login");
            this.Upload(wb, ShopId, contentType, dataOpeType, Shop.ToEntityCustom(), ShopId);
        }

        /// <summary>
        /// 登出
        /// </summary>
        public void Logout(MyWebBrowser wb)
        {
            // This follows the same path as Login, using the logoff operation code. The stored
            // contentType, not this method, still picks which completion event is raised.
            DataOpeType dataOpeType = DataOpeTypeGetter.GetDataOpeTypeByCode("log_logoff");
            this.Upload(wb, ShopId, contentType, dataOpeType, Shop.ToEntityCustom(), ShopId);
        }


        /// <summary>
        /// This replaces the base completion hook entirely, so the upload-end record that
        /// UploaderEngine's version writes is not written for login or logout. Success means both
        /// the exception and the result string are null; every other case leaves succ false.
        /// </summary>
        protected override void BeforeExcAfterExcFact(Exception ex, string excRs)
        {
            bool succ = false;
            // When excRs equals STOPINFO, the run was stopped by hand, and ex is replaced with a
            // cancel message chosen by content type. Otherwise the pair becomes one exception
            // whose message is excRs and whose inner exception is the original ex. For example,
            // excRs "timeout" with a null ex gives an exception with message "timeout" and no
            // inner exception.
            if (ex == null && excRs == null)
            {
                succ = true;
            }
            else if (excRs == STOPINFO)
            {
                //手动停止程序
                if (this.contentType == ContentTypeEnum.LoginSys)
                    ex = new Exception("用户已取消登录");
                else
                    ex = new Exception("用户已取消注销流程");
            }
            else if (ex != null || excRs != null)
            {
                ex = new Exception(excRs, ex);
            }

            // Handlers are invoked synchronously before this method returns. With no subscriber
            // the result is simply dropped.
            if (this.contentType == ContentTypeEnum.LoginSys)
            {
                LoginFinishEventArgs e = new LoginFinishEventArgs(this.WB, this.ShopId, succ, ex,
                   this.manualLoginUrls, this.aimUrls, this.showLoginFormWhenAutoLoginFail);
                if (this.LoginFinish != null)
                {
                    this.LoginFinish(this, e);
                }
            }
            else
            {
                // Logout arguments carry only the browser, shop, flag and exception, not the URL
                // lists.
                LogoutFinishEventArgs e = new LogoutFinishEventArgs(this.WB, this.ShopId, succ, ex);
                if (this.LogoutFinish != null)
                {
                    this.LogoutFinish(this, e);
                }
            }                
        }
    }

    /// <summary>
    /// 登录完成事件参数
    /// </summary>
    public class LoginFinishEventArgs : EventArgs
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        private int shopId;
        /// <summary>
        /// 登陆是否成功
        /// </summary>
        private bool loginSuc;
        /// <summary>
        /// 指示自动登录失败时是否需要打开登录窗体
        /// </summary>
        private bool showLoginFormWhenAutoLoginFail;

        /// <summary>
        /// The lists and browser are stored as the same instances the engine holds. Any change a
        /// handler makes to ManualLoginUrls or AimUrls is therefore seen through the engine's
        /// fields too.
        /// </summary>
        public LoginFinishEventArgs(MyWebBrowser wb, int shopId, bool loginSuc, Exception ex, IList<string> manualLoginUrls, IList<string> aimUrls, bool showLoginFormWhenAutoLoginFail)
        {
            this.shopId = shopId;
            this.loginSuc = loginSuc;
            Ex = ex;
            WB = wb;
            AimUrls = aimUrls;
            ManualLoginUrls = manualLoginUrls;
            this.showLoginFormWhenAutoLoginFail = showLoginFormWhenAutoLoginFail;
        }
      
        /// <summary>
        /// 将要手动登陆的网址集合
        /// </summary>
        public IList<string> ManualLoginUrls { get; private set; }

        /// <summary>
        /// 错误信息
        /// </summary>
        public Exception Ex { get; private set; }

        /// <summary>
        /// 浏览器
        /// </summary>
        public MyWebBrowser WB { get; private set; }

        /// <summary>
        /// 登陆目标网址集合
        /// </summary>
        public IList<string> AimUrls{get; private set;}

        /// <summary>
        /// 店铺编号
        /// </summary>
        public int ShopId
        {
            get
            {
                return this.shopId;
            }
        }
        /// <summary>
        /// 登录是否成功
        /// </summary>
        public bool LoginSuc
        {
            get
            {
                return this.loginSuc;
            }
        }
        /// <summary>
        /// 指示自动登录失败后是否需要打开登录窗体
        /// </summary>
        public bool ShowLoginFormWhenAutoLoginFail
        {
            get
            {
                return this.showLoginFormWhenAutoLoginFail;
            }
        }
    }

    /// <summary>
    /// 登录进度改变事件将触发的对象
    /// </summary>
    public class LoginProgessChangedEventArgs : EventArgs
    {
        /// <summary>
        /// 登录进度信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="progressInfo"></param>
        public LoginProgessChangedEventArgs(int shopId, string progressInfo)
        {
            this.ShopId = shopId;
            this.ProgressInfo = progressInfo;
        }
        /// <summary>
        /// 进度信息
        /// </summary>
        public string ProgressInfo { get; private set; }
        /// <summary>
        /// 店铺编号
        /// </summary>
        public int ShopId { get; private set; }
    }


    /// <summary>
    /// 退出登录事件参数
    /// </summary>
    public class LogoutFinishEventArgs : EventArgs
    {
        /// <summary>
        /// 浏览器
        /// </summary>
        public MyWebBrowser WB { get; private set; }
        /// <summary>
        /// 店铺id
        /// </summary>
        private int shopId;
        /// <summary>
        /// 退出登录是否成功
        /// </summary>
        private bool logoutSuc;
        /// <summary>
        /// 退出登录失败的原因
        /// </summary>
        private System.Exception ex;

        /// <summary>
        /// All four values are fixed here. The getters below only read them back, with the
        /// exception exposed as LogoutFailExcpetion.
        /// </summary>
        public LogoutFinishEventArgs(MyWebBrowser wb, int shopId, bool logoutSuc, System.Exception ex)
        {
            WB = wb;
            this.shopId = shopId;
            this.logoutSuc = logoutSuc;
            this.ex = ex;
        }

        /// <summary>
        /// 店铺id
        /// </summary>
        public int ShopId
        {
            get
            {
                return this.shopId;
            }
        }

        /// <summary>
        /// 退出登录是否成功
        /// </summary>
        public bool LogoutSuc
        {
            get
            {
                return this.logoutSuc;
            }
        }
        /// <summary>
        /// 退出登录失败的原因
        /// </summary>
        public Exception LogoutFailExcpetion
        {
            get
            {
                return this.ex;
            }
        }

    }


    /// <summary>
    /// Holds a shop id fixed at construction and a browser that callers may set or replace later.
    /// </summary>
    public class LoginShopInfo
    {
        public LoginShopInfo(int shopId)
        {
            ShopId = shopId;
        }
        public int ShopId { get; private set; }
        public MyWebBrowser LoginWB { get; set; }
    }
}
