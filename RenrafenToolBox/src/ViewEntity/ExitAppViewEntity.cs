/*
 * Holds the user's choices for the exit prompt: whether to stop asking and which action was
 * chosen.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    class ExitAppViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 退出时不再显示提示信息
        /// </summary>
        public bool NoRemindNextTime
        {
            get;
            set;
        }

        /// <summary>
        /// 选择的操作
        /// 0-退出程序
        /// 1-最小化程序
        /// </summary>
        public int SelectOpe
        {
            get;
            set;
        }
    }
}
