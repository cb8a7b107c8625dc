using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using SysEntity = Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService.ToolServer {
  /// <summary>
  /// 系统数据服务类
  /// </summary>
  interface ISysDataService : IServiceBase {
    /// <summary>
    /// 获取系统列表
    /// </summary>
    /// <returns></returns>
    IList<SysEntity.Sys_sysInfo> GetSysInfos();
    /// <summary>
    /// 根据标识获取系统对象
    /// </summary>
    /// <param name="sysId"></param>
    /// <returns></returns>
    SysEntity.Sys_sysInfo GetSysInfoById(int sysId);
  }
}
