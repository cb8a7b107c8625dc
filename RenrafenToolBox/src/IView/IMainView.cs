using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IView {
  /// <summary>
  /// 工具箱主界面视图层接口
  /// </summary>
  internal interface IMainView : IViewBase {
    #region IView 成员

    /// <summary>
    /// 表示层代理类
    /// </summary>
    IMainPresenter Presenter { get; set; }

    /// <summary>
    /// 关闭指定的工具
    /// </summary>
    /// <param name="toolCode"></param>
    void CloseToolView(string toolCode, params string[] args);

    /// <summary>
    /// 显示界面
    /// </summary>
    void ShowUseDialog();

    /// <summary>
    /// 初始化窗体
    /// </summary>
    void Initial(string ver, string mainVer, string backFile, string exparydate, int exparyday);

    /// <summary>
    /// 添加工具视图
    /// </summary>
    /// <param name="toolView"></param>
    /// <param name="disposeWhenRemove"></param>
    void AddToolView(ToolViewBase toolView, bool disposeWhenRemove);

    /// <summary>
    /// 获取指定的工具视图
    /// </summary>
    /// <param name="toolCode"></param>
    /// <returns></returns>
    ToolViewBase GetToolView(string toolCode, params string[] args);

    /// <summary>
    /// 获取当前工具视图
    /// </summary>
    /// <returns></returns>
    ToolViewBase GetCurrentTool();

    /// <summary>
    /// 显示指定工具页面
    /// </summary>
    /// <param name="toolCode"></param>
    void DisplayPage(string toolCode, params string[] args);
    #endregion
  }
}
