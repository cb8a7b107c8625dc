/*
 * Drives the login flow. It builds the login view lazily, fills its entity from the last user and
 * shows the view as a dialog only when no user is logged in. It runs the service login under a
 * progress bar and tells the view whether it succeeded or failed.
 */
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Business.IView;
using Renrafen.CommonUtil;
using Autofac;

namespace Renrafen.ToolBox.Presenter
{
    class LoginPresenter : IPresenter.ILoginPresenter, Common.IPresenterBase
    {
        private ILoginService _loginService = null;//登录服务
        private ILoginView _loginView = null;//登录视图
        public LoginPresenter(ILoginService loginService)
        {
            _loginService = loginService;
        }

        /// <summary>
        /// Built once on first access and wired back to this presenter, so later calls share the
        /// same view and entity.
        /// </summary>
        private ILoginView LoginView
        {
            get
            {
                if (_loginView == null)
                {
                    _loginView = Common.ObjectGetter.GetViewByName<ILoginView>(LoginViewEnum.COMMON_LOGIN_VIEW.ToString());
                    _loginView.ViewEntity = Common.ObjectGetter.Container.Resolve<ViewEntity.LoginViewEntity>();
                    _loginView.Presenter = this;
                }
                return _loginView;
            }
        }

        public bool LoginUseForm()
        {
            _loginService.InitialViewEntityUseLastUser(LoginView.ViewEntity);
            LoginView.InitialView();
            if (string.IsNullOrEmpty(Common.CurrentLoginUser.UserName))//没有登录用户时才用界面登录
                return LoginView.ShowViewUseDialog();
            // A user name is already set, so it reports success without showing the dialog.
            return true;
        }

        public void OnLogin()
        {
            // The callback's object result is converted to bool to pick the success or failure
            // path.
            object result = Common.ExcuteUseProgessBar.Excute("登录",Login);
            if (DataConvert.ToBoolean(result))
            {
                LoginView.LoginSuc();
            }
            else
            {
                LoginView.LoginFail();
            }
        }

        /// <summary>
        /// Adapts Login to the progress-bar callback shape and ignores its arguments.
        /// </summary>
        private object Login(params object[] parms)
        {
            return Login();
        }

        private bool Login()
        {
            // Credentials come from the same view entity that LoginUseForm filled.
            return _loginService.Login(LoginView.ViewEntity);
        }

        public void OnWebSite()
        {
            string webSiteUrl = _loginService.GetWebSiteUrl();
            UrlUtil.OpenUrlUseDefaultBrowser(webSiteUrl);
        }
    }
}
