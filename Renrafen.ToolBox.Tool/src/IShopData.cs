using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using System.Collections;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 店铺相关业务流接口
    /// </summary>
    public interface IShopData
    {
        /// <summary>
        /// 添加新店铺
        /// </summary>
        bool AddNewShop();

        /// <summary>
        /// 添加新店铺
        /// </summary>
        bool AddNewShopBySys(int[] sysIds);

        /// <summary>
        /// 修改店铺
        /// </summary>
        void EditShop(int shopId, string editReason);

        /// <summary>
        /// 获取所有账户列表
        /// </summary>
        IList<Sys_shop> GetShops();

        /// <summary>
        /// 获得当前店铺对象
        /// </summary>
        Sys_shop GetCurrentShop();

        /// <summary>
        /// 获得对应的登陆用户
        /// </summary>
        Sys_user GetLastLoginUser();

        /// <summary>
        ///  获取账户列表--通过系统
        /// </summary>
        IList<Sys_shop> GetShopsBySys(int[] sysIds);

        /// <summary>
        /// 获得账户列表的BeanWithImg
        /// </summary>
        IList<BeanWithImg> GetShopBeanImgs();

        /// <summary>
        /// 通过系统Id数组获取对应账户列表
        /// </summary>
        IList<BeanWithImg> GetShopBeanImgsBySys(int[] sysIds);

        /// <summary>
        /// 通过店铺Id获得店铺对象
        /// </summary>
        Sys_shop GetShopById(int shopId);

        /// <summary>
        /// 刷新对应店铺的session seed session等信息
        /// </summary>
        bool RefreshTaobaoSession(int shopId);

        /// <summary>
        /// 获得对应店铺的店铺类目
        /// </summary>
        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// 获得对应店铺的店铺类目下一级
        /// </summary>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        /// <summary>
        /// 根据shopSortId获得对应的类目信息
        /// </summary>
        Sys_shopSort GetShopSortById(int shopSortId);

        /// <summary>
        /// 获得库存同步尺码组配置列表
        /// </summary>
        IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId);

        /// <summary>
        /// 根据模板ID获取尺码组互斥关系说明模板
        /// </summary>
        Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id);

        /// <summary>
        /// 通过店铺Id和模板Id获得模板对象--供两个同步使用
        /// </summary>
        Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId);

        /// <summary>
        /// 选择店铺类目
        /// </summary>
        IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds);

        /// <summary>
        /// 获得对应店铺的运费模板列表
        /// </summary>
        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        /// <summary>
        /// 根据运费模板Id获得运费模板
        /// </summary>
        Sys_shopShip GetShopShipById(int shopShipId);

        /// <summary>
        /// 获得对应的图片空间信息
        /// </summary>
        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        /// <summary>
        /// 获得指定店铺的图片空间集合
        /// </summary>
        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        /// <summary>
        /// 获取指定店铺的品牌列表
        /// </summary>
        IList<Cp_Brand> GetBrandList(int shopId);

        /// <summary>
        /// 获取指定店铺的售后运费模板信息
        /// </summary>
        IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId);

        /// <summary>
        /// 刷新店铺的基础信息--尺码库，类目，运费模板，图片空间，品牌
        /// </summary>
        void RefreshShopBaseData(int shopId);

        /// <summary>
        /// 刷新完善的尺码规则
        /// </summary>
        void RefreshSizeMapping(int shopId);

        /// <summary>
        /// 刷新完善的运费模板
        /// </summary>
        void RefreshShopShip(int shopId);

        /// <summary>
        /// 刷新完善的店铺类目信息
        /// </summary>
        void RefreshShopSort(int shopId);

        /// <summary>
        /// 刷新图片空间信息
        /// </summary>
        void RefreshPictureCategory(int shopId);

        /// <summary>
        /// 插入一条日志信息
        /// </summary>
        /// <param name="sysSysLog"></param>
        void AddNewLog(Sys_sysLog sysSysLog);


        /// <summary>
        /// 获得对应店铺的店铺类目
        /// </summary>
        IList<Pdd_sort> GetPddSortsByShopId(int shopId);

        /// <summary>
        /// 获得对应店铺的店铺类目
        /// </summary>
        IList<Pdd_sort> GetPddSortsByShopIdAndLevel(int shopId,int level);

        /// <summary>
        /// 获得对应店铺的店铺类目下一级
        /// </summary>
        IList<Pdd_sort> GetPddSortsByParentKey(int shopId, int parentSortId);

        /// <summary>
        /// 根据shopSortId获得对应的类目信息
        /// </summary>
        Pdd_sort GetPddSortById(int shopSortId);

         /// <summary>
        /// 刷新完善的店铺类目信息
        /// </summary>
        bool RefreshPddSort(int shopid);

         /// <summary>
        /// 删除对应店铺的类目信息
        /// </summary>
        bool DelPddSortByShopId(int shopid);
    }
}
