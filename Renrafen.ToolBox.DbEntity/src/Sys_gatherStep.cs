/*
 * Maps the sys_gatherStep table without typed properties; one EntityCustom made in the constructor
 * for that table name is its only state, returned by the override.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_gatherStep
    /// </summary>
    public class Sys_gatherStep : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_gatherStep()
        {
            entityCus = new EntityCustom("sys_gatherStep");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
