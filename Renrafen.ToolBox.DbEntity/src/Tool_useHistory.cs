/*
 * Binds the "tool_useHistory" table to an EntityCustom store but defines no typed properties over
 * it.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Tool_useHistory
    /// </summary>
    public class Tool_useHistory : BaseEntity
    {
        /// <summary>
        /// Values can be reached only through the EntityCustom override.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Tool_useHistory()
        {
            entityCus = new EntityCustom("tool_useHistory");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }
    }
}
