/*
 * Holds one sys_prdPropertyRel row in an EntityCustom made in the constructor. It has no typed
 * properties, so every value is read and written through the EntityCustom property.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_prdPropertyRel
    /// </summary>
    public class Sys_prdPropertyRel : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_prdPropertyRel()
        {
            entityCus = new EntityCustom("sys_prdPropertyRel");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
