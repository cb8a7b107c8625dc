/*
 * Reads unread message counts, tool-use history and related tools from the local database, and
 * records each tool use. UpdateUseNumer reports the use to UpgradeService, stores the resulting
 * count in the local product row, and then refreshes the latest-use row through UpdateLastestUse.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.ApiClient.Upgrade;
using Tool_rel = Renrafen.ToolBox.DbEntity.Tool_rel;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;
using Renrafen.CommonUtil;
using Renrafen.ApiClient;

namespace Renrafen.ToolBox.Dao
{
    internal class MainDao : BaseDao, IMainDao, IDaoBase
    {
        #region IMainDao 成员

        public int GetNotReadMsgCount()
        {
            // Counts unread messages addressed to the current login user.
            return Session.GetCount<Sys_msg>("isRead=0 and receiver={0}", CurrentLoginUser.UserName);
        }

        public bool UseToolEver()
        {
            // Any latest-use row counts, whichever user wrote it.
            int count = Session.GetCount<Tool_latestUse>("1=1");
            if (count > 0)
            {
                return true;
            }
            return false;
        }

        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            return Session.GetEntityListByWhere<Tool_rel>("toolCode={0}", toolCode);          
        }

        /// <summary>
        /// 更新工具使用数量
        /// </summary>
        /// <param name="toolCode"></param>
        public void UpdateUseNumer(string toolCode)
        {
            if (string.IsNullOrEmpty(toolCode))
                return;
            // The remote call is made before the local lookup, so it happens even when the tool is
            // missing locally.
            UpdateProductUseCountResponse upRe= UpgradeService.UpdateProductUseCount(CurrentLoginUser.Sequence,toolCode);
            //同样更新本地数据库
            Tool_productsInfo tool = GetToolByCode(toolCode);
            if (tool != null)
            {
                // When the service reports success, its count replaces the local one; on error the
                // local count is raised by one.
                if (!upRe.IsError)
                {
                    tool.Usecount = DataConvert.ToInt(upRe.UseCount);
                }
                else
                {
                    tool.Usecount = tool.Usecount + 1;
                }
                Session.UpdateByKey<Tool_productsInfo>(tool);
                // The latest use is recorded only when the tool exists locally.
                UpdateLastestUse(toolCode);
            }
        }

        private void UpdateLastestUse(string toolCode)
        {
            Tool_latestUse usedTool = Session.GetFristEntityByWhere<Tool_latestUse>("Toolcode={0}", toolCode);
            // A new row records the current user; an existing row keeps its user and only gets a
            // new time.
            if (usedTool == null)
            {
                usedTool = new Tool_latestUse();
                usedTool.Toolcode = toolCode;
                usedTool.Sszgusername = CurrentLoginUser.UserName;
                usedTool.Latestusetime = DateTime.Now;
                Session.Insert<Tool_latestUse>(usedTool);
            }
            else
            {
                usedTool.Latestusetime = DateTime.Now;
                Session.UpdateByKey<Tool_latestUse>(usedTool);
            }
        }
        #endregion
    }
}
