using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 退出应用程序试图层接口
  /// </summary>
  internal interface IExitAppView : IViewBase{
    /// <summary>
    /// 显示视图
    /// </summary>
    /// <param name="viewEntity"></param>
    /// <returns></returns>
    ExitAppViewEntity ShowUseDialog(ExitAppViewEntity viewEntity);
  }
}
