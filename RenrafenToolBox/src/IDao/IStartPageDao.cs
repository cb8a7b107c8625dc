/*
 * Declares the start page's data calls. GetToolSysInfo, GetToolVer and UpdateTool repeat
 * IFindToolDao's signatures, and the three shop calls repeat IShopSetDao's. It also lists other
 * tools and returns tool tips as ToolTipViewEntity items.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IStartPageDao : IDaoBase
    {
        IList<Tool_productsInfo> GetOtherTools();
        IList<Tool_SysInfo> GetToolSysInfo(string toolCode);
        Tool_version GetToolVer(string toolCode);
        void UpdateTool(Tool_productsInfo tool);
        void DeleteShop(int shopId);
        Sys_shop GetShopById(int shopId);
        IList<Sys_shop> GetShops();
        IList<Business.ViewEntity.ToolTipViewEntity> GetToolTips();
    }
}
