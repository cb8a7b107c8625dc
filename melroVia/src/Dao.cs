using System;
using System.Linq;
using System.Text;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using System.Data;

namespace melroVia
{
    public class Dao
    {
        private Session Session
        {
            get
            {
                string connectionString = @"Temp File Max Size = 2048;
                                    Data source=" + Program._ConncetPath + ";Password = " + Encoding.UTF8.GetString(Convert.FromBase64String("Z3h6cmVzJA==")) + ";Max Database Size = 2048; Max Buffer Size = 2048";
                return new Session(DbTypeEnum.SQLite, connectionString);
            }
        }

        public bool SelectMessage()
        {
            int count = Session.ExecuteScalarToInt("select count(*) from message where isRead=1");
            if (count > 0)
            {
                return true;
            }
            return false;
        }
    }
}
