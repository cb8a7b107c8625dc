using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// Cp_Set服务类接口
  /// </summary>
  internal interface ISetService : IServiceBase {
    /// <summary>
    /// 退出时提示返回
    /// </summary>
    bool AlertBackWhenExit { get; set; }

    /// <summary>
    /// 退出时提示返回间隔（分钟）
    /// </summary>
    int AlertBackWhenExitInterval { get; set; }

    /// <summary>
    /// 退出时当前选择的操作标识
    /// </summary>
    int SelectOpeWhenExit { get; set; }

    /// <summary>
    /// 退出时下次不在提醒
    /// </summary>
    bool NoRemindNextTimeWhenExit { get; set; }

    /// <summary>
    /// 获取设置试图层对象
    /// </summary>
    /// <returns></returns>
    SetViewEntity GetSetViewEntity();

    /// <summary>
    /// 保存设置视图层对象
    /// </summary>
    /// <param name="setViewEntity"></param>
    void SaveSetViewEntity(SetViewEntity setViewEntity);
  }
}
