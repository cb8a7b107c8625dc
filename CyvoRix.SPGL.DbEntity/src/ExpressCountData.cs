/*
 * Carries per-company express statistics as plain values: the company name and id, order and
 * express counts, the total order fee and separate general and special express fee totals. Each
 * property only reads or writes its private backing field, with no validation and no derived
 * values.
 */
using System;

namespace CyvoRix.SPGL.DbEntity
{
    /// <summary>
    /// 物流统计相关数据
    /// </summary>
    public class ExpressCountData
    {
        #region Fileds

        /// <summary>
        /// Backing fields start at the type defaults, so an unfilled instance has a null name, zero
        /// counts and zero fees.
        /// </summary>
        private String _expressCompanyName;
        /// <summary>
        /// The order and express counts are set independently, and nothing checks one against the
        /// other.
        /// </summary>
        private int _orderCount;
        private int _expressCount;
        private int _expressId;
        private Decimal _orderFee;
        /// <summary>
        /// The general and special fee totals are kept apart; nothing here adds them together or
        /// relates them to _orderFee.
        /// </summary>
        private Decimal _generalExpressFee;
        private Decimal _specialExpressFee;

        #endregion

        #region Properties

        /// <summary>
        /// 快递公司名
        /// </summary>
        public String ExpressComanyName
        {
            get { return this._expressCompanyName; }
            set { this._expressCompanyName = value; }
        }

        /// <summary>
        /// 订单总数
        /// </summary>
        public int OrderCount
        {
            get { return this._orderCount; }
            set { this._orderCount = value; }
        }

        /// <summary>
        /// 快递总数
        /// </summary>
        public int ExpressCount
        {
            get { return this._expressCount; }
            set { this._expressCount = value; }
        }

        /// <summary>
        /// 快递公司id
        /// </summary>
        public int ExpressId
        {
            get { return this._expressId; }
            set { this._expressId = value; }
        }

        /// <summary>
        /// 订单费用总数
        /// </summary>
        public Decimal OrderFee
        {
            get { return this._orderFee; }
            set { this._orderFee = value; }
        }

        /// <summary>
        /// 普通快递费用总数
        /// </summary>
        public Decimal GeneralExpressFee
        {
            get { return this._generalExpressFee; }
            set { this._generalExpressFee = value; }
        }

        /// <summary>
        /// 特殊快递费用总数
        /// </summary>
        public Decimal SpecialExpressFee
        {
            get { return this._specialExpressFee; }
            set { this._specialExpressFee = value; }
        }

        #endregion
    }
}
