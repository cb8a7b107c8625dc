using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 皮肤视图层接口
  /// </summary>
  internal interface ISkinView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    ISkinPresenter Presenter{get;set;}
    /// <summary>
    /// 显示视图层
    /// </summary>
    /// <param name="dicSkin"></param>
    void ShowUseDialog(Dictionary<string, SkinViewEntity> dicSkin);
  }
}
