/*
 * Holds a database upgrade script as one XML string, where a version element wraps the SQL that
 * creates the product-category table with nullable shop, parent, sort, level and deletion columns.
 */
namespace Renrafen.ToolBox.Service
{
    class UpdateDbSql
    {
        /// <summary>
        /// The CREATE TABLE statement has no existence check, so it fails on a database that
        /// already has the table; the enclosing sql element is marked allowFail.
        /// </summary>
        public static string UPDATE_SQL = @"<?xml version=""1.0"" encoding=""utf-8""?><root>
                        <version value=""1.02.12"">
                          <sql allowFail=""true"">
                             CREATE TABLE [pdd_sort](
    	                        [id] int IDENTITY(1,1)  NOT NULL,
    	                        [shopid] int NULL,
	                            [parentid] int NULL,
	                            [sortkey] int NULL,
	                            [sortname] nvarchar(50) NULL,
	                            [level] int NULL,
	                            [modifytime] datetime NULL,
								[del] int NULL,
								[hasClothesFabric] int NULL,
								[parentkey] int NULL
                                )
                          </sql>
                        </version>

                </root>";
    }
}
