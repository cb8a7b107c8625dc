/*
 * Offers a form-based login that returns a bool, a login command and a website action.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 登录表示接口
    /// </summary>
    interface ILoginPresenter : IPresenterBase
    {
        bool LoginUseForm();
        void OnLogin();
        void OnWebSite();
    }
}
