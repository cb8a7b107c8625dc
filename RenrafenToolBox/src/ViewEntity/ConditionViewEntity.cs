/*
 * Holds one condition as a name, a string value and a ConditionTypeEnum type, with no checks on
 * any of them.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 查询条件
    /// </summary>
    class ConditionViewEntity : ViewEntityBase
    {
        public string ConditionName
        {
            get;
            set;
        }

        /// <summary>
        /// 查询条件的值
        /// </summary>
        public string ConditionValue
        {
            get;
            set;
        }

        /// <summary>
        /// 查询条件类型
        /// </summary>
        public ConditionTypeEnum ConditionType
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 查询条件类型
    /// </summary>
    public enum ConditionTypeEnum {
        /// <summary>
        /// 无
        /// </summary>
        None,
        /// <summary>
        /// 关键字
        /// </summary>
        Keys,
        /// <summary>
        /// 工具分类
        /// </summary>
        ToolSort,
        /// <summary>
        /// 系统类型
        /// </summary>
        SysType
    }
}
