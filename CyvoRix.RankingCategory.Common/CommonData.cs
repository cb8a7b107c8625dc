/*
 * Holds the tool's code, connection string and main view as static values; Initial sets all three,
 * copying the code from the view, and each one is null until Initial runs.
 */
using Renrafen.ToolBox.Tool;

namespace CyvoRix.RankingCategory.Common
{
    /// <summary>
    /// 工具的公共数据：工具编码、工具数据库连接串和工具的主界面
    /// </summary>
    public static class CommonData
    {
        public static string ToolCode { get; set; }

        public static string ConnString { get; set; }

        public static ToolViewBase ToolView { get; set; }

        public static void Initial(ToolViewBase toolView, string connString)
        {
            ToolView = toolView;
            ToolCode = toolView.Code;
            ConnString = connString;
        }
    }
}
