using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using jalrero.PDDKeFuManagement.Common;

namespace jalrero.PDDKeFuManagement.Dao
{
    /// <summary>
    /// Base for the DAOs here; every Session read builds a new Session, so two reads in one method
    /// are separate connections.
    /// </summary>
    public class CommonBaseDao
    {
        protected Session Session
        {
            get
            {
                // ToolCode is only checked, not used, but an empty value must stop all database
                // access.
                if (string.IsNullOrEmpty(CommonData.ToolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                else
                {
                    return new Session(DbTypeEnum.SqlServer, CommonData.ConnString);
                }
            }
        }
    }
}
