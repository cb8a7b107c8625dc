/*
 * Declares unread message counting, a check of whether any tool was used, and related-tool lookup,
 * tool lookup and a use-count update, all keyed by tool code.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IMainDao : IDaoBase
    {
        int GetNotReadMsgCount();
        bool UseToolEver();
        IList<Tool_rel> GetRelToolsByCode(string toolCode);
        void UpdateUseNumer(string toolCode);
        Tool_productsInfo GetToolByCode(string toolCode);
    }
}
