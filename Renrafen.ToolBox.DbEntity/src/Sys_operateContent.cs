/*
 * Maps the sys_operateContent table with no typed properties: the constructor makes one
 * EntityCustom named for the table, and the override returns that same object.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_operateContent
    /// </summary>
    public class Sys_operateContent : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_operateContent()
        {
            entityCus = new EntityCustom("sys_operateContent");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
