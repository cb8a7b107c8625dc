using System;
namespace CyvoRix.SPGL.DbEntity.ViewEntity
{
    public class OrderParasViewEntity
    {
        /// <summary>
        ///供货商城市
        /// </summary>
        public String City { get; set; }
        /// <summary>
        /// 供货商省份
        /// </summary>
        public String Province { get; set; }
        /// <summary>
        ///区域
        /// </summary>
        public String Area { get; set; }
        /// <summary>
        ///订单来源
        /// </summary>
        public String SourceFrom { get; set; }
        ///<summary>
        ///收货方电话
        ///</summary>
        public string ConsigneePhone { get; set; }
        ///<summary>
        ///发货方电话
        ///</summary>
        public string SendPhone { get; set; }
        ///<summary>
        ///邮编
        ///</summary>
        public string Codes { get; set; }
        ///<summary>
        ///商品名称
        ///</summary>
        public string ItemName { get; set; }
        ///<summary>
        ///物流公司代码
        ///</summary>
        public string CpCode { get; set; }
        public string Producttype { get; set; }
        /// <summary>
        ///买家ID
        /// </summary>
        public string User_id { get; set; }
        /// <summary>
        ///供货商资料ID
        /// </summary>
        public string SellShopName { get; set; }
        /// <summary>
        ///供货商地址区域ID
        /// </summary>
        public Bill_deliveryAddress DeliveryAddress { get; set; }
    }
}
