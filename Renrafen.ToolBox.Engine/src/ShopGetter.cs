/*
 * Looks up shop records and builds in-memory placeholder shops. GetShopById first scans the shops
 * made by CreateShopBySysId, then loads the row from the sys_shop table, and throws when neither
 * has it. CreateShopBySysId returns a stored row for the system and account when the database has
 * one. Otherwise it keeps at most one in-memory shop per system id, reusing it for the same
 * account and re-keying it for a different account.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    class ShopGetter
    {
        /// <summary>
        /// Keyed by system id, not shop id, which is why GetShopById scans the values instead of
        /// indexing.
        /// </summary>
        private static Dictionary<int, Entity> _shopDic = new Dictionary<int, Entity>();
        private static Random _rand = new Random();

        /// <summary>
        /// 根据网店ID获取网店
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public static Entity GetShopById(int shopId)
        {
            foreach (KeyValuePair<int, Entity> kv in _shopDic)
            {
                if (kv.Value.GetInt("id") == shopId)
                {
                    return kv.Value;
                }
            }

            Entity shop = new Entity("sys_shop");
            shop = shop.FindByKey(shopId);
            // A missing row throws instead of returning null, so callers get either an entity or
            // an exception.
            if (shop == null)
            {
                throw new Exception("不存在ID为" + shopId + "的网店");
            }

            return shop;
        }
        /// <summary>
        /// 根据系统ID和登录帐号创建网店
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="shopAcount"></param>
        /// <returns></returns>
        public static Entity CreateShopBySysId(int sysId, string shopAcount)
        {
            Entity shop;

            //查看数据库中是否有相关信息，以保证对于此系统和账户只有一个相应的网店
            Entity searchShop = new Entity("sys_shop");
            // Stored rows take precedence: when the database has this system and account, the
            // in-memory entry is not consulted.
            shop = searchShop.GetFirstByWhere("sysid={0} and Username={1}", sysId, shopAcount);
            if (shop != null)
            {
                return shop;
            }

            if (_shopDic.ContainsKey(sysId))
            {
                // The account comparison ignores case, so "Shop" and "shop" reuse the same entity.
                if (string.Compare(_shopDic[sysId].GetString("Username"), shopAcount, true) == 0)
                {
                    return _shopDic[sysId];
                }
                else
                {
                    // One shared generator gives each in-memory shop its own random ID.
                    _shopDic[sysId]["id"] = _rand.Next(200000);
                    _shopDic[sysId]["Username"] = shopAcount;
                    return _shopDic[sysId];
                }
            }

            
            // Same shared generator as above, so new shops get differing IDs.
            int id = _rand.Next(200000);

            // The new entity is only cached in _shopDic, not saved, and it starts with Autologin
            // true and isdelete 0.
            shop = new Entity("sys_shop");
            shop["id"] = id;
            shop["sysId"] = sysId;
            shop["Username"] = shopAcount;
            shop["Autologin"] = true;
            shop["isdelete"] = 0;
            shop["Modifydate"] = DateTime.Now;
            shop["Crtdate"] = DateTime.Now;
            _shopDic[sysId] = shop;

            return shop;
        }
    }
}
