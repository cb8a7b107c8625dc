// Stand-in for TELBEVEL, the shopping platform's SDK (can't be had): the platform's data lives in a JSON
// file (appSettings "PlatformDataFile", else platform.json beside this assembly); every request reads it
// and writes back the changes it makes.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TELBEVEL
{
    /// <summary>
    /// 平台数据文件
    /// </summary>
    internal class PlatformData
    {
        public const string LoginExpired = "登录过期,请重新登录";
        private static readonly object _lock = new object();
        internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        public string _rules { get; set; }
        public string image_url { get; set; }
        public string avatar_url { get; set; }
        public List<Shop> shops { get; set; }
        public List<Category> categories { get; set; }
        public List<Goods> goods { get; set; }
        public List<string> fabrics { get; set; }
        public List<string> fabric_contents { get; set; }
        public List<Spec> specs { get; set; }
        public Dictionary<string, string> captchas { get; set; }

        // the parts of the file that other stand-ins use (kefu, chats), kept when the file is written back
        [JsonExtensionData]
        private IDictionary<string, JToken> _others;

        [JsonIgnore]
        private string _path;

        internal static long Now
        {
            get { return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds; }
        }

        internal static string FilePath
        {
            get
            {
                string path = ConfigurationManager.AppSettings["PlatformDataFile"];
                return string.IsNullOrEmpty(path) ? Path.Combine(Path.GetDirectoryName(typeof(PlatformData).Assembly.Location), "platform.json") : path;
            }
        }

        /// <summary>
        /// 读数据文件做一件事；"+N" 的拼单到期时间在第一次读到时定为当时起 N 分钟并写回
        /// </summary>
        internal static T Run<T>(Func<PlatformData, T> work) where T : BaseResponse
        {
            lock (_lock)
            {
                string path = FilePath;
                PlatformData data = JsonConvert.DeserializeObject<PlatformData>(File.ReadAllText(path));
                data._path = path;
                bool resolved = false;
                foreach (GoodsGroup group in data.goods.Where(g => g.groups != null).SelectMany(g => g.groups))
                {
                    if (group.expire_time.StartsWith("+"))
                    {
                        group.expire_time = (Now + long.Parse(group.expire_time.Substring(1)) * 60).ToString();
                        resolved = true;
                    }
                }
                if (resolved)
                {
                    data.Save();
                }
                T response = work(data);
                if (response.success == null)
                {
                    response.success = string.IsNullOrEmpty(response.error_msg) ? "true" : "false";
                }
                response.Body = JsonConvert.SerializeObject(response, Settings);
                return response;
            }
        }

        internal void Save()
        {
            string temp = _path + ".tmp";
            File.WriteAllText(temp, JsonConvert.SerializeObject(this, Formatting.Indented, Settings));
            // in one step: the tools, melroVia and the tests read the file from other processes at any time
            File.Replace(temp, _path, null);
        }

        internal Goods FindGoods(string id, Shop shop)
        {
            return goods.FirstOrDefault(g => g.id == id && (shop == null || g.mall_id == shop.mall_id));
        }

        /// <summary>
        /// 类目和它下面各级类目的 id
        /// </summary>
        internal IList<int> CategoryTree(int id)
        {
            List<int> ids = new List<int> { id };
            for (int i = 0; i < ids.Count; i++)
            {
                ids.AddRange(categories.Where(c => c.parent_id == ids[i]).Select(c => c.id));
            }
            return ids;
        }

        /// <summary>
        /// 在售商品按销量排名
        /// </summary>
        internal IList<Goods> Ranking(Func<Goods, bool> match)
        {
            return goods.Where(g => g.is_onsale && match(g)).OrderByDescending(g => g.sales).ThenBy(g => g.id).ToList();
        }

        internal static IList<T> PageOf<T>(IEnumerable<T> list, int page, int size)
        {
            return list.Skip((Math.Max(page, 1) - 1) * size).Take(size).ToList();
        }
    }

    internal class Shop
    {
        public string mall_id { get; set; }
        public string user_name { get; set; }
        public string password { get; set; }
        public string cookie { get; set; }
        public List<CostTemplate> cost_templates { get; set; }
    }

    internal class Category
    {
        public int id { get; set; }
        public string name { get; set; }
        public int parent_id { get; set; }
        public bool fabric { get; set; }
    }

    internal class Goods
    {
        public string id { get; set; }
        public string mall_id { get; set; }
        public int cat_id { get; set; }
        public string goods_name { get; set; }
        public string tiny_name { get; set; }
        public string goods_desc { get; set; }
        public bool is_onsale { get; set; }
        public int sales { get; set; }
        public int market_price { get; set; }
        public long created_at { get; set; }
        /// <summary>每天的浏览量、访客数、支付订单数</summary>
        public int[] stats { get; set; }
        public List<GoodsSku> skus { get; set; }
        public List<GoodsGroup> groups { get; set; }
        /// <summary>上传了还没提交的编辑</summary>
        public UploadItemEntity draft { get; set; }

        internal bool SoldOut
        {
            get { return skus.Sum(s => s.quantity) == 0; }
        }

        internal List<string> PriceRange(Func<GoodsSku, int> price)
        {
            return skus.Count == 0 ? new List<string>() : new List<string> { skus.Min(price).ToString(), skus.Max(price).ToString() };
        }

        /// <summary>
        /// 还没到期的拼单
        /// </summary>
        internal IList<GoodsGroup> OpenGroups(long before)
        {
            long now = PlatformData.Now;
            return (groups ?? new List<GoodsGroup>()).Where(g => long.Parse(g.expire_time) > now && long.Parse(g.expire_time) <= before).ToList();
        }
    }

    internal class GoodsSku
    {
        public string spec { get; set; }
        public int price { get; set; }
        public int group_price { get; set; }
        public int quantity { get; set; }
    }

    internal class GoodsGroup
    {
        public string group_order_id { get; set; }
        public string nickname { get; set; }
        public string city_name { get; set; }
        /// <summary>Unix 秒；数据里写 "+N" 表示第一次读到时起 N 分钟</summary>
        public string expire_time { get; set; }
    }

    public class BaseResponse
    {
        [JsonIgnore]
        public string Body { get; set; }
        public string error_msg { get; set; }
        public string success { get; set; }
    }

    /// <summary>
    /// 要登录的请求：按 cookie（带了 mall_id 时也按 mall_id）找店铺，找不到回登录过期
    /// </summary>
    public class ShopRequest
    {
        public string username { get; set; }
        public string password { get; set; }
        public string cookie { get; set; }
        public string mall_id { get; set; }

        internal T Send<T>(Func<PlatformData, Shop, T> work) where T : BaseResponse, new()
        {
            return PlatformData.Run(data =>
            {
                Shop shop = data.shops.FirstOrDefault(s => !string.IsNullOrEmpty(cookie) && s.cookie == cookie && (string.IsNullOrEmpty(mall_id) || s.mall_id == mall_id));
                return shop == null ? new T { error_msg = PlatformData.LoginExpired } : work(data, shop);
            });
        }
    }

    public static class JsonClassDic
    {
        public static object JsonStringToEntity(string json, Type type)
        {
            return JsonConvert.DeserializeObject(json, type);
        }
    }
}
