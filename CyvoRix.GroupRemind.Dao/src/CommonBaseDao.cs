/*
 * Supplies data-access subclasses with a Session property that builds a fresh SQLite session from
 * CommonData.ConnString on every read, and throws if CommonData.ToolCode is empty.
 */
using System;
using Renrafen.DataUtil;
using CyvoRix.GroupRemind.Common;
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.Dao
{
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(Renrafen.CommonUtil.DbTypeEnum.Sqlite, CommonData.ConnString);
            }
        }
    }
}
