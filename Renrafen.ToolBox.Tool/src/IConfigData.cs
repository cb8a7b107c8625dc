using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    public interface IConfigData
    {
        #region // 系统配置
        /// <summary>
        /// 得到系统配置内容
        /// </summary>
        /// <param name="section">配置集合名称</param>
        /// <param name="configKey">配置名称</param>
        /// <returns>配置内容</returns>
        string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);
        #endregion

        #region // User操作，通用工具包配置
        /// <summary>
        /// 得到某个指定配置集合
        /// </summary>
        /// <param name="sectionGroup">配置集合组</param>
        /// <param name="section">配置集合名称</param>
        string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);

        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);

        /// <summary>
        /// 设置某个指定配置集合
        /// </summary>
        /// <param name="sectionGroup">配置集合组</param>
        /// <param name="section">配置集合名称</param>
        /// <param name="configValue">配置集合内容</param>
        void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
        #endregion
    }
}
