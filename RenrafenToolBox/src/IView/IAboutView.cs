using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 关于试图层接口
  /// </summary>
  internal interface IAboutView : IViewBase {
    /// <summary>
    /// 显示视图
    /// </summary>
    /// <param name="version"></param>
    /// <param name="sitUrl"></param>
    void ShowUseDialog(string version, string sitUrl);
  }
}
