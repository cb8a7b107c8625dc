/*
 * Holds one sys_sizeGroup row in an EntityCustom made in the constructor. With no typed
 * properties, every value goes through the EntityCustom property.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sizeGroup
    /// </summary>
    public class Sys_sizeGroup : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sizeGroup()
        {
            entityCus = new EntityCustom("sys_sizeGroup");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
