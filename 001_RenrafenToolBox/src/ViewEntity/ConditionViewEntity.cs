/*
 * Holds one condition as a name, a string value and a ConditionTypeEnum type, with no checks on
 * any of them.
 */
namespace Renrafen.ToolBox.ViewEntity
{
    class ConditionViewEntity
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
}
