/*
 * Shared base for the data access classes. A new database Session is built on every read of the
 * Session property, while domain names and page size are read from AppConfig once and cached. It
 * also offers helpers for paging, tool lookup, DataTable copying, and system or per-user settings.
 * User settings are keyed by CurrentLoginUser.UserName, so a login user must be set before they
 * are read or written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Dao
{
    internal class BaseDao
    {
        /// <summary>
        /// Cached config values. Null or empty means not loaded yet, so an empty config value is
        /// looked up again on every read.
        /// </summary>
        private string _loginDomainName = null;
        private string _photoDomainName = null;
        private string _upgradeDomainName = null;
        private string _userServiceDomainName = null;
        private string _webSite = null;
        /// <summary>
        /// Zero means not loaded; PageSize reloads on any non-positive value.
        /// </summary>
        private int _pageSize = 0;

        /// <summary>
        /// 数据库访问会话
        /// </summary>
        protected Session Session
        {
            get
            {                
                // A new Session is built on every get, so callers that need one Session across
                // several steps keep it in a local.
                return new Session(AppConfig.DbType, AppConfig.SqlServerCe_Conn);
            }
        }

        /// <summary>
        /// Read from AppConfig on first use and cached; the other domain properties below follow
        /// the same pattern with their own keys.
        /// </summary>
        protected string LoginDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(_loginDomainName))
                {
                    _loginDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Login");
                }
                return _loginDomainName;
            }
        }

        protected string PhotoDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(_photoDomainName))
                {
                    _photoDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Photo");
                }
                return _photoDomainName;
            }
        }

        protected string UpgradeDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(_upgradeDomainName))
                {
                    _upgradeDomainName = AppConfig.GetConfig("AppConfig", "Domain", "Upgrade");
                }
                return _upgradeDomainName;
            }
        }

        protected string UserServiceDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(_userServiceDomainName))
                {
                    _userServiceDomainName = AppConfig.GetConfig("AppConfig", "Domain", "UserService");
                }
                return _userServiceDomainName;
            }
        }

        protected string WebSiteDomainName
        {
            get
            {
                if (string.IsNullOrEmpty(_webSite))
                {
                    _webSite = AppConfig.GetConfig("AppConfig", "Domain", "WebSite");
                }
                return _webSite;
            }
        }

        protected int PageSize
        {
            get
            {
                // Loads the configured page size once; if the converted value is not positive, 15
                // is used, so GetTotalPage never divides by zero.
                if (_pageSize <= 0)
                {
                    _pageSize = DataConvert.ToInt(AppConfig.GetConfig("AppConfig", "Basic", "PageSize"));
                    if (_pageSize <= 0)
                    {
                        _pageSize = 15;
                    }
                }
                return _pageSize;
            }
        }

        protected int GetTotalPage(int totalCount)
        {
            int totalPage = 0;
            // Rounds up. With PageSize 15, 30 items give 2 pages, 31 give 31 / 15 + 1 = 3, and 0
            // give 0.
            if (totalCount % PageSize == 0)
            {
                totalPage = totalCount / PageSize;
            }
            else
            {
                totalPage = totalCount / PageSize + 1;
            }
            return totalPage;
        }

        #region 工具相关

        /// <summary>
        /// Returns the first product with the given code, or null when none matches.
        /// </summary>
        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            IList<Tool_productsInfo> toolList = Session.GetEntityListByWhere<Tool_productsInfo>("code={0}", toolCode);
            if (toolList == null || toolList.Count <= 0)
            {
                return null;
            }
            return toolList[0];
        }

        #endregion 工具相关

        /// <summary>
        /// Wraps a single row so both overloads share one copy path; a null row yields an empty
        /// copy of the schema.
        /// </summary>
        protected DataTable GetNewDt(DataTable oldDt, DataRow oldRow)
        {
            DataRow[] oldRows = null;
            if (oldRow != null)
            {
                oldRows = new DataRow[] { oldRow };
            }
            return this.GetNewDt(oldDt, oldRows);
        }
        protected DataTable GetNewDt(DataTable oldDt, DataRow[] oldRows)
        {
            // With no source table there is no schema to copy, so a table without columns is
            // returned.
            if (oldDt == null)
            {
                return new DataTable();
            }

            // Clone copies the columns but no rows, so the result starts empty with the same
            // schema.
            DataTable dt = oldDt.Clone();
            if (oldRows == null || oldRows.Length <= 0)
            {
                return dt;
            }

            for (int i = 0; i < oldRows.Length; i++)
            {
                DataRow row = dt.NewRow();
                // Values are copied through ItemArray into a new row because a row that already
                // belongs to another table cannot be added to this one.
                row.ItemArray = oldRows[i].ItemArray;
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Returns the value of the first system setting matching group, section and key, or
        /// defaultValue when there is none.
        /// </summary>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            Sys_sysConfig config = Session.GetFristEntityByWhere<Sys_sysConfig>("sectionGroup={0} and sectionName={1} and configKey={2}", sectionGroup, section, configKey);
            if (config == null)
            {
                return defaultValue;
            }
            return config.Configvalue;
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            // Kept in a local so the lookup and the insert use one Session instead of two new
            // ones.
            Session session = Session;
            string loginUsername = CurrentLoginUser.UserName;
            // Reading has a side effect: a missing setting is stored for the current user with
            // defaultValue, so later reads find that row and ignore their own default.
            Sys_userConfig config = session.GetFristEntityByWhere<Sys_userConfig>("sectionGroup={0} and sectionName={1} and configKey={2} and sszgUsername={3}", sectionGroup, section, configKey, loginUsername);
            if (config == null)
            {
                config = new Sys_userConfig();
                config.Sectiongroup = sectionGroup;
                config.Sectionname = section;
                config.Configkey = configKey;
                config.Configvalue = defaultValue;
                config.Sszgusername = loginUsername;
                session.Insert<Sys_userConfig>(config);
                return defaultValue;
            }
            else
            {
                return config.Configvalue;
            }
        }

        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            // Without all three keys the call does nothing.
            if (string.IsNullOrEmpty(sectionGroup) || string.IsNullOrEmpty(section) || string.IsNullOrEmpty(configKey))
                return;
            Session session = Session;
            string loginUsername = CurrentLoginUser.UserName;
            // Upsert on group, section, key and user name: a new row is inserted when none
            // matches; otherwise only the value is updated.
            Sys_userConfig config = session.GetFristEntityByWhere<Sys_userConfig>("sectionGroup={0} and sectionName={1} and configKey={2} and sszgUsername={3}", sectionGroup, section, configKey, loginUsername);
            if (config == null)
            {
                config = new Sys_userConfig();
                config.Sectiongroup = sectionGroup;
                config.Sectionname = section;
                config.Configkey = configKey;
                config.Configvalue = configValue;
                config.Sszgusername = loginUsername;
                session.Insert<Sys_userConfig>(config);
            }
            else
            {
                config.Configvalue = configValue;
                session.UpdateByKey<Sys_userConfig>(config);
            }

        }
    }
}
