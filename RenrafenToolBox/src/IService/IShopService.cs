using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 店铺服务层接口
  /// </summary>
  internal interface IShopService : IServiceBase {
    /// <summary>
    /// 新增或者保存店铺配置
    /// </summary>
    /// <param name="shop"></param>
    void InserOrUpdateShop(ShopViewEntity shop);

    /// <summary>
    /// 检查店铺授权
    /// </summary>
    /// <param name="shop"></param>
    /// <returns></returns>
    string CheckShop(ShopViewEntity shop);
  }
}
