using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 选择产品分类视图层接口
  /// </summary>
  internal interface ISelectPrdSortView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    ISelectPrdSortPresenter Presenter{get;set;}
    /// <summary>
    /// 显示访问
    /// </summary>
    /// <param name="sysId"></param>
    /// <returns></returns>
    int ShowUseDialog(int sysId);

    /// <summary>
    /// 加入ShopService
    /// </summary>
    /// <param name="sysId"></param>
    /// <returns></returns>
    int ShowUseDialogNew(int sysId, int shopId);
  }
}
