using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 基础数据操作服务
    /// </summary>
    class BaseDataService : IBaseDataService
    {
        /// <summary>
        /// 基础数据操作Dao
        /// </summary>
        private IBaseDataDao _baseDataDao = null;

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="baseDataDao"></param>
        public BaseDataService(IBaseDataDao baseDataDao)
        {
            this._baseDataDao = baseDataDao;
        }

        /// <summary>
        /// 获取指定系统下指定枚举编码的所有导入项（本系统的枚举项对应“All”）
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="enumCode">枚举项编码</param>
        /// <returns></returns>
        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            return this._baseDataDao.GetEnumItemByCode(sysId, enumCode);
        }

        /// <summary>
        /// 把本系统的枚举项转换成指定系统的值
        /// </summary>
        /// <param name="enumCode">枚举项编码</param>
        /// <param name="sysId">源系统ID</param>
        /// <param name="enumItemValue">枚举项值</param>
        /// <param name="otherSysId">目标系统ID</param>
        /// <returns>如果找到值，则返回列表；找不到则返回Null</returns>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            return this._baseDataDao.ConvertEnumItemToOtherSys(enumCode, sysId, enumItemValue, otherSysId);
        }

        /// <summary>
        /// 获取指定系统的所有物流公司信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            return this._baseDataDao.GetSysShipCompanyInfo(sysId);
        }

        /// <summary>
        /// 根据系统ID和本系统编码，找到与编码对应的地址
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="addressCode">本系统地址编码</param>
        /// <returns></returns>
        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            return this._baseDataDao.GetAddressBySysIdAndCode(sysId, addressCode);
        }

        /// <summary>
        /// 根据系统ID和父级的地址编码，获取下级地址
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="parentCode">父级的地址编码</param>
        /// <returns></returns>
        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            return this._baseDataDao.GetAddressBySysIdAndParentCode(sysId, parentCode);
        }

        /// <summary>
        /// 根据系统ID和父级的地址ID，获取下级地址
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="parentId">父级的地址ID</param>
        /// <returns></returns>
        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            return this._baseDataDao.GetAddressBySysIdAndParentId(sysId, parentId);
        }

        /// <summary>
        /// 根据系统ID和地址名称，找到系统的地址信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="addressName">地址名称</param>
        /// <returns></returns>
        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            return this._baseDataDao.GetAddressBySysIdAndName(sysId, addressName);
        }

        /// <summary>
        /// 获取指定系统下的枚举项值的名称
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="enumCode">枚举项编码</param>
        /// <param name="enumValue">枚举值</param>
        /// <returns>枚举名称</returns>
        public string GetEnumItemName(int sysId, string enumCode, string enumValue)
        {
            return this._baseDataDao.GetEnumItemName(sysId, enumCode, enumValue);
        }

        /// <summary>
        /// 把本系统的地址转换成其它的地址
        /// </summary>
        /// <param name="sysId">源系统ID</param>
        /// <param name="addressCode">地址编码</param>
        /// <param name="isProvince">是否是省地址，只有在地址编码为空的情况下才有效</param>
        /// <param name="otherSysId">目标系统ID</param>
        /// <returns>目标系统的地址</returns>
        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode, bool isProvince, int otherSysId)
        {
            return this._baseDataDao.ConvertAddressToOtherSys(sysId, addressCode, isProvince, otherSysId);
        }

        /// <summary>
        /// 获取物流公司列表
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            return this._baseDataDao.GetShipCompanyList();
        }

        /// <summary>
        /// 根据物流公司ID获取物流公司信息
        /// </summary>
        /// <param name="shipCompanyId">物流公司ID</param>
        /// <returns></returns>
        public Sys_shipCompany GetShipCompanyById(int shipCompanyId)
        {
            return this._baseDataDao.GetShipCompanyById(shipCompanyId);
        }

        /// <summary>
        /// 把本系统的物流公司ID转换成其它系统的物流公司ID
        /// </summary>
        /// <param name="shipCompanyId">本系统的物流公司ID</param>
        /// <param name="sysId">系统ID</param>
        /// <returns></returns>
        public Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId)
        {
            return this._baseDataDao.ConvertShipCompanyBySysId(shipCompanyId, sysId);
        }

        /// <summary>
        /// 根据系统ID和父级区域名称，获取下级区域
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="parentDistrictName">父级区域名称</param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            return this._baseDataDao.GetDistrictByParentName(sysId, parentDistrictName);
        }

        /// <summary>
        /// 根据本系统的父级区域编码，获取下级区域
        /// </summary>
        /// <param name="ezgParentDistrictName">本系统的父级区域编码</param>
        /// <returns></returns>
        public IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName)
        {
            return this._baseDataDao.GetDistrictByParentEzgName(ezgParentDistrictName);
        }

        /// <summary>
        /// 根据系统ID和区域名称，找到系统的区域信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="districtName">区域名称</param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictByName(int sysId, string districtName)
        {
            return this._baseDataDao.GetDistrictByName(sysId, districtName);
        }

        /// <summary>
        /// 根据系统ID和区域编码，找到系统的区域信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="districtCode">区域编码</param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode)
        {
            return this._baseDataDao.GetDistrictByCode(sysId, districtCode);
        }

        /// <summary>
        /// 根据本系统的区域编码，找到本系统的区域信息
        /// </summary>
        /// <param name="ezgDistrictCode">本系统的区域编码</param>
        /// <returns></returns>
        public Sys_district GetDistrictByEzgCode(string ezgDistrictCode)
        {
            return this._baseDataDao.GetDistrictByEzgCode(ezgDistrictCode);
        }

        /// <summary>
        /// 根据本系统的地址编码和系统ID获取地址信息
        /// </summary>
        /// <param name="ezgDistrictCode">本系统的地址编码</param>
        /// <param name="sysId">系统ID</param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId)
        {
            return this._baseDataDao.ConvertDistrictToSysId(ezgDistrictCode, sysId);
        }

        /// <summary>
        /// 根据父级ID获取下级区域
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="parentId">父级ID</param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId, int parentId)
        {
            return this._baseDataDao.GetDistrictByParentId(sysId, parentId);
        }

        /// <summary>
        /// 根据ID获取区域信息
        /// </summary>
        /// <param name="districtId">ID</param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            return this._baseDataDao.GetDistrictById(districtId);
        }

        /// <summary>
        /// 根据物流公司名称，把本系统的物流公司转换成指定系统的物流公司
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="shipCompanyName">物流公司名称</param>
        /// <returns></returns>
        public Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName)
        {
            return this._baseDataDao.ConvertShipCompanyBySysIdAndName(sysId, shipCompanyName);
        }

        /// <summary>
        /// 获取指定表的最后更新时间
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            return this._baseDataDao.GetLastUpdateTime(tableName);
        }

        /// <summary>
        /// 更新指定表的最后更新时间
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            this._baseDataDao.UpdateLastUpdateTime(tableName, lastUpdateTime);
        }

        /// <summary>
        /// 根据物流公司的Value值，把本系统的物流公司转换成指定系统的物流公司
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="sysShipCompanyValue">物流公司的Value值</param>
        /// <returns></returns>
        public Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue)
        {
            return this._baseDataDao.ConvertShipCompanyBySysIdAndValue(sysId, sysShipCompanyValue);
        }

        /// <summary>
        /// 根据系统ID和区域名称，找到系统的区域信息，可能返回多个区域
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="districtName">区域名称</param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            return this._baseDataDao.GetDistrictListByName(sysId, districtName);
        }
    }
}
