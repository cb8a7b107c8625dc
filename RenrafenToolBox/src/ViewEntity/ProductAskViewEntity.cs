/*
 * Holds one user question on a tool as display strings; GetProductAsks fills it from the server's
 * answer.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 工具评论信息展示视图实体
    /// </summary>
    class ProductAskViewEntity:ViewEntityBase
    {
        /// <summary>
        /// 提问人
        /// </summary>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 提问的标题
        /// </summary>
        public string Title
        {
            get;
            set;
        }

        /// <summary>
        /// 提问具体内容
        /// </summary>
        public string Content
        {
            get;
            set;
        }

        /// <summary>
        /// 回复的内容
        /// </summary>
        public string ReContent
        {
            // This is already a display summary built by GetReContent, and it may be empty.
            get;
            set;
        }

        /// <summary>
        /// 提问的时间
        /// </summary>
        public string CrtDate
        {
            // Stored as a string, exactly as the server sent it, so no date parsing or formatting
            // happens here.
            get;
            set;
        }
    }
}
