/*
 * Maps the sp_sysSortLog table without typed properties; its only state is one EntityCustom, made
 * in the constructor under that table name and returned by the override.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sp_sysSortLog
    /// </summary>
    public class Sp_sysSortLog : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sp_sysSortLog()
        {
            entityCus = new EntityCustom("sp_sysSortLog");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
