using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IService {

  /// <summary>
  /// 工具展示服务类接口
  /// </summary>
  internal interface IViewToolService : IServiceBase {
    /// <summary>
    /// 根据编码获取工具
    /// </summary>
    /// <param name="code"></param>
    /// <returns></returns>
    ToolViewEntity GetToolByCode(string code);
    /// <summary>
    /// 获取该工具的分类
    /// </summary>
    /// <returns></returns>
    string GetToolSorts(string toolCode);
    /// <summary>
    /// 获取该工具的问题
    /// </summary>
    /// <returns></returns>
    IList<ProductAskViewEntity> GetProductAsks(string toolCode);
  }
}
