/*
 * Holds one sys_propertyKeyName row in an EntityCustom made in the constructor. It has no typed
 * properties, so callers use the EntityCustom property for every value.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_propertyKeyName
    /// </summary>
    public class Sys_propertyKeyName : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_propertyKeyName()
        {
            entityCus = new EntityCustom("sys_propertyKeyName");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
