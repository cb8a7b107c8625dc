using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 系统基础数据更新服务层接口
  /// </summary>
  internal interface ISysBaseDataService : IServiceBase {
    /// <summary>
    /// 开始更新
    /// </summary>
    void StartUpdate();

    /// <summary>
    /// 服务是否正在执行中
    /// </summary>
    bool InExc { get; }

    /// <summary>
    /// 停止更新
    /// </summary>
    void Stop();

    /// <summary>
    /// 更新进度改变事件
    /// </summary>
    event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;

    /// <summary>
    /// 更新完成事件
    /// </summary>
    event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;
  }
}
