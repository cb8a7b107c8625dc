/*
 * Pairs a stored message record with the text shown for it, so the screen can display one and act
 * on the other.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 消息视图实体
    /// 用于传递消息信息
    /// </summary>
    class MsgViewEntity:ViewEntityBase
    {

        public Sys_msg Msg
        {
            get;
            set;
        }

        /// <summary>
        /// 显示信息（界面上显示出的信息）（包括标题等）
        /// </summary>
        public string DisplayInfo
        {
            // Free text that callers build; nothing here keeps it in step with Msg.
            get;
            set;
        }

    }
}
