/*
 * Holds one sys_shipCompanyRel row in an EntityCustom made in the constructor. It has no typed
 * properties, so callers use the EntityCustom property for every value.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_shipCompanyRel
    /// </summary>
    public class Sys_shipCompanyRel : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_shipCompanyRel()
        {
            entityCus = new EntityCustom("sys_shipCompanyRel");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
