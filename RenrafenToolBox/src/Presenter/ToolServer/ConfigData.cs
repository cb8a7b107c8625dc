/*
 * Gives tools access to system and user configuration by passing each call unchanged to
 * IConfigDataService; values are addressed by section group, section and key.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// 配置数据，转给配置数据服务
    /// </summary>
    class ConfigData : IConfigData
    {
        private IConfigDataService _service = null;

        public ConfigData(IConfigDataService service)
        {
            _service = service;
        }

        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return _service.GetSysConfig(sectionGroup, section, configKey, defaultValue);
        }

        /// <summary>
        /// defaultValue goes on to the service; callers in this program pass string.Empty for
        /// StartupFile and a fixed skin name.
        /// </summary>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return _service.GetUserConfig(sectionGroup, section, configKey, defaultValue);
        }

        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            return _service.GetUserConfigBySection(sectionGroup, section);
        }

        /// <summary>
        /// Writes go straight through; there is no local copy to refresh.
        /// </summary>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _service.SetUserConfig(sectionGroup, section, configKey, configValue);
        }
    }
}
