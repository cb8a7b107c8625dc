/*
 * Serves shop account and platform data through an injected IShopSetDao and the shared ToolServer
 * data holders. Shop records from the DAO are mapped to ShopViewEntity objects, with stored
 * credentials decrypted and a platform icon and display name attached. Platform lists come from
 * ToolServer.SysData, narrowed by optional requested ids and then by a fixed set of platform ids.
 * Deleting a shop removes its record and then the group entries tied to that shop id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service
{
    class ShopSetService:IShopSetService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor; every shop read and delete in this class goes through it.
        /// </summary>
        IShopSetDao _dao = null;
        public ShopSetService(IShopSetDao dao)
        {
            _dao = dao;
        }

        #region IShopSetService 成员
        /// <summary>
        /// 删除指定shopId相关的店铺信息
        /// </summary>
        /// <param name="shopId"></param>
        public void DelShop(int shopId)
        {
            // Non-positive ids and ids with no stored shop are ignored silently, so deleting an
            // unknown shop or deleting the same shop twice does nothing.
            if (shopId <= 0)
            {
                return;
            }
            Sys_shop shop = _dao.GetShopById(shopId);
            if (null == shop)
            {
                return;
            }
            // The shop record is deleted first, then the group entries keyed by the same id
            // through ToolServer.ShopData.
            _dao.DeleteShop(shopId);
            //删除相关的拼多多分组
            ToolBox.Tool.ToolServer.ShopData.DelPddSortByShopId(shopId);
        }

        /// <summary>
        /// 获取所有平台Id、平台名称、平台图标集合
        /// </summary>
        /// <returns>所有平台Id、平台名称、平台图标集合</returns>
        public IList<BeanWithImg> GetSysListBySys(int[] sysIds)
        {
            IList<Sys_sysInfo> sysList = Tool.ToolServer.SysData.GetSysInfos();
            IList<BeanWithImg> actualSys = new List<BeanWithImg>();
            // Missing platform data yields an empty list, never null.
            if (null == sysList || sysList.Count <= 0)
            {
                return actualSys;
            }
            // A null or empty sysIds means no filtering; otherwise platforms whose Id is not in it
            // are removed from sysList in place.
            if (sysIds != null && sysIds.Length > 0)
            {
                for (int i = 0; i < sysList.Count; i++)
                {
                    bool flag = false;
                    for (int j = 0; j < sysIds.Length; j++)
                    {
                        if (sysList[i].Id == sysIds[j])
                        {
                            flag = true;
                            break;
                        }
                    }
                    if (!flag)
                    {
                        sysList.Remove(sysList[i]);
                        // Stepping back after Remove revisits index i, which now holds the next
                        // element. Without it, the element following each removed one would be
                        // skipped.
                        i--;
                    }
                }
            }
            BeanWithImg bean = null;
            for (int i = 0; i < sysList.Count; i++)
            {
                // Only platforms whose Id is in this fixed set become beans. Ids requested in
                // sysIds but outside the set are still dropped, e.g. sysIds {1, 3} yields at most
                // platform 1.
                if (sysList[i].Id == 1 ||
                    sysList[i].Id == 2 ||
                    sysList[i].Id == 5 ||
                    sysList[i].Id == 7 ||
                    sysList[i].Id == 9 ||
                    sysList[i].Id == 11 ||
                    sysList[i].Id == 10 ||
                    sysList[i].Id == 12 ||
                    sysList[i].Id == 15 ||
                    sysList[i].Id == 18 ||
                    sysList[i].Id == 21 ||
                    sysList[i].Id == 22)
                {
                    bean = new BeanWithImg();
                    bean.Name = sysList[i].Name;
                    // Value carries the platform id as a string, e.g. "12".
                    bean.Value = sysList[i].Id.ToString();
                    bean.Img = Tool.ToolServer.GetSysImg(sysList[i].Id);
                    actualSys.Add(bean);
                }
            }
            return actualSys;
        }

        /// <summary>
        /// 获取所有平台Id、平台名称、平台图标集合
        /// </summary>
        /// <returns>所有平台Id、平台名称、平台图标集合</returns>
        public IList<BeanWithImg> GetSysList()
        {
            // A null filter keeps every platform from SysData, leaving only the fixed id set to
            // narrow the result.
            return this.GetSysListBySys(null);
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <returns></returns>
        public IList<ShopViewEntity> GetShops()
        {
            return GetShopsInternal();
        }

        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <returns></returns>
        IList<ShopViewEntity> GetShopsInternal()
        {
            // One view entity per stored shop, in the order the DAO returns them.
            IList<ShopViewEntity> rlist = new List<ShopViewEntity>();
            ShopViewEntity vShop = null;
            IList<Sys_shop> shops = _dao.GetShops();
            for (int i = 0; i < shops.Count; i++)
            {
                vShop = new ShopViewEntity();
                vShop.Acount = shops[i].Username;
                vShop.AppKey = shops[i].Appkey;
                vShop.AppSecret = shops[i].Appsecret;
                vShop.AwsSecret = shops[i].Awssecret;
                // App and AWS secrets are decrypted only for Sysid 5; other platforms pass them
                // through as stored.
                if (shops[i].Sysid == 5)
                {
                    if (!string.IsNullOrEmpty(vShop.AppSecret))
                    {
                        vShop.AppSecret = RijndaelCrypt.DecryptTo(vShop.AppSecret);
                    }
                    if (!string.IsNullOrEmpty(vShop.AwsSecret))
                    {
                        vShop.AwsSecret = RijndaelCrypt.DecryptTo(vShop.AwsSecret);
                    }
                }
                // The auth code and password are decrypted for every platform when non-empty; null
                // or empty values are copied unchanged.
                vShop.AuthCode = shops[i].Authcode;
                if (!string.IsNullOrEmpty(vShop.AuthCode))
                {
                    vShop.AuthCode = RijndaelCrypt.DecryptTo(vShop.AuthCode);
                }
                vShop.Remark = shops[i].Remark;
                vShop.SysId = shops[i].Sysid;
                vShop.ShopId = shops[i].Id;
                vShop.ShopName = shops[i].Name;
                vShop.SsUserName = shops[i].Sszgusername;
                vShop.SsPwd = shops[i].Password;
                if (!string.IsNullOrEmpty(vShop.SsPwd))
                {
                    vShop.SsPwd = RijndaelCrypt.DecryptTo(vShop.SsPwd);
                }
                
                // Any non-zero Istmall counts as a mall shop, and the flag selects both the icon
                // and the display name.
                bool isMall = shops[i].Istmall == 0 ? false : true;
                vShop.SysImg = Tool.ToolServer.GetSysImg(shops[i].Sysid, isMall);
                vShop.SysName = GetSysName(shops[i].Sysid, isMall);
                // State text starts empty for every shop.
                vShop.StateInfo = "";
                rlist.Add(vShop);
            }

            return rlist;
        }

        /// <summary>
        /// An unknown sysId gives a fixed unknown-platform label. Ids 1 and 2 get one of two fixed
        /// names chosen by isMall, and every other id uses the stored platform name.
        /// </summary>
        private string GetSysName(int sysId, bool isMall)
        {
            Sys_sysInfo sysInfo = Tool.ToolServer.SysData.GetSysInfoById(sysId);
            if (null == sysInfo)
            {
                return "未知平台";
            }
            // This branch is reached only after the lookup above found a record, so ids 1 and 2
            // still need an entry in SysData.
            if (sysId == 1)
            {
                if (isMall)
                {
                    return "天猫";
                }
                return "淘宝";
            }
            if (sysId == 2)
            {
                if (isMall)
                {
                    return "QQ网购";
                }
                return "拍拍";
            }
            return sysInfo.Name;
        }

        #endregion
    }
}
