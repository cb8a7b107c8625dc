using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 消息提示视图层接口
  /// </summary>
  public interface IMsgRemindView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IMsgRemindPresenter Presenter{get;set;}
    /// <summary>
    /// 显示消息
    /// </summary>
    /// <param name="msgList"></param>
    void ShowMsg(IList<Sys_msg> msgList);
  }
}
