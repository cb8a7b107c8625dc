using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService {
  /// <summary>
  /// 数据库更新服务接口
  /// </summary>
  internal interface IUpdateDbService : IServiceBase {

    /// <summary>
    /// 修复数据库架构
    /// </summary>
    void RepaireDbSchema();

    /// <summary>
    /// 修复工具数据库架构
    /// </summary>
    /// <param name="toolConnString"></param>
    /// <param name="toolSqlXml"></param>
    void RepaireToolDbSchema(string toolConnString, string toolSqlXml);

    /// <summary>
    /// 更新主数据库
    /// </summary>
    bool UpdateDb(string curVersion, string lastVersion);

    /// <summary>
    /// 更新工具数据库
    /// </summary>
    bool UpdateToolDb(string toolConnString, string toolSqlXml, string curVersion, string lastVersion);

    /// <summary>
    /// 更新XML数据
    /// </summary>
    /// <param name="curVersion"></param>
    /// <param name="lastVersion"></param>
    void UpdateData(string curVersion, string lastVersion);
  }

}
