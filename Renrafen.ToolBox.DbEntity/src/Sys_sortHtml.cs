/*
 * Represents a sys_sortHtml row with only an int Updatestate and a DateTime Modifytime, both over
 * one EntityCustom made in the constructor.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sortHtml
    /// </summary>
    public class Sys_sortHtml : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sortHtml()
        {
            entityCus = new EntityCustom("sys_sortHtml");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        /// <summary>
        /// Read with DataConvert.ToInt and written as the given int under "updatestate". No other
        /// value in the row has a typed accessor.
        /// </summary>
        public int Updatestate
        {
            get { return DataConvert.ToInt(entityCus["updatestate"]); }
            set { entityCus["updatestate"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion
    }
}
