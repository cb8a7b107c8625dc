/*
 * Holds one condition as a name, a string value and a ConditionTypeEnum type, with no checks on
 * any of them.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    class ConditionViewEntity : ViewEntityBase
    {
        public string ConditionName
        {
            get;
            set;
        }

        public string ConditionValue
        {
            get;
            set;
        }

        public ConditionTypeEnum ConditionType
        {
            get;
            set;
        }
    }

    public enum ConditionTypeEnum {
        None,
        Keys,
        ToolSort,
        SysType
    }
}
