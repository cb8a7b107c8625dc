/*
 * Gives tools access to base data by passing every IBaseData call unchanged to IBaseDataService.
 * This covers enum items, addresses, districts, shipping companies and table update times, most of
 * them keyed by a system id. Nothing is checked, cached or changed here, so results, nulls and
 * exceptions are whatever the service gives.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    /// <summary>
    /// 基础数据，转给基础数据服务
    /// </summary>
    class BaseData : IBaseData
    {
        /// <summary>
        /// Set once by the constructor; every method depends on it being non-null.
        /// </summary>
        private IBaseDataService _service = null;

        public BaseData(IBaseDataService service)
        {
            _service = service;
        }

        /// <summary>
        /// Only stored here: the handle is never passed to the service.
        /// </summary>
        public IntPtr OrderViewHandle { get; set; }

        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            return _service.GetEnumItemByCode(sysId, enumCode);
        }

        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            return _service.GetEnumItemName(sysId, enumCode, enumValue);
        }

        /// <summary>
        /// All four arguments go straight to the service, which converts between sysId and
        /// otherSysId.
        /// </summary>
        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            return _service.ConvertAddressToOtherSys(sysId, addressCode, isProvince, otherSysId);
        }

        /// <summary>
        /// The result is a list, not a single item.
        /// </summary>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            return _service.ConvertEnumItemToOtherSys(enumCode, sysId, enumItemValue, otherSysId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            return _service.GetDistrictByParentId(sysId, parentId);
        }

        /// <summary>
        /// Unlike the lookups around it, this one takes no system id.
        /// </summary>
        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            return _service.GetDistrictById(districtId);
        }

        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            return _service.GetDistrictByParentName(sysId, parentDistrictName);
        }

        /// <summary>
        /// Returns one district; GetDistrictListByName below returns a list for the same arguments.
        /// </summary>
        public Sys_sysDistrict GetDistrictByName(int sysId,string districtName)
        {
            return _service.GetDistrictByName(sysId, districtName);
        }

        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            return _service.GetDistrictListByName(sysId, districtName);
        }

        public Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode)
        {
            return _service.GetDistrictByCode(sysId, districtCode);
        }

        /// <summary>
        /// These two take no system id and return Sys_district rather than Sys_sysDistrict;
        /// ConvertDistrictToSysId goes from such a code to a system's districts.
        /// </summary>
        public IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName)
        {
            return _service.GetDistrictByParentEzgName(ezgParentDistrictName);
        }

        public Sys_district GetDistrictByEzgCode(string ezgDistrictCode)
        {
            return _service.GetDistrictByEzgCode(ezgDistrictCode);
        }

        public IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId)
        {
            return _service.ConvertDistrictToSysId(ezgDistrictCode, sysId);
        }

        /// <summary>
        /// Per-system shipping companies (Sys_sysShipCompany) and the shared list (Sys_shipCompany)
        /// are separate types; the Convert methods below move between them by sysId.
        /// </summary>
        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            return _service.GetSysShipCompanyInfo(sysId);
        }

        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            return _service.GetShipCompanyList();
        }

        public Sys_shipCompany GetShipCompanyById(int shipCompanyId)
        {
            return _service.GetShipCompanyById(shipCompanyId);
        }

        public Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId)
        {
            return _service.ConvertShipCompanyBySysId(shipCompanyId, sysId);
        }

        public Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName)
        {
            return _service.ConvertShipCompanyBySysIdAndName(sysId, shipCompanyName);
        }

        public Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId,string sysShipCompanyValue)
        {
            return _service.ConvertShipCompanyBySysIdAndValue(sysId, sysShipCompanyValue);
        }

        /// <summary>
        /// Address lookups by code, by name, by parent code and by parent id, each within one
        /// system.
        /// </summary>
        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            return _service.GetAddressBySysIdAndCode(sysId, addressCode);
        }

        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            return _service.GetAddressBySysIdAndName(sysId, addressName);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            return _service.GetAddressBySysIdAndParentCode(sysId, parentCode);
        }

        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return _service.GetAddressBySysIdAndParentId(sysId, parentId);
        }

        /// <summary>
        /// Reads and writes a table's last update time, keyed by table name.
        /// </summary>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return _service.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// The time to store is used as passed in; no current time is taken here.
        /// </summary>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            _service.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }
    }
}
