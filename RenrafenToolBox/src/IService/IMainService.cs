/*
 * Main-window data: unread message count, main version (returned and also given through out ver),
 * whether any tool has been used, and tool and related-tool lookup by code. It also provides
 * per-system shop deadlines and updates a tool's use count.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService
{
    interface IMainService : IServiceBase
    {
        int GetNotReadMsgCount();
        string GetMainVer(out string ver);

        bool UseToolEver();

        Tool_productsInfo GetToolByCode(string toolCode);
        IList<Tool_rel> GetRelToolsByCode(string toolCode);

        /// <summary>
        /// 取得各好时间dict：Key=SysId，Value=最后时间
        /// </summary>
        Dictionary<string, DateTime> GetShopDeadLines();

        void UpdateUseNumer(string toolCode);
    }
}
