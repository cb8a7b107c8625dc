/*
 * Gives a typed view over one row of "tool_rel", with properties reading and writing one
 * EntityCustom store created in the constructor.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Tool_rel
    /// </summary>
    public class Tool_rel : BaseEntity
    {
        /// <summary>
        /// Shared with the EntityCustom override.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Tool_rel()
        {
            entityCus = new EntityCustom("tool_rel");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public string Toolcode
        {
            get { return DataConvert.ToString(entityCus["toolcode"]); }
            set { entityCus["toolcode"] = value; }
        }

        /// <summary>
        /// Stored under "reltoolcode", alongside "toolcode" in the same row.
        /// </summary>
        public string Reltoolcode
        {
            get { return DataConvert.ToString(entityCus["reltoolcode"]); }
            set { entityCus["reltoolcode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion
    }
}
