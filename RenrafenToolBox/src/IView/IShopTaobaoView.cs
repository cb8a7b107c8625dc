using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 添加替换店铺试图层接口
  /// </summary>
  internal interface IShopTaobaoView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IShopTaobaoPresenter Presenter{get;set;}
    /// <summary>
    /// 保存成功
    /// </summary>
    void OnSaveSuc();
    /// <summary>
    /// 保存失败
    /// </summary>
    void OnSaveFail(ShopViewEntity viewEntity);
    /// <summary>
    /// 显示添加店铺视图层
    /// </summary>
    /// <returns></returns>
    bool ShowViewForAddShop();
    /// <summary>
    /// 显示编辑店铺视图层
    /// </summary>
    /// <returns></returns>
    bool ShowViewForEditShop(ShopViewEntity viewEntity);
  }
}
