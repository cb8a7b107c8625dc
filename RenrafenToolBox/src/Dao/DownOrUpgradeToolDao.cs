/*
 * Reads a tool's product and version rows and records each newly installed version, keeping the
 * previous one alongside it. UpgradeDomain exposes the cached upgrade domain name from BaseDao.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Dao
{
    internal class DownOrUpgradeToolDao : BaseDao, IDownOrUpgradeToolDao, IDaoBase
    {
        #region IDownOrUpgradeToolDao 成员

        public Tool_productsInfo GetProduct(string toolCode)
        {
            // First product whose Code matches, or null when the list is null or empty.
            IList<Tool_productsInfo> productList = Session.GetEntityListByWhere<Tool_productsInfo>("Code={0}", toolCode);
            if (productList == null || productList.Count <= 0)
            {
                return null;
            }
            return productList[0];
        }

        public Tool_version GetToolVer(string toolCode)
        {
            IList<Tool_version> verList=Session.GetEntityListByWhere<Tool_version>("toolCode={0}", toolCode);
            if (verList == null || verList.Count <= 0)
            {
                return null;
            }
            return verList[0];
        }


        public void InsertOrUpdateToolVersion(string toolCode, string curVersion)
        {
            if (string.IsNullOrEmpty(toolCode))
                return;
            Tool_version toolVer = Session.GetFristEntityByWhere<Tool_version>("toolCode={0}", toolCode);
            // A tool with no version row gets one whose Lastver is the fixed initial string and
            // whose Curver is the new version.
            if (toolVer == null)
            {
                toolVer = new Tool_version();
                toolVer.Toolcode = toolCode;
                toolVer.Lastver = "0.00.00";
                toolVer.Curver = curVersion;
                toolVer.Modifytime = DateTime.Now;
                Session.Insert<Tool_version>(toolVer);
            }
            else
            {
                // The current version moves into Lastver before being replaced, so only one
                // previous version is kept.
                toolVer.Lastver = toolVer.Curver;
                toolVer.Curver = curVersion;
                toolVer.Modifytime = DateTime.Now;
                Session.UpdateByKey<Tool_version>(toolVer);
            }
        }

        public string UpgradeDomain
        {
            get { return this.UpgradeDomainName; }
        }
        #endregion
    }
}
