using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 工具基础数据更新视图
  /// </summary>
  internal interface IToolBaseDataView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IToolBaseDataPresenter Presenter{get;set;}
    /// <summary>
    /// 初始化并显示视图(必须实现)
    /// </summary>
    void InitialAndShowUseDialog(string taskInfo);
    /// <summary>
    /// 设置当前执行信息
    /// </summary>
    void SetCurProgressInfo(string curProgressInfo, int maxValueForMainBar, int curValueForMainBar, 
      int maxValueForCurTaskInfo, int curValueForCurTaskInfo, string taskInfo);
    /// <summary>
    /// 执行完成
    /// </summary>
    void CloseView();
  }
}
