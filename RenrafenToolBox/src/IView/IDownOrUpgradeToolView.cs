using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 下载或升级工具视图层接口
  /// </summary>
  internal interface IDownOrUpgradeToolView : IViewBase {
    /// <summary>
    /// 表示层代理类
    /// </summary>
    IDownOrUpgradeToolPresenter Presenter{get;set;}
    /// <summary>
    /// 将视图转换为UserControl类（必须实现）
    /// </summary>
    /// <returns></returns>
    UserControl ToUserControl();
    /// <summary>
    /// 增加下载或升级的进度条视图
    /// </summary>
    /// <param name="toolCode"></param>
    /// <param name="toolName"></param>
    void AddDownOrUpgradeProgressBar(string toolCode, string toolName,string taskInfo);
    /// <summary>
    /// 清除所有的进度条视图
    /// </summary>
    void RemoveAllProgressBar();
    /// <summary>
    /// 清除进度条视图
    /// </summary>
    /// <param name="toolCode"></param>
    void RemoveProgressBar(string toolCode);
    /// <summary>
    /// 设置下载升级进度
    /// </summary>
    /// <param name="toolCode"></param>
    /// <param name="curValue"></param>
    /// <param name="curProgressInfo"></param>
    void SetDownOrUpgradeProgress(string toolCode, int maxValue, int curValue, string curProgressInfo, string taskInfo);
  }
}
