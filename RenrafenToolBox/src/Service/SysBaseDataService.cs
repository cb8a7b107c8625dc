/*
 * Refreshes the locally stored system base data from the server on a background worker thread, and
 * reports progress and completion through two events. StartUpdate starts UpdateBaseData, which
 * goes through every SysBaseDataTypeEnum value, doing PropertyKeyName first, and passes each one
 * to UpdateSysBaseData. UpdateSysBaseData maps most types onto the generic UpdateData and sends
 * the property-name and tool-product types to routines here that copy server records into entities
 * and write them through the ISysBaseDataDao. Progress lives in four shared counters: a main bar
 * that counts types, and a per-type bar from 0 to 100. In the routines here, that bar's first half
 * fills when the server answers and its second half tracks saved records. Events are passed
 * through Tool.ToolServer.InvokeLabel when raised from another thread, and the _inExc flag marks a
 * run, lets Stop end the loop between types, and gates the finish event.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response.Address;
using Renrafen.ApiClient.Request.Address;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Request.Platform;
using Renrafen.ApiClient.Response.Platform;
using Renrafen.ApiClient.Request.Ship;
using Renrafen.ApiClient.Response.Ship;
using Renrafen.ApiClient.Request.Sort;
using Renrafen.ApiClient.Response.Sort;
using System.Reflection;
using Renrafen.ApiClient.Upgrade;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 系统基础数据服务
    /// </summary>
    internal class SysBaseDataService : BaseServiceForDataUpdate, ISysBaseDataService
    {
        /// <summary>
        /// 系统基础数据更新进度变化事件
        /// </summary>
        public event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;

        /// <summary>
        /// 系统基础数据更新完成事件
        /// </summary>
        public event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;

        /// <summary>
        /// 系统基础数据Dao
        /// </summary>
        private ISysBaseDataDao _sysBaseDataDao = null;
        
        /// <summary>
        /// 标记服务是否执行
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 主任务最大值
        /// </summary>
        private int _mainMaxValue = 0;

        /// <summary>
        /// 主任务当前值
        /// </summary>
        private int _mainCurValue = 0;

        /// <summary>
        /// 当前任务最大值
        /// </summary>
        private int _curTaskMaxValue = 0;

        /// <summary>
        /// 当前任务值
        /// </summary>
        private int _curTaskValue = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sysBaseDataDao">系统基础数据Dao</param>
        public SysBaseDataService(ISysBaseDataDao sysBaseDataDao)
        {
            // Every update routine in this class reads last-update times and writes entities
            // through this Dao; the constructor stores it without any check.
            _sysBaseDataDao = sysBaseDataDao;
        }

        /// <summary>
        /// 获取当前进度信息
        /// </summary>
        /// <returns>当前进度信息</returns>
        private string GetCurProgressInfo()
        {
            // Builds the status text with a 1-based item number: for a run over 30 types with
            // _mainCurValue 0 it reads 共30项…第1项. It reads the fields directly, not the capped copy
            // taken in FireSysBaseDataProgressChangedThreadSafe.
            return "共" + _mainMaxValue
                + "项系统基础数据需要更新，当前正更新第"
                + (_mainCurValue + 1) + "项";
        }

        /// <summary>
        /// 检查指定类型的数据是否需要更新
        /// </summary>
        /// <param name="typeEnum">数据类型</param>
        /// <returns>true表示需要更新，false表示不需要更新</returns>
        private bool NeedUpdate(SysBaseDataTypeEnum typeEnum)
        {
            // Sys_sysConfig is due on every call; every other type is due once at least 7 days
            // have passed since the last update time the Dao holds for it.
            if (typeEnum == SysBaseDataTypeEnum.Sys_sysConfig)
            {
                //Sys_sysConfig总要去服务器同步
                return true;
            }
            else
            {
                //其他类型的系统基础数据一周更新一次即可
                DateTime lastUpdateTime = _sysBaseDataDao.GetLastUpdateTime(typeEnum);
                // Subtracting two DateTime values gives a TimeSpan with fractional TotalDays: a
                // last update 6.5 days ago gives 6.5, which is below 7, so the type is not due
                // yet; 7.0 days or more returns true.
                if (((TimeSpan)(DateTime.Now - lastUpdateTime)).TotalDays >= 7)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 更新系统基础数据
        /// </summary>
        /// <param name="typeEnum">要更新的数据类型</param>
        private void UpdateSysBaseData(SysBaseDataTypeEnum typeEnum)
        {
            // Every exception raised while updating one type is logged here and not rethrown,
            // including the one thrown below for an unhandled type. UpdateBaseData therefore goes
            // on with the next type and still advances the main counter.
            try
            {
                // Most types go to UpdateData with four type arguments in the same order: the
                // update request, the list response, the DTO item that response carries, and the
                // local DbEntity that is stored. The last two cases go to routines in this class.
                switch (typeEnum)
                {
                    // Each case fixes the four types for one table and also passes the enum value
                    // itself on to UpdateData.
                    case SysBaseDataTypeEnum.Sys_address:
                        UpdateData<AddressGetUpdateRequest, GetAddressListResponse, AddressDTO, Sys_address>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sysAddress:
                        UpdateData<SysAddressGetUpdateRequest, GetSysSysAddressListResponse, SysSysAddressDTO, Sys_sysAddress>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_addressRel:
                        UpdateData<AddressRelGetUpdateRequest, GetSysAddressRelListResponse, SysAddressRelDTO, Sys_addressRel>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_conditionMap:
                        // Types from the other client namespaces are written fully qualified,
                        // while the address, sys-info and ship types rely on the using directives
                        // at the top.
                        UpdateData<Renrafen.ApiClient.Request.Engine.ConditionMapGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetConditionMapListResponse,
                            Renrafen.ApiClient.Response.Engine.ConditionMapDTO,
                            Renrafen.ToolBox.DbEntity.Sys_conditionMap>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_dataOpeType:
                        UpdateData<Renrafen.ApiClient.Request.Engine.DataOpeTypeGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetSysDataOpeTypeListResponse,
                            Renrafen.ApiClient.Response.Engine.SysDataOpeTypeDTO,
                            Renrafen.ToolBox.DbEntity.Sys_dataOpeType>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_district:
                        UpdateData<Renrafen.ApiClient.Request.District.DistrictGetUpdateRequest,
                            Renrafen.ApiClient.Response.District.GetSysDistrictListResponse,
                            Renrafen.ApiClient.Response.District.SysDistrictDTO,
                            Renrafen.ToolBox.DbEntity.Sys_district>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sysDistrict:
                        UpdateData<Renrafen.ApiClient.Request.District.SysDistrictGetUpdateRequest, 
                            Renrafen.ApiClient.Response.District.GetSysSysDistrictListResponse, 
                            Renrafen.ApiClient.Response.District.SysSysDistrictDTO, 
                            Renrafen.ToolBox.DbEntity.Sys_sysDistrict>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_districtRel:
                        UpdateData<Renrafen.ApiClient.Request.District.DistrictRelGetUpdateRequest, 
                            Renrafen.ApiClient.Response.District.GetSysDistrictRelListResponse,
                            Renrafen.ApiClient.Response.District.SysDistrictRelDTO,
                            Renrafen.ToolBox.DbEntity.Sys_districtRel>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_elementPropertyType:
                        UpdateData<Renrafen.ApiClient.Request.Engine.ElementPropertyTypeGetUpdateRequest, 
                            Renrafen.ApiClient.Response.Engine.GetSysElementPropertyTypeListResponse,
                            Renrafen.ApiClient.Response.Engine.SysElementPropertyTypeDTO ,
                            Renrafen.ToolBox.DbEntity.Sys_elementPropertyType  >(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_enumItem:
                        UpdateData<Renrafen.ApiClient.Request.Enum.EnumItemGetUpdateRequest,
                            Renrafen.ApiClient.Response.Enum.GetSysEnumItemListResponse,
                            Renrafen.ApiClient.Response.Enum.SysEnumItemDTO,
                            Renrafen.ToolBox.DbEntity.Sys_enumItem>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_enumitemRel:
                        UpdateData<Renrafen.ApiClient.Request.Enum.EnumitemRelGetUpdateRequest,
                            Renrafen.ApiClient.Response.Enum.GetSysEnumitemRelListResponse,
                            Renrafen.ApiClient.Response.Enum.SysEnumitemRelDTO,
                            Renrafen.ToolBox.DbEntity.Sys_enumitemRel>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_enumType:
                        UpdateData<Renrafen.ApiClient.Request.Enum.EnumTypeGetUpdateRequest,
                            Renrafen.ApiClient.Response.Enum.GetSysEnumTypeListResponse,
                            Renrafen.ApiClient.Response.Enum.SysEnumTypeDTO,
                            Renrafen.ToolBox.DbEntity.Sys_enumType>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_gatherOperate:
                        UpdateData<Renrafen.ApiClient.Request.Engine.GatherOperateGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetSysGatherOperateListResponse,
                            Renrafen.ApiClient.Response.Engine.SysGatherOperateDTO,
                            Renrafen.ToolBox.DbEntity.Sys_gatherOperate>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_gatherStep:
                        UpdateData<Renrafen.ApiClient.Request.Engine.GatherStepGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetSysGatherStepListResponse,
                            Renrafen.ApiClient.Response.Engine.SysGatherStepDTO,
                            Renrafen.ToolBox.DbEntity.Sys_gatherStep>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_operateContent:
                        UpdateData<Renrafen.ApiClient.Request.Engine.OperateContentGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetSysOperateContentListResponse,
                            Renrafen.ApiClient.Response.Engine.SysOperateContentDTO,
                            Renrafen.ToolBox.DbEntity.Sys_operateContent>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sysConfig:
                        UpdateData<Renrafen.ApiClient.Request.Config.SysConfigGetUpdateRequest,
                            Renrafen.ApiClient.Response.Config.GetSysSysConfigListResponse,
                            Renrafen.ApiClient.Response.Config.SysSysConfigDTO,
                            Renrafen.ToolBox.DbEntity.Sys_sysConfig>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sysEnumItem:
                        UpdateData<Renrafen.ApiClient.Request.Enum.SysEnumItemGetUpdateRequest,
                            Renrafen.ApiClient.Response.Enum.GetSysSysEnumItemListResponse,
                            Renrafen.ApiClient.Response.Enum.SysSysEnumItemDTO,
                            Renrafen.ToolBox.DbEntity.Sys_sysEnumItem>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sysInfo:
                        UpdateData<SysInfoGetUpdateRequest, GetSysSysInfoListResponse, SysSysInfoDTO, Sys_sysInfo>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_shipCompany:
                        UpdateData<ShipCompanyGetUpdateRequest, GetSysShipCompanyListResponse, SysShipCompanyDTO, Sys_shipCompany>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sysShipCompany:
                        UpdateData<SysShipCompanyGetUpdateRequest, GetSysSysShipCompanyListResponse, SysSysShipCompanyDTO, Sys_sysShipCompany>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_shipCompanyRel:
                        UpdateData<ShipCompanyRelGetUpdateRequest, GetSysShipCompanyRelListResponse, SysShipCompanyRelDTO, Sys_shipCompanyRel>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_uploadOperate:
                        UpdateData<Renrafen.ApiClient.Request.Engine.UploadOperateGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetSysUploadOperateListResponse,
                            Renrafen.ApiClient.Response.Engine.SysUploadOperateDTO,
                            Renrafen.ToolBox.DbEntity.Sys_uploadOperate>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_uploadStep:
                        UpdateData<Renrafen.ApiClient.Request.Engine.UploadStepGetUpdateRequest,
                            Renrafen.ApiClient.Response.Engine.GetSysUploadStepListResponse,
                            Renrafen.ApiClient.Response.Engine.SysUploadStepDTO,
                            Renrafen.ToolBox.DbEntity.Sys_uploadStep>(typeEnum);
                        break;
                    // The size response types end in ListGetResponse instead of starting with Get,
                    // but the type arguments keep the same request, response, DTO, entity order.
                    case SysBaseDataTypeEnum.Sys_sizeDetail:
                        UpdateData<Renrafen.ApiClient.Request.Size.SizeDetailListGetUpdateRequest,
                            Renrafen.ApiClient.Response.Size.SizeDetailListGetResponse,
                            Renrafen.ApiClient.Response.Size.SizeDetailDTO,
                            Renrafen.ToolBox.DbEntity.Sys_sizeDetail>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sizeGroup:
                        UpdateData<Renrafen.ApiClient.Request.Size.SizeGroupListGetUpdateRequest,
                            Renrafen.ApiClient.Response.Size.SizeGroupListGetResponse,
                            Renrafen.ApiClient.Response.Size.SizeGroupDTO,
                            Renrafen.ToolBox.DbEntity.Sys_sizeGroup>(typeEnum);
                        break;
                    case SysBaseDataTypeEnum.Sys_sizeGroupType:
                        UpdateData<Renrafen.ApiClient.Request.Size.SizeGroupTypeListGetUpdateRequest,
                            Renrafen.ApiClient.Response.Size.SizeGroupTypeListGetResponse,
                            Renrafen.ApiClient.Response.Size.SizeGroupTypeDTO,
                            Renrafen.ToolBox.DbEntity.Sys_sizeGroupType>(typeEnum);
                        break;
                    // PropertyKeyName is also routed here, but UpdateBaseData calls it directly
                    // before the loop and skips it inside the loop, so in a normal run it is
                    // reached once.
                    case SysBaseDataTypeEnum.PropertyKeyName:
                        UpdatePropertyKeyName();
                        break;
                    // The enum value is passed on so that UpdateToolInfo reads and writes the last
                    // update time under the Tool_ProductsInfo key.
                    case SysBaseDataTypeEnum.Tool_ProductsInfo:
                        UpdateToolInfo(typeEnum);
                        break;
                    default:
                        // A type with no case here throws, and the catch below only logs it. An
                        // enum value added without a matching case therefore leaves that data
                        // unchanged apart from the log entry.
                        throw new Exception("未实现" + typeEnum + "数据的更新");
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("更新数据" + typeEnum + "时出现异常", e);
            }
        }

        /// <summary>
        /// 从获取工具产品数据的响应对象中获取总的需要进行的任务数
        /// </summary>
        /// <param name="res">获取工具产品数据的响应对象</param>
        /// <returns>总的需要进行的任务数</returns>
        private int GetTotalCountFromGetToolProductResponse(GetToolProductResponse res)
        {
            // Counts the records the tool save routines report progress for: the lengths of the
            // sort, product, product-sort, relation and system-info arrays. Tool_pubScopUserList
            // is not counted because it is saved without progress events. For arrays of 3, 4, 2, 1
            // and 0 records the result is 10.
            int totalCount = 0;
            // A null response counts as zero work.
            if (res == null)
            {
                return totalCount;
            }

            // Each array adds its length only when present, so null and empty arrays both add 0.
            if (res.Tool_sortList != null)
            {
                totalCount += res.Tool_sortList.Length;
            }

            if (res.Tool_productsInfoList != null)
            {
                totalCount += res.Tool_productsInfoList.Length;
            }

            if (res.Tool_productSortList != null)
            {
                totalCount += res.Tool_productSortList.Length;
            }

            if (res.Tool_relList != null)
            {
                totalCount += res.Tool_relList.Length;
            }

            if (res.Tool_SysInfoList != null)
            {
                totalCount += res.Tool_SysInfoList.Length;
            }

            return totalCount;
        }

        /// <summary>
        /// 保存工具产品信息
        /// </summary>
        /// <param name="tool_productList">工具产品信息</param>
        /// <param name="totalCount">总的需要进行的任务数</param>
        /// <param name="startNum">起始位置</param>
        /// <returns>返回需要保存的工具产品信息的数量</returns>
        private int SaveToolProductsInfo(Renrafen.ApiClient.Upgrade.Tool_productsInfo[] tool_productList, int totalCount, int startNum)
        {
            // Null or empty input returns 0 before any Dao call, so neither the upsert loop nor
            // the purge of deleted products runs, and the caller's startNum does not move.
            if (tool_productList == null || tool_productList.Length <= 0)
            {
                return 0;
            }

            // The loop variables are reused across iterations, but each row still gets a new
            // entity object.
            int len = tool_productList.Length;
            Renrafen.ApiClient.Upgrade.Tool_productsInfo currentProduct = null;
            Renrafen.ToolBox.DbEntity.Tool_productsInfo saveProduct = null;
            // Each product is written on its own with InsertOrUpdateEntity and progress is raised
            // after every row, so the per-type bar moves step by step through this list.
            for (int i = 0; i < len; i++)
            {
                currentProduct = tool_productList[i];
                saveProduct = new Renrafen.ToolBox.DbEntity.Tool_productsInfo();
                // Fields are copied by hand from the API type to the DbEntity type of the same
                // name; Indexurl on the API side goes to IndexUrl on the entity.
                saveProduct.Chargemode = currentProduct.Chargemode;
                saveProduct.Code = currentProduct.Code;
                saveProduct.Company = currentProduct.Company;
                saveProduct.Del = currentProduct.Del;
                saveProduct.Description = currentProduct.Description;
                saveProduct.Id = currentProduct.Id;
                saveProduct.IndexUrl = currentProduct.Indexurl;
                saveProduct.Ispub = currentProduct.Ispub;
                saveProduct.Isrecommend = currentProduct.Isrecommend;
                saveProduct.Modifytime = currentProduct.Modifytime;
                saveProduct.Name = currentProduct.Name;
                saveProduct.Newver = currentProduct.Newver;
                saveProduct.Pic = currentProduct.Pic;
                saveProduct.Pubtime = currentProduct.Pubtime;
                saveProduct.Summary = currentProduct.Summary;
                saveProduct.Types = currentProduct.Types;
                saveProduct.Usecount = currentProduct.Usecount;

                _sysBaseDataDao.InsertOrUpdateEntity(saveProduct);

                // startNum + i + 1 is the 1-based position of this row among all tool records:
                // with startNum 6 and totalCount 10, the first product (i = 0) gives curNum 7 and
                // 50 + 0.7 × 50 = 85 on the 100 scale.
                _curTaskValue = GetCurValue(totalCount, startNum + i + 1);
                FireSysBaseDataProgressChangedThreadSafe();
            }

            //删除已经删除的数据
            _sysBaseDataDao.DeleteToolProductWhichHasDel();

            // The purge above runs once after all upserts, so it also covers rows whose Del value
            // arrived in this batch; the returned length is added to startNum by UpdateToolInfo.
            return tool_productList.Length;
        }

        /// <summary>
        /// 保存工具关系信息
        /// </summary>
        /// <param name="tool_relList">工具产品关系信息</param>
        /// <param name="totalCount">总的需要进行的任务数</param>
        /// <param name="startNum">起始位置</param>
        /// <param name="codeList">要保存的工具产品列表</param>
        /// <returns>返回需要保存的工具产品关系信息的数量</returns>
        private int SaveToolRel(Renrafen.ApiClient.Upgrade.Tool_rel[] tool_relList, int totalCount, int startNum, IList<string> codeList)
        {
            // Null or empty input returns 0, so UpdateToolRel is not called at all for this
            // response.
            if (tool_relList == null || tool_relList.Length <= 0)
            {
                return 0;
            }

            int len = tool_relList.Length;
            Renrafen.ApiClient.Upgrade.Tool_rel currentRel = null;
            Renrafen.ToolBox.DbEntity.Tool_rel saveRel = null;

            // Unlike products and sorts, relations are collected into one list and handed to the
            // Dao in a single UpdateToolRel call, together with the product codes from this
            // response.
            IList<Renrafen.ToolBox.DbEntity.Tool_rel> tool_relSaveList = new List<Renrafen.ToolBox.DbEntity.Tool_rel>();
            for (int i = 0; i < len; i++)
            {
                currentRel = tool_relList[i];
                saveRel = new Renrafen.ToolBox.DbEntity.Tool_rel();
                saveRel.Id = currentRel.Id;
                saveRel.Modifytime = currentRel.Modifytime;
                saveRel.Reltoolcode = currentRel.Reltoolcode;
                saveRel.Toolcode = currentRel.Toolcode;
                tool_relSaveList.Add(saveRel);
            }

            _sysBaseDataDao.UpdateToolRel(tool_relSaveList, codeList);

            // Progress is raised once after the batch call and jumps straight to startNum + len:
            // with startNum 3, 2 relations and totalCount 10, curNum is 5 and the bar reaches 50 +
            // 0.5 × 50 = 75.
            _curTaskValue = GetCurValue(totalCount, startNum + len);
            FireSysBaseDataProgressChangedThreadSafe();

            return tool_relList.Length;
        }

        /// <summary>
        /// 保存工具系统信息
        /// </summary>
        /// <param name="tool_SysList">工具系统列表</param>
        /// <param name="totalCount">总的需要进行的任务数</param>
        /// <param name="startNum">起始位置</param>
        /// <param name="codeList">要保存的工具产品列表</param>
        /// <returns>返回需要保存的工具系统信息的数量</returns>
        private int SaveToolSysInfo(Renrafen.ApiClient.Upgrade.Tool_SysInfo[] tool_SysList, int totalCount, int startNum, IList<string> codeList)
        {
            // Null or empty input returns 0 and skips the UpdateToolSys call.
            if (tool_SysList == null || tool_SysList.Length <= 0)
            {
                return 0;
            }

            int len = tool_SysList.Length;
            Renrafen.ApiClient.Upgrade.Tool_SysInfo currentToolSys = null;
            Renrafen.ToolBox.DbEntity.Tool_SysInfo saveToolSys = null;
            // System-info rows are built as one batch like relations, then written with one
            // UpdateToolSys call that also receives this response's product codes.
            IList<Renrafen.ToolBox.DbEntity.Tool_SysInfo> tool_SysSaveList = new List<Renrafen.ToolBox.DbEntity.Tool_SysInfo>();
            for (int i = 0; i < len; i++)
            {
                currentToolSys = tool_SysList[i];
                saveToolSys = new Renrafen.ToolBox.DbEntity.Tool_SysInfo();
                saveToolSys.Id = currentToolSys.Id;
                saveToolSys.Modifytime = currentToolSys.Modifytime;
                saveToolSys.Sysid = currentToolSys.Sysid;
                saveToolSys.Toolcode = currentToolSys.Toolcode;
                saveToolSys.Toolname = currentToolSys.Toolname;
                tool_SysSaveList.Add(saveToolSys);
            }

            _sysBaseDataDao.UpdateToolSys(tool_SysSaveList, codeList);

            // One progress event follows the batch, counting every system-info row as done.
            _curTaskValue = GetCurValue(totalCount, startNum + len);
            FireSysBaseDataProgressChangedThreadSafe();

            return tool_SysList.Length;
        }

        /// <summary>
        /// 保存工具产品分类信息
        /// </summary>
        /// <param name="tool_prdSortList">工具产品分类</param>
        /// <param name="totalCount">总的需要进行的任务数</param>
        /// <param name="startNum">起始位置</param>
        /// <param name="codeList">要保存的工具产品列表</param>
        /// <returns>返回需要保存的工具产品分类信息的数量</returns>
        private int SaveToolProductSort(Renrafen.ApiClient.Upgrade.Tool_productSort[] tool_prdSortList, int totalCount, int startNum, IList<string> codeList)
        {
            // Null or empty input returns 0 and skips UpdateToolProductSort.
            if (tool_prdSortList == null || tool_prdSortList.Length <= 0)
            {
                return 0;
            }

            int len = tool_prdSortList.Length;
            Renrafen.ApiClient.Upgrade.Tool_productSort currentPrdSort = null;
            Renrafen.ToolBox.DbEntity.Tool_productSort savePrdSort = null;
            // The batch keeps each row's Del value and goes with the product codes to a single
            // UpdateToolProductSort call.
            IList<Renrafen.ToolBox.DbEntity.Tool_productSort> prdSortSaveList = new List<Renrafen.ToolBox.DbEntity.Tool_productSort>();
            for (int i = 0; i < len; i++)
            {
                currentPrdSort = tool_prdSortList[i];
                savePrdSort = new Renrafen.ToolBox.DbEntity.Tool_productSort();
                savePrdSort.Del = currentPrdSort.Del;
                savePrdSort.Id = currentPrdSort.Id;
                savePrdSort.Modifytime = currentPrdSort.Modifytime;
                savePrdSort.Productcode = currentPrdSort.Productcode;
                savePrdSort.Sortcode = currentPrdSort.Sortcode;
                prdSortSaveList.Add(savePrdSort);
            }

            _sysBaseDataDao.UpdateToolProductSort(prdSortSaveList, codeList);

            // Product sorts are saved first in UpdateToolInfo, so startNum is 0 here and the bar
            // reaches 50 + len / totalCount × 50.
            _curTaskValue = GetCurValue(totalCount, startNum + len);
            FireSysBaseDataProgressChangedThreadSafe();

            return tool_prdSortList.Length;
        }

        /// <summary>
        /// 保存工具类型信息
        /// </summary>
        /// <param name="tool_sortList">工具类型信息</param>
        /// <param name="totalCount">总的需要进行的任务数</param>
        /// <param name="startNum">起始位置</param>
        /// <returns>返回需要保存的工具类型信息的数量</returns>
        private int SaveToolSort(Renrafen.ApiClient.Upgrade.Tool_sort[] tool_sortList, int totalCount, int startNum)
        {
            // Null or empty input returns 0, which also skips the purge of deleted sort rows.
            if (tool_sortList == null || tool_sortList.Length <= 0)
            {
                return 0;
            }

            int len = tool_sortList.Length;
            Renrafen.ApiClient.Upgrade.Tool_sort currentSort = null;
            Renrafen.ToolBox.DbEntity.Tool_sort saveSort = null;
            for (int i = 0; i < len; i++)
            {
                currentSort = tool_sortList[i];
                saveSort = new Renrafen.ToolBox.DbEntity.Tool_sort();
                saveSort.Code = currentSort.Code;
                saveSort.Del = currentSort.Del;
                saveSort.Id = currentSort.Id;
                saveSort.Levels = currentSort.Levels;
                saveSort.Modifytime = currentSort.Modifytime;
                saveSort.Name = currentSort.Name;
                saveSort.Parentcode = currentSort.Parentcode;
                saveSort.Parentid = currentSort.Parentid;

                // Sorts are upserted row by row like products, with progress raised after each
                // one.
                _sysBaseDataDao.InsertOrUpdateEntity(saveSort);

                // Sorts are saved last, so the final row gives startNum + len equal to totalCount
                // and GetCurValue returns the full 100, because totalCount is the sum of exactly
                // the five arrays saved.
                _curTaskValue = GetCurValue(totalCount, startNum + i + 1);
                FireSysBaseDataProgressChangedThreadSafe();
            }

            //删除已经删除的数据
            _sysBaseDataDao.DeleteToolSortWhichHasDel();

            // The purge after the loop runs once, after every sort row in this batch has been
            // written.
            return tool_sortList.Length;
        }

        /// <summary>
        /// 获取工具代码
        /// </summary>
        /// <param name="productList">工具产品信息</param>
        /// <returns>工具代码</returns>
        private IList<string> GetToolCodes(Renrafen.ApiClient.Upgrade.Tool_productsInfo[] productList)
        {
            // Always returns a list, empty for null or empty input, so the batch save routines
            // never receive a null code list.
            IList<string> codeList = new List<string>();
            if (productList == null || productList.Length <= 0)
            {
                return codeList;
            }

            for (int i = 0; i < productList.Length; i++)
            {
                // Codes are taken in array order with no de-duplication, and a null Code is added
                // as it is.
                codeList.Add(productList[i].Code);
            }

            return codeList;
        }

        /// <summary>
        /// 更新自定义属性值
        /// </summary>
        private void UpdatePropertyKeyName()
        {
            // Fetches the four property-name lists in one request and saves them in a fixed order:
            // key names, child names, value key names, value child names.
            SysBaseDataTypeEnum typeEnum = SysBaseDataTypeEnum.PropertyKeyName;

            // The request carries the login domain name from the Dao and the current user's
            // sequence, with GZip turned off; StartTime is the last update time stored for
            // PropertyKeyName.
            Sys_propertyKeyNameGetUpdateRequest request = new Sys_propertyKeyNameGetUpdateRequest(string.Empty);
            request.DomainName = _sysBaseDataDao.GetLoginDomainName();
            request.IsGZip = false;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = _sysBaseDataDao.GetLastUpdateTime(typeEnum);
            // The call returns with the response object, so the per-type bar stays at 0 while the
            // request is under way.
            Sys_propertyKeyNameResponse response = request.GetResponse();
            
            //修改进度
            _curTaskValue = _curTaskMaxValue / 2;
            // Getting a response moves the per-type bar to half, 50 of 100, before the error is
            // checked.
            FireSysBaseDataProgressChangedThreadSafe();

            // On a server error the bar is filled and the method returns without touching the
            // stored update time, so the next run asks again from the same StartTime.
            if (response.IsError)
            {
                Log.WriteLog("更新数据" + typeEnum + "时出现异常" + response.ErrorMessage + ","
                    + response.SubErrorMessage);
                _curTaskValue = _curTaskMaxValue;
                FireSysBaseDataProgressChangedThreadSafe();
                return;
            }

            int needStepCount = 0;
            int keyCount = 0;
            int childCount = 0;
            int valueKeyCount = 0;
            int valueChildCount = 0;

            // Any of the four lists may be null in the response; a null list counts as zero and
            // its block below is skipped.
            if (response.Sys_propertyKeyNameList != null)
            {
                keyCount = response.Sys_propertyKeyNameList.Count;
            }
            if (response.Sys_propertyChildNameList != null)
            {
                childCount = response.Sys_propertyChildNameList.Count;
            }
            if (response.Sys_propertyValueKeyNameList != null)
            {
                valueKeyCount = response.Sys_propertyValueKeyNameList.Count;
            }
            if (response.Sys_propertyValueChildNameList != null)
            {
                valueChildCount = response.Sys_propertyValueChildNameList.Count;
            }

            // needStepCount is the denominator for every progress value below.
            needStepCount = keyCount + childCount + valueKeyCount + valueChildCount;
            // With nothing to save the bar is filled, but the update time from the response is
            // still stored, so the next request starts from the server's time.
            if (needStepCount <= 0)
            {
                _curTaskValue = _curTaskMaxValue;
                FireSysBaseDataProgressChangedThreadSafe();

                //更新最后修改时间
                _sysBaseDataDao.UpdateLastUpdateTime(typeEnum, DataConvert.ToDateTime(response.LastUpdateTime));
                return;
            }
            // Each block runs only when its list has items, so an empty list neither upserts nor
            // purges that table.
            if (keyCount > 0)
            {
                // Reflection data is gathered once per list, not per row. The DTO's public
                // properties and the entity's property lookup from GetPropertyInfoDic go to
                // CopyProperties for each item.
                PropertyInfo[] properties = typeof(Sys_propertyKeyNameDTO).GetProperties();
                Dictionary<string, PropertyInfo> propertyInfoDic = GetPropertyInfoDic(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyKeyName));
                Renrafen.ToolBox.DbEntity.Sys_propertyKeyName saveEntity = null;
                Sys_propertyKeyNameDTO currentDTO = null;

                for (int i = 0; i < keyCount; i++)
                {
                    saveEntity = new Renrafen.ToolBox.DbEntity.Sys_propertyKeyName();
                    currentDTO = response.Sys_propertyKeyNameList[i];
                    CopyProperties(currentDTO, properties, saveEntity, propertyInfoDic);
                    _sysBaseDataDao.InsertOrUpdateEntity(saveEntity);
                    // The key list starts at offset 0, so item i maps to curNum i + 1.
                    _curTaskValue = GetCurValue(needStepCount, i+1);
                    FireSysBaseDataProgressChangedThreadSafe();
                }

                // DeleteDataWhichHasDel with the column name del runs once, after every row of the
                // key list has been upserted.
                _sysBaseDataDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyKeyName>("del");
            }
            if (childCount > 0)
            {
                PropertyInfo[] properties = typeof(Sys_propertyChildNameDTO).GetProperties();
                Dictionary<string, PropertyInfo> propertyInfoDic = GetPropertyInfoDic(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyChildName));
                Renrafen.ToolBox.DbEntity.Sys_propertyChildName saveEntity = null;
                Sys_propertyChildNameDTO currentDTO = null;

                for (int i = 0; i < childCount; i++)
                {
                    saveEntity = new Renrafen.ToolBox.DbEntity.Sys_propertyChildName();
                    currentDTO = response.Sys_propertyChildNameList[i];
                    CopyProperties(currentDTO, properties, saveEntity, propertyInfoDic);
                    _sysBaseDataDao.InsertOrUpdateEntity(saveEntity);
                    // Child names continue after the key names: with keyCount 2 and needStepCount
                    // 10, child i = 0 gives curNum 3 and 50 + 0.3 × 50 = 65.
                    _curTaskValue = GetCurValue(needStepCount, keyCount + i + 1);
                    FireSysBaseDataProgressChangedThreadSafe();
                }

                _sysBaseDataDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyChildName>("del");
            }
            if (valueKeyCount > 0)
            {
                PropertyInfo[] properties = typeof(Sys_propertyValueKeyNameDTO).GetProperties();
                Dictionary<string, PropertyInfo> propertyInfoDic = GetPropertyInfoDic(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName));
                Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName saveEntity = null;
                Sys_propertyValueKeyNameDTO currentDTO = null;

                for (int i = 0; i < valueKeyCount; i++)
                {
                    saveEntity = new Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName();
                    currentDTO = response.Sys_propertyValueKeyNameList[i];
                    CopyProperties(currentDTO, properties, saveEntity, propertyInfoDic);
                    _sysBaseDataDao.InsertOrUpdateEntity(saveEntity);
                    // Value key names are offset by keyCount + childCount, so the bar keeps rising
                    // across lists instead of restarting.
                    _curTaskValue = GetCurValue(needStepCount, keyCount + childCount + i + 1);
                    FireSysBaseDataProgressChangedThreadSafe();
                }

                _sysBaseDataDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyValueKeyName>("del");
            }
            if (valueChildCount > 0)
            {
                PropertyInfo[] properties = typeof(Sys_propertyValueChildNameDTO).GetProperties();
                Dictionary<string, PropertyInfo> propertyInfoDic = GetPropertyInfoDic(typeof(Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName));
                Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName saveEntity = null;
                Sys_propertyValueChildNameDTO currentDTO = null;

                for (int i = 0; i < valueChildCount; i++)
                {
                    saveEntity = new Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName();
                    currentDTO = response.Sys_propertyValueChildNameList[i];
                    CopyProperties(currentDTO, properties, saveEntity, propertyInfoDic);
                    _sysBaseDataDao.InsertOrUpdateEntity(saveEntity);
                    // The offset adds all three earlier counts, so this list's final item reaches
                    // curNum equal to needStepCount and the bar reads 100.
                    _curTaskValue = GetCurValue(needStepCount, keyCount + childCount + valueKeyCount+ i + 1);
                    FireSysBaseDataProgressChangedThreadSafe();
                }

                // Each list gets its own purge call, after its own rows are written.
                _sysBaseDataDao.DeleteDataWhichHasDel<Renrafen.ToolBox.DbEntity.Sys_propertyValueChildName>("del");
            }

            //更新最后修改时间
            _sysBaseDataDao.UpdateLastUpdateTime(typeEnum, DataConvert.ToDateTime(response.LastUpdateTime));
            
        }

        /// <summary>
        /// 更新工具产品库
        /// </summary>
        /// <param name="typeEnum">系统基础数据类型</param>
        private void UpdateToolInfo(SysBaseDataTypeEnum typeEnum)
        {
            //取出最后更新时间
            DateTime lastUpdateTime = _sysBaseDataDao.GetLastUpdateTime(typeEnum);

            //从server上获取要更新的工具产品数据
            GetToolProductResponse response = UpgradeService.GetToolProduct(CurrentLoginUser.Sequence, lastUpdateTime);

            // On success the update time is stored only after all five saves return. An exception
            // in any save goes to UpdateSysBaseData's catch and leaves the older time, so the next
            // run requests again from it.
            if (!response.IsError)
            {
                //修改进度
                _curTaskValue = _curTaskMaxValue / 2;
                // Reaching the server fills the first half of the per-type bar, as in
                // UpdatePropertyKeyName.
                FireSysBaseDataProgressChangedThreadSafe();

                // totalCount covers exactly the five arrays saved below, which is what lets the
                // last save reach 100.
                int totalCount = GetTotalCountFromGetToolProductResponse(response);
                // startNum accumulates the count each save returns, so each routine reports
                // positions after those of the routines before it.
                int startNum = 0;

                // Codes come from this response's product list and are given to the three batch
                // saves.
                IList<string> codeList = GetToolCodes(response.Tool_productsInfoList);

                // Saves run as product sorts, relations, system info, then the row-by-row products
                // and sorts. Each returns its array length, or 0 for null or empty, and that
                // becomes the next offset.
                startNum += SaveToolProductSort(response.Tool_productSortList, totalCount, startNum, codeList);
                startNum += SaveToolRel(response.Tool_relList, totalCount, startNum, codeList);
                startNum += SaveToolSysInfo(response.Tool_SysInfoList, totalCount, startNum, codeList);
                startNum += SaveToolProductsInfo(response.Tool_productsInfoList, totalCount, startNum);
                startNum += SaveToolSort(response.Tool_sortList, totalCount, startNum);

                // The time stored is the response's LastUpdateTime converted with
                // DataConvert.ToDateTime, not the local clock.
                _sysBaseDataDao.UpdateLastUpdateTime(typeEnum, DataConvert.ToDateTime(response.LastUpdateTime));

                //保存工具发布范围
                _sysBaseDataDao.SaveTool_pubScopUser(response.Tool_pubScopUserList);
            }
            else
            {
                // The error is only logged; no update time is stored, and the bar is still filled
                // below.
                Log.WriteLog("更新工具列表信息时出现异常，" + response.ErrorMessage);
            }

            //修改进度
            _curTaskValue = _curTaskMaxValue;
            // This final event fills the per-type bar after both branches, but it is skipped when
            // a save throws, since the exception leaves the method.
            FireSysBaseDataProgressChangedThreadSafe();
        }

        /// <summary>
        /// 获取当前值
        /// </summary>
        /// <param name="totalCount">总任务数</param>
        /// <param name="curNum">当前任务数</param>
        /// <returns>当前值</returns>
        private int GetCurValue(int totalCount, int curNum)
        {
            // Maps a record position onto the upper half of the per-type bar: half the maximum
            // plus curNum / totalCount of the other half. curNum * 1.0 forces floating-point
            // division, so small ratios are not truncated to 0. With maximum 100, totalCount 10
            // and curNum 3 the result is 50 + 0.3 × 50 = 65, passed through DataConvert.ToInt.
            // Callers only reach it with a positive totalCount because each routine returns early
            // when it has nothing to save.
            return DataConvert.ToInt(
              _curTaskMaxValue / 2 + curNum * 1.0 / totalCount * (_curTaskMaxValue / 2)
              );
        }

        /// <summary>
        /// 更新系统基础数据
        /// </summary>
        private void UpdateBaseData()
        {
            // This is the body of the worker thread started by StartUpdate.
            try
            {
                // The flag is raised here, inside the worker, so InExc can still read false for a
                // short time after StartUpdate returns.
                _inExc = true;
                Thread.Sleep(200);

                // Enum.GetValues returns every defined value sorted by underlying value, so the
                // main bar's maximum is the enum's member count, PropertyKeyName included.
                Array typeEnumArray = Enum.GetValues(typeof(SysBaseDataTypeEnum));

                //先修改属性名称
                //修改主进度
                _mainMaxValue = typeEnumArray.Length;
                // The main counter counts finished types and starts at 0, so the first status text
                // names item 1.
                _mainCurValue = 0;

                //修改进度
                _curTaskMaxValue = 100;
                // Each type gets a fresh 0 to 100 bar, reset here before the first event of the
                // run.
                _curTaskValue = 0;
                FireSysBaseDataProgressChangedThreadSafe();

                //修改属性值
                UpdateSysBaseData(SysBaseDataTypeEnum.PropertyKeyName);

                //修改主进度
                _mainCurValue++;

                //更新其他系统基础数据
                foreach (SysBaseDataTypeEnum typeEnum in typeEnumArray)
                {
                    // Stop clears _inExc and the check sits only between types, so the type in
                    // progress always finishes before the loop ends.
                    if (!_inExc)
                    {
                        break;
                    }

                    //刚才修改过属性值了
                    if (typeEnum == SysBaseDataTypeEnum.PropertyKeyName)
                    {
                        // PropertyKeyName was already handled before the loop, so it is skipped
                        // here to avoid a second request and save.
                        continue;
                    }

                    //修改进度
                    _curTaskMaxValue = 100;
                    _curTaskValue = 0;
                    // Resetting and raising the event before each type sends every type's bar back
                    // to 0.
                    FireSysBaseDataProgressChangedThreadSafe();

                    // UpdateSysBaseData catches its own exceptions, so a failing type does not end
                    // the loop.
                    UpdateSysBaseData(typeEnum);

                    //修改主进度
                    _mainCurValue++;
                }

                //完成检查
                FireSysBaseDataProgressFinishThreadSafe(true, null);
            }
            catch (Exception ex)
            {
                // Reached for exceptions raised outside UpdateSysBaseData, such as one from an
                // event handler. If Stop or an earlier finish call has already cleared the flag,
                // no failure event is raised.
                FireSysBaseDataProgressFinishThreadSafe(false, "系统基础数据更新出现异常");
                Log.WriteLog(ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        #region 激发事件

        /// <summary>
        /// 激发完成的事件
        /// </summary>
        /// <param name="suc">是否更新成功</param>
        /// <param name="errMsg">失败原因</param>
        private void FireSysBaseDataProgressFinish(bool suc, string errMsg)
        {
            // Subscribers are checked first, so nothing is invoked when no handler is attached.
            if (SysBaseDataProgressFinish != null)
            {
                SysBaseDataProgressFinish(suc, errMsg);
            }
        }

        /// <summary>
        /// 激发完成的事件（线程安全）
        /// </summary>
        /// <param name="suc">是否更新成功</param>
        /// <param name="errMsg">失败原因</param>
        private void FireSysBaseDataProgressFinishThreadSafe(bool suc, string errMsg)
        {
            // _inExc also serves as a one-shot gate: the first call clears it and raises the
            // event, and any later call, or one made after Stop, returns without raising anything.
            // The flag is therefore already false while finish handlers run.
            if (_inExc)
            {
                _inExc = false;
            }
            else
            {
                return;
            }

            // When called from the worker, Invoke runs FireSysBaseDataProgressFinish on the thread
            // that owns InvokeLabel and waits until it returns; the bool and string travel as the
            // delegate's arguments.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireSysBaseDataProgressFinishDel deleg = new FireSysBaseDataProgressFinishDel(FireSysBaseDataProgressFinish);
                Tool.ToolServer.InvokeLabel.Invoke(deleg, suc, errMsg);
            }
            else
            {
                FireSysBaseDataProgressFinish(suc, errMsg);
            }
        }

        /// <summary>
        /// 激发进度发生变化的事件
        /// </summary>
        /// <param name="mainMaxValue">主任务最大值</param>
        /// <param name="mainCurValue">主任务当前值</param>
        /// <param name="curTaskMaxValue">当前任务最大值</param>
        /// <param name="curTaskValue">当前任务值</param>
        /// <param name="curProgressInfo">当前进度信息</param>
        private void FireSysBaseDataProgressChanged(int mainMaxValue,
            int mainCurValue, int curTaskMaxValue, int curTaskValue,
            string curProgressInfo)
        {
            // No event is raised when nothing is subscribed.
            if (SysBaseDataProgressChanged != null)
            {
                SysBaseDataProgressChanged(mainMaxValue, mainCurValue,
                    curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        /// <summary>
        /// 激发进度发生变化的事件（线程安全）
        /// </summary>
        private void FireSysBaseDataProgressChangedThreadSafe()
        {
            // The counters are read into locals once, and these copies, not the fields, are what
            // the handler receives.
            int mainMaxValue = _mainMaxValue;
            int mainCurValue = _mainCurValue;

            // mainCurValue is capped at mainMaxValue, so the handler never sees a main value above
            // the maximum.
            if (mainCurValue > mainMaxValue)
            {
                mainCurValue = mainMaxValue;
            }

            int curTaskMaxValue = _curTaskMaxValue;
            int curTaskValue = _curTaskValue;
            // The status text is built here on the calling thread, from the fields as they stand
            // at this moment.
            string curProgressInfo = GetCurProgressInfo();

            // Off the owning thread the call goes through InvokeLabel's Invoke, which waits, so
            // the worker does not save the next record until each progress handler has returned.
            if (Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireSysBaseDataProgressChangedDel deleg = new FireSysBaseDataProgressChangedDel(FireSysBaseDataProgressChanged);
                Tool.ToolServer.InvokeLabel.Invoke(deleg,
                    mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
            else
            {
                FireSysBaseDataProgressChanged(mainMaxValue, mainCurValue, curTaskMaxValue, curTaskValue, curProgressInfo);
            }
        }

        #endregion


        #region AdapterServices 成员

        /// <summary>
        /// 启动更新
        /// </summary>
        public void StartUpdate()
        {
            // Each call creates and starts a new thread running UpdateBaseData and returns without
            // waiting for it.
            Thread thread = new Thread(new ThreadStart(UpdateBaseData));
            // A background thread does not keep the process alive, so an update still running at
            // exit ends with the process.
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// 是否正在执行
        /// </summary>
        public bool InExc
        {
            get
            {
                // True from the moment the worker sets the flag until the finish event is raised
                // or Stop is called.
                return _inExc;
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Only clears the flag: the worker stops before its next type, and the finish event is
            // then not raised for that run.
            _inExc = false;
        }

        #endregion

        #region 委托定义

        /// <summary>
        /// 激发进度发生变化的事件的委托
        /// </summary>
        /// <param name="mainMaxValue">主任务最大值</param>
        /// <param name="mainCurValue">主任务当前值</param>
        /// <param name="curTaskMaxValue">当前任务最大值</param>
        /// <param name="curTaskValue">当前任务值</param>
        /// <param name="curProgressInfo">当前进度信息</param>
        private delegate void FireSysBaseDataProgressChangedDel(int mainMaxValue,
            int mainCurValue, int curTaskMaxValue, int curTaskValue,
            string curProgressInfo);

        /// <summary>
        /// 激发完成的事件的委托
        /// </summary>
        /// <param name="suc">是否更新成功</param>
        /// <param name="errMsg">失败原因</param>
        private delegate void FireSysBaseDataProgressFinishDel(bool suc, string errMsg);

        #endregion

    }
}
