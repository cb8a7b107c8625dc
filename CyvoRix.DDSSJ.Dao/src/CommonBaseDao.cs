/*
 * Gives data-access subclasses a Session property that builds a new MsSql session from the shared
 * connection string on each read.
 */
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using CyvoRix.DDSSJ.Common;

namespace CyvoRix.DDSSJ.Dao {
    /// <summary>
    /// 所有Dao层的基类,主要包含Session属性
    /// </summary>
    public class CommonBaseDao {
        #region 属性

        /// <summary>
        /// 创建一个Session实例
        /// </summary>
        protected Session Session
        {
            get
            {
                string toolCode = CommonData.ToolCode;
                // A null or empty ToolCode blocks every session, although only ConnString feeds
                // the connection.
                if (string.IsNullOrEmpty(toolCode)) {
                    throw new Exception("ToolCode不可以为空");
                }
                else {
                    // Each read builds a separate instance.
                    return new Session(DbTypeEnum.MsSql, CommonData.ConnString);
                }
            }
        }
        #endregion
    }
}
