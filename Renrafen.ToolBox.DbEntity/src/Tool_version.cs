/*
 * Gives a typed view over one row of "tool_version", holding current and last version strings per
 * tool code in a single EntityCustom store.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Tool_version
    /// </summary>
    public class Tool_version : BaseEntity
    {
        /// <summary>
        /// Shared with the EntityCustom override.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Tool_version()
        {
            entityCus = new EntityCustom("tool_version");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        /// <summary>
        /// Unlike most entities here, this one has no id property. Its first column is "toolcode".
        /// </summary>
        public string Toolcode
        {
            get { return DataConvert.ToString(entityCus["toolcode"]); }
            set { entityCus["toolcode"] = value; }
        }

        public string Curver
        {
            get { return DataConvert.ToString(entityCus["curver"]); }
            set { entityCus["curver"] = value; }
        }

        /// <summary>
        /// Both version columns are plain strings. No comparison or parsing is done here.
        /// </summary>
        public string Lastver
        {
            get { return DataConvert.ToString(entityCus["lastver"]); }
            set { entityCus["lastver"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion
    }
}
