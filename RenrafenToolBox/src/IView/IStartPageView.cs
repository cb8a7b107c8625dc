using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Business.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 起始页视视图层接口
  /// </summary>
  internal interface IStartPageView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IStartPagePresenter Presenter{get;set;}
    /// <summary>
    /// 将视图转换为UserControl类（必须实现）
    /// </summary>
    /// <returns></returns>
    UserControl ToUserControl();
    /// <summary>
    /// 显示其他工具
    /// </summary>
    /// <param name="listToolViewEntity"></param>
    void DisplayOtherTools(IList<ToolViewEntity> listToolViewEntity);
    /// <summary>
    /// 显示订单统计信息
    /// </summary>
    /// <param name="shopList"></param>
    /// <param name="needRefreshStateInfoShopId"></param>
    void DisplayOrderInfo(IList<ShopViewEntity> shopList, int needRefreshStateInfoShopId);
    /// <summary>
    /// 显示检查信息
    /// </summary>
    /// <param name="shopCheckInfo"></param>
    void DisplayCheckInfo(Dictionary<int, string> shopCheckInfo);
    /// <summary>
    /// 显示消息信息
    /// </summary>
    /// <param name="url"></param>
    void DisplayNews(string url);
    /// <summary>
    /// 显示工具箱提示
    /// </summary>
    /// <param name="listToolTip"></param>
    void DisplayToolTips(IList<ToolTipViewEntity> listToolTip);
  }
}
