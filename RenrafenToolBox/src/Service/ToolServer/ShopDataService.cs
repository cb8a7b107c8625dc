/*
 * Serves shop base data to the toolbox. Most reads of shops, users, sorts, shipping and after-sale
 * templates, brands, picture categories, size-mapping templates and Pdd sorts forward straight to
 * the injected IShopDataDao. The one real flow is the Pdd sort refresh. RefreshPddSort fetches the
 * top-level categories through the TELBEVEL request types, deletes the shop's stored Pdd sorts and
 * saves the new level-1 rows. DownloadSort then walks each saved node recursively down to level 3,
 * looking up fabric rules for level-2 nodes. Every remote call reloads the shop from the DAO and
 * builds credentials from its Name, decrypted Authcode, Remark as cookie and UserId as mall id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using System.Xml.Linq;
using System.Security.Cryptography;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;

using Renrafen.ToolBox.Common;
using TELBEVEL;
using Newtonsoft.Json;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 网店基础数据处理(系统分类与类目、系统尺码模板、系统宝贝运费模板、系统宝贝图片、拍拍上新)
    /// </summary>
    class ShopDataService : IShopDataService, IServiceBase
    {
        /// <summary>
        /// Single data source for every method; it is set once by the constructor and not
        /// reassigned anywhere else in this class.
        /// </summary>
        private IShopDataDao _shopDataDao = null;

        /// <summary>
        /// The DAO is injected and stored without a null check, so every method depends on the
        /// caller supplying a working instance.
        /// </summary>
        public ShopDataService(IShopDataDao shopDataDao)
        {
            _shopDataDao = shopDataDao;
        }

        /// <summary>
        /// Forwards to the DAO unchanged, as most reads in this class do, so filtering and null
        /// results come from the DAO.
        /// </summary>
        public IList<Sys_shop> GetShops()
        {
            return _shopDataDao.GetShops();
        }

        public Sys_shop GetShopById(int shopId)
        {
            return _shopDataDao.GetShopById(shopId);
        }

        /// <summary>
        /// 获取最后一家登录的网店
        /// </summary>
        /// <returns></returns>
        public Sys_shop GetCurrentShop()
        {
            // The DAO result is used without a null check, so having no current shop throws a
            // NullReferenceException on the next line.
            var shop = _shopDataDao.GetCurrentShop();

            // Unwraps the auth code from the outside in: Rijndael decryption first, then Base64
            // decoding, then Base16 decoding. The result overwrites Authcode on the returned
            // object, so callers get the plain value, unlike GetSort and RuleLimitGet, which only
            // decrypt.
            shop.Authcode = Base16.FromBase16(Base64.FromBase64(RijndaelCrypt.DecryptTo(shop.Authcode)));

            return shop;
        }

        public Sys_user GetLastLoginUser()
        {
            return _shopDataDao.GetLastLoginUser();
        }

        /// <summary>
        /// 根据网店ID加载系统分类
        /// </summary>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            return _shopDataDao.GetShopSortsByShopId(shopId);
        }

        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            return _shopDataDao.GetShopSortsByParentId(shopId, parentSortId);
        }

        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            return _shopDataDao.GetShopSortById(shopSortId);
        }

        /// <summary>
        /// 根据网店加载系统运费模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            return _shopDataDao.GetShopShipsByShopId(shopId);
        }

        /// <summary>
        /// 根据网店ID获取宝贝品牌
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Cp_Brand> GetBrandList(int shopId)
        {
            return _shopDataDao.GetBrandList(shopId);
        }

        /// <summary>
        /// 根据网店ID获取商家售后运费模板
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId)
        {
            return _shopDataDao.GetAfterSaleShipList(shopId);
        }

        /// <summary>
        /// 根据Id获取系统运费模板
        /// </summary>
        /// <param name="shopShipId"></param>
        /// <returns></returns>
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return _shopDataDao.GetShopShipById(shopShipId);
        }

        /// <summary>
        /// 根据Id获取宝贝图片分类
        /// </summary>
        /// <param name="pictureCategoryId"></param>
        /// <returns></returns>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return _shopDataDao.GetPictureCategory(pictureCategoryId);
        }

        /// <summary>
        /// 根据网店ID获取宝贝图片分类
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            return _shopDataDao.GetPictureCategoryList(shopId);
        }

        #region 网店基础数据

        /// <summary>
        /// 刷新网店基础数据
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopBaseData(int shopId)
        {
            try
            {
                var shop = _shopDataDao.GetShopById(shopId);
                if (shop != null)
                {
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新网店基础数据时出现异常", ex);
            }
        }

        public void RefreshSizeMapping(int shopId)
        {
            try
            {
                var shop = _shopDataDao.GetShopById(shopId);
                if (shop != null)
                {
                    // 尺码模版
                    if (shop.Sysid == (int)ShopTypeEnum.Taobao &&
                        DataConvert.ToBoolean(shop.Istmall))
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新尺码模版时出现异常", ex);
            }
        }

        public void RefreshShopShip(int shopId)
        {
            try
            {
                var shop = _shopDataDao.GetShopById(shopId);
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新网店运费模版时出现异常", ex);
            }
        }

        /// <summary>
        /// 更新网店系统分类
        /// </summary>
        /// <param name="shopId"></param>
        public void RefreshShopSort(int shopId)
        {
           
        }

        /// <summary>
        /// 更新图片分类
        /// </summary>
        public void RefreshPictureCategory(int shopId)
        {
          
           
        }

        /// <summary>
        /// 更新网店Session
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public bool RefreshTaobaoSession(int shopId)
        {
            return true;
        }


        #endregion

        /// <summary>
        /// Size-mapping reads are thin pass-throughs keyed by shop, by row id, or by shop plus
        /// template id.
        /// </summary>
        public IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId)
        {
           return _shopDataDao.GetSizeMappingTemplateList(shopId);
        }

        public Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id)
        {
            return _shopDataDao.GetSizeMappingTemplateById(id);
        }

        public Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId)
        {
            return _shopDataDao.GetSizeMappingTemplateByShopIdAndTempId(shopId, templateId);
        }

        /// <summary>
        /// Persists whatever log entity it receives, with no defaults filled in here.
        /// </summary>
        public void AddNewLog(Sys_sysLog sysSysLog)
        {
            _shopDataDao.AddNewLog(sysSysLog);
        }

        #region  Pdd_table
        /// <summary>
        /// Pdd sort reads filter by shop and then by parent key, id or level; level 1 is the tier
        /// written by RefreshPddSort, and levels 2 and 3 are written by DownloadSort.
        /// </summary>
        public IList<Pdd_sort> GetPddSortsByShopId(int shopId) {
            return _shopDataDao.GetPddSortsByShopId(shopId);
        }

        public IList<Pdd_sort> GetPddSortsByParentKey(int shopId, int parentSortId) {
            return _shopDataDao.GetPddSortsByParentKey(shopId, parentSortId);

        }

        public Pdd_sort GetPddSortById(int shopSortId) {
            return _shopDataDao.GetPddSortById(shopSortId);
        }

        /// <summary>
        /// Deletes every stored Pdd sort for the shop; RefreshPddSort makes the same call before
        /// rebuilding.
        /// </summary>
        public bool DelPddSortByShopId(int shopid) {
            return _shopDataDao.DelPddSortByShopId(shopid);
        }

        public IList<Pdd_sort> GetPddSortsByShopIdAndLevel(int shopId, int level) {
            return _shopDataDao.GetPddSortsByShopIdAndLevel(shopId, level);

        }

        /// <summary>
        /// Rebuilds the shop's whole Pdd category tree. Returns false only when an exception
        /// escapes, and that exception is logged. A fetch that yields no list still returns true
        /// and leaves the stored rows as they were.
        /// </summary>
        public bool RefreshPddSort(int shopid) {

            try {
                // Parent id "0", level "1" and isFirst true request the top tier; GetSort handles
                // retries on failure itself.
                var response = this.GetSort(shopid, "0", "1", true);
                if (response != null && response.SortList != null) {
                    // Deletion waits until a list has arrived, so a failed fetch never empties the
                    // table. Anything thrown after this point, in saving or recursion, ends the
                    // rebuild with only the rows saved so far.
                    _shopDataDao.DelPddSortByShopId(shopid);

                    IList<Pdd_sort> pddsorts = new List<Pdd_sort>();
                    Pdd_sort pddsort; ;
                    foreach (TELBEVEL.Sort item in response.SortList) {
                        pddsort = new Pdd_sort();
                        pddsort.Level = 1;
                        pddsort.Modifytime = DateTime.Now;
                        pddsort.Parentid = 0;
                        pddsort.Shopid = shopid;
                        // The key comes from the remote id; the name falls back to cat_name when
                        // name is null or empty.
                        pddsort.Sortkey = DataConvert.ToInt(item.id);
                        pddsort.Sortname = item.name;
                        if (string.IsNullOrEmpty(pddsort.Sortname)) {
                            pddsort.Sortname = item.cat_name;
                        }
                        pddsort.Parentkey = 0;
                        pddsort.Del = 0;
                        pddsorts.Add(pddsort);
                    }

                    // Level-1 rows are saved as a batch. The returned items, not the ones built
                    // above, are passed down, so their Id becomes the Parentid of their children.
                    pddsorts = _shopDataDao.SavePddSorts(pddsorts);
                    if (pddsorts != null) {
                        foreach (Pdd_sort sort in pddsorts) {
                            pddsort = sort;
                            //下载商品子类目
                            DownloadSort(pddsort, shopid);
                        }
                    }
                }


                return true;
            }
            catch (Exception ex) {
                Log.WriteLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Fetches and saves the children of one node, then recurses into each saved child. Depth
        /// is bounded by level: a level-1 parent yields level-2 children, which recurse, while
        /// their level-3 children are saved but not descended into. Exceptions are not caught here
        /// and reach RefreshPddSort's handler.
        /// </summary>
        public void DownloadSort(Pdd_sort parentPddsort, int shopid) {
            // The requested level is the parent level plus one, sent as text. For example, a
            // parent with Level 1 and Sortkey 15 asks for level "2" under parent "15". isFirst is
            // false for every request below the top tier.
            var response = this.GetSort(shopid, DataConvert.ToString(parentPddsort.Sortkey), DataConvert.ToString(DataConvert.ToInt(parentPddsort.Level) + 1), false);
            if (response != null && response.SortList != null) {

                Pdd_sort pddsort;
                foreach (TELBEVEL.Sort item in response.SortList) {
                    pddsort = new Pdd_sort();
                    pddsort.Level = parentPddsort.Level + 1;
                    pddsort.Modifytime = DateTime.Now;
                    pddsort.Parentid = parentPddsort.Id;
                    pddsort.Shopid = shopid;
                    pddsort.Sortkey = DataConvert.ToInt(item.id);
                    pddsort.Sortname = item.name;
                    if (string.IsNullOrEmpty(pddsort.Sortname))
                        pddsort.Sortname = item.cat_name;
                    // Parentkey keeps the remote key while Parentid keeps the stored row Id, so
                    // the tree can be walked either way.
                    pddsort.Parentkey = parentPddsort.Sortkey;
                    pddsort.Del = 0;

                    // Only level-2 nodes query the rule limit. A missing response or rule sets
                    // HasClothesFabric to 0, and a true fabric_and_content_must_fill sets it to 1.
                    // Nodes at other levels leave the field unset.
                    if (pddsort.Level == 2) {
                        RuleLimitGetResponse rulelimitGetResponse = this.RuleLimitGet(shopid, DataConvert.ToString(pddsort.Sortkey));
                        if (rulelimitGetResponse != null && rulelimitGetResponse.ruleLimit != null) {
                            if (DataConvert.ToBoolean(rulelimitGetResponse.ruleLimit.fabric_and_content_must_fill)) {
                                pddsort.HasClothesFabric = 1;
                            }
                            else {
                                pddsort.HasClothesFabric = 0;
                            }
                        }
                        else
                            pddsort.HasClothesFabric = 0;
                    }
                    // Children are saved one at a time so each has its own returned row for the
                    // recursion below; a null return stops descent for that child.
                    pddsort = _shopDataDao.SavePddSorts(pddsort);
                    if (pddsort != null && pddsort.Level != 3) {
                        //下载商品子类目
                        DownloadSort(pddsort, shopid);
                    }
                }
            }
        }
        /// <summary>
        /// Starts the retry counter at 0.
        /// </summary>
        private TELBEVEL.GetSortResponse GetSort(int shopId, string parentId, string level, bool isFirst) {
            return GetSort(shopId, parentId, level, isFirst, 0);
        }

        /// <summary>
        /// 获取类目
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="parentId"></param>
        /// <param name="level"></param>
        /// <param name="isFirst"></param>
        /// <param name="temp">已重试次数</param>
        /// <returns></returns>
        private TELBEVEL.GetSortResponse GetSort(int shopId, string parentId, string level, bool isFirst, int temp) {
            // The shop is reloaded on every attempt, retries included; a missing shop returns null
            // straight away, without retrying.
            var shop = _shopDataDao.GetShopById(shopId);
            if (shop == null) {
                return null;
            }
            TELBEVEL.GetSortRequest getSortRequest = new TELBEVEL.GetSortRequest();
            getSortRequest.level = level;
            getSortRequest.isFirstSort = isFirst;
            getSortRequest.username = shop.Name;
            // The password is only decrypted here, without the Base64 and Base16 unwrapping done
            // in GetCurrentShop.
            getSortRequest.password = RijndaelCrypt.DecryptTo(shop.Authcode);
            getSortRequest.parentId = parentId;
            getSortRequest.cookie = shop.Remark;
            getSortRequest.mall_id = DataConvert.ToString(shop.UserId);

            var response = getSortRequest.GetSort();
            // A null response or a non-empty error_msg counts as failure. Attempts with temp 0, 1
            // and 2 each retry, so there are at most four attempts. After the fourth failure the
            // failed response is returned as is, and callers only check it and its SortList for
            // null.
            if (response == null || !string.IsNullOrEmpty(response.error_msg)) {
                if (temp < 3)//出现某些错误试3次
                {
                    return GetSort(shopId, parentId, level, isFirst, temp + 1);
                }
                else {
                    return response;
                }
            }
            return response;
        }

        /// <summary>
        /// 获取/更新类目属性配置
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <param name="sortKey">类目key</param>
        /// <returns></returns>
        private TELBEVEL.RuleLimitGetResponse RuleLimitGet(int shopId, string sortKey) {
            // Builds the shop lookup and credentials the same way GetSort does, but never retries.
            // A missing shop gives null, which DownloadSort treats as having no fabric rule.
            var shop = _shopDataDao.GetShopById(shopId);
            if (shop == null) {
                return null;
            }
            RuleLimitGetRequest ruleLimitGetRequest = new RuleLimitGetRequest();
            ruleLimitGetRequest.username = shop.Name;
            ruleLimitGetRequest.password = RijndaelCrypt.DecryptTo(shop.Authcode);
            ruleLimitGetRequest.catId = sortKey;
            ruleLimitGetRequest.cookie = shop.Remark;
            ruleLimitGetRequest.mall_id = DataConvert.ToString(shop.UserId);

            return ruleLimitGetRequest.RuleLimitGet();
        }

        private string GetSszgpassword() {
            string key = "PLACEHOLDER_PASSWORD_KEY";
            string currentDateStr = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime zeroClockDate = DateTime.Parse(currentDateStr);
            TimeSpan timespan = DateTime.Now.Subtract(zeroClockDate);
            return key + timespan.TotalMinutes;
        }

        private static string SignTopRequest(IDictionary<string, string> parameters, string secret) {
            // 第一步：把字典按Key的字母顺序排序
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();

            // 第二步：把所有参数名和参数值串在一起
            StringBuilder query = new StringBuilder(string.Empty);
            while (dem.MoveNext()) {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value)) {
                    query.Append(key).Append(value);
                }
            }

            // 第三步：使用MD5加密
            query.Append(secret);
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));

            // 第四步：把二进制转化为大写的十六进制
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++) {
                string hex = bytes[i].ToString("X");
                if (hex.Length == 1) {
                    result.Append("0");
                }
                result.Append(hex);
            }
            return result.ToString();
        }

        private static object _lockObj = new object();
        #endregion



        /// <summary>
        /// JSON shape for a session-refresh reply; Newtonsoft maps the snake_case keys onto these
        /// properties. R2_expires_in is a string while Re_expires_in and Expires_in are ints, so
        /// those two need numeric JSON values to deserialize.
        /// </summary>
        [JsonObject]
        public class RefreshResult
        {
            /// <summary>
            /// 有效时间
            /// </summary>
            [JsonProperty("r2_expires_in")]
            public String R2_expires_in { get; set; }
            /// <summary>
            /// 签名
            /// </summary>
            [JsonProperty("sign")]
            public String Sign { get; set; }
            /// <summary>
            /// 有效时间
            /// </summary>
            [JsonProperty("re_expires_in")]
            public int Re_expires_in { get; set; }
            /// <summary>
            /// 有效时间
            /// </summary>
            [JsonProperty("expires_in")]
            public int Expires_in { get; set; }
            /// <summary>
            /// 新session
            /// </summary>
            [JsonProperty("top_session")]
            public String Top_session { get; set; }
            /// <summary>
            /// 新刷新token
            /// </summary>
            [JsonProperty("refresh_token")]
            public String Refresh_token { get; set; }
            /// <summary>
            /// 出现错误时，错误代码
            /// </summary>
            [JsonProperty("error")]
            public String Error { get; set; }
            /// <summary>
            /// 错误描述
            /// </summary>
            [JsonProperty("error_description")]
            public String Error_description { get; set; }
        }


    }
}
