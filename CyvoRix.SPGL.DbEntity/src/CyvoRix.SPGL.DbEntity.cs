/*
 * Maps rows of three tables onto typed objects, and adds plain classes for settings, query
 * conditions and grid or view data. Each table class keeps its column values in a private
 * EntityCustom keyed by column name and exposes them as properties. Each getter converts through
 * DataConvert on every read, so the store holds values exactly as they were set or loaded. The
 * three table classes share one pattern. The constructor creates the store tagged with a table
 * name. TransDataTableToEntityList fills one new object per DataTable row, column by column. Clone
 * puts a copy of the store into a fresh object. ConnectValuesWithChar passes the stores of a list
 * to ValuesConnectUtil, which joins one field's values. The other classes only carry
 * auto-properties or fields, and InvoiceTmpViewEntity fixes its JSON names through attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using System.Data;
using System.Drawing;
using Newtonsoft.Json;
namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// Holds one goods row of the "sp_pddItem" store: category, origin, text, images, purchase
    /// limits, production data, price ranges and statistics. Prices, counts and most flags come
    /// back as strings, so numeric work needs parsing by the caller. Id, Is_customs, ShopId,
    /// Upload_state, groupNum, shelf_life, templateid, Is_onsale and editStatus come back as int
    /// through DataConvert.ToInt.
    /// </summary>
    public class Sp_pddItem : BaseEntity
    {
        /// <summary>
        /// This is the only state of the object. Every property reads or writes one key of it, and
        /// Clone assigns a new store to it, so it is not readonly.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// Each new object gets its own store tagged with the table name. Clone and
        /// TransDataTableToEntityList both create objects through this constructor before they fill
        /// them.
        /// </summary>
        public Sp_pddItem()
        {
            // This is the only place in the class that names the table. The string must match the
            // table name the rest of the program expects for this entity.
            entityCus = new EntityCustom("sp_pddItem");
        }
        /// <summary>
        /// Exposes the private store through the base type's overridable member. The static helpers
        /// below reach each item's store through this property, not through the field.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// Reads and writes the "id" key. The property name and the key differ only in letter case,
        /// as with most properties in this class.
        /// </summary>
        public int Id
        {
            // DataConvert.ToInt runs on every read. The stored value can be whatever the loader
            // put there, such as a raw DataTable cell, and becomes an int only when asked for.
            get { return DataConvert.ToInt(entityCus["id"]); }
            // Writes under the same key the getter reads, so the value is seen on the next get.
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 分类Id
        /// </summary>
        public string Cat_id
        {
            // Kept as a string while Id and ShopId are ints. A numeric cell loaded from a
            // DataTable comes back as its text through DataConvert.ToString.
            get { return DataConvert.ToString(entityCus["cat_id"]); }
            set { entityCus["cat_id"] = value; }
        }
        /// <summary>
        /// 商品类型
        /// </summary>
        public string Goods_type
        {
            // Goods type is text; the class defines no list of allowed values.
            get { return DataConvert.ToString(entityCus["goods_type"]); }
            set { entityCus["goods_type"] = value; }
        }
        /// <summary>
        /// 国家
        /// </summary>
        public string Country
        {
            // Country and Country_id are two separate keys. Setting one does not update the other.
            get { return DataConvert.ToString(entityCus["country"]); }
            set { entityCus["country"] = value; }
        }
        /// <summary>
        /// 国家Id
        /// </summary>
        public string Country_id
        {
            // Country_id is a string, so an id loaded as a number is returned as its text form.
            get { return DataConvert.ToString(entityCus["country_id"]); }
            set { entityCus["country_id"] = value; }
        }
        /// <summary>
        /// 仓库信息
        /// </summary>
        public string Warehouse
        {
            // Warehouse information is a single string per item.
            get { return DataConvert.ToString(entityCus["warehouse"]); }
            set { entityCus["warehouse"] = value; }
        }
        /// <summary>
        /// 保税区
        /// </summary>
        public string Customs
        {
            // Customs and Is_customs are separate keys. The text here is not derived from the int
            // code.
            get { return DataConvert.ToString(entityCus["customs"]); }
            set { entityCus["customs"] = value; }
        }
        /// <summary>
        /// 1-全球购2-保税3-海淘
        /// </summary>
        public int Is_customs
        {
            // Stored and read as an int. The summary describes codes 1 to 3, but neither accessor
            // limits the value to them, and any other int read from the store passes through.
            get { return DataConvert.ToInt(entityCus["is_customs"]); }
            set { entityCus["is_customs"] = value; }
        }
        /// <summary>
        /// 是否预售商品
        /// </summary>
        public string Is_pre_sale
        {
            // This yes/no value is carried as text rather than bool, so callers compare strings.
            // IsNewLunbo is the only property in this class read through DataConvert.ToBoolean.
            get { return DataConvert.ToString(entityCus["is_pre_sale"]); }
            set { entityCus["is_pre_sale"] = value; }
        }
        /// <summary>
        /// 预售时间
        /// </summary>
        public string Pre_sale_time
        {
            // A string, unlike start_production_date, end_production_date and creatTime. No date
            // conversion happens on read or write.
            get { return DataConvert.ToString(entityCus["pre_sale_time"]); }
            set { entityCus["pre_sale_time"] = value; }
        }
        /// <summary>
        /// 支持七天无理由退货
        /// </summary>
        public string Is_refundable
        {
            // The seven-day refund flag is text like the other flags here. The setter does not
            // restrict the value.
            get { return DataConvert.ToString(entityCus["is_refundable"]); }
            set { entityCus["is_refundable"] = value; }
        }
        /// <summary>
        /// 商品承诺发货时间
        /// </summary>
        public string Shipment_limit_second
        {
            // The time limit is kept as text. Arithmetic on it, such as dividing by 3600 to get
            // hours, needs parsing first.
            get { return DataConvert.ToString(entityCus["shipment_limit_second"]); }
            set { entityCus["shipment_limit_second"] = value; }
        }
        /// <summary>
        /// 商品标题
        /// </summary>
        public string Goods_name
        {
            // The title has no length check in the setter; any string is stored as given.
            get { return DataConvert.ToString(entityCus["goods_name"]); }
            set { entityCus["goods_name"] = value; }
        }
        /// <summary>
        /// 市场价
        /// </summary>
        public string Market_price
        {
            // Market price is a string, as are the four min/max price properties below. Compared
            // as text, "9.9" sorts after "10", so parse before comparing amounts.
            get { return DataConvert.ToString(entityCus["market_price"]); }
            set { entityCus["market_price"] = value; }
        }
        /// <summary>
        /// 分享文案
        /// </summary>
        public string Share_desc
        {
            // Share text and goods description (next) are free text stored unchanged.
            get { return DataConvert.ToString(entityCus["share_desc"]); }
            set { entityCus["share_desc"] = value; }
        }
        /// <summary>
        /// 商品描述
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
            // Image URLs here and in the next two properties are plain strings. Nothing checks
            // their format.
            get { return DataConvert.ToString(entityCus["image_url"]); }
            set { entityCus["image_url"] = value; }
        }
        /// <summary>
        /// 商品正方形缩略图
        /// </summary>
        public string Thumb_url
        {
            get { return DataConvert.ToString(entityCus["thumb_url"]); }
            set { entityCus["thumb_url"] = value; }
        }
        /// <summary>
        /// 商品描述图
        /// </summary>
        public string Hd_thumb_url
        {
            get { return DataConvert.ToString(entityCus["hd_thumb_url"]); }
            set { entityCus["hd_thumb_url"] = value; }
        }
        /// <summary>
        /// 商品参加多多进宝推广的用户允许编辑的区域
        /// </summary>
        public string Allowed_region
        {
            // The editable region is stored as a single string.
            get { return DataConvert.ToString(entityCus["allowed_region"]); }
            set { entityCus["allowed_region"] = value; }
        }
        public string Customer_num
        {
            // Customer_num is text.
            get { return DataConvert.ToString(entityCus["customer_num"]); }
            set { entityCus["customer_num"] = value; }
        }
        /// <summary>
        /// 单用户购买数量 达到限购数量不允许用户购买
        /// </summary>
        public string Buy_limit
        {
            // The purchase limit is text. Comparing it with a quantity needs parsing, for example
            // "5" to 5.
            get { return DataConvert.ToString(entityCus["buy_limit"]); }
            set { entityCus["buy_limit"] = value; }
        }
        /// <summary>
        /// 一次下单限购的数量限制（即单笔订单购物车内件数）
        /// </summary>
        public string Order_limit
        {
            // Order_limit is separate from Buy_limit. Both are strings and both need parsing
            // before use as numbers.
            get { return DataConvert.ToString(entityCus["order_limit"]); }
            set { entityCus["order_limit"] = value; }
        }
        /// <summary>
        /// 店铺id
        /// </summary>
        public int ShopId
        {
            // The getter reads the all-lowercase key "shopid". Whether a column stored as "ShopId"
            // matches depends on how the store compares keys.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        /// 上传状态
        /// </summary>
        public int Upload_state
        {
            // The upload state is an int code, read through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["upload_state"]); }
            set { entityCus["upload_state"] = value; }
        }
        /// <summary>
        /// 类目
        /// </summary>
        public string Category_name
        {
            // Three category names are kept in three keys: "category_name", "category_name2" and
            // "category_name3". Each has its own accessors.
            get { return DataConvert.ToString(entityCus["category_name"]); }
            set { entityCus["category_name"] = value; }
        }
        /// <summary>
        /// 类目
        /// </summary>
        public string Category_name2
        {
            get { return DataConvert.ToString(entityCus["category_name2"]); }
            set { entityCus["category_name2"] = value; }
        }
        /// <summary>
        /// 类目
        /// </summary>
        public string Category_name3
        {
            get { return DataConvert.ToString(entityCus["category_name3"]); }
            set { entityCus["category_name3"] = value; }
        }
        /// <summary>
        /// groupNum
        /// </summary>
        public int groupNum
        {
            // The key keeps the property's camelCase spelling "groupNum" exactly.
            get { return DataConvert.ToInt(entityCus["groupNum"]); }
            set { entityCus["groupNum"] = value; }
        }
        /// <summary>
        /// 提交标识
        /// </summary>
        public string commitId
        {
            // commitId is text stored under the key "commitId".
            get { return DataConvert.ToString(entityCus["commitId"]); }
            set { entityCus["commitId"] = value; }
        }
        public string ErrorMsg
        {
            // The key "errorMsg" starts lowercase while the property starts uppercase.
            get { return DataConvert.ToString(entityCus["errorMsg"]); }
            set { entityCus["errorMsg"] = value; }
        }
        public bool IsNewLunbo
        {
            // The only bool property of this class. DataConvert.ToBoolean converts whatever the
            // store holds each time the value is read.
            get { return DataConvert.ToBoolean(entityCus["isNewLunbo"]); }
            set { entityCus["isNewLunbo"] = value; }
        }
        public string CatchUrl
        {
            // The key "catchUrl" differs from the property name only in its first letter.
            get { return DataConvert.ToString(entityCus["catchUrl"]); }
            set { entityCus["catchUrl"] = value; }
        }
        /// <summary>
        /// 商品编码不能重复，填写了后客户端不能查询和修改商品,目前更新时只有scm任务方式采集商品后需要填写。需要和SKU的out_sku_sn（非必填属性）合起来保证多对多关系的唯一性，即SKU匹配规则采用out_sku_sn + out_goods_sn；长度不超过50
        /// </summary>
        public string out_goods_sn
        {
            // The 50-character limit in the summary is not enforced here; the setter stores any
            // string.
            get { return DataConvert.ToString(entityCus["out_goods_sn"]); }
            set { entityCus["out_goods_sn"] = value; }
        }
        public int shelf_life
        {
            // shelf_life is an int.
            get { return DataConvert.ToInt(entityCus["shelf_life"]); }
            set { entityCus["shelf_life"] = value; }
        }
        public string production_license
        {
            // Licence and standard number (next) are free text.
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
            // Read through DataConvert.ToDateTime. The setter stores the DateTime value as given,
            // and end_production_date below works the same way.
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
            // templateid is an int read through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["templateid"]); }
            set { entityCus["templateid"] = value; }
        }
        public string weight
        {
            // Weight is text, so units or decimals stay as written.
            get { return DataConvert.ToString(entityCus["weight"]); }
            set { entityCus["weight"] = value; }
        }
        public string fabric
        {
            // Fabric and fabric content are separate text keys.
            get { return DataConvert.ToString(entityCus["fabric"]); }
            set { entityCus["fabric"] = value; }
        }
        public string fabric_content
        {
            get { return DataConvert.ToString(entityCus["fabric_content"]); }
            set { entityCus["fabric_content"] = value; }
        }
        /// <summary>
        /// 最小单独购买价格
        /// </summary>
        public string minSinglePrice
        {
            // The four min/max price properties are strings. min and max are stored independently,
            // and no code here keeps min not above max.
            get { return DataConvert.ToString(entityCus["minSinglePrice"]); }
            set { entityCus["minSinglePrice"] = value; }
        }
        /// <summary>
        /// 最大单独购买价格
        /// </summary>
        public string maxSinglePrice
        {
            get { return DataConvert.ToString(entityCus["maxSinglePrice"]); }
            set { entityCus["maxSinglePrice"] = value; }
        }
        /// <summary>
        /// 最小拼团购买价格
        /// </summary>
        public string minTeamPrice
        {
            get { return DataConvert.ToString(entityCus["minTeamPrice"]); }
            set { entityCus["minTeamPrice"] = value; }
        }
        /// <summary>
        /// 最大拼团购买价格
        /// </summary>
        public string maxTeamPrice
        {
            get { return DataConvert.ToString(entityCus["maxTeamPrice"]); }
            set { entityCus["maxTeamPrice"] = value; }
        }
        /// <summary>
        /// 图片路径
        /// </summary>
        public string picPath
        {
            // The picture path is a plain string.
            get { return DataConvert.ToString(entityCus["picPath"]); }
            set { entityCus["picPath"] = value; }
        }
        /// <summary>
        /// 1-在售 0-不在售
        /// </summary>
        public int Is_onsale
        {
            // An int here. Sp_sku.Is_onsale uses the same key name "is_onsale" but reads it as a
            // string; the two classes keep separate stores under different table names.
            get { return DataConvert.ToInt(entityCus["is_onsale"]); }
            set { entityCus["is_onsale"] = value; }
        }
        /// <summary>
        /// 拼团量
        /// </summary>
        public string Sales
        {
            // Sales and the traffic figures below are stored as text.
            get { return DataConvert.ToString(entityCus["sales"]); }
            set { entityCus["sales"] = value; }
        }
        /// <summary>
        /// 平均访客成团率
        /// </summary>
        public string avgGoodsVcr
        {
            // Rates such as avgGoodsVcr and goodsVcr are strings. No percentage or ratio
            // conversion happens here.
            get { return DataConvert.ToString(entityCus["avgGoodsVcr"]); }
            set { entityCus["avgGoodsVcr"] = value; }
        }
        /// <summary>
        /// 浏览量
        /// </summary>
        public string goodsPv
        {
            // Page views and visitors (next) are text counts.
            get { return DataConvert.ToString(entityCus["goodsPv"]); }
            set { entityCus["goodsPv"] = value; }
        }
        /// <summary>
        /// 访客数
        /// </summary>
        public string goodsUv
        {
            get { return DataConvert.ToString(entityCus["goodsUv"]); }
            set { entityCus["goodsUv"] = value; }
        }
        /// <summary>
        /// 访客成团率
        /// </summary>
        public string goodsVcr
        {
            get { return DataConvert.ToString(entityCus["goodsVcr"]); }
            set { entityCus["goodsVcr"] = value; }
        }
        /// <summary>
        /// 每日信息下单数
        /// </summary>
        public string payOrdCnt
        {
            // The daily order count is text.
            get { return DataConvert.ToString(entityCus["payOrdCnt"]); }
            set { entityCus["payOrdCnt"] = value; }
        }
        public DateTime creatTime
        {
            // The key is spelled "creatTime", exactly as the property.
            get { return DataConvert.ToDateTime(entityCus["creatTime"]); }
            set { entityCus["creatTime"] = value; }
        }
        public int editStatus
        {
            // editStatus is an int code.
            get { return DataConvert.ToInt(entityCus["editStatus"]); }
            set { entityCus["editStatus"] = value; }
        }
        /// <summary>
        /// Builds a new object through the constructor, then replaces its fresh store with
        /// this.entityCus.Clone(). The private field of the other instance is reachable because the
        /// code is inside the same class. How deep the copy goes depends on EntityCustom.Clone.
        /// </summary>
        public Sp_pddItem Clone()
        {
            Sp_pddItem retModel = new Sp_pddItem();
            // The store made by the constructor is dropped here. The clone therefore carries
            // whatever EntityCustom.Clone returns for the source store.
            retModel.entityCus = this.entityCus.Clone();
            return retModel;
        }

        /// <summary>
        /// Joins one field's values across a list. A null or empty list gives null, not an empty
        /// string. Otherwise each item's store is collected in list order, and ValuesConnectUtil
        /// builds the result using connectChar, wrapCharType and trim.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddItem> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Count cannot be negative, so "<= 0" only catches the empty list. A null list returns
            // here too, before any item is read.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            // The utility takes EntityCustom objects, not this type, so the stores are gathered
            // into a new list in the same order as the input.
            IList<EntityCustom> newList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                newList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(newList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Fixes the separator to a comma. For example, three items whose field holds 1, 2 and 3
        /// are passed on with ',' as connectChar, and ValuesConnectUtil decides the final text,
        /// including any wrapping.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_pddItem> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return Sp_pddItem.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Turns each DataTable row into one object, in row order. Every column is copied under its
        /// ColumnName, including columns no property reads. An empty table gives an empty list, and
        /// a null table throws at dt.Rows.
        /// </summary>
        public static IList<Sp_pddItem> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_pddItem> retList = new List<Sp_pddItem>();
            Sp_pddItem model;
            // Rows are visited by index. Inside, each column is visited through dt.Columns, so the
            // column order of the table decides the order of SetValue calls.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Creating the object inside the loop gives each row its own store. Creating it
                // once outside the loop would add the same object for every row, and all entries
                // would show only the last row's values.
                model = new Sp_pddItem();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each cell goes to SetValue as the DataRow returns it, which is DBNull.Value
                    // for an empty database cell. Conversion to the property type waits until a
                    // getter runs.
                    model.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                retList.Add(model);
            }
            return retList;
        }
    }
    /// <summary>
    /// Holds one SKU row of the "sp_sku" store: online id, sale flag, limits, stock change, image,
    /// prices, spec and external code. Id and Itemid come back as int and everything else as
    /// string. Clone, ConnectValuesWithChar and TransDataTableToEntityList work exactly as in
    /// Sp_pddItem.
    /// </summary>
    public class Sp_sku : BaseEntity
    {
        /// <summary>
        /// The only state of the object. Every property is a key of it, and Clone assigns a new
        /// store to it.
        /// </summary>
        private EntityCustom entityCus;
        public Sp_sku()
        {
            // This is the table name handed to EntityCustom for every SKU object.
            entityCus = new EntityCustom("sp_sku");
        }
        /// <summary>
        /// Gives the static helpers below and the base type access to this object's store.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            // Reads and writes the lowercase key "id" through DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// skuId
        /// </summary>
        public string Onlineid
        {
            // The key is the lowercase "onlineid". The value is kept as text.
            get { return DataConvert.ToString(entityCus["onlineid"]); }
            set { entityCus["onlineid"] = value; }
        }
        /// <summary>
        /// 1:售卖 0：无售卖
        /// </summary>
        public string Is_onsale
        {
            // Text here, even though the summary describes the values 1 and 0. Callers compare
            // against "1" and "0", unlike Sp_pddItem.Is_onsale, which reads its key as an int.
            get { return DataConvert.ToString(entityCus["is_onsale"]); }
            set { entityCus["is_onsale"] = value; }
        }
        /// <summary>
        /// 单个sku限购数量（0表示不限购）
        /// </summary>
        public string Limit_quantity
        {
            // The summary gives 0 as "no limit", but the value is a string. A check must compare
            // against "0" or parse first.
            get { return DataConvert.ToString(entityCus["limit_quantity"]); }
            set { entityCus["limit_quantity"] = value; }
        }
        /// <summary>
        /// SKU的库存变化量，正数表示增加库存，负数表示减少库存
        /// </summary>
        public string Quantity_delta
        {
            // The sign carries the direction of the change, for example "-5" to take away five
            // units. The value stays text until parsed.
            get { return DataConvert.ToString(entityCus["quantity_delta"]); }
            set { entityCus["quantity_delta"] = value; }
        }
        /// <summary>
        /// SKU图片
        /// </summary>
        public string Thumb_url
        {
            // The SKU image URL is a plain string, separate from the goods-level Thumb_url key in
            // Sp_pddItem.
            get { return DataConvert.ToString(entityCus["thumb_url"]); }
            set { entityCus["thumb_url"] = value; }
        }
        /// <summary>
        /// 成团价格
        /// </summary>
        public string Multi_price
        {
            // Group price and original price (next) are strings, so compare them only after
            // parsing.
            get { return DataConvert.ToString(entityCus["multi_price"]); }
            set { entityCus["multi_price"] = value; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public string Price
        {
            get { return DataConvert.ToString(entityCus["price"]); }
            set { entityCus["price"] = value; }
        }
        /// <summary>
        /// 规格
        /// </summary>
        public string Spec
        {
            // The spec is free text.
            get { return DataConvert.ToString(entityCus["spec"]); }
            set { entityCus["spec"] = value; }
        }
        /// <summary>
        /// 规格编码
        /// </summary>
        public int Itemid
        {
            // An int read through DataConvert.ToInt under the key "itemid".
            get { return DataConvert.ToInt(entityCus["itemid"]); }
            set { entityCus["itemid"] = value; }
        }
        /// <summary>
        /// 服务商可以传入sku在商户系统的skuId标识，不能重复，填写了后客户端不能查询和修改sku,目前更新时只有scm任务方式采集商品后需要填写。需要和商品的out_goods_sn（对应商品非必填属性为out_goods_name）合起来保证多对多关系的唯一性，即SKU匹配规则采用out_sku_sn + out_goods_sn；长度不超过50
        /// </summary>
        public string out_sku_sn
        {
            // The setter does not check uniqueness or the 50-character limit in the summary; any
            // string is stored.
            get { return DataConvert.ToString(entityCus["out_sku_sn"]); }
            set { entityCus["out_sku_sn"] = value; }
        }
        /// <summary>
        /// Makes a new SKU object and puts this.entityCus.Clone() in place of its fresh store. The
        /// depth of the copy depends on EntityCustom.Clone.
        /// </summary>
        public Sp_sku Clone()
        {
            Sp_sku retModel = new Sp_sku();
            retModel.entityCus = this.entityCus.Clone();
            return retModel;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it collects each SKU's store in order
        /// and lets ValuesConnectUtil join the named field.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_sku> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> newList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                newList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(newList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Same as above with ',' as the separator.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sp_sku> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return Sp_sku.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Builds one SKU object per row and copies every column by its ColumnName. An empty table
        /// gives an empty list.
        /// </summary>
        public static IList<Sp_sku> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sp_sku> retList = new List<Sp_sku>();
            Sp_sku model;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh object per row keeps rows from sharing one store.
                model = new Sp_sku();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Cells are passed as the DataRow returns them, including DBNull.Value for
                    // empty cells. The getters convert them later.
                    model.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                retList.Add(model);
            }
            return retList;
        }
    }
    /// <summary>
    /// Holds one row of the "sys_ShopDefault" store with a shop's default data: shop id, name,
    /// delivery address id, people info, remark and modify time. The helpers follow the same
    /// pattern as the other two entity classes.
    /// </summary>
    public class Sys_ShopDefault : BaseEntity
    {
        /// <summary>
        /// The only state of the object. Every property reads or writes a key of it.
        /// </summary>
        private EntityCustom entityCus;
        public Sys_ShopDefault()
        {
            // The table name keeps its mixed case as written here.
            entityCus = new EntityCustom("sys_ShopDefault");
        }
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        public int Id
        {
            // Reads and writes the lowercase key "id".
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 当前店铺的系统标识
        /// </summary>
        public int Shopid
        {
            // An int under the key "shopid", the same key name Sp_pddItem.ShopId uses in its own
            // store.
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string Shopname
        {
            // The shop name is text.
            get { return DataConvert.ToString(entityCus["shopname"]); }
            set { entityCus["shopname"] = value; }
        }
        /// <summary>
        /// 地址Id
        /// </summary>
        public int deliveryAddressId
        {
            // The key keeps the camelCase "deliveryAddressId". The value is read through
            // DataConvert.ToInt.
            get { return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
            set { entityCus["deliveryAddressId"] = value; }
        }
        public string Peopleinfo
        {
            // People info is stored as one string. No structure is imposed here.
            get { return DataConvert.ToString(entityCus["peopleinfo"]); }
            set { entityCus["peopleinfo"] = value; }
        }
        public string Remark
        {
            // The remark is free text.
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }
        public DateTime Modifytime
        {
            // Read through DataConvert.ToDateTime. The setter stores the value as given and does
            // not set it automatically.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        /// <summary>
        /// Creates a new object and replaces its store with this.entityCus.Clone().
        /// </summary>
        public Sys_ShopDefault Clone()
        {
            Sys_ShopDefault retModel = new Sys_ShopDefault();
            retModel.entityCus = this.entityCus.Clone();
            return retModel;
        }

        /// <summary>
        /// Gives null for a null or empty list. Otherwise it joins the named field of each item's
        /// store through ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> newList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                newList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(newList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// Comma-separated form of the method above.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return Sys_ShopDefault.ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Creates one object per row in row order. All columns are copied under their ColumnName.
        /// </summary>
        public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_ShopDefault> retList = new List<Sys_ShopDefault>();
            Sys_ShopDefault model;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Created per row so each entry keeps its own values.
                model = new Sys_ShopDefault();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Values go in raw, DBNull.Value included. Typing happens later in the
                    // getters.
                    model.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                retList.Add(model);
            }
            return retList;
        }
    }
    /// <summary>
    /// 批量发货实体
    /// </summary>
    public class BatchSendItemViewEntity
    {
        /// <summary>
        /// 系统编码
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// 店铺ID
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 旗帜
        /// </summary>
        public Image SysImage { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string BuyerNick { get; set; }
        /// <summary>
        /// 订单状态ID
        /// </summary>
        public int OrderStateId { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 配送方式
        /// </summary>
        public int LogisticsType { get; set; }
        /// <summary>
        /// 打印状态
        /// </summary>
        public string PrintState { get; set; }
        /// <summary>
        /// 物流公司
        /// </summary>
        public string LogisticsCompany { get; set; }
        /// <summary>
        /// 物流公司编号
        /// </summary>
        public int LogisticsCompanyId { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string LogisticsNo { get; set; }
    }
    /// <summary>
    /// 批量评价实体
    /// </summary>
    public class BatchTradeRateViewEntity
    {
        /// <summary>
        /// 系统Id
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// 店铺Id
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 店铺名称
        /// </summary>
        public string ShopName { get; set; }
        /// <summary>
        /// 店铺系统标识
        /// </summary>
        public Image SysImage { get; set; }
        /// <summary>
        /// 订单编码
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string ItemName { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string BuyerNick { get; set; }
        /// <summary>
        /// 订单状态id
        /// </summary>
        public int OrderStateId { get; set; }
        /// <summary>
        /// 订单状态名称
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 评价状态id
        /// </summary>
        public int appraiseStateId { get; set; }
        /// <summary>
        /// 评价状态
        /// </summary>
        public string appraiseName { get; set; }
    }
}
namespace CyvoRix.SPGL.DbEntity.ViewEntity
{
    /// <summary>
    /// 下载结果
    /// </summary>
    public class DownloadMessage
    {
        /// <summary>
        /// IsOk
        /// </summary>
        public bool IsOk { get; set; }

        /// <summary>
        /// ErrorMessage
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode { get; set; }

        /// <summary>
        /// 下载结果数量
        /// </summary>
        public long TotalResults { get; set; }
    }
}
namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 发票打印设置
    /// </summary>
    public class InvoiceBillPrintSettingEntity
    {
        /// <summary>
        /// 显示题头
        /// </summary>
        public bool showTitle { get; set; }
        /// <summary>
        /// 题头内容
        /// </summary>
        public string titlecCntent { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public bool showPage { get; set; }
        /// <summary>
        /// 显示交易编号
        /// </summary>
        public bool showTradeCode { get; set; }
        /// <summary>
        /// 显示发货时间
        /// </summary>
        public bool showSendTime { get; set; }
        /// <summary>
        /// 显示收件人姓名
        /// </summary>
        public bool showBuyerName { get; set; }
        /// <summary>
        /// 显示收件人账户
        /// </summary>
        public bool showBuyerAccount { get; set; }
        /// <summary>
        /// 显示收件人手机
        /// </summary>
        public bool showBuyerMobile { get; set; }
        /// <summary>
        /// 显示收件人电话
        /// </summary>
        public bool showBuyerPhone { get; set; }
        /// <summary>
        /// 显示收件人地址
        /// </summary>
        public bool showBuyerAddress { get; set; }
        /// <summary>
        /// 显示收件人留言备注
        /// </summary>
        public bool showBuyerMessage { get; set; }
        /// <summary>
        /// 显示寄件人
        /// </summary>
        public bool showSellerName { get; set; }
        /// <summary>
        /// 显示寄件账户
        /// </summary>
        public bool showSellerAccount { get; set; }
        /// <summary>
        /// 显示寄件手机
        /// </summary>
        public bool showSellerMobile { get; set; }
        /// <summary>
        /// 显示寄件电话
        /// </summary>
        public bool showSellerPhone { get; set; }
        /// <summary>
        /// 显示寄件店铺
        /// </summary>
        public bool showSellerShop { get; set; }
        /// <summary>
        /// 显示寄件留言备注
        /// </summary>
        public bool showSellerMessage { get; set; }
        /// <summary>
        /// 标题字号
        /// </summary>
        public string titleSize { get; set; }
        /// <summary>
        /// 内容字号
        /// </summary>
        public string contentSize { get; set; }
        /// <summary>
        /// 显示寄件人地址
        /// </summary>
        public bool showSalerAddress { get; set; }
        /// <summary>
        /// 显示物流公司
        /// </summary>
        public bool showShipCompany { get; set; }
        /// <summary>
        /// 显示物流单号
        /// </summary>
        public bool showLogisticsNo { get; set; }
        /// <summary>
        /// 显示备注
        /// </summary>
        public bool showMemo { get; set; }
        /// <summary>
        /// 备注内容
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 纸张规格
        /// </summary>
        public string paperSize { get; set; }
        /// <summary>
        /// 每页份数
        /// </summary>
        public string copiesPerPerper { get; set; }
        /// <summary>
        /// 打印份数
        /// </summary>
        public string printCopies { get; set; }
        /// <summary>
        /// 显示联标题
        /// </summary>
        public bool showCopyTitle { get; set; }
        /// <summary>
        /// 联标题1
        /// </summary>
        public string copyTitle1 { get; set; }
        /// <summary>
        /// 联标题2
        /// </summary>
        public string copyTitle2 { get; set; }
        /// <summary>
        /// 联标题3
        /// </summary>
        public string copyTitle3 { get; set; }
        /// <summary>
        /// 联标题4
        /// </summary>
        public string copyTitle4 { get; set; }
        /// <summary>
        /// 自定义纸张宽
        /// </summary>
        public string paperWidth { get; set; }
        /// <summary>
        /// 自定义纸张高
        /// </summary>
        public string paperHigh { get; set; }
        /// <summary>
        /// 左偏移
        /// </summary>
        public string printOffsetL { get; set; }
        /// <summary>
        /// 右偏移
        /// </summary>
        public string printOffsetR { get; set; }
        /// <summary>
        /// 上偏移
        /// </summary>
        public string printOffsetT { get; set; }
        /// <summary>
        /// 下偏移
        /// </summary>
        public string printOffsetB { get; set; }
    }
}
namespace CyvoRix.SPGL.DbEntity.ViewEntity
{
    /// <summary>
    /// Marked for the runtime's serializers. The JsonProperty attributes fix the names
    /// Newtonsoft.Json uses for each property.
    /// </summary>
    [Serializable]
    public class InvoiceTmpViewEntity
    {
        /// <summary>
        /// The constructor does nothing. Properties start at their type defaults: 0, null, false
        /// and DateTime.MinValue.
        /// </summary>
        public InvoiceTmpViewEntity()
        {
        }
        /// <summary>
        /// The JSON name equals the property name. Renaming the C# property keeps the JSON key
        /// "Id", so existing JSON still maps onto it.
        /// </summary>
        [JsonPropertyAttribute("Id")]
        public int Id { get; set; }
        [JsonPropertyAttribute("Tmpname")]
        public string Tmpname { get; set; }
        /// <summary>
        /// The code is text and is not checked for format.
        /// </summary>
        [JsonPropertyAttribute("Tmpcode")]
        public string Tmpcode { get; set; }
        /// <summary>
        /// Issystemtmp is a bool and is false when the JSON omits it.
        /// </summary>
        [JsonPropertyAttribute("Issystemtmp")]
        public bool Issystemtmp { get; set; }
        [JsonPropertyAttribute("Show")]
        public bool Show { get; set; }
        /// <summary>
        /// Basetmpid is the id and Basetmpname (next) the name. They are separate properties and
        /// are not kept in step by this class.
        /// </summary>
        [JsonPropertyAttribute("Basetmpid")]
        public int Basetmpid { get; set; }
        [JsonPropertyAttribute("Basetmpname")]
        public string Basetmpname { get; set; }
        /// <summary>
        /// Del is an int, not a bool, so any int from JSON is accepted.
        /// </summary>
        [JsonPropertyAttribute("Del")]
        public int Del { get; set; }
        /// <summary>
        /// Stays DateTime.MinValue when the JSON has no "Modifytime" value.
        /// </summary>
        [JsonPropertyAttribute("Modifytime")]
        public DateTime Modifytime { get; set; }
    }
    /// <summary>
    /// 物流面单明细打印设置
    /// </summary>
    public class LoginsiticsLabelShowEntity
    {

        /// <summary>
        /// 商品名称
        /// </summary>
        public bool ProNameIsShow { get; set; }
        /// <summary>
        /// 商品简称
        /// </summary>
        public bool ProShortNameIsShow { get; set; }
        /// <summary>
        /// 商家编码
        /// </summary>
        public bool ProCodeIsShow { get; set; }
        /// <summary>
        /// 颜色分类
        /// </summary>
        public bool ProSellPropertyIsShow { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public bool Nums { get; set; }

        /// <summary>
        /// 显示单品数量
        /// </summary>
        public bool ProNumsIsShow { get; set; }
        /// <summary>
        /// 订单单号
        /// </summary>
        public bool BillNum { get; set; }
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public bool BuyerNickname { get; set; }

        /// <summary>
        /// 店铺名称
        /// </summary>
        public bool ShopName { get; set; }

        /// <summary>
        /// 收件人备注
        /// </summary>
        public bool BuyerMessage { get; set; }

        /// <summary>
        /// 发件人备注
        /// </summary>
        public bool SalerMessage { get; set; }
    }
    /// <summary>
    /// 订单信息和订单中商品信息
    /// </summary>
    public class OrderAndProductDetailEntity
    {
        /// <summary>
        /// A public field rather than a property. It is null until assigned.
        /// </summary>
        public Bill_order billOrder;
        /// <summary>
        /// No initializer, so the list is null until a caller creates it.
        /// </summary>
        public IList<Bill_orderProduct> billOrderProductList;
    }
    /// <summary>
    /// 订单查询条件
    /// </summary>
    public class OrderConditionEntity
    {
        /// <summary>
        /// 订单店铺ID
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 订单系统ID
        /// </summary>
        public int SysId { get; set; }
        /// <summary>
        /// 订单状态
        /// </summary>
        public string State { get; set; }
        /// <summary>
        /// OldState is a string kept beside State. No code here links the two.
        /// </summary>
        public string OldState { get; set; }
        /// <summary>
        /// CreateOrUpdate is free text.
        /// </summary>
        public string CreateOrUpdate { get; set;}
        /// <summary>
        /// Defaults to DateTime.MinValue when not set. No code here checks that StartTime is not
        /// after EndTime.
        /// </summary>
        public DateTime StartTime { get; set; }
        /// <summary>
        /// Defaults to DateTime.MinValue when not set, like StartTime.
        /// </summary>
        public DateTime EndTime { get; set; }
        /// <summary>
        /// 发布订单编码（逗号隔开）
        /// </summary>
        public string OrderCodes { get; set; }
        /// <summary>
        /// 是否通过编码查询（true 是，false 否）
        /// </summary>
        public bool IsSearchByCode  { get; set; }
        /// <summary>
        /// 强制刷新
        /// </summary>
        public bool IsCoverProperty { get; set; }
    }
    
    /// <summary>
    /// Carries grid column definitions, column data and a list of orders together, along with a
    /// flag and a string dictionary.
    /// </summary>
    public class OrderGridColumnAndDataEntity
    {
        /// <summary>
        /// Null until assigned, like the other two lists.
        /// </summary>
        public IList<Bill_gridColumn> billGridColumnList { get; set; }

        public IList<Bill_column> billColumnList { get; set; }

        public IList<Bill_order> billOrderList { get; set; }

        /// <summary>
        /// Unite is false unless set.
        /// </summary>
        public bool Unite { get; set; }
        /// <summary>
        /// Null until assigned. Keys and values are both strings.
        /// </summary>
        public Dictionary<string, string> dicUnite { get; set; }
    }
    /// <summary>
    /// 订单列表界面中的高级搜索条件
    /// </summary>
    public class OrderListHighSearchConditionEntity
    {
        /// <summary>
        /// 省
        /// </summary>
        public String addressProvince;
        /// <summary>
        /// 市
        /// </summary>
        public String addressCity;
        /// <summary>
        /// 市/区
        /// </summary>
        public String addressDistrict;

        /// <summary>
        /// 店铺ID
        /// </summary>
        public int shopId { get; set; }
        /// <summary>
        /// 支付方式ID
        /// </summary>
        public int payType { get; set; }
        /// <summary>
        /// 订单状态ID
        /// </summary>
        public int orderState { get; set; }
        /// <summary>
        /// 维权状态ID
        /// </summary>
        public int refundState { get; set; }
        /// <summary>
        /// 面单打印状态ID
        /// </summary>
        public int expressPrintState { get; set; }
        /// <summary>
        /// 发货单打印状态
        /// </summary>
        public int sendPrintState { get; set; }
        /// <summary>
        /// 评价状态ID
        /// </summary>
        public int evaluateState { get; set; }
        /// <summary>
        /// 备注色
        /// </summary>
        public int remarkColor { get; set; }
        /// <summary>
        /// 物流单类型
        /// </summary>
        public int billOfLoading { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string orderCode { get; set; }
        /// <summary>
        /// 买家昵称
        /// </summary>
        public string buyerNick { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 商家编码
        /// </summary>
        public string productCode { get; set; }
        /// <summary>
        /// 收件人姓名
        /// </summary>
        public string receiverName { get; set; }
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string receiverPhone { get; set; }
        /// <summary>
        /// 详细地址
        /// </summary>
        public string receiverAddress { get; set; }
        /// <summary>
        /// 买家留言
        /// </summary>
        public string buyerMessage { get; set; }
        /// <summary>
        /// 交易编号
        /// </summary>
        public string TradeCode { get; set; }
        /// <summary>
        /// 付款凭证
        /// </summary>
        public string paypalAccount { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string logisticsNo { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string sellerRemark { get; set; }

        /// <summary>
        /// 下单时间条件
        /// </summary>
        public int orderTimeState { get; set; }
        /// <summary>
        /// 下单开始时间
        /// </summary>
        public DateTime orderStartTime { get; set; }
        /// <summary>
        /// 下单结束时间
        /// </summary>
        public DateTime orderEndTime { get; set; }
        /// <summary>
        /// 付款时间条件
        /// </summary>
        public int payTimeState { get; set; }
        /// <summary>
        /// 付款开始时间
        /// </summary>
        public DateTime payStartTime { get; set; }
        /// <summary>
        /// 付款结束时间
        /// </summary>
        public DateTime payEndTime { get; set; }
        /// <summary>
        /// 发货时间条件
        /// </summary>
        public int sendtTimeState { get; set; }
        /// <summary>
        /// 发货开始时间
        /// </summary>
        public DateTime sendStartTime { get; set; }
        /// <summary>
        /// 发货结束时间
        /// </summary>
        public DateTime sendEndTime { get; set; }
    }
   
}
