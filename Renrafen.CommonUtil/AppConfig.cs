/*
 * Reads settings from the running program's configuration. Grouped values come from named sections
 * under a section group; the database type, connection strings and logging flag come from
 * appSettings. Connection strings have |DataDirectory| replaced by the program folder.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;

namespace Renrafen.CommonUtil
{
    /// <summary>
    /// 程序配置：读取运行程序的配置文件（exe.config）
    /// 分组配置为 sectionGroup/section/key，数据库等为 appSettings 项
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// 程序所在目录（以目录分隔符结尾）
        /// </summary>
        public static string CurrentDomainDirectory
        {
            // TrimEnd followed by the append leaves exactly one trailing separator: "C:\Tools" and
            // "C:\Tools\" both become "C:\Tools\".
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// 读取分组配置，如 ("AppConfig", "Domain", "Login")
        /// </summary>
        public static string GetConfig(string sectionGroup, string section, string key)
        {
            NameValueCollection values = ConfigurationManager.GetSection(sectionGroup + "/" + section) as NameValueCollection;
            // Null when the section is missing or its handler does not return a
            // NameValueCollection; a missing key also gives null.
            return values == null ? null : values[key];
        }

        /// <summary>
        /// 本地数据库类型
        /// </summary>
        public static DbTypeEnum DbType
        {
            get
            {
                string value = ConfigurationManager.AppSettings["DbType"];
                // Parsing ignores case, so "mysql" gives MySql. An empty or absent value means
                // SqlServerCe, and an unknown name makes Enum.Parse throw.
                return string.IsNullOrEmpty(value) ? DbTypeEnum.SqlServerCe : (DbTypeEnum)Enum.Parse(typeof(DbTypeEnum), value, true);
            }
        }

        public static string SqlServerCe_Conn
        {
            get { return GetConn("SqlServerCe_Conn"); }
        }

        public static string SqlServer_Conn
        {
            get { return GetConn("SqlServer_Conn"); }
        }

        public static string Access_Conn
        {
            get { return GetConn("Access_Conn"); }
        }

        /// <summary>
        /// 是否在本地记录日志
        /// </summary>
        public static bool LogInLocal
        {
            get { return DataConvert.ToBoolean(ConfigurationManager.AppSettings["LogInLocal"]); }
        }

        /// <summary>
        /// 连接字符串中的 |DataDirectory| 指程序所在目录
        /// </summary>
        private static string GetConn(string key)
        {
            string conn = ConfigurationManager.AppSettings[key];
            // For example, "Data Source=|DataDirectory|data.sdf" becomes "Data
            // Source=C:\Tools\data.sdf"; a missing key returns null.
            return conn == null ? null : conn.Replace("|DataDirectory|", CurrentDomainDirectory);
        }
    }

    /// <summary>
    /// 数据库类型（调用方使用的各个名称，同一种库的别名取相同的值）
    /// </summary>
    public enum DbTypeEnum
    {
        /// <summary>
        /// Aliases share a value, so turning a value back into text may give any of its names;
        /// compare values, not strings.
        /// </summary>
        SqlServer = 0,
        SQLSERVER = 0,
        MsSql = 0,
        MySql = 1,
        SQLite = 2,
        Sqlite = 2,
        Access = 3,
        SqlServerCe = 4
    }
}
