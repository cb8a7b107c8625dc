using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 登陆视图层接口
  /// </summary>
  internal interface ILoginView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    ILoginPresenter Presenter{get;set;}
    /// <summary>
    /// 视图层对象
    /// </summary>
    LoginViewEntity ViewEntity { get; set; }
    /// <summary>
    /// 显示视图层
    /// </summary>
    /// <returns></returns>
    bool ShowViewUseDialog();
    /// <summary>
    /// 初始化视图层对象
    /// </summary>
    void InitialView();
    /// <summary>
    /// 登录成功
    /// </summary>
    void LoginSuc();
    /// <summary>
    /// 登录失败
    /// </summary>
    void LoginFail();
  }
}
