using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService.ToolServer {
  /// <summary>
  /// 店铺数据服务类
  /// </summary>
  interface IShopDataService : IServiceBase {
    /// <summary>
    /// 获取店铺列表
    /// </summary>
    /// <returns></returns>
    IList<Sys_shop> GetShops();
    /// <summary>
    /// 根据标识获取店铺
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    Sys_shop GetShopById(int shopId);
    Sys_user GetLastLoginUser();
    Sys_shop GetCurrentShop();
    #region ShopSort

    /// <summary>
    /// 获取店铺分类
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

    /// <summary>
    /// 根据标识获取店铺类型
    /// </summary>
    /// <param name="shopId"></param>
    /// <param name="parentSortId">当== 0时表示查询根节点</param>
    /// <returns></returns>
    IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

    /// <summary>
    /// 根据标识获取店铺类型
    /// </summary>
    /// <param name="shopSortId"></param>
    /// <returns></returns>
    Sys_shopSort GetShopSortById(int shopSortId);

    #endregion

    #region ShopShipping

    /// <summary>
    /// 获取店铺物流列表
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

    /// <summary>
    /// 根据标识获取店铺物流
    /// </summary>
    /// <param name="shopShipId"></param>
    /// <returns></returns>
    Sys_shopShip GetShopShipById(int shopShipId);

    #endregion

    #region ShopImageSpace

    /// <summary>
    /// 获取指定的空间
    /// </summary>
    /// <param name="pictureCategoryId">空间标识</param>
    /// <returns></returns>
    Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

    /// <summary>
    /// 获取指定的空间列表
    /// </summary>
    /// <param name="shopId">店铺标识</param>
    /// <returns></returns>
    IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

    #endregion

    #region 品牌

    /// <summary>
    /// 获取指品牌列表
    /// </summary>
    /// <param name="shopId">店铺标识</param>
    /// <returns></returns>
    IList<Cp_Brand> GetBrandList(int shopId);

    #endregion

    #region 售后地址

    /// <summary>
    /// 获取售后地址列表
    /// </summary>
    /// <param name="shopId">店铺标识</param>
    /// <returns></returns>
    IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId);

    #endregion

    /// <summary>
    /// 重新加载店铺所有数据--发生在设置界面的删除，修改操作--
    /// </summary>
    /// <param name="shopId"></param>
    void RefreshShopBaseData(int shopId);

    /// <summary>
    /// 更新店铺尺码对应关系
    /// </summary>
    /// <param name="shopId"></param>
    void RefreshSizeMapping(int shopId);

    /// <summary>
    /// 更新店铺物流
    /// </summary>
    /// <param name="shopId"></param>
    void RefreshShopShip(int shopId);

    /// <summary>
    /// 更新店铺自行分类
    /// </summary>
    /// <param name="shopId"></param>
    void RefreshShopSort(int shopId);

    /// <summary>
    /// 更新店铺图片空间
    /// </summary>
    /// <param name="shopId"></param>
    void RefreshPictureCategory(int shopId);

    /// <summary>
    /// 更新淘宝Session
    /// </summary>
    /// <param name="shopId"></param>
    bool RefreshTaobaoSession(int shopId);

    /// <summary>
    /// 获取尺码对应关系模板
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId);

    /// <summary>
    /// 获取指定标识的对应管理
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id);

    /// <summary>
    /// 获取指定标识的对应管理
    /// </summary>
    /// <param name="shopId"></param>
    /// <param name="templateId"></param>
    /// <returns></returns>
    Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId);

    void AddNewLog(Sys_sysLog sysSysLog);

    #region 拼多多官方分类

    /// <summary>
    /// 获取店铺分类
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<Pdd_sort> GetPddSortsByShopId(int shopId);
    /// <summary>
    /// 获取店铺分类 根据层级
    /// </summary>
    /// <param name="shopId"></param>
    /// <returns></returns>
    IList<Pdd_sort> GetPddSortsByShopIdAndLevel(int shopId, int level);
    /// <summary>
    /// 根据标识获取店铺类型
    /// </summary>
    /// <param name="shopId"></param>
    /// <param name="parentSortId">当== 0时表示查询根节点</param>
    /// <returns></returns>
    IList<Pdd_sort> GetPddSortsByParentKey(int shopId, int parentSortId);
    /// <summary>
    /// 根据标识获取店铺类型
    /// </summary>
    /// <param name="shopSortId"></param>
    /// <returns></returns>
    Pdd_sort GetPddSortById(int shopSortId);
    /// <summary>
    /// 更新店拼多多官方分类
    /// </summary>
    /// <param name="shopid"></param>
    bool RefreshPddSort(int shopid);
    /// <summary>
    /// 删除店铺拼多多官方分类
    /// </summary>
    /// <param name="shopid"></param>
    bool DelPddSortByShopId(int shopid);
    #endregion
  }
}
