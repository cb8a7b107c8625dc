/*
 * Delegates for the tool list's events: cancelling, changing or clicking filter conditions,
 * opening a tool, changing pages and clicking a tool name.
 */
namespace Renrafen.ToolBox.View.FindToolViewUCL {
  /// <summary>
  /// Receives the single condition being cancelled, while ConditionChangedHandler receives the
  /// whole condition list.
  /// </summary>
  internal delegate void ConditionCancelHandler(Renrafen.ToolBox.ViewEntity.ConditionViewEntity conditon);

  internal delegate void ConditionChangedHandler(System.Collections.Generic.IList<Renrafen.ToolBox.ViewEntity.ConditionViewEntity> listCondition);

  /// <summary>
  /// Passes the panel that raised the click along with the clicked bean.
  /// </summary>
  internal delegate void ConditionClickHandler(ConditionLayoutPanel sender, Renrafen.CommonUtil.Bean bean);

  /// <summary>
  /// 打开工具事件代理
  /// </summary>
  /// <param name="toolCode"></param>
  public delegate void OpenToolClickEventHandler(string toolCode, string toolName);

  /// <summary>
  /// 页面改变事件
  /// </summary>
  /// <param name="page"></param>
  public delegate void PageChangedHandler(int page);

  /// <summary>
  /// 工具名称单击事件代理
  /// </summary>
  /// <param name="toolCode"></param>
  public delegate void ToolNameClickEventHandler(string toolCode);

}
