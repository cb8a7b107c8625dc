using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 起始页服务层接口
  /// </summary>
  internal interface IStartPageService : IServiceBase {
    /// <summary>
    /// 获取其他工具视图层列表
    /// </summary>
    /// <returns></returns>
    IList<ToolViewEntity> GetOtherTools();
    /// <summary>
    /// 获取店铺视图层对象列表
    /// </summary>
    /// <returns></returns>
    IList<ShopViewEntity> GetShops();
    /// <summary>
    /// 获取所有与ERP系统关联的提示视图对象
    /// </summary>
    /// <returns></returns>
    IList<ToolTipViewEntity> GetToolTips();
    /// <summary>
    /// 获取所有与支持的系统
    /// </summary>
    /// <returns></returns>
    IList<BeanWithImg> GetSysList();
    /// <summary>
    /// 根据系统标识获取兼容格式
    /// </summary>
    /// <param name="sysIds"></param>
    /// <returns></returns>
    IList<BeanWithImg> GetSysListBySys(int[] sysIds);
    /// <summary>
    /// 删除店铺
    /// </summary>
    /// <param name="shopId"></param>
    void DelShop(int shopId);
    /// <summary>
    /// 获取店铺SysService类型
    /// </summary>
    /// <param name="sysId"></param>
    /// <returns></returns>
    ShopServiceTypeEnum GetShopServiceType(int sysId);
    /// <summary>
    /// 检查店铺状态
    /// </summary>
    /// <param name="shop"></param>
    /// <param name="sysId"></param>
    void CheckShopState(IList<ShopViewEntity> shop, int sysId);
    /// <summary>
    /// 检查完成事件
    /// </summary>
    event CheckFinished CheckFinished;
  }
}
