/*
 * Declares the lookup contract for shared base data, mostly keyed by platform id (sysId). It
 * covers enum items, district and address hierarchies, and shipping companies, plus conversions of
 * these between platforms, per-table update timestamps and a window handle. ToolServer keeps one
 * implementation, set through Initial or its BaseData property, and tools reach it as
 * ToolServer.BaseData.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Tool
{
    public interface IBaseData
    {
        /// <summary>
        /// 获取平台枚举集合
        /// </summary>
        /// <param name="sysId">平台编码</param>
        /// <param name="enumCode">平台枚举编码</param>
        IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode);

        /// <summary>
        /// Resolves one enum value under enumCode for a platform and returns its name as a string.
        /// </summary>
        string GetEnumItemName(int sysId, string enumCode, string enumValue);
        /// <summary>
        /// 将一个平台的省市县转换到另外一个平台
        /// </summary>
        Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId);
        /// <summary>
        /// 转换某个平台的枚举到另外一个平台
        /// </summary>
        IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId);
     
        /// <summary>
        /// 根据省市县的ID集合得到对应的省市县数据
        /// </summary>
        IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId);
        /// <summary>
        /// 根据省市县的Id获取到省市县实体
        /// </summary>
        Sys_sysDistrict GetDistrictById(int districtId);

        /// <summary>
        /// Returns child districts looked up by the parent's name instead of its id, within one
        /// platform.
        /// </summary>
        IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName);

        /// <summary>
        /// Single-result form of GetDistrictListByName below, which takes the same sysId and name
        /// and returns an IList.
        /// </summary>
        Sys_sysDistrict GetDistrictByName(int sysId,string districtName);

        IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName);
        /// <summary>
        /// Looks a district up by its code rather than its name, within one platform.
        /// </summary>
        Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode);

        /// <summary>
        /// 根据父级省市县的名称得到对应的下级省市县数据
        /// </summary>
        IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName);
        /// <summary>
        /// 根据省市县的Code获取到省市县实体
        /// </summary>
        Sys_district GetDistrictByEzgCode(string ezgDistrictCode);
        /// <summary>
        /// 根据父级省市县编码和系统Id得到对应的下级省市县数据
        /// </summary>
        IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId);
        /// <summary>
        /// 物流公司信息
        /// </summary>
        IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId);

        /// <summary>
        /// Unlike GetSysShipCompanyInfo, this takes no sysId and returns the platform-independent
        /// Sys_shipCompany type.
        /// </summary>
        IList<Sys_shipCompany> GetShipCompanyList();

        Sys_shipCompany GetShipCompanyById(int shipCompanyId);

        /// <summary>
        /// Maps a Sys_shipCompany id to the Sys_sysShipCompany record for the given platform.
        /// </summary>
        Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId);

        /// <summary>
        /// Maps the other way, from a platform's company name back to a Sys_shipCompany; the next
        /// method does the same from the platform-side value.
        /// </summary>
        Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName);

        Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId,string sysShipCompanyValue);

        /// <summary>
        /// 根据sysId和Code得到自定义平台地址实体
        /// </summary>
        Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode);
        /// <summary>
        /// 根据sysId和AddressName得到自定义平台地址实体
        /// </summary>
        Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName);
        /// <summary>
        /// 根据sysId和ParentCode得到自定义平台地址实体
        /// </summary>
        IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode);
        /// <summary>
        /// 根据平台Id和父是省市县的Id得到对应的下级省市县数据
        /// </summary>
        IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId);

        /// <summary>
        /// Read and write a timestamp stored per table name.
        /// </summary>
        DateTime GetLastUpdateTime(string tableName);
        void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime);

        /// <summary>
        /// Read-write window handle carried on the data object for the order view.
        /// </summary>
        IntPtr OrderViewHandle
        {
            get;
            set;
        }

    }
}
