using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    public class DbEntityTests
    {
        [Fact]
        public void EntitiesFilledFromDataTableReadBackThroughTheirProperties()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("code", typeof(string));
            dt.Columns.Add("ispub", typeof(string));
            dt.Columns.Add("pubtime", typeof(DateTime));
            dt.Rows.Add(7, "DDSXJ", "1", new DateTime(2026, 1, 2));
            dt.Rows.Add(8, "O'Neil", DBNull.Value, DBNull.Value);

            IList<Tool_productsInfo> list = Tool_productsInfo.TransDataTableToEntityList(dt);

            Assert.Equal(7, list[0].Id);
            Assert.Equal("DDSXJ", list[0].Code);
            Assert.True(list[0].Ispub);
            Assert.Equal(new DateTime(2026, 1, 2), list[0].Pubtime);
            Assert.False(list[1].Ispub);
            Assert.Equal(DateTime.MinValue, list[1].Pubtime);
            Assert.Equal("7,8", Tool_productsInfo.ConnectValuesWithChar(list, "id", WrapCharType.None, true));
            Assert.Equal("'DDSXJ','O''Neil'", Tool_productsInfo.ConnectValuesWithChar(list, "code", WrapCharType.SingleQuote, true));

            Tool_productsInfo copy = list[0].Clone();
            copy.Code = "DDKTTX";
            Assert.Equal("DDSXJ", list[0].Code);
            Assert.Equal("tool_productsinfo", copy.EntityCustom.Name.ToLower());
        }
    }
}
