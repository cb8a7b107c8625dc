/*
 * Supplies the main window's data, mostly by passing calls to the main DAO. It also derives the
 * major version from the version reported by the upgrade service, and finds the latest shop
 * subscription deadline for each system.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 主界面服务
    /// </summary>
    class MainService : IMainService, IServiceBase
    {
        private IMainDao _mainDao = null;
        private IUpgradeToolBoxService _upgradeToolBoxService = null;

        public MainService(IMainDao mainDao, IUpgradeToolBoxService upgradeToolBoxService)
        {
            _mainDao = mainDao;
            _upgradeToolBoxService = upgradeToolBoxService;
        }

        #region IMainService 成员

        public int GetNotReadMsgCount()
        {
            return _mainDao.GetNotReadMsgCount();
        }

        /// <summary>
        /// 取得当前版本号，返回主版本号（如1.02.12的主版本号为1.02）
        /// </summary>
        public string GetMainVer(out string ver)
        {
            string lastVer = null;
            _upgradeToolBoxService.GetToolBoxCode(out ver, out lastVer);
            // A null or empty version, one with no dot, or one with only a leading dot is returned
            // unchanged, e.g. "5" stays "5"; lastVer is not used.
            if (string.IsNullOrEmpty(ver) || ver.LastIndexOf('.') <= 0)
            {
                return ver;
            }
            return ver.Substring(0, ver.LastIndexOf('.'));
        }

        public bool UseToolEver()
        {
            return _mainDao.UseToolEver();
        }

        public Tool_productsInfo GetToolByCode(string toolCode)
        {
            return _mainDao.GetToolByCode(toolCode);
        }

        public IList<Tool_rel> GetRelToolsByCode(string toolCode)
        {
            return _mainDao.GetRelToolsByCode(toolCode);
        }

        public Dictionary<string, DateTime> GetShopDeadLines()
        {
            Dictionary<string, DateTime> dic = new Dictionary<string, DateTime>();
            foreach (Sys_shop shop in Tool.ToolServer.ShopData.GetShops())
            {
                string sysId = shop.Sysid.ToString();
                // Keeps the latest deadline for each system id: two shops under system 1 leave the
                // later of their two deadlines under key "1".
                if (!dic.ContainsKey(sysId) || dic[sysId] < shop.OrderDeadLine)
                {
                    dic[sysId] = shop.OrderDeadLine;
                }
            }
            return dic;
        }

        public void UpdateUseNumer(string toolCode)
        {
            _mainDao.UpdateUseNumer(toolCode);
        }

        #endregion
    }
}
