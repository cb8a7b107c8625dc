/*
 * Checks the Session data layer against a SQL Server CE file of its own. Each test instance
 * creates a new file in the temp folder, applies every sql statement of the host's UpdateDbSql in
 * one transaction, and its Dispose deletes the file. One test writes a shop entity and reads it
 * back; the other binds where values as parameters, pages the results and rolls back a delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    public class DataTests : IDisposable
    {
        /// <summary>
        /// The GUID name keeps the files of separate test instances apart.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".sdf");
        private readonly string conn;

        // a new .sdf with the host's schema (UpdateDbSql), as the host's UpdateDb path applies it
        public DataTests()
        {
            conn = "Temp File Max Size = 2048;\r\n Data source=" + file + ";Password = a;b;Max Database Size = 2048";
            Session session = new Session(DbTypeEnum.SqlServerCe, conn);
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Renrafen.ToolBox.Service.UpdateDbSql.UPDATE_SQL);
            // All schema statements commit together, and the schema is reloaded only after they
            // are in.
            session.BeginTransaction();
            foreach (XmlNode sql in doc.SelectNodes("//sql"))
            {
                session.ExecuteNonQuery(sql.InnerText.Trim());
            }
            session.Commit();
            session.ReloadDbSchema();
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void EntitySavedOnTheSdfReadsBack()
        {
            Sys_shop shop = new Sys_shop();
            shop.Name = "O'Neil";
            shop.Sysid = 26;
            shop.UserId = 1234567890123;
            shop.OrderDeadLine = new DateTime(2026, 1, 2, 3, 4, 5);
            // A custom value with no table column is carried on the entity; the insert must still
            // succeed.
            shop.EntityCustom["noSuchColumn"] = 1;
            new Session(DbTypeEnum.SqlServerCe, conn).Insert(shop);

            // A second session does the reading, so the values come from the file.
            Session session = new Session(DbTypeEnum.SqlServerCe, conn);
            Sys_shop back = session.GetEntityByKey<Sys_shop>(shop.Id);
            Assert.True(shop.Id > 0);
            Assert.Equal("O'Neil", back.Name);
            Assert.Equal(1234567890123, back.UserId);
            Assert.Equal(shop.OrderDeadLine, back.OrderDeadLine);

            back.Name = "b";
            session.InsertOrUpdateByKey(back);
            // The name is stored as "b" yet matched by "B", so the comparison is case-insensitive.
            Assert.Equal("b", session.GetEntityListByWhere<Sys_shop>("name={0} and sysId={1}", "B", 26)[0].Name);
            Assert.Equal(1, session.GetCount<Sys_shop>("1=1"));
        }

        [Fact]
        public void WhereValuesArePagedAndBoundAsParametersInsideTransactions()
        {
            Session session = new Session(DbTypeEnum.SqlServerCe, conn);
            for (int i = 1; i <= 5; i++)
            {
                Tool_sort sort = new Tool_sort();
                sort.Code = "c" + i;
                sort.Name = "x' or 1=1 --";
                session.Insert(sort);
            }

            // This asks for page 2 with a page size of 2, in descending id order: ids 5 and 4 fill
            // page 1, so c3 and c2 come back. The name full of quotes matches as a plain value.
            IList<Tool_sort> page = session.GetEntityListByWhere<Tool_sort>("name={0} order by id desc", new object[] { "x' or 1=1 --" }, 2, 2, true);
            Assert.Equal(new[] { "c3", "c2" }, new[] { page[0].Code, page[1].Code });
            Assert.Empty(session.GetEntityListByWhere<Tool_sort>("name={0}", "x"));

            session.BeginTransaction();
            session.DeleteByWhere<Tool_sort>("code in ({0},{1})", "c1", "c2");
            // The session sees its own uncommitted delete, 5 rows less 2; after Rollback all 5 are
            // back.
            Assert.Equal(3, session.GetCount<Tool_sort>("1=1"));
            session.Rollback();
            Assert.Equal(5, session.GetIdListByWhere<Tool_sort>("1=1").Count);
        }
    }
}
