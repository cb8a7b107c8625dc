/*
 * Represents one row of the bill_order table as a typed object whose values all live in a single
 * EntityCustom container rather than in separate fields. Each property getter reads the container
 * by a string key and converts the stored object with DataConvert, while each setter writes the
 * value back under the same key unchanged. The constructor creates the container, and Clone gives
 * a new instance the EntityCustom produced by the container's own Clone.
 * TransDataTableToEntityList fills entities column by column from a DataTable, and
 * ConnectValuesWithChar hands the containers of a list to ValuesConnectUtil to build one delimited
 * string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;

namespace CyvoRix.SPGL.DbEntity
{
	/// <summary>
	/// 物流运单
	/// <para>BILL_ORDER:物流运单</para>
	/// <para>PRIMARY KEY:Id</para>
	/// <para>SEQUENCE:seq_bill_order</para>
	/// </summary>
	public class Bill_order : BaseEntity
    {
        #region Fields list
		/// <summary>
		/// The only storage for every property value; no property has its own backing field, so
		/// anything that replaces or mutates this container changes what all getters return. It is
		/// set in the constructor and replaced only by Clone on a freshly built instance.
		/// </summary>
		private EntityCustom entityCus;
        #endregion

        #region structors
        /// <summary>
        /// 
		/// <para>物流运单</para>
		/// <para>BILL_ORDER:物流运单</para>
		/// <para>PRIMARY KEY:Id</para>
		/// <para>SEQUENCE:seq_bill_order</para>
        /// </summary>
        public Bill_order()
        {
			// Every new instance gets its own container tagged with the table name bill_order, so
			// two entities built by this constructor never start out sharing values. Clone and
			// TransDataTableToEntityList both call this constructor to get an empty entity before
			// filling it.
			entityCus = new EntityCustom("bill_order");
        }
        #endregion

        #region EntityCustom define

        /// <summary>
        /// 一个系统实体，可以对实体进行自定义操作
        /// </summary>
        public override EntityCustom EntityCustom
        {
            // Returns the live container, not a copy. A value written through EntityCustom, for
            // example by SetValue in TransDataTableToEntityList, is exactly what the matching
            // property getter reads afterwards.
            get { return entityCus; }
        }

        #endregion

        #region properties list
        /// <summary>
        /// 物流运单主键
		/// <para>必填</para>
		/// <para>序列号:seq_bill_order</para>
        /// </summary>
		public Int32 Id
		{
			// The read goes through DataConvert.ToInt on every access, and nothing is cached.
			// Whatever object the container holds under "id", whether set here or loaded from a
			// DataTable column, is turned into an Int32 at that moment.
			get { return DataConvert.ToInt(this.entityCus["id"]); }
			// The setter boxes the Int32 and stores it under the lower-case key "id". These keys,
			// not the property names, are what DataTable column names must match for loaded rows
			// to be visible through the properties.
			set { this.entityCus["id"] = value; }
		}

        /// <summary>
        /// 商品描述
        /// </summary>
		public String Productname
		{
			get { return DataConvert.ToString(this.entityCus["productname"]); }
			set { this.entityCus["productname"] = value; }
		}

        /// <summary>
        /// 规格
        /// </summary>
		public String ProductSellPropertys
		{
			// This key keeps a mixed-case spelling ("productSellPropertys") unlike most keys above
			// it. Code that addresses the value by key should copy that exact spelling; whether
			// other casings reach the same slot depends on how EntityCustom compares keys.
			get { return DataConvert.ToString(this.entityCus["productSellPropertys"]); }
			set { this.entityCus["productSellPropertys"] = value; }
		}

        /// <summary>
        /// 数量
        /// </summary>
		public Int32 Nums
		{
			// Held under its own key "nums". Nothing in this class relates it to ItemNums, so the
			// two quantities can differ.
			get { return DataConvert.ToInt(this.entityCus["nums"]); }
			set { this.entityCus["nums"] = value; }
		}

        /// <summary>
        /// 商家编码
        /// </summary>
		public String Outercode
		{
			get { return DataConvert.ToString(this.entityCus["outercode"]); }
			set { this.entityCus["outercode"] = value; }
		}

        /// <summary>
        /// 0发货1退货
        /// </summary>
		public Int32 Billtype
		{
			// The setter stores any Int32. Nothing here limits the value to the codes listed in
			// the summary, so range checks have to happen in the calling code.
			get { return DataConvert.ToInt(this.entityCus["billtype"]); }
			set { this.entityCus["billtype"] = value; }
		}

        /// <summary>
        /// 物流订单所属的发货仓库
        /// </summary>
		public Int32 Shopid
		{
			get { return DataConvert.ToInt(this.entityCus["shopid"]); }
			set { this.entityCus["shopid"] = value; }
		}

        /// <summary>
        /// 物流订单实际出货仓库Id，Printed_shop_id=shop_id(属性不变，代表原发货仓库)，如原发货仓库缺货，配置了缺货商品需要被别的仓库配货时该属性是会变或者被手工修改成实际出货仓库
        /// </summary>
		public Int32 PrintedShopId
		{
			// Kept under its own key, separate from "shopid". This class never copies one into the
			// other, so any rule that the two start out equal has to be applied by whoever creates
			// or updates the order.
			get { return DataConvert.ToInt(this.entityCus["printedShopId"]); }
			set { this.entityCus["printedShopId"] = value; }
		}

        /// <summary>
        /// 分拣中心代码
        /// </summary>
		public String PackageCenterCode
		{
			get { return DataConvert.ToString(this.entityCus["packageCenterCode"]); }
			set { this.entityCus["packageCenterCode"] = value; }
		}

        /// <summary>
        /// 分拣中心名称
        /// </summary>
		public String PackageCenterName
		{
			get { return DataConvert.ToString(this.entityCus["packageCenterName"]); }
			set { this.entityCus["packageCenterName"] = value; }
		}

        /// <summary>
        /// ERP订单编码
        /// </summary>
		public String Ordercode
		{
			get { return DataConvert.ToString(this.entityCus["ordercode"]); }
			set { this.entityCus["ordercode"] = value; }
		}

        /// <summary>
        /// 0等待审核1已审核未出库2已出库状态
        /// </summary>
		public Int32 State
		{
			// Like the other status codes, this is held as a plain integer with no check against
			// the listed states. The getter returns whatever DataConvert.ToInt makes of the stored
			// object.
			get { return DataConvert.ToInt(this.entityCus["state"]); }
			set { this.entityCus["state"] = value; }
		}

        /// <summary>
        /// 交易时间
        /// </summary>
		public DateTime Tradetime
		{
			// Date values are converted on read by DataConvert.ToDateTime. The result for a
			// missing or DBNull value is decided by that helper, not by this class.
			get { return DataConvert.ToDateTime(this.entityCus["tradetime"]); }
			set { this.entityCus["tradetime"] = value; }
		}

        /// <summary>
        /// 买家账号
        /// </summary>
		public String Buyeraccount
		{
			get { return DataConvert.ToString(this.entityCus["buyeraccount"]); }
			set { this.entityCus["buyeraccount"] = value; }
		}

        /// <summary>
        /// 买家昵称
        /// </summary>
		public String Buyernick
		{
			get { return DataConvert.ToString(this.entityCus["buyernick"]); }
			set { this.entityCus["buyernick"] = value; }
		}

        /// <summary>
        /// 买家姓名
        /// </summary>
		public String Buyername
		{
			get { return DataConvert.ToString(this.entityCus["buyername"]); }
			set { this.entityCus["buyername"] = value; }
		}

        /// <summary>
        /// 买家住址
        /// </summary>
		public String Buyeraddress
		{
			get { return DataConvert.ToString(this.entityCus["buyeraddress"]); }
			set { this.entityCus["buyeraddress"] = value; }
		}

        /// <summary>
        /// 买家电话
        /// </summary>
		public String Buyerphone
		{
			get { return DataConvert.ToString(this.entityCus["buyerphone"]); }
			set { this.entityCus["buyerphone"] = value; }
		}

        /// <summary>
        /// 买家邮箱
        /// </summary>
		public String Buyeremail
		{
			get { return DataConvert.ToString(this.entityCus["buyeremail"]); }
			set { this.entityCus["buyeremail"] = value; }
		}

        /// <summary>
        /// 买家使用的即时通讯软件（0淘宝旺旺，1MSN,2QQ，3YAHOO，4飞信，5NET，6 SKYPE,7 ALITALK）
        /// </summary>
		public Int32 Buyerimtype
		{
			// Stored as a raw integer. The mapping of codes to messaging services given in the
			// summary is neither enforced nor translated here.
			get { return DataConvert.ToInt(this.entityCus["buyerimtype"]); }
			set { this.entityCus["buyerimtype"] = value; }
		}

        /// <summary>
        /// 买家使用的即时通讯账号
        /// </summary>
		public String Buyerimaccount
		{
			get { return DataConvert.ToString(this.entityCus["buyerimaccount"]); }
			set { this.entityCus["buyerimaccount"] = value; }
		}

        /// <summary>
        /// 买家留言
        /// </summary>
		public String Buyermessage
		{
			get { return DataConvert.ToString(this.entityCus["buyermessage"]); }
			set { this.entityCus["buyermessage"] = value; }
		}

        /// <summary>
        /// 物流类型,（0EMS，1平邮，2快递，3圆通，4申通，5汇通，6中通，7韵达，8宅急送,9速尔
        /// </summary>
		public Int32 Shippingtype
		{
			// Shippingtype and Logisticstype are separate keys with separate values. Setting one
			// does not update the other.
			get { return DataConvert.ToInt(this.entityCus["shippingtype"]); }
			set { this.entityCus["shippingtype"] = value; }
		}

        /// <summary>
        /// 邮费
        /// </summary>
		public Decimal Postfee
		{
			// Postfee, Totalfee, Payment, Discountfee and Servicepayment are independent keys, and
			// no property here derives one amount from the others. Totals have to be kept
			// consistent by the code that sets them.
			get { return DataConvert.ToDecimal(this.entityCus["postfee"]); }
			set { this.entityCus["postfee"] = value; }
		}

        /// <summary>
        /// 商品金额
        /// </summary>
		public Decimal Totalfee
		{
			get { return DataConvert.ToDecimal(this.entityCus["totalfee"]); }
			set { this.entityCus["totalfee"] = value; }
		}

        /// <summary>
        /// 实际付款金额
        /// </summary>
		public Decimal Payment
		{
			get { return DataConvert.ToDecimal(this.entityCus["payment"]); }
			set { this.entityCus["payment"] = value; }
		}

        /// <summary>
        /// 付款方式（0支付宝，1网银，2财付通，3银行转账，4其他）
        /// </summary>
		public Int32 Payacounttype
		{
			get { return DataConvert.ToInt(this.entityCus["payacounttype"]); }
			set { this.entityCus["payacounttype"] = value; }
		}

        /// <summary>
        /// 付款账号
        /// </summary>
		public String Payacount
		{
			get { return DataConvert.ToString(this.entityCus["payacount"]); }
			set { this.entityCus["payacount"] = value; }
		}

        /// <summary>
        /// 付款交易流水号
        /// </summary>
		public String Tradecode
		{
			get { return DataConvert.ToString(this.entityCus["tradecode"]); }
			set { this.entityCus["tradecode"] = value; }
		}

        /// <summary>
        /// 付款时间
        /// </summary>
		public DateTime Paytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["paytime"]); }
			set { this.entityCus["paytime"] = value; }
		}

        /// <summary>
        /// 收件人姓名
        /// </summary>
		public String Receivername
		{
			get { return DataConvert.ToString(this.entityCus["receivername"]); }
			set { this.entityCus["receivername"] = value; }
		}

        /// <summary>
        /// 区域
        /// </summary>
		public String Receiverdistrict
		{
			get { return DataConvert.ToString(this.entityCus["receiverdistrict"]); }
			set { this.entityCus["receiverdistrict"] = value; }
		}

        /// <summary>
        /// 区域Id
        /// </summary>
		public Int32 Receiverdistrictid
		{
			get { return DataConvert.ToInt(this.entityCus["receiverdistrictid"]); }
			set { this.entityCus["receiverdistrictid"] = value; }
		}

        /// <summary>
        /// 街道地址
        /// </summary>
		public String Receiverstreetaddress
		{
			get { return DataConvert.ToString(this.entityCus["receiverstreetaddress"]); }
			set { this.entityCus["receiverstreetaddress"] = value; }
		}

        /// <summary>
        /// 邮编
        /// </summary>
		public String Receiverzip
		{
			get { return DataConvert.ToString(this.entityCus["receiverzip"]); }
			set { this.entityCus["receiverzip"] = value; }
		}

        /// <summary>
        /// 座机电话
        /// </summary>
		public String Receiverphone
		{
			get { return DataConvert.ToString(this.entityCus["receiverphone"]); }
			set { this.entityCus["receiverphone"] = value; }
		}

        /// <summary>
        /// 手机
        /// </summary>
		public String Receivermobile
		{
			get { return DataConvert.ToString(this.entityCus["receivermobile"]); }
			set { this.entityCus["receivermobile"] = value; }
		}

        /// <summary>
        /// 运单类型
        /// </summary>
		public Int32 Logisticstype
		{
			get { return DataConvert.ToInt(this.entityCus["logisticstype"]); }
			set { this.entityCus["logisticstype"] = value; }
		}

        /// <summary>
        /// 物流公司
        /// </summary>
		public String Logisticscompany
		{
			get { return DataConvert.ToString(this.entityCus["logisticscompany"]); }
			set { this.entityCus["logisticscompany"] = value; }
		}

        /// <summary>
        /// 物流公司Id
        /// </summary>
		public Int32 Logisticscompanyid
		{
			get { return DataConvert.ToInt(this.entityCus["logisticscompanyid"]); }
			set { this.entityCus["logisticscompanyid"] = value; }
		}

        /// <summary>
        /// 预计到达天数
        /// </summary>
		public Int32 ArriveDays
		{
			// The property name is mixed case but the key is all lower case ("arrivedays"). Column
			// names and fieldName arguments therefore follow the key, not the property.
			get { return DataConvert.ToInt(this.entityCus["arrivedays"]); }
			set { this.entityCus["arrivedays"] = value; }
		}

        /// <summary>
        /// 物流单号
        /// </summary>
		public String Logisticsno
		{
			get { return DataConvert.ToString(this.entityCus["logisticsno"]); }
			set { this.entityCus["logisticsno"] = value; }
		}

        /// <summary>
        /// 发货地
        /// </summary>
		public String Deliveryaddress
		{
			get { return DataConvert.ToString(this.entityCus["deliveryaddress"]); }
			set { this.entityCus["deliveryaddress"] = value; }
		}

        /// <summary>
        /// 发货地Id(发货仓库地址)
        /// </summary>
		public Int32 Deliveryaddressid
		{
			get { return DataConvert.ToInt(this.entityCus["deliveryaddressid"]); }
			set { this.entityCus["deliveryaddressid"] = value; }
		}

        /// <summary>
        /// 物流公司网点地址
        /// </summary>
		public String Logisticspickupaddress
		{
			get { return DataConvert.ToString(this.entityCus["logisticspickupaddress"]); }
			set { this.entityCus["logisticspickupaddress"] = value; }
		}

        /// <summary>
        /// 物流公司网点ID
        /// </summary>
		public Int32 Logisticspickupaddressid
		{
			get { return DataConvert.ToInt(this.entityCus["logisticspickupaddressid"]); }
			set { this.entityCus["logisticspickupaddressid"] = value; }
		}

        /// <summary>
        /// 發貨時間
        /// </summary>
		public DateTime Deliverytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["deliverytime"]); }
			set { this.entityCus["deliverytime"] = value; }
		}

        /// <summary>
        /// 預計送達時間
        /// </summary>
		public DateTime Expectedarrivetime
		{
			get { return DataConvert.ToDateTime(this.entityCus["expectedarrivetime"]); }
			set { this.entityCus["expectedarrivetime"] = value; }
		}

        /// <summary>
        /// 收件時間
        /// </summary>
		public DateTime Receipttime
		{
			get { return DataConvert.ToDateTime(this.entityCus["receipttime"]); }
			set { this.entityCus["receipttime"] = value; }
		}

        /// <summary>
        /// 购物评价状态
        /// </summary>
		public Int32 Appraisestate
		{
			get { return DataConvert.ToInt(this.entityCus["appraisestate"]); }
			set { this.entityCus["appraisestate"] = value; }
		}

        /// <summary>
        /// 物流投诉状态（0未投诉，1投诉、 2致歉、 3不了了之、 4赔付处理中、5赔付打款成功）
        /// </summary>
		public Int32 Complainstate
		{
			// The listed complaint stages are stored as one integer. No transition order between
			// them is checked, so any value can be written at any time.
			get { return DataConvert.ToInt(this.entityCus["complainstate"]); }
			set { this.entityCus["complainstate"] = value; }
		}

        /// <summary>
        /// 更新时间
        /// </summary>
		public DateTime Modifytime
		{
			get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
			set { this.entityCus["modifytime"] = value; }
		}

        /// <summary>
        /// 售后服务单备注旗帜标识（0无旗帜，1代表红旗，2代表黄旗，3代表蓝旗，4代表绿旗，5代表橙旗）
        /// </summary>
		public Int32 Orderremarkflag
		{
			// The setter accepts any Int32, including values outside the listed flag colours.
			// Interpreting the value is left to the readers.
			get { return DataConvert.ToInt(this.entityCus["orderremarkflag"]); }
			set { this.entityCus["orderremarkflag"] = value; }
		}

        /// <summary>
        /// 售后服务单备注
        /// </summary>
		public String Orderremark
		{
			get { return DataConvert.ToString(this.entityCus["orderremark"]); }
			set { this.entityCus["orderremark"] = value; }
		}

        /// <summary>
        /// 订单是否已经标示删除（对应系统所有页面展示）
        /// </summary>
		public Int32 Isdelete
		{
			// This is an integer flag rather than a Boolean, read through DataConvert.ToInt.
			// Setting it only changes the stored value; this class does not remove any row.
			get { return DataConvert.ToInt(this.entityCus["isdelete"]); }
			set { this.entityCus["isdelete"] = value; }
		}

        /// <summary>
        /// 客户网名查询物流详细的URL
        /// </summary>
		public String Detailurl
		{
			get { return DataConvert.ToString(this.entityCus["detailurl"]); }
			set { this.entityCus["detailurl"] = value; }
		}

        /// <summary>
        /// 买家自定义，姓名
        /// </summary>
		public String Buyercustom1
		{
			get { return DataConvert.ToString(this.entityCus["buyercustom1"]); }
			set { this.entityCus["buyercustom1"] = value; }
		}

        /// <summary>
        /// 买家自定义，
        /// </summary>
		public String Buyercustom2
		{
			get { return DataConvert.ToString(this.entityCus["buyercustom2"]); }
			set { this.entityCus["buyercustom2"] = value; }
		}

        /// <summary>
        /// 买家自定义，省市区
        /// </summary>
		public String Buyercustom3
		{
			get { return DataConvert.ToString(this.entityCus["buyercustom3"]); }
			set { this.entityCus["buyercustom3"] = value; }
		}

        /// <summary>
        /// 卖家自定义，卖家加的电话
        /// </summary>
		public String Salercustom1
		{
			get { return DataConvert.ToString(this.entityCus["salercustom1"]); }
			set { this.entityCus["salercustom1"] = value; }
		}

        /// <summary>
        /// 卖家自定义，留言
        /// </summary>
		public String Salercustom2
		{
			get { return DataConvert.ToString(this.entityCus["salercustom2"]); }
			set { this.entityCus["salercustom2"] = value; }
		}

        /// <summary>
        /// 卖家自定义，
        /// </summary>
		public String Salercustom3
		{
			get { return DataConvert.ToString(this.entityCus["salercustom3"]); }
			set { this.entityCus["salercustom3"] = value; }
		}

        /// <summary>
        /// 发货单("0"未打印，"1"已打印,"2"已同步)
        /// </summary>
		public Int32 Isdeliveryprinted
		{
			// The summary writes the codes as quoted text, but the getter always returns an Int32
			// from DataConvert.ToInt, whichever form was stored.
			get { return DataConvert.ToInt(this.entityCus["isdeliveryprinted"]); }
			set { this.entityCus["isdeliveryprinted"] = value; }
		}

        /// <summary>
        /// 发货方公司名
        /// </summary>
		public String Sellercompany
		{
			get { return DataConvert.ToString(this.entityCus["sellercompany"]); }
			set { this.entityCus["sellercompany"] = value; }
		}

        /// <summary>
        /// 发货单号
        /// </summary>
		public String Deliveryprintno
		{
			get { return DataConvert.ToString(this.entityCus["deliveryprintno"]); }
			set { this.entityCus["deliveryprintno"] = value; }
		}

        /// <summary>
        /// 增值服务费
        /// </summary>
		public decimal Servicepayment
		{
			get { return DataConvert.ToDecimal(this.entityCus["servicepayment"]); }
			set { this.entityCus["servicepayment"] = value; }
		}

        /// <summary>
        /// 卖家优惠金额
        /// </summary>
		public decimal Discountfee
		{
			get { return DataConvert.ToDecimal(this.entityCus["discountfee"]); }
			set { this.entityCus["discountfee"] = value; }
		}

        /// <summary>
        /// 发票台头
        /// </summary>
		public String Invoicename
		{
			get { return DataConvert.ToString(this.entityCus["invoicename"]); }
			set { this.entityCus["invoicename"] = value; }
		}

        /// <summary>
        /// 物流运单是否已经打印（用来避免重复打印物流运单）
        /// </summary>
		public Int32 Islogisticsprinted
		{
			// This is only a stored flag, and setting it does not itself block a second print. The
			// duplicate-print guard the summary describes depends on callers reading it before
			// printing and setting it afterwards.
			get { return DataConvert.ToInt(this.entityCus["islogisticsprinted"]); }
			set { this.entityCus["islogisticsprinted"] = value; }
		}

        /// <summary>
        /// 物流打印时间
        /// </summary>
		public DateTime Logisticsprinttime
		{
			get { return DataConvert.ToDateTime(this.entityCus["logisticsprinttime"]); }
			set { this.entityCus["logisticsprinttime"] = value; }
		}

        /// <summary>
        /// 售后服务单发货单打印时间
        /// </summary>
		public DateTime Deliveryprinttime
		{
			get { return DataConvert.ToDateTime(this.entityCus["deliveryprinttime"]); }
			set { this.entityCus["deliveryprinttime"] = value; }
		}

        /// <summary>
        /// 发票内容
        /// </summary>
		public String Invoicerequirement
		{
			get { return DataConvert.ToString(this.entityCus["invoicerequirement"]); }
			set { this.entityCus["invoicerequirement"] = value; }
		}

        /// <summary>
        /// 买家选择的发票种类
        /// </summary>
		public String Buyerselectedinvoicecategory
		{
			get { return DataConvert.ToString(this.entityCus["buyerselectedinvoicecategory"]); }
			set { this.entityCus["buyerselectedinvoicecategory"] = value; }
		}

        /// <summary>
        /// 发票信息
        /// </summary>
		public String Invoiceinformation
		{
			get { return DataConvert.ToString(this.entityCus["invoiceinformation"]); }
			set { this.entityCus["invoiceinformation"] = value; }
		}

        /// <summary>
        /// 退款状态（0未退款,1已部分退款,2已全额退款.）
        /// </summary>
		public Int32 Refundstate
		{
			// The refund stage is stored as a bare integer. It is not tied to Refundtime or
			// Refundremark, so each of the three must be set separately.
			get { return DataConvert.ToInt(this.entityCus["refundstate"]); }
			set { this.entityCus["refundstate"] = value; }
		}

        /// <summary>
        /// 退款时间
        /// </summary>
		public DateTime Refundtime
		{
			get { return DataConvert.ToDateTime(this.entityCus["refundtime"]); }
			set { this.entityCus["refundtime"] = value; }
		}

        /// <summary>
        /// 退款备注
        /// </summary>
		public String Refundremark
		{
			get { return DataConvert.ToString(this.entityCus["refundremark"]); }
			set { this.entityCus["refundremark"] = value; }
		}

        /// <summary>
        /// 从平台API下载该单据的时间
        /// </summary>
		public DateTime Downloadtime
		{
			get { return DataConvert.ToDateTime(this.entityCus["downloadtime"]); }
			set { this.entityCus["downloadtime"] = value; }
		}

        /// <summary>
        /// 操作物流打印机
        /// </summary>
		public String Logisticsprinter
		{
			get { return DataConvert.ToString(this.entityCus["logisticsprinter"]); }
			set { this.entityCus["logisticsprinter"] = value; }
		}

        /// <summary>
        /// 操作物流模板Id
        /// </summary>
		public Int32 Logisticsprinttmpid
		{
			get { return DataConvert.ToInt(this.entityCus["logisticsprinttmpid"]); }
			set { this.entityCus["logisticsprinttmpid"] = value; }
		}

        /// <summary>
        /// 操作物流模板名称
        /// </summary>
		public String Logisticsprinttmpname
		{
			get { return DataConvert.ToString(this.entityCus["logisticsprinttmpname"]); }
			set { this.entityCus["logisticsprinttmpname"] = value; }
		}

        /// <summary>
        /// 代收类型（1:分销代收,2:货到付款,8:协议合作代收,0:正常收款默认为0）
        /// </summary>
		public String DealType
		{
			// Typed as String although the summary lists numeric codes. Comparisons against it are
			// therefore string comparisons, e.g. "2" for cash on delivery, and an unset value
			// reads as whatever DataConvert.ToString returns rather than 0.
			get { return DataConvert.ToString(this.entityCus["dealType"]); }
			set { this.entityCus["dealType"] = value; }
		}

        /// <summary>
        /// 代收京东货款的京东订单号
        /// </summary>
		public String PPCod
		{
			get { return DataConvert.ToString(this.entityCus["ppCod"]); }
			set { this.entityCus["ppCod"] = value; }
		}

        /// <summary>
        /// 二唯码URL
        /// </summary>
		public String QrCodeUrl
		{
			get { return DataConvert.ToString(this.entityCus["qrCodeUrl"]); }
			set { this.entityCus["qrCodeUrl"] = value; }
		}

        /// <summary>
        /// 京东宅急达运单打印状态（0:未打印，1:已打印）
        /// </summary>
		public Int32 IsBillOfLoadingPrinted
		{
			// Although only 0 and 1 are listed, the value is an Int32 and any integer can be
			// stored.
			get { return DataConvert.ToInt(this.entityCus["isBillOfLoadingPrinted"]); }
			set { this.entityCus["isBillOfLoadingPrinted"] = value; }
		}

        /// <summary>
        /// 京东订单投入生产时是否拿到面单（0:未拿到,1:拿到）
        /// </summary>
		public Int32 IsTmcMessageProduceOk
		{
			get { return DataConvert.ToInt(this.entityCus["isTmcMessageProduceOk"]); }
			set { this.entityCus["isTmcMessageProduceOk"] = value; }
		}

        /// <summary>
        /// 是否已组包
        /// </summary>
		public Int32 IsPackage
		{
			// An integer flag, like the other Is* printing fields, while the later Is* and CN_*
			// flags are typed Boolean. Pick the conversion to match the property's type.
			get { return DataConvert.ToInt(this.entityCus["isPackage"]); }
			set { this.entityCus["isPackage"] = value; }
		}

        /// <summary>
        /// 优惠券信息数组（淘宝订单特有）
        /// </summary>
		public String Coupons
		{
			get { return DataConvert.ToString(this.entityCus["coupons"]); }
			set { this.entityCus["coupons"] = value; }
		}

        /// <summary>
        /// 销售店铺名称
        /// </summary>
		public String SellShopName
		{
			get { return DataConvert.ToString(this.entityCus["sellShopName"]); }
			set { this.entityCus["sellShopName"] = value; }
		}

        /// <summary>
        /// 价格保价（万象优选，京东物流订单使用，其他无效）
        /// </summary>
		public decimal InsuredAmount
		{
			// Decimal read through DataConvert.ToDecimal. The summary limits its use to certain
			// carriers, but the class stores it for every order regardless of carrier.
			get { return DataConvert.ToDecimal(this.entityCus["insuredAmount"]); }
			set { this.entityCus["insuredAmount"] = value; }
		}

        /// <summary>
        /// 订单重量，单位kg
        /// </summary>
		public decimal Weight
		{
			// No unit conversion is made on read or write. A caller holding grams must divide by
			// 1000 first; for example, 1500 g is set as 1.5.
			get { return DataConvert.ToDecimal(this.entityCus["weight"]); }
			set { this.entityCus["weight"] = value; }
		}

        /// <summary>
        /// 货通快运 服务类型（代收|到付）
        /// </summary>
		public String HTKYServiceType
		{
			// Here the key matches the property name exactly, including the upper-case prefix
			// ("HTKYServiceType"). Keep that spelling when mapping columns.
			get { return DataConvert.ToString(this.entityCus["HTKYServiceType"]); }
			set { this.entityCus["HTKYServiceType"] = value; }
		}

        /// <summary>
        /// 货通快运 目的地
        /// </summary>
		public String HTKYDestAddress
		{
			get { return DataConvert.ToString(this.entityCus["HTKYDestAddress"]); }
			set { this.entityCus["HTKYDestAddress"] = value; }
		}

        /// <summary>
        /// 起始标杆区域
        /// </summary>
		public String StartStation
		{
			get { return DataConvert.ToString(this.entityCus["startStation"]); }
			set { this.entityCus["startStation"] = value; }
		}

        /// <summary>
        /// 到达标杆区域
        /// </summary>
		public String EndStation
		{
			get { return DataConvert.ToString(this.entityCus["endStation"]); }
			set { this.entityCus["endStation"] = value; }
		}

        /// <summary>
        /// 京东订单物流时效
        /// </summary>
		public DateTime DeliveryTime
		{
			// Its key "deliveryTime" differs from the Deliverytime key "deliverytime" only in
			// letter case. Whether the two properties read the same slot depends on how
			// EntityCustom compares keys, so check both when changing either.
			get { return DataConvert.ToDateTime(this.entityCus["deliveryTime"]); }
			set { this.entityCus["deliveryTime"] = value; }
		}

        /// <summary>
        /// 收件人所在店铺信息
        /// </summary>
		public String BuyerShopName
		{
			get { return DataConvert.ToString(this.entityCus["buyerShopName"]); }
			set { this.entityCus["buyerShopName"] = value; }
		}

        /// <summary>
        /// 京东订单物流目的地代码
        /// </summary>
		public String STODesteAddress
		{
			get { return DataConvert.ToString(this.entityCus["STODesteAddress"]); }
			set { this.entityCus["STODesteAddress"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String SFPromptArea
		{
			// The properties that share this summary each have their own key, and the key casing
			// varies, e.g. "SFPromptArea" against "cityCode". Copy the key from the getter when
			// addressing one by name.
			get { return DataConvert.ToString(this.entityCus["SFPromptArea"]); }
			set { this.entityCus["SFPromptArea"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String SFServiceTypeE
		{
			get { return DataConvert.ToString(this.entityCus["SFServiceTypeE"]); }
			set { this.entityCus["SFServiceTypeE"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public DateTime SFSendTime
		{
			get { return DataConvert.ToDateTime(this.entityCus["SFSendTime"]); }
			set { this.entityCus["SFSendTime"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String CityCode
		{
			get { return DataConvert.ToString(this.entityCus["cityCode"]); }
			set { this.entityCus["cityCode"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String ReCityCode
		{
			get { return DataConvert.ToString(this.entityCus["reCityCode"]); }
			set { this.entityCus["reCityCode"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String SFServiceTypeC
		{
			get { return DataConvert.ToString(this.entityCus["SFServiceTypeC"]); }
			set { this.entityCus["SFServiceTypeC"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String MonthAccount
		{
			get { return DataConvert.ToString(this.entityCus["monthAccount"]); }
			set { this.entityCus["monthAccount"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public decimal ItemPrice
		{
			// A decimal slot independent of Totalfee and Payment; nothing here computes it from
			// them.
			get { return DataConvert.ToDecimal(this.entityCus["itemPrice"]); }
			set { this.entityCus["itemPrice"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String CardNumber
		{
			get { return DataConvert.ToString(this.entityCus["cardNumber"]); }
			set { this.entityCus["cardNumber"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String AcceptingUnit
		{
			get { return DataConvert.ToString(this.entityCus["acceptingUnit"]); }
			set { this.entityCus["acceptingUnit"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public DateTime AcceptingDate
		{
			get { return DataConvert.ToDateTime(this.entityCus["acceptingDate"]); }
			set { this.entityCus["acceptingDate"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public Int32 ItemNums
		{
			// Its own key, "itemNums", separate from "nums" read by Nums.
			get { return DataConvert.ToInt(this.entityCus["itemNums"]); }
			set { this.entityCus["itemNums"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String UCCode
		{
			get { return DataConvert.ToString(this.entityCus["UCCode"]); }
			set { this.entityCus["UCCode"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String YTOShortAddress
		{
			get { return DataConvert.ToString(this.entityCus["YTOShortAddress"]); }
			set { this.entityCus["YTOShortAddress"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String ZJSShortAddress
		{
			get { return DataConvert.ToString(this.entityCus["ZJSShortAddress"]); }
			set { this.entityCus["ZJSShortAddress"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String ShortAddress
		{
			get { return DataConvert.ToString(this.entityCus["shortAddress"]); }
			set { this.entityCus["shortAddress"] = value; }
		}

        /// <summary>
        /// ZJS临时字段
        /// </summary>
		public String ZTOSiteName
		{
			get { return DataConvert.ToString(this.entityCus["ZTOSiteName"]); }
			set { this.entityCus["ZTOSiteName"] = value; }
		}

		/// <summary>
		/// JoinProvince, JoinCity, JoinArea and JoinDetailAddress carry no summary. Each is a plain
		/// string slot under its own camel-case key, with no link in this class to the receiver
		/// address properties.
		/// </summary>
		public String JoinProvince
		{
			get { return DataConvert.ToString(this.entityCus["joinProvince"]); }
			set { this.entityCus["joinProvince"] = value; }
		}

		public String JoinCity
		{
			get { return DataConvert.ToString(this.entityCus["joinCity"]); }
			set { this.entityCus["joinCity"] = value; }
		}

		public String JoinArea
		{
			get { return DataConvert.ToString(this.entityCus["joinArea"]); }
			set { this.entityCus["joinArea"] = value; }
		}

		public String JoinDetailAddress
		{
			get { return DataConvert.ToString(this.entityCus["joinDetailAddress"]); }
			set { this.entityCus["joinDetailAddress"] = value; }
		}

        /// <summary>
        /// 打印参数（用于对物流打印参数的扩展，JSON格式)
        /// </summary>
		public String PrintConfig
		{
			// Held as raw text. The JSON it is meant to contain is neither parsed nor validated
			// here.
			get { return DataConvert.ToString(this.entityCus["printConfig"]); }
			set { this.entityCus["printConfig"] = value; }
		}

        /// <summary>
        /// 收件分公司代码
        /// </summary>
		public String ShippingBranchCode
		{
			get { return DataConvert.ToString(this.entityCus["shippingBranchCode"]); }
			set { this.entityCus["shippingBranchCode"] = value; }
		}

        /// <summary>
        /// 收件分公司名称
        /// </summary>
		public String ShippingBranchName
		{
			get { return DataConvert.ToString(this.entityCus["shippingBranchName"]); }
			set { this.entityCus["shippingBranchName"] = value; }
		}

        /// <summary>
        /// 菜鸟CNShopID（物流与卖家绑定的标识）
        /// </summary>
		public Int32 CN_ShopID
		{
			// The property name has an underscore but the key does not ("CNShopID"). The same
			// holds for CN_IsFenxiao and CN_IsJoin.
			get { return DataConvert.ToInt(this.entityCus["CNShopID"]); }
			set { this.entityCus["CNShopID"] = value; }
		}

        /// <summary>
        /// 菜鸟CNIsFenxiao（是否分销订单）
        /// </summary>
		public Boolean CN_IsFenxiao
		{
			// Boolean flags are converted on read by DataConvert.ToBoolean. An integer or text
			// value loaded from a table column is therefore interpreted by that helper.
			get { return DataConvert.ToBoolean(this.entityCus["CNIsFenxiao"]); }
			set { this.entityCus["CNIsFenxiao"] = value; }
		}

        /// <summary>
        /// 菜鸟CNIsJoin（订单是否已成功创建订单绑定关系，如果为false建议调用物流接口绑定）
        /// </summary>
		public Boolean CN_IsJoin
		{
			get { return DataConvert.ToBoolean(this.entityCus["CNIsJoin"]); }
			set { this.entityCus["CNIsJoin"] = value; }
		}

        /// <summary>
        /// 是否已通过菜鸟物流云打印
        /// </summary>
		public Boolean IsCaiNiaoPrint
		{
			get { return DataConvert.ToBoolean(this.entityCus["IsCaiNiaoPrint"]); }
			set { this.entityCus["IsCaiNiaoPrint"] = value; }
		}

        /// <summary>
        /// 多个订单号，多个订单货运自动组装使用，平台物流接口需实现此字段
        /// </summary>
		public String OrderCodes
		{
			// Stored as one string. This class neither splits nor joins the individual order
			// codes.
			get { return DataConvert.ToString(this.entityCus["orderCodes"]); }
			set { this.entityCus["orderCodes"] = value; }
		}
        #endregion

		/// <summary>
        /// 克隆数据
        /// </summary>
		public Bill_order Clone()
        {
            // The constructor first builds a fresh container, which is then discarded in favour of
            // the result of entityCus.Clone(). How deeply values are copied, and so whether the
            // two entities can affect each other, is decided by EntityCustom.Clone.
            Bill_order entity = new Bill_order();

            // 一个系统实体，把全部数据放在EntityCustom对象里面
            entity.entityCus = this.entityCus.Clone();

            return entity;
         }

        #region 转换方法
        /// <summary>
        /// 提取IList&lt;Bill_order&gt;集合中对象的属性列表，以指定字符连接为字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">要操作的属性名</param>
		public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null rather than an empty string, so callers building
            // text or SQL from the result must handle null. For example, an empty list passed with
            // fieldName "id" returns null without ever calling ValuesConnectUtil.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Only the containers are passed on, so fieldName is resolved against the data stored
            // in each EntityCustom, not against the C# property names. A null element in list
            // throws NullReferenceException when its EntityCustom is read.
            IList<EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }

            // cusList keeps the order of list. Separator, wrapping and trimming are all applied
            // inside ValuesConnectUtil.
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 提取IList&lt;Bill_order&gt;集合中对象的属性列表，以逗号连接为字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">要操作的属性名</param>
		public static string ConnectValuesWithChar(IList<Bill_order> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Convenience overload that fixes the separator to a comma. Null and empty lists still
            // return null through the main overload.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将DataTable转换为实体列表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>实体列表</returns>
        public static IList<Bill_order> TransDataTableToEntityList(DataTable dt)
        {
            // Unlike ConnectValuesWithChar, an empty table gives an empty list, never null. A null
            // dt throws when dt.Rows is read.
            IList<Bill_order> list = new List<Bill_order>();
            Bill_order entity = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Creating a new entity per row keeps rows from sharing a container. Reusing one
                // entity would make every list element the same object, holding only the last row.
                entity = new Bill_order();
                // Every column is copied, including columns no property maps to, and each cell
                // goes in as its raw object, DBNull included. Conversion happens only later, when
                // a getter runs DataConvert on it; for example, a column named "ordercode" holding
                // "A100" is stored under the key Ordercode reads and comes back as "A100".
                foreach (DataColumn col in dt.Columns)
                {
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                list.Add(entity);
            }

            // The returned list holds one entity per row, in the DataTable's row order.
            return list;
        }
        #endregion
    }
}
