/*
 * Works out which order page URL to show for a shop, which plan version a feature needs, and
 * whether the current shops' users are on a remote whitelist. GetOrderUrl looks up one shop by id
 * and picks a configured URL by its Sysid. When it has no shop to go on, it falls back to
 * GetDefaultOrderUrl, which scans every shop the ToolServer shop data returns. For Sysid 7 shops,
 * isNewUrl chooses between two configured URLs. NeedOrderHighVer compares the number from
 * GetFunNeedVerNum against each shop's order deadline and version.
 */
using System;
using System.Net;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IService;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Text;

namespace Renrafen.ToolBox.Service
{
    class ChargeService : IChargeService, IServiceBase
    {
        /// <summary>
        /// Returns a URL string for the given shop. An id of zero or below, or an id with no shop
        /// record, falls back to the default URL chosen from all shops.
        /// </summary>
        public string GetOrderUrl(int shopId)
        {
            if (shopId <= 0)
            {
                return GetDefaultOrderUrl();
            }

            Sys_shop shop = Tool.ToolServer.ShopData.GetShopById(shopId);

            if (shop == null)
            {
                return GetDefaultOrderUrl();
            }

            // Sysid 1 and 11 share the same configured key, which is also the key
            // GetDefaultOrderUrl prefers first.
            if (shop.Sysid == 1 || shop.Sysid == 11)
            {
                return AppConfig.GetConfig("AppConfig", "Url", "orderTB");

            }
            else if (shop.Sysid == 7)
            {
                #region 
                string value2 = string.Empty;

                // Which config key is read depends on isNewUrl, and each key has its own
                // hard-coded fallback URL.
                if (this.isNewUrl(shop) == true)
                {
                    value2 = AppConfig.GetConfig("AppConfig", "Alibaba", "newOrderUrl");
                    // An empty setting, or one that still contains the checked host string, is
                    // treated as not configured, so the built-in URL is used instead.
                    if (string.IsNullOrEmpty(value2) || value2.IndexOf("www.vendor.example") >= 0)
                    {
                        value2 = "http://pc.1688.com/product/detail.htm?productCode=613LUTB3GuPceKjbBpnSX97ewGGoebjwtIrLlOwpnxE%3D&productType=GROUP";
                    }
                }
                else
                {
                    value2 = AppConfig.GetConfig("AppConfig", "Alibaba", "orderUrl");
                    if (string.IsNullOrEmpty(value2) || value2.IndexOf("www.vendor.example") >= 0)
                    {
                        value2 = "http://pc.1688.com/product/detail.htm?productCode=cukxfJaWsbDLibcIrJM6yvwdOSDE9pBkPoeqbSjoArY%3D&productType=GROUP";
                    }
                }
                

                return value2;


                #endregion
            }

            // Any other Sysid also falls back to the default URL.
            return GetDefaultOrderUrl();
        }

        /// <summary>
        /// Gives true when the shop's Appkey equals the cached new app key. Otherwise it gives true
        /// only when OrderDeadLine is set and already past. A null shop gives false.
        /// </summary>
        private bool isNewUrl(Sys_shop shop)
        {
            bool isNewUrl = false;

            if (shop == null)
            {
                isNewUrl = false;
                return isNewUrl;
            }
            else
            {
                //判断用户是授权还是密码登录
                if (shop.Appkey == Cache.AlibabaAppInfo.NewAliAppKey)
                {
                    isNewUrl = true;
                }
                else
                {
                    // The MinValue check keeps an unset deadline from counting as expired. For
                    // example, a deadline of yesterday gives true, while DateTime.MinValue gives
                    // false.
                    if (shop.OrderDeadLine < System.DateTime.Now && shop.OrderDeadLine > System.DateTime.MinValue)
                    {
                        isNewUrl = true;
                    }
                    else
                    {
                        isNewUrl = false;
                    }
                }
            }
            return isNewUrl;
        }

        /// <summary>
        /// Logs in with the shop's stored account and returns the response Sequence. It returns an
        /// empty string when the user name or password is missing, when the response is null or not
        /// OK, or when any exception is thrown (the exception is logged).
        /// </summary>
        private string GetSsSecId(Sys_shop shop)
        {
            if (shop == null || string.IsNullOrEmpty(shop.Sszgusername) || string.IsNullOrEmpty(shop.Password))
            {
                return string.Empty;
            }
            try
            {
                string url = AppConfig.GetConfig("AppConfig", "Domain", "Login");

                LoginRequest request = new LoginRequest(url);
                request.UserName = shop.Sszgusername;
                // The stored password is first decrypted with RijndaelCrypt, and the plain text is
                // then MD5-hashed before it is sent.
                request.Password = MD5Crypt.Encrypt(RijndaelCrypt.DecryptTo(shop.Password));

                LoginResponse response = request.GetResponse();
                if (response == null)
                {
                    return string.Empty;
                }
                if (!response.IsOk)
                {
                    return string.Empty;
                }

                return response.Sequence;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true when the user must order a higher version for funCode. needVerName receives
        /// the name set by GetFunNeedVerNum, which overwrites the value assigned on the line before
        /// the call.
        /// </summary>
        public bool NeedOrderHighVer(string funCode, out string needVerName)
        {
            bool needOrder = true;
            needVerName = "标准版";
            int funNeedVerNum = GetFunNeedVerNum(funCode, out needVerName);

            IList<Sys_shop> shops = Tool.ToolServer.ShopData.GetShops();
            if (shops != null && shops.Count >= 0)
            {
                Sys_shop shop = null;
                for (int i = 0; i < shops.Count; i++)
                {
                    shop = shops[i];
                    // A shop clears the need only if all three hold: the feature needs version 2
                    // or above, the shop's deadline is still in the future, and its OrderVerNum
                    // reaches the needed number. For example, needed 2, shop version 3 and a
                    // deadline of tomorrow clears it.
                    if (funNeedVerNum >= 2 && NowTime < shop.OrderDeadLine && shop.OrderVerNum >= funNeedVerNum)
                    {
                        needOrder = false;
                        break;
                    }
                }
            }
            // Features needing version 1 or less never require an order. GetFunNeedVerNum returns
            // 1 on every path, so this branch always sets needOrder to false.
            if (funNeedVerNum <= 1 && needOrder == true)
            {
                needOrder = false;
            }

            return needOrder;
        }

        /// <summary>
        /// Sends the comma-joined user names of all shops to the remote handler and parses the
        /// UTF-8 response body as a boolean. Having no shops, or any download or parse exception
        /// (which is logged), gives false.
        /// </summary>
        public bool InWhiteList()
        {
            try
            {
                string userName = string.Empty;

                #region 获取所有店铺的登录用户名
                IList<Sys_shop> shoplist = Tool.ToolServer.ShopData.GetShops();

                if (shoplist == null || shoplist.Count <= 0)
                {
                    return false;
                }

                for (int i = 0; i < shoplist.Count; i++)
                {
                    // The first name starts the list and each later name is prefixed by a comma,
                    // so names a, b and c become a,b,c.
                    if (i == 0)
                    {
                        userName = shoplist[i].Username;
                    }
                    else
                    {
                        userName = userName + "," + shoplist[i].Username;
                    }
                }
                #endregion

                #region
                WebClient wc = new WebClient();
                string pwd = "WHITELIST_PASSWORD_PLACEHOLDER";
                string serUrl = "http://whitelist.vendor.example/kfadmin";
                byte[] myBytes = wc.DownloadData(serUrl + "/User/Hanlder/IsWhiteListUser.ashx?renrafenPassword=" + pwd + "&userName=" + userName);
                return DataConvert.ToBoolean(Encoding.UTF8.GetString(myBytes));
                #endregion
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(ex);
                return false;
            }

        }

        #region private
        /// <summary>
        /// Picks one order URL from all shops with a fixed precedence: any Sysid 1 or 11 shop wins,
        /// then Sysid 2, then Sysid 5. With none of these, the orderTB URL is returned. For
        /// example, shops with Sysid 5 and 2 give the orderPP URL, because the flags are tested
        /// after the loop in that order.
        /// </summary>
        private string GetDefaultOrderUrl()
        {
            string urlTB = AppConfig.GetConfig("AppConfig", "Url", "orderTB");
            bool hasTaoBaoOrder = false;
            bool hasPaiPaiOrder = false;
            bool hasAmazonOrder = false;

            IList<Sys_shop> shops = Tool.ToolServer.ShopData.GetShops();
            for (int i = 0; i < shops.Count; i++)
            {
                if (shops[i].Sysid == 1 || shops[i].Sysid == 11)
                {
                    hasTaoBaoOrder = true;
                }
                else if (shops[i].Sysid == 2)
                {
                    hasPaiPaiOrder = true;
                }
                else if (shops[i].Sysid == 5)
                {
                    hasAmazonOrder = true;
                }
            }
            if (hasTaoBaoOrder)
            {
                return urlTB;
            }
            if (hasPaiPaiOrder)
            {
                return AppConfig.GetConfig("AppConfig", "Url", "orderPP");
            }
            if (hasAmazonOrder)
            {
                return AppConfig.GetConfig("AppConfig", "Url", "orderAmazon");
            }

            return urlTB;
        }
        /// <summary>
        /// Sets needVerName to the basic version name and returns 1 on every path, whether funCode
        /// is null, empty, blank after trimming or any other value.
        /// </summary>
        private int GetFunNeedVerNum(string funCode, out string needVerName)
        {
            needVerName = "基础版";

            if (string.IsNullOrEmpty(funCode))
            {
                return 1;
            }

            funCode = funCode.ToUpper().Trim();

            if (string.IsNullOrEmpty(funCode))
            {
                return 1;
            }

            return 1;
        }

        /// <summary>
        /// Current local time, read afresh on each access.
        /// </summary>
        private DateTime NowTime
        {
            get { return DateTime.Now; }
        }
        #endregion
    }
}
