using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 消息视图层接口
  /// </summary>
  internal interface IMsgView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IMsgPresenter Presenter{get;set;}
    /// <summary>
    /// 显示视图层对象
    /// </summary>
    /// <param name="latestMsgList"></param>
    /// <param name="historyMsgList"></param>
    /// <param name="id"></param>
    void ShowView(IList<MsgViewEntity> latestMsgList, IList<MsgViewEntity> historyMsgList,string id);
  }
}
