using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Data;
namespace Renrafen.ToolBox.IDao.ToolServer
{
    interface IConfigDataDao : IDaoBase
    {
        /// <summary>
        /// 读取系统配置表
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        DataTable GetSysConfigData(string sectionGroup, string section);

        /// <summary>
        /// 获取系统配置中的某些项
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        string GetSysConfig(string sectionGroup, string section,
           string configKey, string defaultValue);

        /// <summary>
        /// 获取用户配置中的某些项
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        string GetUserConfig(string sectionGroup, string section,
           string configKey, string defaultValue);

        /// <summary>
        /// 获取用户配置中某个节点下面的所有的项目
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);

        /// <summary>
        /// 设置用户配置中的某些项
        /// </summary>
        /// <param name="sectionGroup"></param>
        /// <param name="section"></param>
        /// <param name="configKey"></param>
        /// <param name="configValue"></param>
        void SetUserConfig(string sectionGroup, string section,
           string configKey, string configValue);
    }
}
