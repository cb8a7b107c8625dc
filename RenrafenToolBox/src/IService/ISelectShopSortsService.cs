using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 选择店铺分类服务层接口
  /// </summary>
  internal interface ISelectShopSortsService : IServiceBase {
    /// <summary>
    /// 获取店铺分类绑定对象
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<ShopSortViewEntity> GetShopSortViewEntitys(int shopId);

    /// <summary>
    /// 刷新并且获取店铺分类绑定对象
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<ShopSortViewEntity> RefreshAndGetShopSortViewEntitys(int shopId);
  }
}
