/*
 * Holds one sys_propertyChildName row in an EntityCustom made in the constructor. It has no typed
 * properties, so callers use the EntityCustom property for every value.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_propertyChildName
    /// </summary>
    public class Sys_propertyChildName : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_propertyChildName()
        {
            entityCus = new EntityCustom("sys_propertyChildName");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
