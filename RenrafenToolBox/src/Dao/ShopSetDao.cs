using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;
using user.Analysis.SDK;
using user.Analysis.SDK.Response;
using Renrafen.ToolBox.Business.ViewEntity;

namespace Renrafen.ToolBox.Dao
{
    class ShopSetDao:BaseDao,IShopSetDao
    {
        /// <summary>
        /// 获取所有店铺
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetShops()
        {
            string condition = "isDelete=0";
            return Session.GetEntityListByWhere<Sys_shop>(condition);
        }

        /// <summary>
        /// 删除店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        public void DeleteShop(int shopId)
        {
            Sys_shop shop = new Sys_shop();
            shop.Isdelete = 1;
            shop.Modifydate = DateTime.Now;
            shop.Id = shopId;
            Session.UpdateByKey<Sys_shop>(shop);
        }

        /// <summary>
        /// 根据系统Id和账号，获取店铺（包括已删除）
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="acount">账号</param>
        /// <returns>店铺</returns>
        public Sys_shop GetShopBySysIdAndAcountContainsDel(int sysId, string acount)
        {
            string condition = "sysId={0} and username={1}";
            object[] paras = new object[] { sysId, acount };
            return Session.GetFristEntityByWhere<Sys_shop>(condition, paras);
        }

        /// <summary>
        /// 根据系统Id和账号，获取店铺
        /// </summary>
        /// <param name="sysId">系统Id</param>
        /// <param name="acount">账号</param>
        /// <returns>店铺</returns>
        public Sys_shop GetShopBySysIdAndAcount(int sysId, string acount)
        {
            string condition = "isDelete=0 and sysId={0} and username={1}";
            object[] paras = new object[] { sysId, acount };
            return Session.GetFristEntityByWhere<Sys_shop>(condition,paras);
        }

        /// <summary>
        ///根据名称获取店铺
        /// </summary>
        /// <param name="shopName"></param>
        /// <returns></returns>
        public Sys_shop GetShopByName(string shopName)
        {
            string condition = "isDelete=0 and name={0}";
            object[] paras = new object[] { shopName };
            return Session.GetFristEntityByWhere<Sys_shop>(condition,paras);
        }

        /// <summary>
        /// 根据Id获取店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns>店铺</returns>
        public Sys_shop GetShopById(int shopId)
        {
            return Session.GetEntityByKey<Sys_shop>(shopId,true);
        }

       /// <summary>
        /// 添加或者更新店铺
        /// </summary>
        /// <param name="shop">店铺</param>
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            if (shop == null)
            {
                return;
            }
            Session.InsertOrUpdateByKey<Sys_shop>(shop);

            //同步到服务器
            ShopGatherResponse resp = null;
            user.Analysis.SDK.ApiClient.UploadShop(Business.ViewEntity.GatherBaseInfo.AdminName, Business.ViewEntity.GatherBaseInfo.AdminPwd,
                Business.ViewEntity.GatherBaseInfo.LoginId, shop.Username, shop.Credit.ToString(), shop.Name,
                "",GetShopType(shop), shop.Sysid.ToString(), GetWebName(shop), true, out resp);
        }

        //获取网店名称
        private string GetWebName(Sys_shop shop)
        {
            if (shop.Sysid == 1)
            {
                if (shop.Istmall == 1)
                {
                    return "天猫";
                }
                else
                {
                    return "淘宝";
                }
            }
            else if (shop.Sysid == 2)
            {
                if (shop.Istmall == 1)
                {
                    return "QQ网购";
                }
                else
                {
                    return "拍拍";
                }
            }
            else if (shop.Sysid == 7)
            {
                return "阿里巴巴";
            }
            else if (shop.Sysid == 9)
            {
                return "京东";
            }
            else if (shop.Sysid == 10)
            {
                return "1号店";
            }
            else if (shop.Sysid == 11)
            {
                return "天猫供应商";
            }
            return "未区分";
        }

        private string GetShopType(Sys_shop shop)
        {
            if (shop.Sysid == 1)
            {
                if (shop.Istmall == 1)
                {
                    return "天猫店";
                }
                else
                {
                    return "淘宝店";
                }
            }
            else if (shop.Sysid == 2)
            {
                if (shop.Istmall == 1)
                {
                    return "QQ网购店";
                }
                else
                {
                    return "拍拍店";
                }
            }
            else if (shop.Sysid == 7)
            {
                return "阿里巴巴店";
            }
            else if (shop.Sysid == 9)
            {
                return "京东店";
            }
            else if (shop.Sysid == 10)
            {
                return "1号店";
            }
            else if (shop.Sysid == 11)
            {
                return "天猫供应商店";
            }
            return "未区分";
        }
    }
}
