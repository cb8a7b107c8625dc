using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.ViewEntity {
  /// <summary>
  /// 查询条件
  /// </summary>
  public class ConditionViewEntity : ViewEntityBase {
    /// <summary>
    /// 查询条件类型
    /// </summary>
    public ConditionTypeEnum ConditionType { get; set; }

    /// <summary>
    /// 查询条件的值
    /// </summary>
    public object ConditionValue { get; set; }
  }

  /// <summary>
  /// 查询条件类型
  /// </summary>
  public enum ConditionTypeEnum {
    /// <summary>
    /// 无
    /// </summary>
    None,
    /// <summary>
    /// 关键字
    /// </summary>
    Keys,
    /// <summary>
    /// 工具分类
    /// </summary>
    ToolSort,
    /// <summary>
    /// 系统类型
    /// </summary>
    SysType
  }
}
