/*
 * Supplies the tool database schema as one constant XML string: a single version node, 1.00.00,
 * holding five CREATE TABLE statements.
 */
namespace jalrero.PDDKeFuManagement.Common
{
    /// <summary>
    /// 工具数据库的升级脚本（格式同工具箱的 UpdateDbSql），工具打开时由 ToolServer.UpgradeToolDb 执行；
    /// 客服浏览器 melroVia 也打开这个数据库（message、userCount、dd_AutoReply、dd_AutoReplyUse）
    /// </summary>
    public class UpdateDbSql
    {
        /// <summary>
        /// Builds nothing at run time and returns the same text on every call; the verbatim literal
        /// doubles each quote around the XML attribute values.
        /// </summary>
        public static string GetUpdateSql()
        {
            // Every statement carries allowFail, and a plain CREATE TABLE raises an error when the
            // table already exists. Four tables number their id with IDENTITY(1,1), so rows get 1,
            // 2, 3 in insert order. dd_UserInfo.id has no IDENTITY, so the database never
            // generates it and each insert must supply the value. All other columns allow NULL.
            return @"<?xml version=""1.0"" encoding=""utf-8""?><root>
                        <version value=""1.00.00"">
                          <sql allowFail=""true"">
                             CREATE TABLE [dd_UserInfo](
                                [id] int NOT NULL,
                                [UserName] nvarchar(255) NULL,
                                [path] nvarchar(500) NULL,
                                [isDelete] bit NULL,
                                [userId] nvarchar(100) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [message](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [message] ntext NULL,
                                [isRead] bit NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [userCount](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [userId] nvarchar(100) NULL,
                                [count] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [dd_AutoReply](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [isUse] bit NULL,
                                [keyWord] nvarchar(500) NULL,
                                [message] nvarchar(1000) NULL,
                                [userId] nvarchar(100) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [dd_AutoReplyUse](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [isUse] bit NULL,
                                [userId] nvarchar(100) NULL
                                )
                          </sql>
                        </version>
                </root>";
        }
    }
}
