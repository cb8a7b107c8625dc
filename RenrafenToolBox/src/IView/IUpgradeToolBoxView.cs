using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 升级工具箱视图层接口
  /// </summary>
  internal interface IUpgradeToolBoxView : IViewBase{
    /// <summary>
    /// 显示View
    /// </summary>
    bool ShowUseDialog();
  }
}
