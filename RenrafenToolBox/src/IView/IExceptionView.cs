using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 错误提示视图层接口
  /// </summary>
  internal interface IExceptionView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IExceptionPresenter Presenter{get;set;}
    /// <summary>
    /// 显示错误视图
    /// </summary>
    /// <param name="ex"></param>
    void ShowUseDialog(Exception ex);
  }
}
