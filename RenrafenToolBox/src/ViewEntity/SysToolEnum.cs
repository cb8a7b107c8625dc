namespace Renrafen.ToolBox.ViewEntity {
  /// <summary>
  /// 系统工具枚举
  /// </summary>
  public enum SysToolEnum {
    None = 0,
    /// <summary>
    /// 起始页
    /// </summary>
    Tool_StartPage = 1,
    /// <summary>
    /// 查找工具
    /// </summary>
    Tool_FindTool = 2,
    /// <summary>
    /// 商家设置
    /// </summary>
    Tool_ShopSet = 3,
    /// <summary>
    /// 查看工具
    /// </summary>
    Tool_ViewTool = 4,
    /// <summary>
    /// 升级或下载工具
    /// </summary>
    Tool_DownOrUpgrade = 5
  }
}
