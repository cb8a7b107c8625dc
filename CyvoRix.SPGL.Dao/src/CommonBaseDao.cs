/*
 * Gives derived data-access classes a MySQL session from the shared connection string, but only
 * once a tool code is set.
 */
namespace CyvoRix.SPGL.Dao
{
    using Renrafen.DataUtil;
    using CyvoRix.SPGL.Common;
    using System;
    using Renrafen.CommonUtil;


    public class CommonBaseDao
    {
        /// <summary>
        /// Each read builds a new Session.
        /// </summary>
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                if (string.IsNullOrEmpty(toolCode))
                {
                    throw new Exception("ToolCode不可以为空");
                }
                return new Session(DbTypeEnum.MySql, CommonData.ConnString);
            }
        }
    }
}
