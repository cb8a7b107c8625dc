/*
 * Service contract for shop settings: lists all supported systems or only the given system ids,
 * lists the shops, and deletes a shop by id.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {
  internal interface IShopSetService : IServiceBase {
    IList<BeanWithImg> GetSysList();

    IList<BeanWithImg> GetSysListBySys(int[] sysIds);

    IList<ShopViewEntity> GetShops();

    void DelShop(int shopId);
  }
}
