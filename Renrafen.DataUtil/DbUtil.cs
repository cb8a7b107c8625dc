namespace Renrafen.DataUtil
{
    /// <summary>
    /// 数据库工具
    /// </summary>
    public static class DbUtil
    {
        /// <summary>
        /// 处理拼进 SQL 或 DataTable.Select 条件中单引号内的值：单引号写成两个
        /// </summary>
        public static string OerateSpecialChar(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
    }
}
