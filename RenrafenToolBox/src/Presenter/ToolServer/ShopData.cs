/*
 * Implements the tool-side shop data interface by combining a shop data service with UI
 * presenters. Plain lookups and refreshes of shops, sorts, shipping, picture categories, size
 * mappings, brands and Pdd sorts are forwarded to the IShopDataService given to the constructor.
 * Actions that involve the user, such as editing or adding a shop and picking shop sorts, go to
 * presenters fetched from ObjectGetter. Two helpers turn the service's shop list into BeanWithImg
 * entries that pair each shop's name and id with a system image, and one method filters shops by
 * system id.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class ShopData : Tool.IShopData
    {
        #region 私有字段
        /// <summary>
        /// Set once in the constructor and used by every data member, so a null service makes those
        /// members throw NullReferenceException.
        /// </summary>
        private IShopDataService _shopDataService = null;
        /// <summary>
        /// Stays null until SelectShopSortsPresenter is first read.
        /// </summary>
        private ISelectShopSortsPresenter _selectShopSortsPresenter = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 初始化一个新的实例。
        /// </summary>
        public ShopData(IShopDataService shopDataService)
        {
            _shopDataService = shopDataService;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Lazy lookup: the first read fetches the presenter from ObjectGetter and stores it, and
        /// later reads reuse that instance for the lifetime of this object. The other presenters in
        /// this class are fetched again on every call.
        /// </summary>
        private ISelectShopSortsPresenter SelectShopSortsPresenter
        {
            get
            {
                if (_selectShopSortsPresenter == null)
                {
                    _selectShopSortsPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<ISelectShopSortsPresenter>();
                }
                return _selectShopSortsPresenter;
            }
        }
        #endregion

        #region IShopData 成员
        /// <summary>
        /// The reason is first shown in a modal XtraMessageBox. Only after the user closes it is
        /// the shop opened through the shop-settings presenter, so the editing view appears after
        /// the explanation.
        /// </summary>
        public void EditShop(int shopId, string editReason)
        {
            XtraMessageBox.Show(editReason, "网店配置错误");
            IShopSetPresenter shopSetPresenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            shopSetPresenter.OnViewShop(shopId);
        }

        public bool AddNewShop()
        {
            IShopSetPresenter shopSetPresenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            return shopSetPresenter.AddNewShop();
        }

        /// <summary>
        /// defaultShopIds is passed through to the cached presenter, and the id list it returns is
        /// handed back unchanged.
        /// </summary>
        public IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds)
        {
            return SelectShopSortsPresenter.SelectShopSorts(shopId, defaultShopIds);
        }

        public IList<DbEntity.Sys_shop> GetShops()
        {
            return _shopDataService.GetShops();
        }

        public DbEntity.Sys_shop GetCurrentShop()
        {
            return _shopDataService.GetCurrentShop();
        }

        public DbEntity.Sys_user GetLastLoginUser()
        {
            return _shopDataService.GetLastLoginUser();
        }

        public DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _shopDataService.GetShopById(shopId);
        }

        public IList<DbEntity.Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            return _shopDataService.GetShopSortsByShopId(shopId);
        }

        public IList<DbEntity.Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            return _shopDataService.GetShopSortsByParentId(shopId, parentSortId);
        }

        public DbEntity.Sys_shopSort GetShopSortById(int shopSortId)
        {
            return _shopDataService.GetShopSortById(shopSortId);
        }

        public IList<DbEntity.Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            return _shopDataService.GetShopShipsByShopId(shopId);
        }

        public DbEntity.Sys_shopShip GetShopShipById(int shopShipId)
        {
            return _shopDataService.GetShopShipById(shopShipId);
        }

        public DbEntity.Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return _shopDataService.GetPictureCategory(pictureCategoryId);
        }

        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            return _shopDataService.GetPictureCategoryList(shopId);
        }
        /// <summary>
        /// Lists every shop from the service, unfiltered and in service order. Each becomes a
        /// BeanWithImg holding the shop name, the shop id as a string, and the image
        /// Tool.ToolServer.GetSysImg returns for the shop's system id and tmall flag. An empty shop
        /// list yields an empty result.
        /// </summary>
        public IList<BeanWithImg> GetShopBeanImgs()
        {
            IList<BeanWithImg> retList = new List<BeanWithImg>();
            IList<Sys_shop> shopList = _shopDataService.GetShops();
            BeanWithImg tmpBeanWithImg = null;
            Image tmpImage = null;
            bool istmall;
            for (int i = 0; i < shopList.Count; i++)
            {
                
                // Any nonzero Istmall, such as 1 or 2, counts as a tmall shop; only 0 counts as
                // not.
                istmall = shopList[i].Istmall == 0 ? false : true;
                tmpImage = Tool.ToolServer.GetSysImg(shopList[i].Sysid,istmall);
                tmpBeanWithImg = new BeanWithImg(shopList[i].Name, shopList[i].Id.ToString(), tmpImage);
                retList.Add(tmpBeanWithImg);
            }
            return retList;
        }

        public bool AddNewShopBySys(int[] sysIds)
        {
            IShopSetPresenter shopSetPresenter = ObjectGetter.GetPresenter<IShopSetPresenter>();
            return shopSetPresenter.AddNewShopBySys(sysIds);
        }

        /// <summary>
        /// Returns the service's list unfiltered when sysIds is null or empty or there are no
        /// shops. Otherwise it removes each shop whose Sysid is not in sysIds from that same list
        /// object and returns the list.
        /// </summary>
        public IList<Sys_shop> GetShopsBySys(int[] sysIds)
        {
            IList<Sys_shop> shopList = _shopDataService.GetShops();
            if (sysIds == null || sysIds.Length < 1 || shopList.Count < 1)
            {
                return shopList;
            }
            // Used as a set: assigning through the indexer lets duplicate ids in sysIds overwrite
            // each other, where Add would throw.
            Dictionary<int, int> dicIncludeSys = new Dictionary<int, int>();
            
            for (int i = 0; i < sysIds.Length; i++)
            {
                dicIncludeSys[sysIds[i]] = sysIds[i];
            }

            for (int i = 0; i < shopList.Count; i++)
            {
                if (!dicIncludeSys.ContainsKey(shopList[i].Sysid))
                {
                    // Remove drops the first list element equal to this shop, and i-- makes the
                    // next pass re-check index i, which now holds the following shop. For example,
                    // with sysIds {1, 3} and shop Sysids [1, 2, 2, 3], index 1 is removed twice in
                    // a row and the result is [1, 3].
                    shopList.Remove(shopList[i]);
                    i--;
                }
            }
            return shopList;
        }

        /// <summary>
        /// Does the same filtering but builds image entries, and it leaves the service's list
        /// untouched by skipping unwanted shops instead of removing them. A null or empty sysIds
        /// leaves the set empty, which the loop treats as including every shop, the same output as
        /// GetShopBeanImgs.
        /// </summary>
        public IList<BeanWithImg> GetShopBeanImgsBySys(int[] sysIds)
        {
            Dictionary<int, int> dicIncludeSys = new Dictionary<int, int>();
            if (sysIds != null && sysIds.Length > 0)
            {
                for (int i = 0; i < sysIds.Length; i++)
                {
                    dicIncludeSys[sysIds[i]] = sysIds[i];
                }
            }
            IList<BeanWithImg> retList = new List<BeanWithImg>();
            IList<Sys_shop> shopList = _shopDataService.GetShops();
            BeanWithImg tmpBeanWithImg = null;
            Image tmpImage = null;
            for (int i = 0; i < shopList.Count; i++)
            {
                // An empty set means no filter. Otherwise only shops whose Sysid was listed get an
                // entry; for example, sysIds {2} keeps only the shops with Sysid 2.
                if (dicIncludeSys.Count > 0 && !dicIncludeSys.ContainsKey(shopList[i].Sysid))
                {
                    continue;
                }
                bool istmall = shopList[i].Istmall == 0 ? false : true;
                tmpImage = Tool.ToolServer.GetSysImg(shopList[i].Sysid,istmall);
                tmpBeanWithImg = new BeanWithImg(shopList[i].Name, shopList[i].Id.ToString(), tmpImage);
                retList.Add(tmpBeanWithImg);
            }
            return retList;
        }

        public IList<Cp_Brand> GetBrandList(int shopId)
        {
            return _shopDataService.GetBrandList(shopId);
        }

        public IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId)
        {
            return _shopDataService.GetAfterSaleShipList(shopId);
        }

        public void RefreshShopBaseData(int shopId)
        {
            _shopDataService.RefreshShopBaseData(shopId);
        }

        public void RefreshSizeMapping(int shopId)
        {
            _shopDataService.RefreshSizeMapping(shopId);
        }
        public void RefreshShopShip(int shopId)
        {
            _shopDataService.RefreshShopShip(shopId);
        }

        public void RefreshShopSort(int shopId)
        {
            _shopDataService.RefreshShopSort(shopId);
        }

        public void RefreshPictureCategory(int shopId)
        {
            _shopDataService.RefreshPictureCategory(shopId);
        }

        /// <summary>
        /// The bool from the service is returned as is; this layer adds no retry or message.
        /// </summary>
        public bool RefreshTaobaoSession(int shopId)
        {
            return _shopDataService.RefreshTaobaoSession(shopId);
        }

        public IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId)
        {
            return _shopDataService.GetSizeMappingTemplateList(shopId);
        }

        public Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id)
        {
            return _shopDataService.GetSizeMappingTemplateById(id);
        }

        public Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId,int templateId)
        {
            return _shopDataService.GetSizeMappingTemplateByShopIdAndTempId(shopId, templateId);
        }
        public void AddNewLog(Sys_sysLog sysSysLog)
        {
            _shopDataService.AddNewLog(sysSysLog);
        }
        #endregion


        /// <summary>
        /// The Pdd sort members sit outside the IShopData region but are still public, and like the
        /// members above they forward straight to _shopDataService.
        /// </summary>
        public IList<Pdd_sort> GetPddSortsByShopId(int shopId)
        {
            return _shopDataService.GetPddSortsByShopId(shopId);
        }

        public IList<Pdd_sort> GetPddSortsByParentKey(int shopId, int parentSortId)
        {
            return _shopDataService.GetPddSortsByParentKey(shopId, parentSortId);
        }

        public IList<Pdd_sort> GetPddSortsByShopIdAndLevel(int shopId, int level)
        {
            return _shopDataService.GetPddSortsByShopIdAndLevel(shopId, level);
        }

        public Pdd_sort GetPddSortById(int shopSortId)
        {
            return _shopDataService.GetPddSortById(shopSortId);
        }

        /// <summary>
        /// Refresh and delete report success only through the service's bool; nothing is cached
        /// here that would need clearing.
        /// </summary>
        public bool RefreshPddSort(int shopid)
        {
            return _shopDataService.RefreshPddSort(shopid);
        }

        public bool DelPddSortByShopId(int shopid)
        {
            return _shopDataService.DelPddSortByShopId(shopid);
        }
    }
}
