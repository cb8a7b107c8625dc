/*
 * Holds one sys_sizeDetail row in an EntityCustom made in the constructor. With no typed
 * properties, every value goes through the EntityCustom property.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sizeDetail
    /// </summary>
    public class Sys_sizeDetail : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sizeDetail()
        {
            entityCus = new EntityCustom("sys_sizeDetail");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
