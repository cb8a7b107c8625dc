using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;

namespace Renrafen.ToolBox.IService.ToolServer {
  /// <summary>
  /// 产品相关数据查询类
  /// </summary>
  interface IProductDataService : IServiceBase {
    #region SizeGroupType

    /// <summary>
    /// 根据Size组类型编码获取Size组类型
    /// </summary>
    /// <param name="typeCode"></param>
    /// <returns></returns>
    Sys_sizeGroupType GetSizeGroupTypeByTypeCode(string typeCode, int sysId);

    #endregion

    #region SizeGroup

    /// <summary>
    /// 根据类型编码获取Size对象组列表
    /// </summary>
    /// <param name="typeCode"></param>
    /// <returns></returns>
    IList<Sys_sizeGroup> GetSizeGroupListByTypeCode(string typeCode, int sysId);

    /// <summary>
    ///根据类型编码和绑定的类型编码获取Size对象组列表
    /// </summary>
    /// <param name="typeCode"></param>
    /// <param name="groupOnlineID"></param>
    /// <returns></returns>
    Sys_sizeGroup GetSizeGroupByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);

    #endregion

    #region SizeDetail

    /// <summary>
    /// 根据类型编码和Size值获取Size明细
    /// </summary>
    /// <param name="sizeValue"></param>
    /// <param name="typeCode"></param>
    /// <returns></returns>
    Sys_sizeDetail GetSizeDetailBySizeValue(string sizeValue, string typeCode, int sysId);

    /// <summary>
    /// 获取Size组关联的Size明细列表
    /// </summary>
    /// <param name="groupOnlineID"></param>
    /// <returns></returns>
    IList<Sys_sizeDetail> GetSizeDetailListByGroupOnlineID(string typeCode, string groupOnlineID, int sysId);
    #endregion

    #region SizeDetail

    /// <summary>
    /// 根据类型编码查询
    /// </summary>
    /// <param name="typeCode"></param>
    /// <returns></returns>
    DataTable GetSizeDetailTableByTypeCode(string typeCode, int sysId);

    #endregion

    #region Sort

    /// <summary>
    /// 根据标识获取类型
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    Sys_sysSort GetSortById(int sortId);
    /// <summary>
    /// 获取分类下载地址
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    string GetSortPropertyUrl(int sortId, int propertyType);
    /// <summary>
    /// 根据系统标识和关键字获取分类
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="sortKeys"></param>
    /// <returns></returns>
    Sys_sysSort GetSortBySysIdAndKeys(int sysId, string sortKeys); 
    /// <summary>
    /// 根据系统标识和父级分类获取分类
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="parentSortId"></param>
    /// <returns></returns>
    IList<Sys_sysSort> GetSortsByParentId(int sysId, int parentSortId);
    /// <summary>
    /// 根据系统标识将EZG分类转换为系统分类
    /// </summary>
    /// <param name="otherSysId"></param>
    /// <returns></returns>
    IList<Sys_sysSort> ConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName);

    /// <summary>
    /// 根据系统标识将EZG分类转换为系统分类
    /// </summary>
    /// <param name="otherSysId"></param>
    /// <returns></returns>
    IList<Sys_sysSort> ConvertSortToOtherSysNew(int curSortId, int otherSysId, string curItemName,int shopId);

    /// <summary>
    /// 获取分类信息
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="fieldNames"></param>
    DataTable GetSortDtBySysId(int sysId, string fieldNames);

    #endregion

    #region Property

    /// <summary>
    /// 根据分类获取属性
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    DataTable GetPropertyDtBySortId(int sortId);

    /// <summary>
    /// 根据分类获取属性值
    /// </summary>
    /// <param name="sortId"></param> 
    /// <returns></returns>
    DataTable GetPropertyValueDtBySortId(int sortId);

    /// <summary>
    /// 带有子属性的属性
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    DataTable GetPropertyDtWithHasChildProperty(int sortId);

    /// <summary>
    /// 获取已经下载成功的分类属性
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> GetPropertyBySortId(int sortId);

    /// <summary>
    /// 将EZG属性转换为目标系统属性
    /// </summary>
    /// <param name="curPropertyId"></param>
    /// <param name="otherSortId"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> ConvertPropertyToOtherSort(int curPropertyId, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

    /// <summary>
    /// 批改，协议用
    /// </summary>
    /// <param name="curPropertyName"></param>
    /// <param name="proValueList"></param>
    /// <param name="otherSortId"></param>
    /// <param name="otherProParentId"></param>
    /// <param name="otherProParentValue"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> ConvertPropertyToOtherSortByProName(string curPropertyName, IList<string> proValueList, int otherSortId, int otherProParentId, string otherProParentValue);

    /// <summary>
    /// 根据标识获取属性
    /// </summary>
    /// <param name="propertyId"></param>
    /// <returns></returns>
    Sys_sysProperty GetPropertyById(int propertyId);

    /// <summary>
    /// 根据标识获取属性值
    /// </summary>
    /// <param name="propertyValueId"></param>
    /// <returns></returns>
    Sys_sysPropertyValue GetPropertyValueById(int propertyValueId);
    /// <summary>
    /// 根据属性标识和属性值获取属性值
    /// </summary>
    /// <param name="propertyId"></param>
    /// <returns></returns>
    Sys_sysPropertyValue GetPropertyValueByPropertyIdAndValue(int propertyId, string propertyValue);
    /// <summary>
    /// 根据分类标识和属性值获取属性标识
    /// </summary>
    int GetPropertyIdByProValue(string sortId, string value);

    /// <summary>
    /// 符合工具下载的改进
    /// </summary>
    /// <param name="sortId"></param>
    /// <param name="value"></param>
    int GetPropertyIdByProKeys(string sortId, string value,string keys);

    int GetPropertyIdByParentProValue(string sortId, string value, string keys, string parentPropertValue);

    /// <summary>
    /// 根据属性标识获取属性值列表
    /// </summary>
    IList<Sys_sysPropertyValue> GetPropertyValuesByPropertyId(int propertyId);

    /// <summary>
    /// 将EZG属性值转换为目标属性值
    /// </summary>
    /// <param name="curPropertyValueName"></param>
    /// <param name="otherPropertyId"></param>
    /// <returns></returns>
    IList<Sys_sysPropertyValue> ConvertPropertyValueToOtherProperty(string curPropertyValueName, int otherPropertyId,out Sys_productDefaultValue defaultValueEntity);
    /// <summary>
    /// 获取属性默认值
    /// </summary>
    /// <param name="propertyId"></param>
    /// <param name="propertyValue"></param>
    /// <returns></returns>
    Sys_productDefaultValue GetDefaultValue(int propertyId, string propertyValue);
    /// <summary>
    /// 获取销售属性
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> GetSellPropertyBySortId(int sortId);
    /// <summary>
    /// 获取基本属性
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> GetBasicPropertyBySortId(int sortId);
    /// <summary>
    /// 获取基本属性（仅获取上层属性）
    /// </summary>
    /// <param name="sortId"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> GetBasicPropertyBySortIdOnlyTopLevel(int sortId);
    /// <summary>
    /// 获取子属性
    /// </summary>
    /// <param name="parentPropertyId"></param>
    /// <returns></returns>
    IList<Sys_sysProperty> GetChildProperty(int parentPropertyId, string parentPropertyValue);
    /// <summary>
    /// 获取自定义属性
    /// </summary>
    /// <param name="propertyId"></param>
    /// <returns></returns>
    Sys_customProperty GetCustomProperty(int propertyId, string propertyValue);

    #endregion

    /// <summary>
    /// 将EZG分类转换为系统分类
    /// </summary>
    /// <param name="otherSysId"></param>
    /// <returns></returns>
    IList<Sys_sysSort> TryConvertSortToOtherSys(int curSortId, int otherSysId, string curItemName, out int defaultSortId);

    void ReDownloadSortProperty(int sortId);

    /// <summary>
    /// 保存用户自定义分类属性名称对应关系
    /// </summary>
    /// <param name="dicUserPropertyNameRel"></param>
    void SaveUserPropertyNameRel(Dictionary<string, IList<string>> dicUserPropertyNameRel);

    /// <summary> 蘑菇街工具
    /// 根据名称获取分类
    /// </summary>
    /// <param name="curSortName"></param>
    /// <param name="curSortPath"></param>
    /// <param name="curItemName"></param>
    /// <param name="otherSysId"></param>
    /// <returns></returns>
    IList<Sys_sysSort> ConvertSortToOtherSysBySortName(string curSortName, string curSortPath, string curItemName, int otherSysId);
  }
}
