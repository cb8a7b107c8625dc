/*
 * Declares upgrading and repairing a tool's database from SQL given as XML text, and fetching that
 * SQL keyed by string.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// Upgrade takes the tool code plus its connection string, while repair needs only the
    /// connection string and the SQL XML.
    /// </summary>
    public interface IUpgradeToolDb
    {
        /// <summary>
        /// 工具数据库升级
        /// </summary>
        void UpgardeToolDb(string toolCode, string toolConnString, string toolUpgradeSqlXml);

        /// <summary>
        /// 工具数据库修复
        /// </summary>
        void RepaireToolDbSchema(string toolConnString, string toolSqlXml);

        /// <summary>
        /// 获取工具升级SQL
        /// </summary>
        Dictionary<string, string> GetToolSqlXmlDic();
    }
}
