/*
 * Declares tool download and upgrade data calls: product and version lookups by tool code,
 * recording a tool's current version, and an UpgradeDomain string.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IDownOrUpgradeToolDao : IDaoBase
    {
        Tool_productsInfo GetProduct(string toolCode);
        Tool_version GetToolVer(string toolCode);
        void InsertOrUpdateToolVersion(string toolCode, string curVersion);
        string UpgradeDomain { get; }
        Tool_productsInfo GetToolByCode(string toolCode);
    }
}
