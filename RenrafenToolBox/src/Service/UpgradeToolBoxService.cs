/*
 * Checks for updates, launches the external updater, and repairs the stored version before
 * relaunching it. All values come from one XML config file beside the updater program, read
 * through a lazily created helper. That config supplies the product code and the current and last
 * versions. Repare rewrites the current version and then calls Upgrade, which only starts the
 * updater process and returns without waiting.
 */
using System;
using System.IO;
using System.Diagnostics;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Upgrade;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Service
{
    class UpgradeToolBoxService : IUpgradeToolBoxService, IServiceBase
    {
        private XmlConfigUtil _configUtil = null;

        #region IUpgradeToolBoxService 成员

        public bool NeedUpgrade(out bool mustUpgrade)
        {
            string curVersion = null;
            string lastVersion = null;

            // Only the product code and the current version reach the update check; the last
            // version and the returned URL are discarded.
            string code = this.GetToolBoxCode(out curVersion, out lastVersion);
            string strUrl = "";
            return UpgradeService.NeedUpdate(code, curVersion, Application.ExecutablePath, out mustUpgrade, out strUrl);
        }

        public void Repare()
        {
            string updateAppFile = this.UpdateAppFile;

            if (!File.Exists(updateAppFile))
            {
                Log.WriteLog("修复失败，未找到升级程序");
                return;
            }

            string code = string.Empty;
            string lastVersion = string.Empty;
            this.GetToolBoxCode(out code, out lastVersion);
            // An empty last version or "0.0" falls back to "1.00.00", so a value is always written
            // below.
            if (string.IsNullOrEmpty(lastVersion) || lastVersion == "0.0")
            {
                lastVersion = "1.00.00";
            }
            // The current version is overwritten with the last recorded one before the updater
            // starts.
            ConfigUtil.SaveXmlConfig("curVer", lastVersion);

            this.Upgrade();
        }

        public void Upgrade()
        {
            string updateAppFile = this.UpdateAppFile;

            // Unlike Repare, which logs and returns when the updater is missing, this throws;
            // Repare checks first, so it never hits this throw.
            if (!File.Exists(updateAppFile))
            {
                throw new Exception("未找到升级程序");
            }

            string updateConfigFile = this.UpdateConfigFile;

            FileInfo execFileInfo = new FileInfo(Application.ExecutablePath);
            string exeName = execFileInfo.Name.ToLower();
            // Spaces become commas, so the executable path reaches the updater as one token after
            // "/c".
            string exeFilePath = execFileInfo.FullName.Replace(" ", ",");
            using (Process myProcess = new Process())
            {
                myProcess.StartInfo.FileName = updateAppFile;
                myProcess.StartInfo.Arguments = "/c " + exeFilePath;
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.Start();
            }
        }

        /// <summary>
        /// The first out value receives the current version and the second the last version; the
        /// return value is the product code.
        /// </summary>
        public string GetToolBoxCode(out string curVersion, out string lastVersion)
        {
            curVersion = ConfigUtil.GetXmlConfig("curVer");
            lastVersion = ConfigUtil.GetXmlConfig("lastVer");

            return ConfigUtil.GetXmlConfig("proCode");
        }

        #endregion

        private XmlConfigUtil ConfigUtil
        {
            get
            {
                // Created on first use and reused, so the config path is fixed at that first
                // access.
                if (_configUtil == null)
                {
                    _configUtil = new XmlConfigUtil(UpdateConfigFile);
                }

                return _configUtil;
            }
        }

        /// <summary>
        /// 升级配置文件
        /// </summary>
        private string UpdateConfigFile
        {
            get { return this.UpdateAppPath + "\\updateConfig.xml"; }
        }

        /// <summary>
        /// 升级控制文件
        /// </summary>
        private string UpdateAppFile
        {
            get { return this.UpdateAppPath + "\\UpdateApp.exe"; }
        }

        /// <summary>
        /// 升级程序路径
        /// </summary>
        private string UpdateAppPath
        {
            get
            {
                // Plain concatenation adds no separator, so the configured UpdatePath must supply
                // any needed one.
                return AppConfig.CurrentDomainDirectory + AppConfig.GetConfig("AppConfig", "Basic", "UpdatePath");
            }
        }
    }
}
