/*
 * Carries the charging state of one function to the screen: the function code, whether payment is
 * needed, the shop it applies to, and the text and title to display.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    class ChargeViewEntity:ViewEntityBase
    {
        public string FunCode
        {
            get;
            set;
        }

        /// <summary>
        /// 是否需要收费-true需要收费,false不需要收费
        /// </summary>
        public bool NeedPay
        {
            get;
            set;
        }

        /// <summary>
        /// 网店编号
        /// 0表示不针对具体某个网店
        /// </summary>
        public int ShopId
        {
            get;
            set;
        }

        /// <summary>
        /// The charge text to display; it is null until a caller sets it.
        /// </summary>
        public string ChargeInfo
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }
    }
}
