using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 工具箱基础数据更新服务
  /// </summary>
  internal interface IToolBaseDataService : IServiceBase{
    /// <summary>
    /// 开始更新
    /// </summary>
    void StartUpdate(IList<ToolBaseDataTypeEnum> listBaseDataType);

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
    event ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;

    /// <summary>
    /// 更新完成事件
    /// </summary>
    event ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;
  }
}
