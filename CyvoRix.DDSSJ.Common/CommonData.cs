/*
 * Holds process-wide static settings for the tool; Initial must run before other code reads
 * ToolView, ToolCode or ConnString, which stay null until then.
 */
using Renrafen.ToolBox.Tool;

namespace CyvoRix.DDSSJ.Common
{
    /// <summary>
    /// 工具的公共数据，工具初始化时设置
    /// </summary>
    public static class CommonData
    {
        public static string ToolCode { get; set; }

        /// <summary>
        /// 工具数据库连接串
        /// </summary>
        public static string ConnString { get; set; }

        public static ToolViewBase ToolView { get; set; }

        /// <summary>
        /// Assigns ToolView before reading toolView.Code, so a null view throws with ToolView
        /// already replaced and ConnString unchanged.
        /// </summary>
        public static void Initial(ToolViewBase toolView, string connString)
        {
            ToolView = toolView;
            ToolCode = toolView.Code;
            ConnString = connString;
        }
    }
}
