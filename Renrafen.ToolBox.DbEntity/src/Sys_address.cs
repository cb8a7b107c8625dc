/*
 * Maps the sys_address table with no typed columns; one EntityCustom built for that table name is
 * created per instance and returned by the override.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_address
    /// </summary>
    public class Sys_address : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_address()
        {
            entityCus = new EntityCustom("sys_address");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
