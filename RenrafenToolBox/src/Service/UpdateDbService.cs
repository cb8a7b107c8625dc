/*
 * Runs versioned upgrade scripts against the host database or a tool's database through the
 * injected DAO. Each public entry point parses an XML script of version elements holding sql
 * elements via GetSqlList. The repair entries take every statement and pass them to the DAO's
 * allow-all-fail calls. The update entries keep only versions after lastVersion and up to
 * curVersion, and they collect the allowFail flag of each statement. UpdateData then records
 * curVersion as lastVer in the update config file, so it belongs after a successful update.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 数据库更新服务：执行升级脚本（UpdateDbSql的格式）中版本在上次版本之后、当前版本及之前的语句
    /// </summary>
    class UpdateDbService : IUpdateDbService, IServiceBase
    {
        /// <summary>
        /// Set once by the constructor; every public method hands its collected statements to it
        /// for execution.
        /// </summary>
        private IUpdateDbDao _updateDbDao = null;

        public UpdateDbService(IUpdateDbDao updateDbDao)
        {
            _updateDbDao = updateDbDao;
        }

        #region IUpdateDbService 成员

        public void RepaireDbSchema()
        {
            _updateDbDao.UpdateDbAllowAllSqlFail(GetSqlList(UpdateDbSql.UPDATE_SQL, null, null, null));
        }

        public void RepaireToolDbSchema(string toolConnString, string toolSqlXml)
        {
            _updateDbDao.UpdateToolDbAllowAllSqlFail(toolConnString, GetSqlList(toolSqlXml, null, null, null));
        }

        /// <summary>
        /// Example: lastVersion "1.00.00" and curVersion "1.02.12" select only the 1.02.12
        /// statements. If nothing matches, it returns false without calling the DAO.
        /// </summary>
        public bool UpdateDb(string curVersion, string lastVersion)
        {
            Dictionary<string, bool> dicSqlAllowError = new Dictionary<string, bool>();
            IList<string> sqlList = GetSqlList(UpdateDbSql.UPDATE_SQL, curVersion, lastVersion, dicSqlAllowError);
            if (sqlList.Count <= 0)
            {
                return false;
            }
            _updateDbDao.UpdateDb(sqlList, dicSqlAllowError);
            return true;
        }

        public bool UpdateToolDb(string toolConnString, string toolSqlXml, string curVersion, string lastVersion)
        {
            Dictionary<string, bool> dicSqlAllowError = new Dictionary<string, bool>();
            IList<string> sqlList = GetSqlList(toolSqlXml, curVersion, lastVersion, dicSqlAllowError);
            if (sqlList.Count <= 0)
            {
                return false;
            }
            _updateDbDao.UpdateToolDb(toolConnString, sqlList, dicSqlAllowError);
            return true;
        }

        /// <summary>
        /// 数据库已升级到当前版本，记入升级配置文件的上次版本
        /// </summary>
        public void UpdateData(string curVersion, string lastVersion)
        {
            // There is nothing to record when no current version is known or when it already
            // equals the stored one.
            if (string.IsNullOrEmpty(curVersion) || curVersion == lastVersion)
            {
                return;
            }
            string updateConfigFile = AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath") + "\\updateConfig.xml";
            new XmlConfigUtil(updateConfigFile).SaveXmlConfig("lastVer", curVersion);
        }

        #endregion

        /// <summary>
        /// 取出升级脚本中的语句，版本为空时取出全部
        /// </summary>
        private IList<string> GetSqlList(string sqlXml, string curVersion, string lastVersion, Dictionary<string, bool> dicSqlAllowError)
        {
            IList<string> sqlList = new List<string>();
            if (string.IsNullOrEmpty(sqlXml))
            {
                return sqlList;
            }

            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the parser from fetching external DTDs or entities that the
            // script references.
            doc.XmlResolver = null;
            doc.LoadXml(sqlXml);
            foreach (XmlNode versionNode in doc.DocumentElement.SelectNodes("version"))
            {
                // A null curVersion, which the repair calls pass, skips filtering, so statements
                // from every version are returned.
                if (curVersion != null)
                {
                    Version ver = ToVersion(versionNode.Attributes["value"].Value);
                    // Keeps last < ver <= cur. A missing lastVersion becomes 0.0, so all versions
                    // up to cur pass. An empty curVersion also becomes 0.0, which excludes every
                    // version.
                    if (ver <= ToVersion(lastVersion) || ver > ToVersion(curVersion))
                    {
                        continue;
                    }
                }
                foreach (XmlNode sqlNode in versionNode.SelectNodes("sql"))
                {
                    string sql = sqlNode.InnerText.Trim();
                    sqlList.Add(sql);
                    if (dicSqlAllowError != null && sqlNode.Attributes["allowFail"] != null && DataConvert.ToBoolean(sqlNode.Attributes["allowFail"].Value))
                    {
                        // Keyed by the trimmed statement text, so identical statements share one
                        // flag, and a later copy without allowFail does not clear it.
                        dicSqlAllowError[sql] = true;
                    }
                }
            }
            return sqlList;
        }

        private static Version ToVersion(string version)
        {
            Version ver = null;
            // Null, empty or unparsable strings fall back to 0.0, so a bad version string never
            // throws here.
            if (string.IsNullOrEmpty(version) || !Version.TryParse(version, out ver))
            {
                ver = new Version(0, 0);
            }
            return ver;
        }
    }
}
