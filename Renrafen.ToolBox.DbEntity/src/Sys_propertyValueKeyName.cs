/*
 * Holds one sys_propertyValueKeyName row in an EntityCustom made in the constructor. It has no
 * typed properties, so callers use the EntityCustom property for every value.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_propertyValueKeyName
    /// </summary>
    public class Sys_propertyValueKeyName : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_propertyValueKeyName()
        {
            entityCus = new EntityCustom("sys_propertyValueKeyName");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
