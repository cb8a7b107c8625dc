/*
 * Holds one sys_propertyValueChildName row in an EntityCustom made in the constructor. It has no
 * typed properties, so callers use the EntityCustom property for every value.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_propertyValueChildName
    /// </summary>
    public class Sys_propertyValueChildName : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_propertyValueChildName()
        {
            entityCus = new EntityCustom("sys_propertyValueChildName");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
