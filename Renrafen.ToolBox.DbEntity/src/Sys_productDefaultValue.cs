/*
 * Holds one sys_productDefaultValue row in an EntityCustom made in the constructor, and offers one
 * typed string accessor over it.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_productDefaultValue
    /// </summary>
    public class Sys_productDefaultValue : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_productDefaultValue()
        {
            entityCus = new EntityCustom("sys_productDefaultValue");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public string Defaultvalue
        {
            // Works on the "defaultvalue" key of the same EntityCustom that the EntityCustom
            // property returns, so both routes see one stored value.
            get { return DataConvert.ToString(entityCus["defaultvalue"]); }
            set { entityCus["defaultvalue"] = value; }
        }
        #endregion
    }
}
