using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer {
  /// <summary>
  /// 配置数据服务类
  /// </summary>
  interface IConfigDataService : IServiceBase {
    /// <summary>
    /// 获取XML系统配置文件数据
    /// </summary>
    /// <param name="sectionGroup">XML节组名</param>
    /// <param name="section">XML节名</param>
    /// <param name="configKey">键</param>
    /// <param name="defaultValue">配置不存在时返回的默认值</param>
    /// <returns></returns>
    string GetSysConfig(string sectionGroup, string section, string configKey, string defaultValue);
    /// <summary>
    /// 获取XML用户配置文件数据
    /// </summary>
    /// <param name="sectionGroup">XML节组名</param>
    /// <param name="section">XML节名</param>
    /// <param name="configKey">键</param>
    /// <param name="defaultValue">配置不存在时返回的默认值</param>
    string GetUserConfig(string sectionGroup, string section, string configKey, string defaultValue);
    /// <summary>
    /// 根据节点获取用户配置
    /// </summary>
    /// <param name="sectionGroup"></param>
    /// <param name="section"></param>
    /// <returns></returns>
    Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section);
    /// <summary>
    /// 保存XML用户配置文件数据
    /// </summary>
    /// <param name="sectionGroup">XML节组名</param>
    /// <param name="section">XML节名</param>
    /// <param name="configKey">键</param>
    /// <param name="configValue">配置值</param>
    void SetUserConfig(string sectionGroup, string section, string configKey, string configValue);
  }
}
