/*
 * Sends error text to the remote error-log service for the current user. It also reads tool data
 * from the local database: the most recently used tool, and the published client tools under the
 * configured main sort. Upload failures are written to the local log, not passed back to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ApiClient.Request.ErrorInfo;


namespace Renrafen.ToolBox.Dao
{
    internal class ExceptionDao : BaseDao, IExceptionDao, IDaoBase
    {
        #region IExceptionDao 成员

        public void UploadErrInfo(string error)
        {
            // The login domain is read from AppConfig on every call rather than through the cached
            // LoginDomainName.
            string domain = AppConfig.GetConfig("AppConfig", "Domain", "Login");
            AddUserErrorLogRequest request = new AddUserErrorLogRequest(domain);
            request.ErrorInfo = error;
            request.ErrorTime = DateTime.Now;
            request.Sequence = CurrentLoginUser.Sequence;
            ApiClient.Response.ErrorInfo.AddUserErrorLogResponse response = request.GetResponse();
            // A null response and a response flagged as an error are each only logged; a
            // successful upload does nothing more.
            if (response == null)
            {
                //记录本地日志
                Log.WriteLog("上传错误信息时出现异常，不能解释返回内容，有可能是链接不到服务器造成的");
                return;
            }
            if (response.IsError)
            {
                //记录本地日志
                Log.WriteLog("上传错误信息时出现异常，"+response.ErrorMessage+"("+response.ErrorCode+")");
            }
        }

        public Tool_latestUse GetLatestUseTool()
        {
            // The order clause rides in the where text, so the first entity is the one used most
            // recently.
            return Session.GetFristEntityByWhere<Tool_latestUse>("1=1  order by latestUseTime desc");
        }

        public IList<Tool_productsInfo> GetAllClientTool()
        {
            string mainSort = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");
            // The first pass collects distinct ids of published, non-deleted products whose types
            // column is 0 and that link to a live sort under MainSort. The second pass loads the
            // full rows by those ids.
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE  (p.types = 0) and (p.del = 0) AND (p.isPub = 1)";
            DataTable dt = Session.GetDataTable(sql, new string[] { mainSort }, 1, 1000000);
            IList<Tool_productsInfo> iList = Tool_productsInfo.TransDataTableToEntityList(dt);
            if (iList.Count <= 0)
            {
                return iList;
            }
            string toolIdStr = Tool_productsInfo.ConnectValuesWithChar(iList, "id");
            if (string.IsNullOrEmpty(toolIdStr))
            {
                return new List<Tool_productsInfo>();
            }
            string where = "id in(" + toolIdStr + ")";
            return Session.GetEntityListByWhere<Tool_productsInfo>(where);
        }

        #endregion
    }
}
