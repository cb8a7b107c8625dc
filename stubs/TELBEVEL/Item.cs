// Stand-in for TELBEVEL, the shopping platform's SDK (can't be had): editing a goods in the back office
// (read it, upload the edit, check and submit it), adding and deleting goods, pictures and specs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace TELBEVEL
{
    /// <summary>
    /// Handles editing, adding and deleting the shop's goods in the shared PlatformData store, with
    /// every call made through Send for the logged-in shop. An edit is a two-step flow.
    /// UploadItemRequest first stores its entity as goods.draft. SubmitItemRequest then needs that
    /// draft, copies name, category, prices and skus from its own Item, puts the goods on sale and
    /// clears the draft. AddItemRequest gives the new goods the largest numeric id plus one.
    /// Picture addresses come from the lowercase hex MD5 of the bytes, placed into data.image_url.
    /// A spec value keeps its id when its parent and name match an existing one.
    /// </summary>
    public class CreateBySnResult
    {
        public string goods_id { get; set; }
    }

    public class GetCreateBySnResponse : BaseResponse
    {
        public CreateBySnResult GetCreateBySnResponseResult { get; set; }
    }

    public class GetCreateBySnRequest : ShopRequest
    {
        public string goodid { get; set; }

        public GetCreateBySnResponse GetCreateBySn()
        {
            return Send<GetCreateBySnResponse>((data, shop) => data.FindGoods(goodid, shop) == null ? new GetCreateBySnResponse { error_msg = "商品不存在" } : new GetCreateBySnResponse { GetCreateBySnResponseResult = new CreateBySnResult { goods_id = goodid } });
        }
    }

    public class MySpec
    {
        public string parent_id { get; set; }
        public string parent_name { get; set; }
        public string spec_id { get; set; }
        public string spec_name { get; set; }
    }

    public class MySku
    {
        public string id { get; set; }
        public string is_onsale { get; set; }
        public string limit_quantity { get; set; }
        public string multi_price { get; set; }
        public string out_sku_sn { get; set; }
        public string price { get; set; }
        public string quantity_delta { get; set; }
        public string thumb_url { get; set; }
        public string weight { get; set; }
        public IList<MySpec> spec { get; set; }
    }

    public class MyGallery
    {
        public string url { get; set; }
        public string type { get; set; }
        public string width { get; set; }
        public string height { get; set; }
    }

    public class MyGroups
    {
        public string buy_limit { get; set; }
        public string customer_num { get; set; }
        public string order_limit { get; set; }
    }

    public class CommitExtension
    {
        public string out_goods_sn { get; set; }
    }

    public class MyGoodsResult
    {
        public string cat_id { get; set; }
        public string goods_name { get; set; }
        public string goods_desc { get; set; }
        public string goods_type { get; set; }
        public string tiny_name { get; set; }
        public string country { get; set; }
        public string country_id { get; set; }
        public string customs { get; set; }
        public string fabric { get; set; }
        public string fabric_content { get; set; }
        public string hd_thumb_url { get; set; }
        public string image_url { get; set; }
        public string thumb_url { get; set; }
        public string is_customs { get; set; }
        public string is_folt { get; set; }
        public string is_pre_sale { get; set; }
        public string is_refundable { get; set; }
        public string market_price { get; set; }
        public string paper_length { get; set; }
        public string paper_net_weight { get; set; }
        public string paper_plies_num { get; set; }
        public string paper_width { get; set; }
        public string pre_sale_time { get; set; }
        public string second_hand { get; set; }
        public string share_desc { get; set; }
        public string shelf_life { get; set; }
        public string shipment_limit_second { get; set; }
        public string warehouse { get; set; }
        public string warm_tips { get; set; }
        public CommitExtension commit_extension { get; set; }
        public MyGroups groups { get; set; }
        public IList<MyGallery> galleries { get; set; }
        public IList<MySku> sku { get; set; }
    }

    public class GetMyGoodsResponse : BaseResponse
    {
        public MyGoodsResult MyGoodsResult { get; set; }
    }

    /// <summary>
    /// 后台的商品详情（数据文件里没有的项为空）
    /// </summary>
    public class GetMyGoodsRequest : ShopRequest
    {
        public string goodsId { get; set; }

        public GetMyGoodsResponse GetGood()
        {
            return Send<GetMyGoodsResponse>((data, shop) =>
            {
                Goods g = data.FindGoods(goodsId, shop);
                if (g == null)
                {
                    return new GetMyGoodsResponse { error_msg = "商品不存在" };
                }
                string image = string.Format(data.image_url, g.id);
                return new GetMyGoodsResponse
                {
                    MyGoodsResult = new MyGoodsResult
                    {
                        cat_id = g.cat_id.ToString(),
                        goods_name = g.goods_name,
                        goods_desc = g.goods_desc,
                        tiny_name = g.tiny_name,
                        market_price = g.market_price.ToString(),
                        image_url = image,
                        thumb_url = image,
                        hd_thumb_url = image,
                        commit_extension = new CommitExtension(),
                        groups = new MyGroups(),
                        galleries = new List<MyGallery> { new MyGallery { url = image } },
                        sku = g.skus.Select((s, i) => new MySku
                        {
                            id = (i + 1).ToString(),
                            is_onsale = g.is_onsale ? "1" : "0",
                            price = s.price.ToString(),
                            multi_price = s.group_price.ToString(),
                            quantity_delta = s.quantity.ToString(),
                            thumb_url = image,
                            spec = new List<MySpec> { new MySpec { spec_name = s.spec } }
                        }).ToList()
                    }
                };
            });
        }
    }

    public class Spec
    {
        public string parent_id { get; set; }
        public string parent_name { get; set; }
        public string spec_id { get; set; }
        public string spec_name { get; set; }
    }

    public class SKU
    {
        public int id { get; set; }
        public int is_onsale { get; set; }
        public int limit_quantity { get; set; }
        public int multi_price { get; set; }
        public string out_sku_sn { get; set; }
        public int price { get; set; }
        public string quantity_delta { get; set; }
        public string thumb_url { get; set; }
        public string weight { get; set; }
        public List<Spec> spec { get; set; }
    }

    public class uploadImg
    {
        public string url { get; set; }
        public string type { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Group
    {
        public int buy_limit { get; set; }
        public int customer_num { get; set; }
        public int order_limit { get; set; }
    }

    public class UploadItemEntity
    {
        public string itemOnlineId { get; set; }
        public string cat_id { get; set; }
        public string goods_name { get; set; }
        public string goods_desc { get; set; }
        public string goods_type { get; set; }
        public string tiny_name { get; set; }
        public string tinyName { get; set; }
        public string country { get; set; }
        public string country_id { get; set; }
        public string customs { get; set; }
        public string fabric { get; set; }
        public string fabric_content { get; set; }
        public string hd_thumb_url { get; set; }
        public string image_url { get; set; }
        public string thumb_url { get; set; }
        public int is_customs { get; set; }
        public string is_folt { get; set; }
        public string is_pre_sale { get; set; }
        public string is_refundable { get; set; }
        public int market_price { get; set; }
        public string out_goods_sn { get; set; }
        public string paper_length { get; set; }
        public string paper_net_weight { get; set; }
        public string paper_plies_num { get; set; }
        public string paper_width { get; set; }
        public string pre_sale_time { get; set; }
        public string second_hand { get; set; }
        public string share_desc { get; set; }
        public int shelf_life { get; set; }
        public string shipment_limit_second { get; set; }
        public string warehouse { get; set; }
        public string warm_tips { get; set; }
        public Group groups { get; set; }
        public List<uploadImg> gallery { get; set; }
        public List<SKU> skus { get; set; }
    }

    public class UploadItemResponse : BaseResponse
    {
    }

    /// <summary>
    /// 保存商品编辑（itemOnlineId 为商品 id），提交后才生效
    /// </summary>
    public class UploadItemRequest : ShopRequest
    {
        public UploadItemEntity Item { get; set; }

        public UploadItemResponse UploadItem()
        {
            return Send<UploadItemResponse>((data, shop) =>
            {
                Goods goods = data.FindGoods(Item.itemOnlineId, shop);
                if (goods == null)
                {
                    return new UploadItemResponse { error_msg = "商品不存在" };
                }
                goods.draft = Item;
                data.Save();
                return new UploadItemResponse();
            });
        }
    }

    public class isCommitAvailableResponse : BaseResponse
    {
        public string result { get; set; }
    }

    public class isCommitAvailableRequest : ShopRequest
    {
        public string goodId { get; set; }

        public isCommitAvailableResponse CountryListGet()
        {
            return Send<isCommitAvailableResponse>((data, shop) =>
            {
                Goods goods = data.FindGoods(goodId, shop);
                return goods == null || goods.draft == null ? new isCommitAvailableResponse { error_msg = "没有可提交的编辑" } : new isCommitAvailableResponse { result = "true" };
            });
        }
    }

    public class SubmitItemResponse : BaseResponse
    {
        public string contant { get; set; }
    }

    /// <summary>
    /// 提交保存过的编辑：标题、类目、价格、规格生效，商品上架
    /// </summary>
    public class SubmitItemRequest : ShopRequest
    {
        public UploadItemEntity Item { get; set; }

        public SubmitItemResponse commitItem()
        {
            return Send<SubmitItemResponse>((data, shop) =>
            {
                Goods goods = data.FindGoods(Item.itemOnlineId, shop);
                if (goods == null || goods.draft == null)
                {
                    return new SubmitItemResponse { error_msg = "没有可提交的编辑" };
                }
                int catId;
                goods.cat_id = int.TryParse(Item.cat_id, out catId) ? catId : goods.cat_id;
                goods.goods_name = Item.goods_name;
                goods.tiny_name = Item.tiny_name;
                goods.goods_desc = Item.goods_desc;
                goods.market_price = Item.market_price;
                goods.skus = Item.skus.Select(s => new GoodsSku { spec = string.Join(" ", s.spec.Select(p => p.spec_name)), price = s.price, group_price = s.multi_price, quantity = int.Parse(s.quantity_delta) }).ToList();
                goods.is_onsale = true;
                goods.draft = null;
                data.Save();
                return new SubmitItemResponse();
            });
        }
    }

    public class AddItemResponse : BaseResponse
    {
        public GoodInfo GoodInfo { get; set; }
    }

    /// <summary>
    /// 新建一个空的下架商品，goods_commit_id 为它的 id
    /// </summary>
    public class AddItemRequest : ShopRequest
    {
        public AddItemResponse AddItem()
        {
            return Send<AddItemResponse>((data, shop) =>
            {
                string id = (data.goods.Max(g => long.Parse(g.id)) + 1).ToString();
                data.goods.Add(new Goods { id = id, mall_id = shop.mall_id, goods_name = "", created_at = PlatformData.Now, stats = new int[3], skus = new List<GoodsSku>() });
                data.Save();
                return new AddItemResponse { GoodInfo = new GoodInfo { goods_commit_id = id } };
            });
        }
    }

    public class DelItemResponse : BaseResponse
    {
    }

    public class DelItemRequest : ShopRequest
    {
        public string itemID { get; set; }

        public DelItemResponse DelItem()
        {
            return Send<DelItemResponse>((data, shop) => Remove(data, data.FindGoods(itemID, shop)) ? new DelItemResponse() : new DelItemResponse { error_msg = "商品不存在" });
        }

        internal static bool Remove(PlatformData data, Goods goods)
        {
            if (goods == null)
            {
                return false;
            }
            data.goods.Remove(goods);
            data.Save();
            return true;
        }
    }

    public class UploadPicResponse : BaseResponse
    {
        public string url { get; set; }
    }

    /// <summary>
    /// 上传图片：地址由图片内容的 MD5 得出
    /// </summary>
    public class UploadPicRequest : ShopRequest
    {
        public string picPath { get; set; }

        public UploadPicResponse UploadPic()
        {
            return Send<UploadPicResponse>((data, shop) => File.Exists(picPath) ? new UploadPicResponse { url = PicUrl(data, File.ReadAllBytes(picPath)) } : new UploadPicResponse { error_msg = "图片不存在" });
        }

        internal static string PicUrl(PlatformData data, byte[] bytes)
        {
            using (MD5 md5 = MD5.Create())
            {
                return string.Format(data.image_url, BitConverter.ToString(md5.ComputeHash(bytes)).Replace("-", "").ToLower());
            }
        }
    }

    public class UploadSign
    {
        public string signature { get; set; }
        public string url { get; set; }
    }

    public class UploadSignResult
    {
        public UploadSign data { get; set; }
    }

    public class GetUploadSignResponse : BaseResponse
    {
        public UploadSignResult uploadSignResult { get; set; }
    }

    public class GetUploadSignRequest : ShopRequest
    {
        public GetUploadSignResponse GetUploadSign()
        {
            return Send<GetUploadSignResponse>((data, shop) => new GetUploadSignResponse { uploadSignResult = new UploadSignResult { data = new UploadSign { signature = Guid.NewGuid().ToString("N"), url = "http://file.yangkeduo.com/upload" } } });
        }
    }

    public class NewUploadPicResult
    {
        public string url { get; set; }
    }

    public class NewUploadPicResponse : BaseResponse
    {
        public NewUploadPicResult UploadResult { get; set; }
    }

    public class NewUploadPicRequest : ShopRequest
    {
        public string imgJson { get; set; }
        public string pid { get; set; }
        public string uploadSign { get; set; }
        public string uploadurl { get; set; }
        public string aliyungf_tc { get; set; }

        public NewUploadPicResponse newUploadPic()
        {
            return Send<NewUploadPicResponse>((data, shop) =>
            {
                byte[] bytes = Convert.FromBase64String(imgJson.Substring(imgJson.IndexOf(',') + 1));
                return bytes.Length == 0 ? new NewUploadPicResponse { error_msg = "图片为空" } : new NewUploadPicResponse { UploadResult = new NewUploadPicResult { url = UploadPicRequest.PicUrl(data, bytes) } };
            });
        }
    }

    public class UploadSpecResponse : BaseResponse
    {
        public string spec_id { get; set; }
    }

    /// <summary>
    /// 规格值：同一规格下同名的取原来的 id，否则新建
    /// </summary>
    public class UploadSpecRequest : ShopRequest
    {
        public string Name { get; set; }
        public string ParentId { get; set; }

        public UploadSpecResponse uploadSpec()
        {
            return Send<UploadSpecResponse>((data, shop) =>
            {
                data.specs = data.specs ?? new List<Spec>();
                Spec spec = data.specs.FirstOrDefault(s => s.parent_id == ParentId && s.spec_name == Name);
                if (spec == null)
                {
                    spec = new Spec { parent_id = ParentId, spec_id = (data.specs.Count + 1).ToString(), spec_name = Name };
                    data.specs.Add(spec);
                    data.Save();
                }
                return new UploadSpecResponse { spec_id = spec.spec_id };
            });
        }
    }
}
