namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 系统基础数据更新进度改变事件代理
  /// </summary>
  public delegate void SysBaseDataProgressChangedEventHanlder(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);

  /// <summary>
  /// 系统基础数据更新完成事件代理
  /// </summary>
  public delegate void SysBaseDataProgressFinishEventHanlder(bool suc, string errInfo);

  /// <summary>
  /// 工具基础数据更新进度改变事件代理
  /// </summary>
  public delegate void ToolBaseDataProgressChangedEventHanlder(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);

  /// <summary>
  /// 工具基础数据更新完成事件代理
  /// </summary>
  public delegate void ToolBaseDataProgressFinishEventHanlder(bool suc, string errInfo);
}
