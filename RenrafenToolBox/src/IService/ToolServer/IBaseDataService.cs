using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IService.ToolServer {
  interface IBaseDataService : IServiceBase {
    /// <summary>
    /// 根据指定系统标识和枚举编码获取枚举项
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="enumCode"></param>
    /// <returns></returns>
    IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);
    /// <summary>
    /// 将EZG枚举明细转换为目标系统枚举明细
    /// </summary>
    /// <returns></returns>
    IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

    /// <summary>
    /// 获取系统枚举名
    /// </summary>
    /// <param name="enumCode"></param>
    /// <param name="enumValue"></param>
    /// <returns></returns>
    string GetEnumItemName(int sysId ,string enumCode, string enumValue);
    /// <summary>
    /// 将EZG省市转换为指定SYS省市
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="addressCode"></param>
    /// <param name="isProvince"></param>
    /// <param name="otherSysId"></param>
    /// <returns></returns>
    Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);
    /// <summary>
    /// 根据父区域名称获取对应系统下的省市
    /// 只用于未匹配省市查询对应区域时使用
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="parentDistrictName"></param>
    /// <returns></returns>
    IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);
    /// <summary>
    /// 根据父区域名称获取对应系统下的省市
    /// 只用于未匹配省市查询对应区域时使用
    /// </summary>
    /// <param name="ezgParentDistrictName"></param>
    /// <returns></returns>
    IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName);
    /// <summary>
    /// 根据区域名称获取对应系统下的省市
    /// 只用于未匹配省市查询对应区域时使用
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="districtName"></param>
    /// <returns></returns>
    Sys_sysDistrict GetDistrictByName(int sysId, string districtName);
    /// <summary>
    /// 根据系统标识获取对应系统物流公司信息
    /// </summary>
    /// <param name="sysId"></param>
    /// <returns></returns>
    IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);
    /// <summary>
    /// 根据系统标识和地区编码获取地区对象
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="addressCode"></param>
    /// <returns></returns>
    Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);
    /// <summary>
    /// 根据系统标识和地区名称获取地区对象
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="addressName"></param>
    /// <returns></returns>
    Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);
    /// <summary>
    /// 根据系统标识和父地区编码获取地区对象
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="parentCode"></param>
    /// <returns></returns>
    IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
    /// <summary>
    /// 根据系统标识和父地区标识获取地区对象
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="parentId"></param>
    /// <returns></returns>
    IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);
    /// <summary>
    /// 获取标准物流公司列表
    /// </summary>
    /// <returns></returns>
    IList<Sys_shipCompany> GetShipCompanyList();
    /// <summary>
    /// 根据标识获取标准物流公司
    /// </summary>
    /// <param name="shipCompanyId"></param>
    /// <returns></returns>
    Sys_shipCompany GetShipCompanyById(int shipCompanyId);
    /// <summary>
    /// 根据系统标识获取对应系统物流公司信息
    /// </summary>
    /// <param name="shipCompanyId"></param>
    /// <param name="sysId"></param>
    /// <returns></returns>
    Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId);
    /// <summary>
    /// 根据指定系统名称转换为对应的物流公司
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="shipCompanyName"></param>
    /// <returns></returns>
    Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName);
    /// <summary>
    /// 根据指定系统物流公司值转换为对应的物流公司
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="sysShipCompanyValue"></param>
    /// <returns></returns>
    Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue);
    /// <summary>
    /// 根据区域编码获取区域
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="districtCode"></param>
    /// <returns></returns>
    Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode);
    /// <summary>
    /// 查找指定区域下的所有区域
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="parentId"></param>
    /// <returns></returns>
    IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);
    /// <summary>
    /// 根据标识获取区域
    /// </summary>
    /// <param name="districtId"></param>
    /// <returns></returns>
    Sys_sysDistrict GetDistrictById(int districtId);
    /// <summary>
    /// 根据EZG编码获取区域
    /// </summary>
    /// <param name="ezgDistrictCode"></param>
    /// <returns></returns>
    Sys_district GetDistrictByEzgCode(string ezgDistrictCode);
    /// <summary>
    /// 将EZG区域转换为对应的系统区域
    /// </summary>
    /// <param name="ezgDistrictCode"></param>
    /// <param name="sysId"></param>
    /// <returns></returns>
    IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId);
    /// <summary>
    /// 获取指定表的修改时间
    /// </summary>
    /// <param name="tableName"></param>
    /// <returns></returns>
    System.DateTime GetLastUpdateTime(string tableName);
    /// <summary>
    /// 设置指定表的修改时间
    /// </summary>
    /// <param name="tableName"></param>
    /// <param name="lastUpdateTime"></param>
    void UpdateLastUpdateTime(string tableName, System.DateTime lastUpdateTime);
    /// <summary>
    /// 根据名称获取区域列表
    /// </summary>
    /// <param name="sysId"></param>
    /// <param name="districtName"></param>
    /// <returns></returns>
    IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);
  }
}
