using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 配置数据操作服务
    /// </summary>
    class ConfigDataService : IConfigDataService
    {
        /// <summary>
        /// 配置项操作Dao
        /// </summary>
        private IConfigDataDao _configDataDao = null;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="configDataDao"></param>
        public ConfigDataService(IConfigDataDao configDataDao)
        {
            this._configDataDao = configDataDao;
        }

        /// <summary>
        /// 获取系统配置项的值
        /// </summary>
        /// <param name="sectionGroup">节点分组</param>
        /// <param name="section">节点</param>
        /// <param name="configKey">值节点</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>配置项的值</returns>
        public string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return this._configDataDao.GetSysConfig(sectionGroup, section, configKey, defaultValue);
        }

        /// <summary>
        /// 获取用户配置项的值
        /// </summary>
        /// <param name="sectionGroup">节点分组</param>
        /// <param name="section">节点</param>
        /// <param name="configKey">值节点</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>配置项的值</returns>
        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue)
        {
            return this._configDataDao.GetUserConfig(sectionGroup, section, configKey, defaultValue);
        }

        /// <summary>
        /// 设置用户配置项的值
        /// </summary>
        /// <param name="sectionGroup">节点分组</param>
        /// <param name="section">节点</param>
        /// <param name="configKey">值节点</param>
        /// <param name="configValue">值</param>
        public void SetUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            this._configDataDao.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        /// <summary>
        /// 根据节点分组和节点获取用户配置信息字典
        /// </summary>
        /// <param name="sectionGroup">节点分组</param>
        /// <param name="section">节点</param>
        /// <returns></returns>
        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            return this._configDataDao.GetUserConfigBySection(sectionGroup, section);
        }
    }
}
