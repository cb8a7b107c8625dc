/*
 * Holds the tip for one functional tool: the FunToolEnum member, whether to show a tip image, and
 * the tip text.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.ViewEntity
{
    /// <summary>
    /// 工具提示视图实体
    /// </summary>
    class ToolTipsViewEntity
    {
        /// <summary>
        /// 功能性工具枚举
        /// </summary>
        public FunToolEnum FunTool
        {
            get;
            set;
        }

        /// <summary>
        /// 显示提示图片
        /// </summary>
        public bool ShowTipsImg
        {
            // False until a caller sets it.
            get;
            set;
        }

        /// <summary>
        /// 提示文本
        /// </summary>
        public string ToolTips
        {
            get;
            set;
        }
    }
}
