using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 设置试图层接口
  /// </summary>
  internal interface ISetView : IViewBase {
    /// <summary>
    /// 显示视图
    /// </summary>
    /// <param name="setViewEntity"></param>
    void ShowUseDialog(SetViewEntity setViewEntity);
    /// <summary>
    /// 表示层代理类
    /// </summary>
    ISetPresenter Presenter{get;set;}
  }
}
