using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer {
  /// <summary>
  /// 下载或者更新属性服务借口
  /// </summary>
  interface IDownloadOrUpdatePropertyService : IServiceBase {
    /// <summary>
    /// 下载或者更新系统分类属性
    /// 如果分类的属性不存在则下载，否则更新
    /// </summary>
    /// <param name="sysSortId"></param>
    void DownloadOrUpdateSysProperty(int sysSortId);
    /// <summary>
    /// 根据系统分类标识下载或者更新属性默认值
    /// </summary>
    /// <param name="sysSortId"></param>
    void DownloadOrUpdatePropertyDefaultValue(int sysSortId);
    /// <summary>
    /// 重新下载分类属性
    /// </summary>
    /// <param name="sortId"></param>
    bool ReDownloadSortProperty(int sortId);
  }
}
