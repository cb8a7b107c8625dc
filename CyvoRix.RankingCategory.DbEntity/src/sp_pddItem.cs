/*
 * Holds one listed product as an EntityCustom store named sp_pddItem, with typed properties
 * reading and writing it under fixed keys and converting on read through DataConvert. Most flags,
 * prices, limits and traffic figures are kept as strings, while a few values such as Is_customs,
 * ShopId, Upload_state and shelf_life are integers, so each property's declared type decides how
 * callers compare it. Rows come in through TransDataTableToEntityList, which copies columns by
 * name. They go out through Clone, or through ConnectValuesWithChar, which joins one field over
 * many items by way of ValuesConnectUtil.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Data;

namespace CyvoRix.RankingCategory.DbEntity
{
    public class Sp_pddItem : BaseEntity
    {
        private EntityCustom entityCus;

        public Sp_pddItem()
        {
            // The table name here starts in lower case, unlike the class name Sp_pddItem.
            entityCus = new EntityCustom("sp_pddItem");
        }

        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        #region 属性成员

        /// <summary>
        /// ID号
        /// </summary>
        public int Id
        {
            // Reads the key id in lower case. Property names and store keys differ in case
            // throughout this class, so the key string, not the property name, must match the
            // column name.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// Ranking is text, like Ranking on paramsSearch and ranking on Sp_pddQueryRecord.
        /// </summary>
        public string Ranking
        {
            get { return DataConvert.ToString(entityCus["ranking"]); }
            set { entityCus["ranking"] = value; }
        }

        /// <summary>
        /// 原始类目ID
        /// </summary>
        public string Cat_id
        {
            get { return DataConvert.ToString(entityCus["cat_id"]); }
            set { entityCus["cat_id"] = value; }
        }

        /// <summary>
        /// 商品类型（0 普通 1 海淘 2 直邮 保留字段）
        /// </summary>
        public string Goods_type
        {
            get { return DataConvert.ToString(entityCus["goods_type"]); }
            set { entityCus["goods_type"] = value; }
        }

        /// <summary>
        /// 商品所在国家编号
        /// </summary>
        public string Country
        {
            get { return DataConvert.ToString(entityCus["country"]); }
            set { entityCus["country"] = value; }
        }

        /// <summary>
        /// 商品所在国家编号
        /// </summary>
        public string Country_id
        {
            get { return DataConvert.ToString(entityCus["country_id"]); }
            set { entityCus["country_id"] = value; }
        }

        /// <summary>
        /// 商品所在仓库（完了保税区，日本，韩国），从catch网页获取
        /// </summary>
        public string Warehouse
        {
            get { return DataConvert.ToString(entityCus["warehouse"]); }
            set { entityCus["warehouse"] = value; }
        }

        /// <summary>
        /// 海关备案编号
        /// </summary>
        public string Customs
        {
            get { return DataConvert.ToString(entityCus["customs"]); }
            set { entityCus["customs"] = value; }
        }

        /// <summary>
        /// 是否是全球购 0 不是 1 是
        /// </summary>
        public int Is_customs
        {
            // Unlike the other yes/no fields here, this one is an integer, so test it against 0
            // and 1 as numbers.
            get { return DataConvert.ToInt(entityCus["is_customs"]); }
            set { entityCus["is_customs"] = value; }
        }

        /// <summary>
        /// 是否是预售商品，保留字段
        /// </summary>
        public string Is_pre_sale
        {
            // Kept as text, so a check on it compares strings, for example "1" rather than the
            // number 1.
            get { return DataConvert.ToString(entityCus["is_pre_sale"]); }
            set { entityCus["is_pre_sale"] = value; }
        }

        /// <summary>
        /// 预售发货日
        /// </summary>
        public string Pre_sale_time
        {
            get { return DataConvert.ToString(entityCus["pre_sale_time"]); }
            set { entityCus["pre_sale_time"] = value; }
        }

        /// <summary>
        /// 是否售出无忧，0 不支持 1 支持 2 不选（提交到平台为支持）
        /// </summary>
        public string Is_refundable
        {
            // The three states are text here, so the third case must be matched as the string "2",
            // not the number.
            get { return DataConvert.ToString(entityCus["is_refundable"]); }
            set { entityCus["is_refundable"] = value; }
        }

        /// <summary>
        /// 特殊发货时间，保留字段
        /// </summary>
        public string Shipment_limit_second
        {
            get { return DataConvert.ToString(entityCus["shipment_limit_second"]); }
            set { entityCus["shipment_limit_second"] = value; }
        }

        /// <summary>
        /// 商品标题，从catch网页获取
        /// </summary>
        public string Goods_name
        {
            get { return DataConvert.ToString(entityCus["goods_name"]); }
            set { entityCus["goods_name"] = value; }
        }

        /// <summary>
        /// 市场价，从catch网页获取（没有的话就等于拼店价，拼店价没有，就等于最低单买价）单位：元
        /// </summary>
        public string Market_price
        {
            // Kept as a string here, while Sp_pddQueryRecord stores market_price as a decimal, so
            // copying between the two needs a parse such as decimal.Parse.
            get { return DataConvert.ToString(entityCus["market_price"]); }
            set { entityCus["market_price"] = value; }
        }

        /// <summary>
        /// 商品分享描述，由商家商城管理后台上架时设置
        /// </summary>
        public string Share_desc
        {
            get { return DataConvert.ToString(entityCus["share_desc"]); }
            set { entityCus["share_desc"] = value; }
        }

        /// <summary>
        /// 商品描述，从catch网页获取
        /// </summary>
        public string Goods_desc
        {
            get { return DataConvert.ToString(entityCus["goods_desc"]); }
            set { entityCus["goods_desc"] = value; }
        }

        /// <summary>
        /// 商品轮播图
        /// </summary>
        public string Image_url
        {
            get { return DataConvert.ToString(entityCus["image_url"]); }
            set { entityCus["image_url"] = value; }
        }

        /// <summary>
        /// 商品主图
        /// </summary>
        public string Thumb_url
        {
            get { return DataConvert.ToString(entityCus["thumb_url"]); }
            set { entityCus["thumb_url"] = value; }
        }

        /// <summary>
        /// 主图压缩图
        /// </summary>
        public string Hd_thumb_url
        {
            get { return DataConvert.ToString(entityCus["hd_thumb_url"]); }
            set { entityCus["hd_thumb_url"] = value; }
        }

        /// <summary>
        /// 限购地区，保留字段
        /// </summary>
        public string Allowed_region
        {
            get { return DataConvert.ToString(entityCus["allowed_region"]); }
            set { entityCus["allowed_region"] = value; }
        }

        /// <summary>
        /// 限购的客户类型，保留字段
        /// </summary>
        public string Customer_num
        {
            get { return DataConvert.ToString(entityCus["customer_num"]); }
            set { entityCus["customer_num"] = value; }
        }

        /// <summary>
        /// 最大购买数量，0不限制
        /// </summary>
        public string Buy_limit
        {
            // The no-limit value 0 is held as text, so a check must compare with "0" or parse
            // first; Order_limit below follows the same rule.
            get { return DataConvert.ToString(entityCus["buy_limit"]); }
            set { entityCus["buy_limit"] = value; }
        }

        /// <summary>
        /// 一次最大购买数量，0不限制
        /// </summary>
        public string Order_limit
        {
            get { return DataConvert.ToString(entityCus["order_limit"]); }
            set { entityCus["order_limit"] = value; }
        }

        public int ShopId
        {
            // The key is shopid in lower case, while Sp_pddQueryRecord uses shopId; keep each
            // class's spelling when moving values between them.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// Any int is accepted; this class sets no range on the upload state.
        /// </summary>
        public int Upload_state
        {
            get { return DataConvert.ToInt(entityCus["upload_state"]); }
            set { entityCus["upload_state"] = value; }
        }

        /// <summary>
        /// Three category names in order: the first key carries no number, while the next two end
        /// in 2 and 3.
        /// </summary>
        public string Category_name
        {
            get { return DataConvert.ToString(entityCus["category_name"]); }
            set { entityCus["category_name"] = value; }
        }
        public string Category_name2
        {
            get { return DataConvert.ToString(entityCus["category_name2"]); }
            set { entityCus["category_name2"] = value; }
        }
        public string Category_name3
        {
            get { return DataConvert.ToString(entityCus["category_name3"]); }
            set { entityCus["category_name3"] = value; }
        }

        /// <summary>
        /// 用于编辑上传，以便更改主图用的
        /// </summary>
        public int groupNum
        {
            get { return DataConvert.ToInt(entityCus["groupNum"]); }
            set { entityCus["groupNum"] = value; }
        }

        /// <summary>
        /// 用于编辑上传，以便更改主图用的
        /// </summary>
        public string commitId
        {
            get { return DataConvert.ToString(entityCus["commitId"]); }
            set { entityCus["commitId"] = value; }
        }

        public string ErrorMsg
        {
            get { return DataConvert.ToString(entityCus["errorMsg"]); }
            set { entityCus["errorMsg"] = value; }
        }

        public bool IsNewLunbo
        {
            // Read through DataConvert.ToBoolean, so the stored cell may hold whatever that
            // converter accepts, while the setter always stores a bool.
            get { return DataConvert.ToBoolean(entityCus["isNewLunbo"]); }
            set { entityCus["isNewLunbo"] = value; }
        }

        /// <summary>
        /// 抓取到的url
        /// </summary>
        public string CatchUrl
        {
            get { return DataConvert.ToString(entityCus["catchUrl"]); }
            set { entityCus["catchUrl"] = value; }
        }

        public string out_goods_sn
        {
            get { return DataConvert.ToString(entityCus["out_goods_sn"]); }
            set { entityCus["out_goods_sn"] = value; }
        }

        /// <summary>
        /// 保质期
        /// </summary>
        public int shelf_life
        {
            // Shelf life is an integer, and this class fixes no unit for it.
            get { return DataConvert.ToInt(entityCus["shelf_life"]); }
            set { entityCus["shelf_life"] = value; }
        }

        public string production_license
        {
            get { return DataConvert.ToString(entityCus["production_license"]); }
            set { entityCus["production_license"] = value; }
        }

        public string production_standard_number
        {
            get { return DataConvert.ToString(entityCus["production_standard_number"]); }
            set { entityCus["production_standard_number"] = value; }
        }

        public DateTime start_production_date
        {
            // Both production dates are DateTime values converted on read, and this class does not
            // check that the start falls on or before the end.
            get { return DataConvert.ToDateTime(entityCus["start_production_date"]); }
            set { entityCus["start_production_date"] = value; }
        }

        public DateTime end_production_date
        {
            get { return DataConvert.ToDateTime(entityCus["end_production_date"]); }
            set { entityCus["end_production_date"] = value; }
        }

        public int templateid
        {
            get { return DataConvert.ToInt(entityCus["templateid"]); }
            set { entityCus["templateid"] = value; }
        }

        public string weight
        {
            get { return DataConvert.ToString(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }

        public string fabric
        {
            get { return DataConvert.ToString(entityCus["fabric"]); }
            set { entityCus["fabric"] = value; }
        }

        public string fabric_content
        {
            get { return DataConvert.ToString(entityCus["fabric_content"]); }
            set { entityCus["fabric_content"] = value; }
        }

        /// <summary>
        /// 最小单拍价
        /// </summary>
        public string minSinglePrice
        {
            // Price bounds are strings, so ordering them as text goes wrong: for example, "9"
            // sorts after "10". Parse them to numbers before comparing min with max.
            get { return DataConvert.ToString(entityCus["minSinglePrice"]); }
            set { entityCus["minSinglePrice"] = value; }
        }

        /// <summary>
        /// 最大单拍价
        /// </summary>
        public string maxSinglePrice
        {
            get { return DataConvert.ToString(entityCus["maxSinglePrice"]); }
            set { entityCus["maxSinglePrice"] = value; }
        }

        /// <summary>
        /// 最小拼单价
        /// </summary>
        public string minTeamPrice
        {
            get { return DataConvert.ToString(entityCus["minTeamPrice"]); }
            set { entityCus["minTeamPrice"] = value; }
        }

        /// <summary>
        /// 最大拼单价
        /// </summary>
        public string maxTeamPrice
        {
            get { return DataConvert.ToString(entityCus["maxTeamPrice"]); }
            set { entityCus["maxTeamPrice"] = value; }
        }
        public string picPath
        {
            get { return DataConvert.ToString(entityCus["picPath"]); }
            set { entityCus["picPath"] = value; }
        }

        public int Is_onsale
        {
            get { return DataConvert.ToInt(entityCus["is_onsale"]); }
            set { entityCus["is_onsale"] = value; }
        }

        /// <summary>
        /// Sales is text here but an integer in Sp_pddQueryRecord under the same key sales.
        /// </summary>
        public string Sales
        {
            get { return DataConvert.ToString(entityCus["sales"]); }
            set { entityCus["sales"] = value; }
        }

        /// <summary>
        /// The traffic and order figures from here to payOrdCnt are all kept as strings and need
        /// parsing before any arithmetic.
        /// </summary>
        public string avgGoodsVcr
        {
            get { return DataConvert.ToString(entityCus["avgGoodsVcr"]); }
            set { entityCus["avgGoodsVcr"] = value; }
        }

        public string goodsPv
        {
            get { return DataConvert.ToString(entityCus["goodsPv"]); }
            set { entityCus["goodsPv"] = value; }
        }

        public string goodsUv
        {
            get { return DataConvert.ToString(entityCus["goodsUv"]); }
            set { entityCus["goodsUv"] = value; }
        }

        public string goodsVcr
        {
            get { return DataConvert.ToString(entityCus["goodsVcr"]); }
            set { entityCus["goodsVcr"] = value; }
        }

        public string payOrdCnt
        {
            get { return DataConvert.ToString(entityCus["payOrdCnt"]); }
            set { entityCus["payOrdCnt"] = value; }
        }

        public DateTime creatTime
        {
            // The key is spelled creatTime exactly like the property, so the column must carry
            // that spelling to be read back.
            get { return DataConvert.ToDateTime(entityCus["creatTime"]); }
            set { entityCus["creatTime"] = value; }
        }

        #endregion


        /// <summary>
        /// Makes a new item, whose constructor creates an empty store, and replaces that store with
        /// entityCus.Clone(). The other instance's private field can be reached because this code
        /// is in the same class.
        /// </summary>
        public Sp_pddItem Clone()
        {
            Sp_pddItem obj = new Sp_pddItem();
            obj.entityCus = entityCus.Clone();
            return obj;
        }

        /// <summary>
        /// A null or empty list returns null rather than an empty string. Otherwise each item's
        /// store is added in list order, and ValuesConnectUtil reads fieldName from every one,
        /// joins the values with connectChar and applies the wrap and trim options.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddItem> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> objList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                objList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(objList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Comma is the default separator, so this call is the same as passing ',' to the overload
        /// above.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddItem> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Walks the rows in order and makes one item per row, so three rows give a list of three
        /// items. An empty table gives an empty list, and a null table throws on dt.Rows.
        /// </summary>
        public static IList<Sp_pddItem> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sp_pddItem> objList = new List<Sp_pddItem>();
            Sp_pddItem item = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh item per row keeps list entries distinct; reusing one object would leave
                // every entry holding the last row.
                item = new Sp_pddItem();
                foreach (DataColumn col in dt.Columns)
                {
                    // Every column is copied, including ones no property reads, so extra columns
                    // stay in the store under their column names.
                    item.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                objList.Add(item);
            }
            return objList;
        }
    }
}
