using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 升级工具箱服务层接口
  /// </summary>
  internal interface IUpgradeToolBoxService : IServiceBase {
    /// <summary>
    /// 是否需要升级
    /// </summary>
    /// <param name="mustUpgrade"></param>
    /// <returns></returns>
    bool NeedUpgrade(out bool mustUpgrade);

    /// <summary>
    /// 升级
    /// </summary>
    void Upgrade();

    /// <summary>
    /// 修复
    /// </summary>
    void Repare();

    /// <summary>
    /// 获取工具箱编码
    /// </summary>
    /// <returns></returns>
    string GetToolBoxCode(out string curVersion, out string lastVersion);
  }
}
