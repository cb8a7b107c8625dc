// Stand-in for TELBEVEL, the shopping platform's SDK (can't be had): the shop's goods list, on/off sale,
// delete, sales figures, and the public goods, group, search and category ranking requests.
using System.Collections.Generic;
using System.Linq;

namespace TELBEVEL
{
    /// <summary>
    /// Serves the shop's goods requests from the shared PlatformData store. Shop-scoped requests
    /// run their lambda through Send with the logged-in shop, and public ones through
    /// PlatformData.Run with no shop. Lists filter data.goods by mall_id and sale or sold-out
    /// flags, then cut one page with PlatformData.PageOf. Searches and category rankings come from
    /// data.Ranking. On-sale, off-sale and delete change the goods and then call data.Save. A goods
    /// that FindGoods cannot find comes back as a response that carries error_msg.
    /// </summary>
    public class GoodInfo
    {
        public string id { get; set; }
        public string goods_name { get; set; }
        public string goods_sn { get; set; }
        public bool is_onsale { get; set; }
        public IList<string> sku_price { get; set; }
        public IList<string> sku_group_price { get; set; }
        public string goods_commit_id { get; set; }
    }

    public class ShopItemResult
    {
        public IList<GoodInfo> goodsList { get; set; }
        public string total { get; set; }
    }

    public class GetShopItemResponse : BaseResponse
    {
        public ShopItemResult ShopItemData { get; set; }
    }

    /// <summary>
    /// 店铺商品列表：Is_onsale 1 在架/0 下架，sold_out 1 售罄/0 有货，空为不限
    /// </summary>
    public class GetShopItemRequest : ShopRequest
    {
        public string Is_onsale { get; set; }
        public string sold_out { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }

        public GetShopItemResponse GetShopItem()
        {
            return Send<GetShopItemResponse>((data, shop) =>
            {
                var list = data.goods.Where(g => g.mall_id == shop.mall_id
                    && (string.IsNullOrEmpty(Is_onsale) || g.is_onsale == (Is_onsale == "1"))
                    && (string.IsNullOrEmpty(sold_out) || g.SoldOut == (sold_out == "1"))).ToList();
                return new GetShopItemResponse
                {
                    ShopItemData = new ShopItemResult
                    {
                        total = list.Count.ToString(),
                        goodsList = PlatformData.PageOf(list, Page, Size).Select(g => new GoodInfo
                        {
                            id = g.id,
                            goods_name = g.goods_name,
                            goods_sn = g.id,
                            is_onsale = g.is_onsale,
                            sku_price = g.PriceRange(s => s.price),
                            sku_group_price = g.PriceRange(s => s.group_price)
                        }).ToList()
                    }
                };
            });
        }
    }

    public class ItemGoodInfo
    {
        public string sales { get; set; }
        public string goods_name { get; set; }
        public string image_url { get; set; }
    }

    public class ItemGetResponse : BaseResponse
    {
        public ItemGoodInfo goodInfo { get; set; }
    }

    public class ItemGetRequest
    {
        public string goodsId { get; set; }

        public ItemGetResponse GetGood()
        {
            return PlatformData.Run(data =>
            {
                Goods goods = data.FindGoods(goodsId, null);
                if (goods == null)
                {
                    return new ItemGetResponse { error_msg = "商品不存在" };
                }
                return new ItemGetResponse { goodInfo = new ItemGoodInfo { sales = goods.sales.ToString(), goods_name = goods.goods_name, image_url = string.Format(data.image_url, goods.id) } };
            });
        }
    }

    public class localGroup
    {
        public string group_order_id { get; set; }
        public string expire_time { get; set; }
        public string avatar { get; set; }
        public string city_name { get; set; }
        public string nickname { get; set; }
    }

    public class GetGroupListResponse : BaseResponse
    {
        public string total { get; set; }
        public string server_time { get; set; }
        public IList<localGroup> local_groupList { get; set; }
    }

    /// <summary>
    /// 商品正在拼的单（没到期的）
    /// </summary>
    public class GetGroupListRequest
    {
        public string GoodsId { get; set; }

        public GetGroupListResponse GetGroupList()
        {
            return PlatformData.Run(data =>
            {
                Goods goods = data.FindGoods(GoodsId, null);
                IList<GoodsGroup> groups = goods == null ? new List<GoodsGroup>() : goods.OpenGroups(long.MaxValue);
                return new GetGroupListResponse
                {
                    total = groups.Count.ToString(),
                    server_time = PlatformData.Now.ToString(),
                    local_groupList = groups.Select(g => new localGroup
                    {
                        group_order_id = g.group_order_id,
                        expire_time = g.expire_time,
                        avatar = string.Format(data.avatar_url, g.group_order_id),
                        city_name = g.city_name,
                        nickname = g.nickname
                    }).ToList()
                };
            });
        }
    }

    public class OnSaleResponse : BaseResponse
    {
    }

    public class OnSaleRequest : ShopRequest
    {
        public string goodsId { get; set; }

        public OnSaleResponse OnSale()
        {
            return Send<OnSaleResponse>((data, shop) => SetOnSale(data, data.FindGoods(goodsId, shop), true) ? new OnSaleResponse() : new OnSaleResponse { error_msg = "商品不存在" });
        }

        internal static bool SetOnSale(PlatformData data, Goods goods, bool onSale)
        {
            if (goods == null)
            {
                return false;
            }
            goods.is_onsale = onSale;
            data.Save();
            return true;
        }
    }

    public class OffSaleResponse : BaseResponse
    {
    }

    public class OffSaleRequest : ShopRequest
    {
        public string goodId { get; set; }

        public OffSaleResponse OffSale()
        {
            return Send<OffSaleResponse>((data, shop) => OnSaleRequest.SetOnSale(data, data.FindGoods(goodId, shop), false) ? new OffSaleResponse() : new OffSaleResponse { error_msg = "商品不存在" });
        }
    }

    public class goodsLimitDeleteResponse : BaseResponse
    {
        public string Result { get; set; }
    }

    /// <summary>
    /// 删除前的检查：登录有效就可以删
    /// </summary>
    public class goodsLimitDeleteRequest : ShopRequest
    {
        public goodsLimitDeleteResponse goodsLimitDelete()
        {
            return Send<goodsLimitDeleteResponse>((data, shop) => new goodsLimitDeleteResponse { Result = "true" });
        }
    }

    public class goodsDeleteResponse : BaseResponse
    {
    }

    public class goodsDeleteRequest : ShopRequest
    {
        public string creator { get; set; }
        public string creator_id { get; set; }
        public string goods_id { get; set; }

        public goodsDeleteResponse goodsDelete()
        {
            return Send<goodsDeleteResponse>((data, shop) => DelItemRequest.Remove(data, data.FindGoods(goods_id, shop)) ? new goodsDeleteResponse() : new goodsDeleteResponse { error_msg = "商品不存在" });
        }
    }

    public class GoodsSellInfo
    {
        public string goodsPv { get; set; }
        public string goodsUv { get; set; }
        public string payOrdCnt { get; set; }
        public string goodsVcr { get; set; }
        public string avgGoodsVcr { get; set; }
    }

    public class GoodsSellInfoResult
    {
        public IList<GoodsSellInfo> ResultList { get; set; }
    }

    public class GetGoodsSellInfoResponse : BaseResponse
    {
        public GoodsSellInfoResult Result { get; set; }
    }

    /// <summary>
    /// 商品近 days 天的流量：浏览、访客、支付单数，转化率 = 支付单数/访客，avgGoodsVcr 为店铺商品的平均转化率
    /// </summary>
    public class GetGoodsSellInfoRequest : ShopRequest
    {
        public string days { get; set; }
        public string goodId { get; set; }
        public string orderBy { get; set; }
        public string pageNo { get; set; }
        public string pageSize { get; set; }
        public string sort { get; set; }

        public GetGoodsSellInfoResponse GetGoodsSellInfo()
        {
            return Send<GetGoodsSellInfoResponse>((data, shop) =>
            {
                int n = int.Parse(days);
                var shopGoods = data.goods.Where(g => g.mall_id == shop.mall_id).ToList();
                decimal avg = shopGoods.Average(g => Vcr(g));
                return new GetGoodsSellInfoResponse
                {
                    Result = new GoodsSellInfoResult
                    {
                        ResultList = shopGoods.Where(g => g.id == goodId).Select(g => new GoodsSellInfo
                        {
                            goodsPv = (g.stats[0] * n).ToString(),
                            goodsUv = (g.stats[1] * n).ToString(),
                            payOrdCnt = (g.stats[2] * n).ToString(),
                            goodsVcr = Vcr(g).ToString("0.0000"),
                            avgGoodsVcr = avg.ToString("0.0000")
                        }).ToList()
                    }
                };
            });
        }

        private static decimal Vcr(Goods g)
        {
            return g.stats[1] == 0 ? 0 : (decimal)g.stats[2] / g.stats[1];
        }
    }

    public class OnshopDetail
    {
        public string created_at { get; set; }
    }

    public class GetItemOnshopDetailResponse : BaseResponse
    {
        public OnshopDetail result { get; set; }
    }

    public class GetItemOnshopDetailRequest : ShopRequest
    {
        public string goodSn { get; set; }

        public GetItemOnshopDetailResponse GetItemOnshopDetail()
        {
            return Send<GetItemOnshopDetailResponse>((data, shop) =>
            {
                Goods goods = data.FindGoods(goodSn, shop);
                return goods == null ? new GetItemOnshopDetailResponse { error_msg = "商品不存在" } : new GetItemOnshopDetailResponse { result = new OnshopDetail { created_at = goods.created_at.ToString() } };
            });
        }
    }

    public class item
    {
        public string goods_id { get; set; }
        public string goods_name { get; set; }
    }

    public class ItemListInfo
    {
        public IList<item> itemListInfo { get; set; }
    }

    public class GetItemListResponse : BaseResponse
    {
        public ItemListInfo itemListInfo { get; set; }
    }

    /// <summary>
    /// 店铺首页的在售商品（公开，不用登录）
    /// </summary>
    public class GetItemListRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
        public string shopId { get; set; }

        public GetItemListResponse GetGoodList()
        {
            return PlatformData.Run(data => new GetItemListResponse
            {
                itemListInfo = new ItemListInfo
                {
                    itemListInfo = PlatformData.PageOf(data.goods.Where(g => g.mall_id == shopId && g.is_onsale), Page, PageSize).Select(g => new item { goods_id = g.id, goods_name = g.goods_name }).ToList()
                }
            });
        }
    }

    public class OrderGood
    {
        public string goodsId { get; set; }
    }

    public class Order
    {
        public OrderGood OrderGood { get; set; }
    }

    public class UngroupOrdersResult
    {
        public IList<Order> QueryMallExpiredSoonOrdersResult { get; set; }
    }

    public class UngroupOrdersGetResponse : BaseResponse
    {
        public UngroupOrdersResult responseResult { get; set; }
    }

    /// <summary>
    /// 店铺 24 小时内到期还没成团的订单
    /// </summary>
    public class UngroupOrdersGetRequest : ShopRequest
    {
        public UngroupOrdersGetResponse UngroupOrdersGet()
        {
            return Send<UngroupOrdersGetResponse>((data, shop) => new UngroupOrdersGetResponse
            {
                responseResult = new UngroupOrdersResult
                {
                    QueryMallExpiredSoonOrdersResult = data.goods.Where(g => g.mall_id == shop.mall_id)
                        .SelectMany(g => g.OpenGroups(PlatformData.Now + 24 * 3600).Select(o => new Order { OrderGood = new OrderGood { goodsId = g.id } })).ToList()
                }
            });
        }
    }

    public class SearchGoods
    {
        public string productId { get; set; }
        public string productName { get; set; }
        public string price { get; set; }
        public string outprice { get; set; }
        public string normal_price { get; set; }
        public string sales { get; set; }
        public string thumb_url { get; set; }
    }

    public class GetGoodsCategoryResponse : BaseResponse
    {
        public string total { get; set; }
        public IList<SearchGoods> ShopItemData { get; set; }
    }

    /// <summary>
    /// 关键词搜索：名称含 Q 的在售商品按销量排名（价格为分）
    /// </summary>
    public class GetGoodsCategoryRequest
    {
        public int Page { get; set; }
        public string Q { get; set; }
        public int Size { get; set; }

        public GetGoodsCategoryResponse GetGoodsCategory()
        {
            return PlatformData.Run(data =>
            {
                IList<Goods> list = data.Ranking(g => g.goods_name.Contains(Q ?? ""));
                return new GetGoodsCategoryResponse
                {
                    total = list.Count.ToString(),
                    ShopItemData = PlatformData.PageOf(list, Page, Size).Select(g => new SearchGoods
                    {
                        productId = g.id,
                        productName = g.goods_name,
                        price = g.PriceRange(s => s.group_price).FirstOrDefault(),
                        outprice = g.market_price.ToString(),
                        normal_price = g.PriceRange(s => s.price).FirstOrDefault(),
                        sales = g.sales.ToString(),
                        thumb_url = string.Format(data.image_url, g.id)
                    }).ToList()
                };
            });
        }
    }

    public class GroupPrice
    {
        public string price { get; set; }
    }

    public class CategoryGoods
    {
        public string goods_id { get; set; }
        public string goods_name { get; set; }
        public string thumb_url { get; set; }
        public string market_price { get; set; }
        public string normal_price { get; set; }
        public IList<GroupPrice> group { get; set; }
    }

    public class GetGoodsCategoryRankingResponse : BaseResponse
    {
        public string total { get; set; }
        public IList<CategoryGoods> ShopItemData { get; set; }
    }

    /// <summary>
    /// 类目排名：类目 Q 及其下级类目的在售商品按销量排名（价格为分）
    /// </summary>
    public class GetGoodsCategoryRankingRequest
    {
        public int Page { get; set; }
        public string Q { get; set; }
        public int Size { get; set; }

        public GetGoodsCategoryRankingResponse GetGoodsCategory()
        {
            return PlatformData.Run(data =>
            {
                int id;
                IList<int> tree = int.TryParse(Q, out id) ? data.CategoryTree(id) : new List<int>();
                IList<Goods> list = data.Ranking(g => tree.Contains(g.cat_id));
                return new GetGoodsCategoryRankingResponse
                {
                    total = list.Count.ToString(),
                    ShopItemData = PlatformData.PageOf(list, Page, Size).Select(g => new CategoryGoods
                    {
                        goods_id = g.id,
                        goods_name = g.goods_name,
                        thumb_url = string.Format(data.image_url, g.id),
                        market_price = g.market_price.ToString(),
                        normal_price = g.PriceRange(s => s.price).FirstOrDefault(),
                        group = new List<GroupPrice> { new GroupPrice { price = g.PriceRange(s => s.group_price).FirstOrDefault() } }
                    }).ToList()
                };
            });
        }
    }
}
