/*
 * Holds one sys_sizeGroupType row in an EntityCustom made in the constructor. With no typed
 * properties, every value goes through the EntityCustom property.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sizeGroupType
    /// </summary>
    public class Sys_sizeGroupType : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sizeGroupType()
        {
            entityCus = new EntityCustom("sys_sizeGroupType");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
