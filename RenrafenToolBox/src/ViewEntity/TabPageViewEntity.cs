/*
 * Marks a tab page with the code of the tool it shows, and with whether its resources need to be
 * released.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 布局页视图实体
    /// </summary>
    class TabPageViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 工具编码
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        /// <summary>
        /// 需要释放资源
        /// </summary>
        public bool NeedDispose
        {
            // False until set.
            get;
            set;
        }
    }
}
