/*
 * Supplies the tool database's upgrade script as one XML string. The root holds version elements,
 * and each holds sql elements whose text is the SQL to run; the single version, 1.0.0, creates
 * table sp_pddItem. Its column names, such as shopid, goods_name, is_onsale and editStatus, are
 * the ones OrderListDao filters on.
 */
namespace CyvoRix.SPGL.Common
{
    /// <summary>
    /// 工具数据库的升级脚本，工具打开时由ToolServer.UpgradeToolDb执行
    /// </summary>
    public class UpdateDbSql
    {
        /// <summary>
        /// Returns a new string literal on each call and touches no state, so it can be called at
        /// any time.
        /// </summary>
        public static string GetUpdateSql()
        {
            // The sql element carries allowFail="true"; how that flag is honoured is up to the
            // code that reads this XML. The CREATE TABLE has no existence check, so running it
            // again on a database that already has sp_pddItem fails at the SQL level. id is an
            // IDENTITY primary key starting at 1. Prices, sales and traffic figures are
            // nvarchar(500) text, so any arithmetic on them needs conversion in code. share_desc
            // and goods_desc allow 4000 characters, and the production dates and creatTime are
            // datetime.
            return @"<?xml version=""1.0"" encoding=""utf-8""?><root>
                        <version value=""1.0.0"">
                          <sql allowFail=""true"">
                             CREATE TABLE [sp_pddItem](
                                [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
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
                                [share_desc] nvarchar(4000) NULL,
                                [goods_desc] nvarchar(4000) NULL,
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
                                [out_goods_sn] nvarchar(500) NULL,
                                [shelf_life] int NULL,
                                [production_license] nvarchar(500) NULL,
                                [production_standard_number] nvarchar(500) NULL,
                                [start_production_date] datetime NULL,
                                [end_production_date] datetime NULL,
                                [templateid] int NULL,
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
                                [creatTime] datetime NULL,
                                [editStatus] int NULL
                                )
                          </sql>
                        </version>
                </root>";
        }
    }
}
