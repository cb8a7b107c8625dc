using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 工具展示视图层接口
  /// </summary>
  internal interface IViewToolView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IViewToolPresenter Presenter{get;set;}
    /// <summary>
    /// 显示工具视图
    /// </summary>
    /// <param name="tool"></param>
    /// <param name="sorts"></param>
    /// <param name="prdAskList"></param>
    void ShowTool(ToolViewEntity tool, string sorts, IList<ProductAskViewEntity> prdAskList);
  }
}
