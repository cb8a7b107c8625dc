/*
 * Reads shared reference data for several systems from the tool server database. This covers enum
 * items, districts, addresses, ship companies and per-table update times, plus mappings that turn
 * an item of one system into the matching item of another. Enum items and addresses are loaded
 * once per instance into cached DataTables limited to in-use systems, and later lookups filter
 * those tables in memory with DataTable.Select. The other lookups query the database on each call
 * through the Session inherited from BaseDao. Cross-system conversions join each system's table to
 * a relation table on a shared id, so rows of two systems match when both link to the same shared
 * row. The cached tables are never reloaded, so rows added after the first load stay invisible to
 * this instance.
 */
using System;
using System.Data;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using System.Collections;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// The lazy fields below are filled on first use and kept for the life of the instance; nothing
    /// in the class clears or reloads them.
    /// </summary>
    class BaseDataDao : BaseDao,IBaseDataDao
    {
        /// <summary>
        /// 在用系统的Id缓存
        /// </summary>
        private string _sysIds = string.Empty;
        /// <summary>
        /// 获取在用系统的Id
        /// </summary>
        /// <returns></returns>
        private string GetSysIdsWhichInUse()
        {
            // An empty cache counts as not loaded, so when no system is in use the query runs
            // again on every call instead of being remembered.
            if (string.IsNullOrEmpty(_sysIds))
            {
                string whereString = "del=0";
                // Only systems with del=0 are read; their id column is what the caches filter on.
                IList<Sys_sysInfo> syslist= Session.GetEntityListByWhere<Sys_sysInfo>(whereString, new object[]{0}, "id");
                // The ids are joined without wrapping characters because they are numbers, and
                // AddressDt and EnumDt splice the result straight into a "sysid in (...)" clause.
                _sysIds = Sys_sysInfo.ConnectValuesWithChar(syslist, "id", WrapCharType.NotWrap, false);
            }
            return _sysIds;
        }

        /// <summary>
        /// 地址信息表
        /// </summary>
        private DataTable _addressDt = null;
        /// <summary>
        /// 地址信息表
        /// </summary>
        private DataTable AddressDt
        {
            get
            {
                // Loaded once: after the first read the same table is reused, so address changes
                // made later in the database are not seen by this instance.
                if (_addressDt == null)
                {
                    string sysIds = GetSysIdsWhichInUse();

                    string whereString = "del=0";
                    // With no in-use systems the sysid filter is dropped and every non-deleted
                    // address of any system is loaded, rather than an empty table.
                    if (!string.IsNullOrEmpty(sysIds))
                    {
                        whereString += " and sysid in (" + sysIds + ")";
                    }
                    _addressDt = Session.GetDataTable<Sys_sysAddress>(whereString) ;
                }
                return _addressDt;
            }
        }


        private DataTable _enumDt = null;
        /// <summary>
        /// Enum item cache built the same way as AddressDt: non-deleted rows of in-use systems,
        /// loaded on first access and never reloaded.
        /// </summary>
        private DataTable EnumDt
        {
            get {
                if (_enumDt == null)
                {
                    string sysIds = GetSysIdsWhichInUse();
                    string whereString = "del=0";
                    if (!string.IsNullOrEmpty(sysIds))
                    {
                        whereString += " and sysid in (" + sysIds + ")";
                    }
                    _enumDt=  Session.GetDataTable<Sys_sysEnumItem>(whereString);
                }
                return _enumDt;
            }
        
        }
        #region 枚举数据
        /// <summary>
        ///  通过系统id和枚举类型code值获取系统的枚举项
        /// </summary>
        /// <param name="sysId">系统id</param>
        /// <param name="enumCode">枚举类型code</param>
        /// <returns>系统的枚举项</returns>
        public IList<Sys_sysEnumItem> GetEnumItemByCode(int sysId, string enumCode)
        {
            DataTable dt = EnumDt;//从缓存获取枚举表数据
            // Filters the cached table in memory, with no database round trip; the code passes
            // through DbUtil.OerateSpecialChar before it goes inside the quoted filter literal.
            // Example: sysId 2 and a plain code pay give the filter sysid=2 and
            // enumTypeCode='pay'.
            DataRow[] rows = dt.Select("sysid=" + sysId + " and enumTypeCode='" + DbUtil.OerateSpecialChar(enumCode) + "'");
            DataTable newDt= GetNewDt(dt, rows);
            return Sys_sysEnumItem.TransDataTableToEntityList(newDt);
        }
        /// <summary>
        ///  将指定系统的枚举项转换为另一系统对应的枚举项
        /// </summary>
        /// <param name="enumCode">枚举类型code</param>
        /// <param name="sysId">源系统id</param>
        /// <param name="enumItemValue">枚举项的值</param>
        /// <param name="otherSysId">目标系统id</param>
        /// <returns></returns>
        public IList<Sys_sysEnumItem> ConvertEnumItemToOtherSys(string enumCode, int sysId, string enumItemValue, int otherSysId)
        {
            // The join runs from the source side. e1 is the given item in the source system, and
            // r2 links it to a shared enumItemId. r1 finds every relation to that same shared id,
            // and e is the linked item restricted to the target system. Several target items come
            // back when more than one links to the shared id.
            string sql = @"select e.* from sys_sysEnumItem e
                    inner join sys_enumitemRel r1 on r1.sysEnumItemId=e.id and r1.del=0
                    inner join sys_enumitemRel r2 on r1.enumItemId=r2.enumItemId and r2.del=0
                    inner join sys_sysEnumItem e1 on r2.sysEnumItemId=e1.id and e1.del=0
                    where e.sysid={0} and e.del=0 and e1.enumTypeCode={1} and e1.[value]={2} and e1.sysId={3}";
            // Arguments follow placeholder order, not parameter order: {0} is the target system
            // and {3} the source system; swapping them converts in the opposite direction.
            DataTable dt = Session.GetDataTable(sql, otherSysId,enumCode, enumItemValue, sysId);
            return Sys_sysEnumItem.TransDataTableToEntityList(dt);
        }
        #endregion

        #region 区域列表
        /// <summary>
        ///  通过系统ID和区域code获取区域信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="districtCode"></param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictByCode(int sysId, string districtCode)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            whereString = "sysid={0} and districtcode={1} and del=0";
            whereValue = new object[] { sysId, districtCode };
            return Session.GetFristEntityByWhere<Sys_sysDistrict>(whereString,whereValue);
        }

        /// <summary>
        /// 根据上级名称获取下级名称
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="parentDistrictName">上级名称</param>
        /// <returns>上级名称不存在，返回顶级下级</returns>
        public IList<Sys_sysDistrict> GetDistrictByParentName(int sysId, string parentDistrictName)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            // A null or empty parent name selects the system's top-level districts (parentId=0)
            // instead of matching every row.
            if (string.IsNullOrEmpty(parentDistrictName))
            {
                whereString = "sysid={0} and del=0 and parentId=0";
                whereValue = new object[]{sysId};
            }
            else
            {
                whereString = "sysid={0} and parent like {1} and del=0";
                // Substring match on the parent column: a name Lake also matches a parent such as
                // North Lake, so the list can span several parents.
                whereValue = new object[] { sysId, "%" + parentDistrictName + "%" };
            }
            return Session.GetEntityListByWhere<Sys_sysDistrict>(whereString, whereValue);
        }
        /// <summary>
        /// 根据上级名称获取下级名称
        /// </summary>
        /// <param name="ezgParentDistrictName">上级名称</param>
        /// <returns>上级名称不存在，返回顶级下级</returns>
        public IList<Sys_district> GetDistrictByParentEzgName(string ezgParentDistrictName)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            // Same rule as GetDistrictByParentName but against the shared Sys_district table,
            // which has no sysid, so there is no system filter and the top-level case passes a
            // null value array.
            if (string.IsNullOrEmpty(ezgParentDistrictName))
            {
                whereString = "del=0 and parentId=0";
                whereValue = null;
            }
            else
            {
                whereString = "parent like {0} and del=0";
                whereValue = new object[] { "%" + ezgParentDistrictName + "%" };
            }
            return Session.GetEntityListByWhere<Sys_district>(whereString, whereValue);
        }
        
        /// <summary>
        /// 根据区域名称查询信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="districtName">区域名称</param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictByName(int sysId,string districtName)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            whereString = "sysid={0} and district like {1} and del=0";
            // Because the match is a substring, only the first of several districts containing the
            // name is returned; GetDistrictListByName returns all candidates.
            whereValue = new object[] { sysId, "%" + districtName + "%" };
            return Session.GetFristEntityByWhere<Sys_sysDistrict>(whereString, whereValue);
        }
        /// <summary>
        /// List form of GetDistrictByName with the same substring and del=0 rules.
        /// </summary>
        public IList<Sys_sysDistrict> GetDistrictListByName(int sysId, string districtName)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            whereString = "sysid={0} and district like {1} and del=0";
            whereValue = new object[] { sysId, "%" + districtName + "%" };
            return Session.GetEntityListByWhere<Sys_sysDistrict>(whereString, whereValue);
        }
        /// <summary>
        /// 根据父id获取子节点
        /// </summary>
        /// <param name="parentId">父节点</param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> GetDistrictByParentId(int sysId,int parentId)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            // parentId 0 gives the system's top-level districts, the same convention
            // GetDistrictByParentName uses for an empty parent name.
            whereString = "sysid={0} and parentId={1} and del=0";
            whereValue = new object[] { sysId,parentId };
            return Session.GetEntityListByWhere<Sys_sysDistrict>(whereString, whereValue);
        }
        /// <summary>
        /// 通过id查询区域信息
        /// </summary>
        /// <param name="districtId"></param>
        /// <returns></returns>
        public Sys_sysDistrict GetDistrictById(int districtId)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            // No del filter here, so a district marked deleted is still returned by its id.
            whereString = "id={0}";
            whereValue = new object[] { districtId};
            return Session.GetFristEntityByWhere<Sys_sysDistrict>(whereString, whereValue);
        }
        /// <summary>
        /// 通过区域编码查询区域数据
        /// </summary>
        /// <param name="ezgDistrictCode"></param>
        /// <returns></returns>
        public Sys_district GetDistrictByEzgCode(string ezgDistrictCode)
        {
            string whereString = string.Empty;
            object[] whereValue = null;
            // Exact code match on the shared district table, also without a del filter.
            whereString = "districtCode={0}";
            whereValue = new object[] { ezgDistrictCode};
            return Session.GetFristEntityByWhere<Sys_district>(whereString, whereValue);
        }
        /// <summary>
        /// 将区域转换为对应系统的区域
        /// </summary>
        /// <param name="ezgDistrictCode"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sys_sysDistrict> ConvertDistrictToSysId(string ezgDistrictCode, int sysId)
        {
            // Maps a shared district code to system-specific districts through sys_districtRel;
            // the system row, the relation and the shared row must all have del=0, and several
            // rows come back if more than one district of the system is linked.
            string sql = @"select s.* from sys_sysdistrict s
                inner join sys_districtRel r1 on r1.sys_sysDistrict_id=s.id and r1.del=0
                inner join sys_district d on r1.sys_district_id=d.id and d.del=0
                where s.del=0 and d.districtCode={0} and s.sysid={1}";
            DataTable dt = Session.GetDataTable(sql, ezgDistrictCode, sysId);
            return Sys_sysDistrict.TransDataTableToEntityList(dt);
        }
        #endregion
        #region 快递公司
        /// <summary>
        /// 根据系统id获取快递公司信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sys_sysShipCompany> GetSysShipCompanyInfo(int sysId)
        {
            string whereString = "sysid={0} and del=0";
            object[] whereValues = new object[] { sysId };
            return Session.GetEntityListByWhere<Sys_sysShipCompany>(whereString, whereValues);
        }
        #endregion
        #region 地址相关
        /// <summary>
        /// 通过地址编码获取地址信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <returns></returns>
        public Sys_sysAddress GetAddressBySysIdAndCode(int sysId, string addressCode)
        {
            // Unlike the name and parent lookups, this one queries the database directly instead
            // of the cached AddressDt, so it sees current data.
            string whereString = "sysid={0} and addrCode={1} and del=0";
            object[] whereValues = new object[] { sysId,addressCode };
            return Session.GetFristEntityByWhere<Sys_sysAddress>(whereString, whereValues);
        }

        /// <summary>
        /// 通过地址名称获取地址信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressName"></param>
        /// <returns></returns>
        public Sys_sysAddress GetAddressBySysIdAndName(int sysId, string addressName)
        {
            // An empty name returns null before AddressDt is touched, so this call alone never
            // triggers the address load.
            if (string.IsNullOrEmpty(addressName))
            {
                return null;
            }
            DataTable dt = AddressDt;
            // Exact, not substring, match against the cached table; only the first matching row is
            // converted.
            DataRow[] rows = dt.Select("sysid=" + sysId + " and address='" + DbUtil.OerateSpecialChar(addressName) + "'");
            if (rows.Length > 0)
            {
                DataTable newDt = GetNewDt(dt, rows[0]);
                IList<Sys_sysAddress> list = Sys_sysAddress.TransDataTableToEntityList(newDt);
                if (list.Count > 0)
                {
                    return list[0];
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取指定父地址所有下级地址
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentCode"></param>
        /// <returns></returns>
        public IList<Sys_sysAddress> GetAddressBySysIdAndParentCode(int sysId, string parentCode)
        {
            int parentId = 0;
           
            // parentId stays 0 when the code is empty or not found in the cache, so the call falls
            // through to the system's top-level addresses. Example: a parentCode whose cached row
            // has id 57 returns addresses with parentId=57, while an unknown code returns those
            // with parentId=0.
            if (!string.IsNullOrEmpty(parentCode))
            {
                DataTable dt = AddressDt;
                DataRow[] rows = dt.Select("sysid=" + sysId + " and addrCode='" + DbUtil.OerateSpecialChar(parentCode) + "'");
                if (rows.Length > 0)
                {
                    // Only the first row with this code supplies the parent id.
                    parentId = DataConvert.ToInt(rows[0]["id"]);
                }
            }
            return GetAddressBySysIdAndParentId(sysId,parentId);
            
        }
        /// <summary>
        /// 获取指定父地址所有下级地址
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public IList<Sys_sysAddress> GetAddressBySysIdAndParentId(int sysId, int parentId)
        {
            DataTable dt = AddressDt;
            // In-memory filter on the cache; parentId is an int, so it is concatenated without
            // quotes.
            DataRow[] rows = dt.Select("sysid=" + sysId + " and parentId=" + parentId);
            DataTable newDt = GetNewDt(dt, rows);
            return Sys_sysAddress.TransDataTableToEntityList(newDt);
        }
        /// <summary>
        /// 通过枚举项顺序获取枚举项名称
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <param name="enumCode">枚举编码</param>
        /// <param name="enumValue">枚举顺序</param>
        /// <returns>枚举名称</returns>
        public string GetEnumItemName(int sysId,string enumCode,string enumValue)
        {
            DataTable dt = EnumDt;
            // Code and value are both compared as quoted strings; the first matching row wins, and
            // an empty string rather than null signals no match.
            DataRow[] rows = dt.Select("sysid=" + sysId + " and enumTypeCode='" + DbUtil.OerateSpecialChar(enumCode) + "' and value='" + DbUtil.OerateSpecialChar(enumValue) + "'");
            if(rows.Length>0)
            {
                return DataConvert.ToString(rows[0]["enumItemName"]);
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// 将区域编码转为对应系统id
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="addressCode"></param>
        /// <param name="isProvince"></param>
        /// <param name="otherSysId"></param>
        /// <returns></returns>
        public Sys_sysAddress ConvertAddressToOtherSys(int sysId, string addressCode,bool isProvince,int otherSysId)
        {
            // Level 4 is the default and 3 is used when isProvince is true; the same level is
            // required on both sides of the mapping, which is why it is passed twice.
            int levels = 4;
            if (isProvince)
            {
                levels = 3;
            }
            // Same two-hop relation as ConvertEnumItemToOtherSys: a1 is the source address, r2 and
            // r1 meet on the shared addrId, and a is the linked address in the target system.
            string sql = @"select a.* from sys_sysAddress a
                        inner join sys_addressRel r1 on r1.sysAddrId=a.id and r1.del=0
                        inner join sys_addressRel r2 on r1.addrId=r2.addrId and r2.del=0
                        inner join sys_sysAddress a1 on a1.id=r2.sysAddrId and a1.del=0
                        where a1.sysid={0} and a1.addrCode={1} and a.sysid={2} and a1.levels={3} and a.levels={4} and a.del=0";
            DataTable dt = Session.GetDataTable(sql, sysId,addressCode,otherSysId,levels,levels);
            IList<Sys_sysAddress> list= Sys_sysAddress.TransDataTableToEntityList(dt);
            if (list.Count > 0)
            {
                // When several addresses are linked, only the first one is returned.
                return list[0];
            }
            else
            {
                return null;
            }
        }

        #endregion
        #region 物流公司
        /// <summary>
        /// 获取物流公司
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipCompany> GetShipCompanyList()
        {
            string whereString = "del=0";
            return Session.GetEntityListByWhere<Sys_shipCompany>(whereString);
        }

        public Sys_shipCompany GetShipCompanyById(int shipCompanyId)
        {
            // Lookup by primary key, with no del filter.
            return Session.GetEntityByKey<Sys_shipCompany>(shipCompanyId);
        }

        /// <summary>
        /// 通过系统物流公司名称获取物流公司数据
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="shipCompanyName"></param>
        /// <returns></returns>
        public Sys_shipCompany ConvertShipCompanyBySysIdAndName(int sysId, string shipCompanyName)
        {
            // First pass: shared companies linked to a company of this system whose name contains
            // the given text.
            string sql = @"select c.* from sys_shipCompany c
                            inner join sys_shipCompanyRel r on c.id=r.shipCompanyId and r.del=0
                            inner join sys_sysShipCompany s on s.id=r.sysShipCompanyId and s.del=0
                            where s.sysid={0} and s.name like '%" + DbUtil.OerateSpecialChar(shipCompanyName) + "%' and c.del=0";
            DataTable dt = Session.GetDataTable(sql, sysId);
            IList<Sys_shipCompany> list = Sys_shipCompany.TransDataTableToEntityList(dt);
            // Second pass, only when the mapping finds nothing: substring search on the shared
            // table's own names, ignoring the system.
            if (list.Count <= 0)
            {
                sql = @"select * from sys_shipCompany where del=0 and name like '%" + DbUtil.OerateSpecialChar(shipCompanyName)+ @"%'";
                dt = Session.GetDataTable(sql);
                list = Sys_shipCompany.TransDataTableToEntityList(dt);
                if (list.Count <= 0)
                {
                    return null;
                }
                else
                {
                    return list[0];
                }
            }
            else
            {
                //存在两个相同的快递，使用最相似的
                if (list.Count > 1)
                {
                    // Several mapped companies are narrowed by checking whether the shared
                    // company's Name contains the input, ignoring case. Example: for input abc and
                    // candidates named X and ABC Express, the second is returned. When no name
                    // contains the input, the first row is used.
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (!string.IsNullOrEmpty(list[i].Name)&&list[i].Name.IndexOf(shipCompanyName,StringComparison.OrdinalIgnoreCase)>=0)
                        {
                            return list[i];//找到最相合适的快递
                        }
                    }
                }
                return list[0];//取第一个返回
            }

        }
        /// <summary>
        /// 通过物流公司id获取指定系统的物流公司数据
        /// </summary>
        /// <param name="shipCompanyId"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Sys_sysShipCompany ConvertShipCompanyBySysId(int shipCompanyId, int sysId)
        {
            // Reverse of the name lookup: goes from a shared company id to the linked company of
            // one system and returns the first row or null.
            string sql = @"select s.* from sys_sysShipCompany s
                            inner join sys_shipCompanyRel r on s.id=r.sysShipCompanyId and r.del=0
                            where r.shipCompanyId={0} and s.sysId={1} and s.del=0";
            DataTable dt = Session.GetDataTable(sql, shipCompanyId, sysId);
            IList<Sys_sysShipCompany> list = Sys_sysShipCompany.TransDataTableToEntityList(dt);
            if (list.Count <= 0)
            {
                return null;
            }
            else
            {
                return list[0];
            }

        }

        /// <summary>
        /// 通过系统物流ID、值去获取物流公司数据
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sysShipCompanyValue"></param>
        /// <returns></returns>
        public Sys_shipCompany ConvertShipCompanyBySysIdAndValue(int sysId, string sysShipCompanyValue)
        {
            // Exact match on the system company's value column rather than a substring of its
            // name; returns the first linked shared company or null.
            string sql = @"select c.* from sys_shipCompany c
                            inner join sys_shipCompanyRel r on c.id=r.shipCompanyId and r.del=0
                            inner join sys_sysShipCompany s on s.id=r.sysShipCompanyId and s.del=0
                            where s.sysid={0} and s.value = '" + DbUtil.OerateSpecialChar(sysShipCompanyValue) + "' and c.del=0";
            DataTable dt = Session.GetDataTable(sql, sysId);
            IList<Sys_shipCompany> list = Sys_shipCompany.TransDataTableToEntityList(dt);
            if (list.Count <= 0)
            {
                return null;
            }
            return list[0];

        }

        #endregion
        #region 数据更新时间

        /// <summary>
        /// 通过表名称获取最后更新时间
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <returns></returns>
        public DateTime GetLastUpdateTime(string tableName)
        {
            // The order by clause is appended to the where text so that the first entity is the
            // row with the highest id; dataType 1 is the only type this class reads or writes.
            string whereString = "dataType={0} and tableName={1} order by id desc";
            object[] whereValue = new object[] { 1,tableName};
            Sys_dataUpdateInfo info= Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereString, whereValue);
            // DateTime.Now is only a starting value; both branches below overwrite it.
            DateTime updateTime = DateTime.Now;
            if (info == null)
            {
                // A table with no record yields a fixed early date instead of null.
                updateTime = new DateTime(2000, 1, 1);
            }
            else
            {
                updateTime=info.Updatetime;
            }
            return updateTime;
        }
        /// <summary>
        /// 更新指定表名称最后更新时间
        /// </summary>
        /// <param name="tableName">表名称</param>
        /// <param name="lastUpdateTime">最后更新时间</param>
        public void UpdateLastUpdateTime(string tableName, DateTime lastUpdateTime)
        {
            string whereString = "dataType={0} and tableName={1} order by id desc";
            object[] whereValue = new object[] { 1, tableName };
            // Uses the same lookup as GetLastUpdateTime, so the row changed here is the one that
            // method reads.
            Sys_dataUpdateInfo info = Session.GetFristEntityByWhere<Sys_dataUpdateInfo>(whereString, whereValue);
            if (info == null)
            {
                // The first update for a table inserts a new dataType 1 row; later calls overwrite
                // that row's time by key.
                info = new Sys_dataUpdateInfo();
                info.Datatype = 1;
                info.Tablename = tableName;
                info.Updatetime = lastUpdateTime;
                Session.Insert<Sys_dataUpdateInfo>(info);
            }
            else
            {
                info.Updatetime = lastUpdateTime;
                Session.UpdateByKey<Sys_dataUpdateInfo>(info);

            }
        }
        #endregion
    }

}
