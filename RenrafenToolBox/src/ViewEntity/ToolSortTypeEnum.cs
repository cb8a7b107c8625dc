namespace Renrafen.ToolBox.ViewEntity {
  /// <summary>
  /// 工具排序类型
  /// </summary>
  public enum ToolSortTypeEnum {
    /// <summary>
    /// 无
    /// </summary>
    None,
    /// <summary>
    /// 按名称
    /// </summary>
    ByName,
    /// <summary>
    /// 按使用次数
    /// </summary>
    ByUseNum,
    /// <summary>
    /// 按发布时间
    /// </summary>
    ByPubTime,
    /// <summary>
    /// 按匹配度
    /// </summary>
    ByMatching,
    /// <summary>
    /// 按默认
    /// </summary>
    ByDefault
  }
}
