using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 选择店铺分类视图层接口
  /// </summary>
  internal interface ISelectShopSortsView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    ISelectShopSortsPresenter Presenter{get;set;}
    /// <summary>
    /// 初始化并显示店铺分类绑定对象
    /// </summary>
    /// <param name="listShopSort"></param>
    /// <returns></returns>
    IList<int> InitialAndShowViewUseDialog(int shopId, IList<ShopSortViewEntity> listShopSort, IList<int> defaultShopIds);

    /// <summary>
    /// 刷新店铺分类列表
    /// </summary>
    /// <param name="listShopSort"></param>
    void DisplayRefreshedSort(IList<ShopSortViewEntity> listShopSort);
  }
}
