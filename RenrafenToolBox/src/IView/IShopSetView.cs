/*
 * View contract for shop settings that holds an IShopSetPresenter and displays a given list of
 * shop view entities.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  internal interface IShopSetView : IViewBase {
    IShopSetPresenter Presenter{get;set;}
    /// <summary>
    /// 显示店铺
    /// </summary>
    /// <param name="listShop"></param>
    void DisplayShops(IList<ShopViewEntity> listShop);
  }
}
