/*
 * Runs tool database upgrades and schema repairs through IUpdateDbService. UpgardeToolDb gets the
 * tool's current and latest versions from the download/upgrade service and passes them with the
 * SQL XML. It also remembers the last SQL XML used per tool code, which GetToolSqlXmlDic exposes.
 * Schema repair needs no version and is forwarded directly.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class UpgradeToolDb : IUpgradeToolDb
    {

        /// <summary>
        /// 升级数据库服务接口
        /// </summary>
        private IUpdateDbService _updateDbService = null;

        /// <summary>
        /// 工具下载升级服务接口
        /// </summary>
        private IDownOrUpgradeToolService _downOrUpgradeToolService = null;

        /// <summary>
        /// 工具Sql更新信息词典  Key：工具编码 Value：工具升级Sql脚本
        /// </summary>
        private Dictionary<String, String> _updateToolSqlDic = null;

        #region 构造方法

        /// <summary>
        /// The dictionary is created here, so GetToolSqlXmlDic never returns null even before any
        /// upgrade.
        /// </summary>
        public UpgradeToolDb(IUpdateDbService updateDbService,IDownOrUpgradeToolService downOrUpgradeToolService)
        {
            _updateDbService = updateDbService;
            _downOrUpgradeToolService = downOrUpgradeToolService;
            _updateToolSqlDic = new Dictionary<string, string>();
        }

        #endregion 构造方法

        public void UpgardeToolDb(String toolCode, String toolConnString, String toolUpgradeSqlXml)
        {
            // Any null or empty argument makes the call a silent no-op.
            if (String.IsNullOrEmpty(toolCode)
                || String.IsNullOrEmpty(toolConnString)
                || String.IsNullOrEmpty(toolUpgradeSqlXml))
            {
                return;
            }

            Tool_version toolVer = this._downOrUpgradeToolService.GetToolVer(toolCode);

            // A tool with no version record is not upgraded and its SQL is not recorded.
            if (toolVer == null)
            {
                return;
            }

            // Recorded before the update runs, so the entry exists even if UpdateToolDb throws. A
            // repeated tool code overwrites the earlier SQL.
            this._updateToolSqlDic[toolCode] = toolUpgradeSqlXml;

            // Curver and Lastver bound the upgrade, so the service can choose which scripts
            // between the two versions to run.
            this._updateDbService.UpdateToolDb(toolConnString,toolUpgradeSqlXml,toolVer.Curver,toolVer.Lastver);
        }

        /// <summary>
        ///  修正工具数据数据库，使其和ToolBox升级后的数据库一致。
        /// </summary>
        /// <param name="toolConnString"></param>
        /// <param name="toolSqlXml"></param>
        public void RepaireToolDbSchema(String toolConnString, String toolSqlXml)
        {
            // A null or empty connection string or SQL XML skips the repair without error.
            if (String.IsNullOrEmpty(toolConnString)
                || String.IsNullOrEmpty(toolSqlXml))
            {
                return;
            }

            this._updateDbService.RepaireToolDbSchema(toolConnString, toolSqlXml);
        }

        /// <summary>
        /// Returns the internal dictionary itself, not a copy, so changes made by the caller affect
        /// later reads.
        /// </summary>
        public Dictionary<string, string> GetToolSqlXmlDic()
        {
            return this._updateToolSqlDic;
        }
    }
}
