using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    interface IBaseDataDao : IDaoBase
    {
        /// <summary>
        /// 根据枚举编码获取字典数据
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="enumCode"></param>
        /// <returns></returns>
        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        /// <summary>
        /// 获取枚举项名称
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="enumCode"></param>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        string GetEnumItemName(int sysId, string enumCode,string enumValue);

        /// <summary>
        /// 只要用于网站的转换，有时编码存在不一致的情况
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <param name="isProvince"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId,string addressCode,bool isProvince,int otherSysId);

        /// <summary>
        /// 只是用于网站的转换，有时编码存在不一致的情况
        /// </summary>
        /// <param name="enumCode"></param>
        /// <param name="sysId"></param>
        /// <param name="enumItemValue"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);

        /// <summary>
        /// 根据父级名称获取系统同步后的地区数据列表
        /// </summary>
        /// <param name="sysId">当前系统ID</param>
        /// <param name="parentDistrictName">父级名称，如果父级为空，则返回省份列表</param>
        /// <returns></returns>
        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId,string parentDistrictName);

        /// <summary>
        /// 取得物流公司列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);

        /// <summary>
        /// 根据物流公司名前在对应软件中取得对应的名字
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="shipCompanyName"></param>
        /// <returns></returns>
        Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName);
        /// <summary>
        /// 取得物流公司列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_shipCompany> GetShipCompanyList();
        /// <summary>
        /// 根据物流公司ID取得物流公司信息
        /// </summary>
        /// <param name="shipCompanyId"></param>
        /// <returns></returns>
        Sys_shipCompany GetShipCompanyById(int shipCompanyId);
        /// <summary>
        /// 从物流公司第三方表中根据第三方ID 取得对应物流公司信息
        /// </summary>
        /// <param name="shipCompanyId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId);
        /// <summary>
        /// 根据系统ID和号网区域编码获取区域
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <returns></returns>
        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);

        /// <summary>
        /// 获取区域信息 
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressName"></param>
        /// <returns></returns>
        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);

        /// <summary>
        /// 根据系统ID和区域编码获取地区列表（传空字符串时，返回省份列表）
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentCode"></param>
        /// <returns></returns>
        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
        /// <summary>
        /// 根据父级ID查询
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        /// <summary>
        /// 获取地区
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtCode"></param>
        /// <returns></returns>
        Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode);

        IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName);
       

       Sys_district GetDistrictByEzgCode(string ezgDistrictCode);

        /// <summary>
        /// 获取地区
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtName"></param>
        /// <returns></returns>
        Sys_sysDistrict GetDistrictByName(int sysId, string districtName);

        /// <summary>
        /// 获取地区列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtName"></param>
        /// <returns></returns>
        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);
        /// <summary>
        /// ezg地区所对应的第三方系统地区列表
        /// </summary>
        /// <param name="ezgDistrictCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId);

        /// <summary>
        /// 根据系统ID和父级获取地区列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);

        /// <summary>
        /// 根据ID 获取地区
        /// </summary>
        /// <param name="districtId"></param>
        /// <returns></returns>
        Sys_sysDistrict GetDistrictById(int districtId);

        /// <summary>
        /// 获取表最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        DateTime GetLastUpdateTime(string tableName);
        /// <summary>
        /// 更新表最后更新时间
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="lastUpdateTime"></param>
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);

        Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue);

    }
}
