/*
 * Supplies the tool's database upgrade script as an XML string: one version element, 1.00.00,
 * holding two sql blocks that create the sp_pddItem goods table and the group_task table.
 * GetUpdateSql takes no input and returns the same text on every call, so any schema change has to
 * be made in this literal.
 */
namespace CyvoRix.GroupRemind.Common
{
    /// <summary>
    /// 工具数据库的升级脚本（格式同工具箱的 UpdateDbSql），工具打开时由 ToolServer.UpgradeToolDb 执行
    /// </summary>
    public class UpdateDbSql
    {
        /// <summary>
        /// Neither CREATE TABLE checks for an existing table, so on a database that already has
        /// them both statements fail; each block is marked allowFail="true".
        /// </summary>
        public static string GetUpdateSql()
        {
            // The SQL uses SQL Server syntax: bracketed names, IDENTITY(1,1) ids that start at 1
            // and rise by 1, and ntext for goods_desc. In sp_pddItem nearly every column, prices
            // and counts included, is nvarchar(500) text, while is_onsale and shopid are int and
            // creatTime is datetime; group_task keeps its shopid as nvarchar(50) text instead.
            return @"<?xml version=""1.0"" encoding=""utf-8""?><root>
                        <version value=""1.00.00"">
                          <sql allowFail=""true"">
                             CREATE TABLE [sp_pddItem](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [ranking] nvarchar(500) NULL,
                                [cat_id] nvarchar(500) NULL,
                                [goods_type] nvarchar(500) NULL,
                                [country] nvarchar(500) NULL,
                                [country_id] nvarchar(500) NULL,
                                [warehouse] nvarchar(500) NULL,
                                [customs] nvarchar(500) NULL,
                                [is_customs] int NULL,
                                [is_pre_sale] nvarchar(500) NULL,
                                [pre_sale_time] nvarchar(500) NULL,
                                [is_refundable] nvarchar(500) NULL,
                                [shipment_limit_second] nvarchar(500) NULL,
                                [goods_name] nvarchar(500) NULL,
                                [market_price] nvarchar(500) NULL,
                                [share_desc] nvarchar(500) NULL,
                                [goods_desc] ntext NULL,
                                [image_url] nvarchar(500) NULL,
                                [thumb_url] nvarchar(500) NULL,
                                [hd_thumb_url] nvarchar(500) NULL,
                                [allowed_region] nvarchar(500) NULL,
                                [customer_num] nvarchar(500) NULL,
                                [buy_limit] nvarchar(500) NULL,
                                [order_limit] nvarchar(500) NULL,
                                [shopid] int NULL,
                                [upload_state] int NULL,
                                [category_name] nvarchar(500) NULL,
                                [category_name2] nvarchar(500) NULL,
                                [category_name3] nvarchar(500) NULL,
                                [groupNum] int NULL,
                                [commitId] nvarchar(500) NULL,
                                [errorMsg] nvarchar(500) NULL,
                                [isNewLunbo] bit NULL,
                                [catchUrl] nvarchar(500) NULL,
                                [production_license] nvarchar(500) NULL,
                                [weight] nvarchar(500) NULL,
                                [fabric] nvarchar(500) NULL,
                                [fabric_content] nvarchar(500) NULL,
                                [minSinglePrice] nvarchar(500) NULL,
                                [maxSinglePrice] nvarchar(500) NULL,
                                [minTeamPrice] nvarchar(500) NULL,
                                [maxTeamPrice] nvarchar(500) NULL,
                                [picPath] nvarchar(500) NULL,
                                [is_onsale] int NULL,
                                [sales] nvarchar(500) NULL,
                                [avgGoodsVcr] nvarchar(500) NULL,
                                [goodsPv] nvarchar(500) NULL,
                                [goodsUv] nvarchar(500) NULL,
                                [goodsVcr] nvarchar(500) NULL,
                                [payOrdCnt] nvarchar(500) NULL,
                                [creatTime] datetime NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                             CREATE TABLE [group_task](
                                [id] int IDENTITY(1,1) NOT NULL,
                                [itemid] nvarchar(50) NULL,
                                [shopid] nvarchar(50) NULL,
                                [task] nvarchar(20) NULL
                                )
                          </sql>
                        </version>
                </root>";
        }
    }
}
