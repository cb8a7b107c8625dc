/*
 * Declares the shop data-access contract on top of IDaoBase. It covers reading and saving shop
 * records, the current shop and the last login user, shop and user category trees, shipping and
 * after-sale shipping settings, brands, picture categories, book sales catalogs, size mapping
 * templates, Pdd categories and system log entries. Most lookups are scoped by shopId, while a few
 * take a record's own id. The bulk Save methods take a list together with the shopId it belongs
 * to.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    /// <summary>
    /// No access modifier is given, so the interface is internal and only code in the same assembly
    /// can implement or call it.
    /// </summary>
    interface IShopDataDao : IDaoBase
    {
        /// <summary>
        /// 取得店铺列表
        /// 注意：该方法只会取未删除的店铺
        /// 搜索界面暂不显示已清空的第三方系统类型
        /// 后续修改:获取已清空的第三方系统类型，用于删除时查询
        /// </summary>
        /// <returns></returns>
        IList<Sys_shop> GetShopsBySysId(int sysId);
        /// <summary>
        /// 取得店铺列表,包括删除的店铺
        /// 该方法，会取已清除型系统下的店铺列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_shop> GetShopsBySysIdContainsDel(int sysId);

         /// <summary>
        /// 取得店铺列表
        /// 注意：该方法只会取未删除的店铺
        /// </summary>
        /// <returns></returns>
        IList<Sys_shop> GetShops();

        /// <summary>
        /// 取得店铺列表,包括删除的店铺
        /// 该方法，会取已清除型系统下的店铺列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_shop> GetShopsContainsDel();

        /// <summary>
        /// 插入或更新店铺
        /// </summary>
        /// <param name="shop"></param>
        void InsertOrUpdateShop(Sys_shop shop);

        /// <summary>
        /// 根据ID，取店铺数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        Sys_shop GetShopById(int shopId);

        /// <summary>
        /// 获取当前店铺信息
        /// </summary>
        /// <returns></returns>
        Sys_shop GetCurrentShop();

        /// <summary>
        /// 获取最后登录的用户
        /// </summary>
        /// <returns></returns>
        Sys_user GetLastLoginUser();

        /// <summary>
        /// 根据ID，取店铺类目数据
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// 根据父类Id，取店铺类目列表
        /// 
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="parentSortId"></param>
        /// <returns></returns>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        /// <summary>
        /// 保存用户类目
        /// </summary>
        /// <param name="userSortList"></param>
        void SaveUserSortToSysSort(IList<User_sort> userSortList);

        /// <summary>
        /// Looks up one shop category by its own id with no shopId scope, unlike
        /// GetShopSortsByShopId.
        /// </summary>
        Sys_shopSort GetShopSortById(int shopSortId);

        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        IList<Cp_Brand> GetBrandList(int shopId);

        IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId);

        /// <summary>
        /// Fetches one shipping setting by its own id rather than by shop.
        /// </summary>
        Sys_shopShip GetShopShipById(int shopShipId);

        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        void SavePictureCategory(IList<Sys_pictureCategory> listPicDirectory, int shopId);

        void SaveBrand(IList<Cp_Brand> listBrand, int shopId);

        void SaveBookSalescatalog(IList<Sn_bookSalescatalog> listBookSalescatalog, int shopId);

        void UpdateShopInfo(Sys_shop shop);

        void SaveSizeMappingTemplate(IList<Sys_sizeMappingTemplate> listSizeMappingTemplate, int shopId);

        void SaveShopAfterSaleShip(IList<Sys_ShopAfterSaleShip> listShopAfterSaleShip, int shopId);

        void SaveShopShip(IList<Sys_shopShip> listShopShip, int shopId);

        void SaveShopSort(IList<Sys_shopSort> listShopSort, int shopId);

        void SaveUserSort(IList<User_sort> listUserShop, int shopId);

        IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId);

        Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id);

        /// <summary>
        /// Selects a template by shop plus template id, whereas GetSizeMappingTemplateById takes a
        /// single id only.
        /// </summary>
        Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId);

        void AddNewLog(Sys_sysLog sysSysLog);

        IList<Pdd_sort> GetPddSortsByShopId(int shopId);

        IList<Pdd_sort> GetPddSortsByParentKey(int shopId, int parentSortId);

        Pdd_sort GetPddSortById(int shopSortId);

        /// <summary>
        /// Removes the Pdd categories of a shop and reports the outcome as a bool.
        /// </summary>
        bool DelPddSortByShopId(int shopid);

        /// <summary>
        /// Filters a shop's Pdd categories by a level number, as an alternative to the parent-based
        /// walk of GetPddSortsByParentKey.
        /// </summary>
        IList<Pdd_sort> GetPddSortsByShopIdAndLevel(int shopId, int level);

        /// <summary>
        /// Two SavePddSorts overloads exist: this one takes and returns a list, and the next takes
        /// and returns a single Pdd_sort.
        /// </summary>
        IList<Pdd_sort> SavePddSorts(IList<Pdd_sort> pddSortList);

        Pdd_sort SavePddSorts(Pdd_sort pddSort);

    }
}
