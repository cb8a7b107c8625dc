/*
 * Maps the sys_addressRel table without typed properties; one EntityCustom made in the constructor
 * for that table name is its only state, returned by the override.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_addressRel
    /// </summary>
    public class Sys_addressRel : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_addressRel()
        {
            entityCus = new EntityCustom("sys_addressRel");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
