/*
 * Pulls incremental data from the server and stores it locally. The last update time read from the
 * DAO becomes the request's start time, each returned DTO is copied by reflection into a new
 * entity and saved, rows carrying a delete flag are then removed, and the server's update time is
 * stored last. Both UpdateData overloads follow that path and differ only in the DAO and the key:
 * a SysBaseDataTypeEnum for system data or a table name for tool data. Each request carries the
 * logged-in user's sequence, so login must succeed first.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ApiClient.Request;
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 基础数据更新服务的基类：从服务器取上次更新之后的数据，逐条复制到实体保存，删除已删除的数据，记下本次更新时间
    /// </summary>
    internal abstract class BaseServiceForDataUpdate
    {
        /// <summary>
        /// 更新一类系统基础数据
        /// </summary>
        protected void UpdateData<TRequest, TResponse, TDto, TEntity>(SysBaseDataTypeEnum typeEnum)
            where TRequest : BaseRequest<TResponse>
            where TResponse : ListResponse<TDto>
            where TEntity : BaseEntity, new()
        {
            ISysBaseDataDao dao = ObjectGetter.GetDao<ISysBaseDataDao>();
            TResponse response = GetResponse<TRequest, TResponse>(dao.GetLoginDomainName(), dao.GetLastUpdateTime(typeEnum), typeEnum.ToString());
            // On a failed request nothing is saved and the stored time stays as it was, so the
            // next run asks again from the same start time.
            if (response == null)
            {
                return;
            }
            string delFieldName = SaveDataList<TDto, TEntity>(response.DataList, dao.InsertOrUpdateEntity);
            if (delFieldName != null)
            {
                dao.DeleteDataWhichHasDel<TEntity>(delFieldName);
            }
            // Stored last: if saving or deleting throws, the time is not advanced and the same
            // data is fetched again next time.
            dao.UpdateLastUpdateTime(typeEnum, response.LastUpdateTime);
        }

        /// <summary>
        /// 更新工具所需的一个表的基础数据
        /// </summary>
        protected void UpdateData<TRequest, TResponse, TDto, TEntity>(string tableName, int startCurValue, int allowMaxValue)
            where TRequest : BaseRequest<TResponse>
            where TResponse : ListResponse<TDto>
            where TEntity : BaseEntity, new()
        {
            IToolBaseDataDao dao = ObjectGetter.GetDao<IToolBaseDataDao>();
            TResponse response = GetResponse<TRequest, TResponse>(dao.GetLoginDomainName(), dao.GetLastUpdateTime(tableName), tableName);
            if (response == null)
            {
                return;
            }
            string delFieldName = SaveDataList<TDto, TEntity>(response.DataList, dao.InsertOrUpdateEntity);
            if (delFieldName != null)
            {
                dao.DeleteDataWhichHasDel<TEntity>(delFieldName);
            }
            dao.UpdateLastUpdateTime(tableName, response.LastUpdateTime);
        }

        /// <summary>
        /// 实体的属性，键为小写的属性名
        /// </summary>
        protected Dictionary<string, PropertyInfo> GetPropertyInfoDic(Type entityType)
        {
            Dictionary<string, PropertyInfo> dic = new Dictionary<string, PropertyInfo>();
            foreach (PropertyInfo property in entityType.GetProperties())
            {
                if (property.CanWrite)
                {
                    // Keys are lower-cased, so of two properties that differ only in case, the
                    // later one stays in the dictionary; read-only properties are left out, so
                    // SetValue never meets them.
                    dic[property.Name.ToLower()] = property;
                }
            }
            return dic;
        }

        /// <summary>
        /// 把DTO的属性值复制到实体的同名属性（不分大小写）
        /// </summary>
        protected void CopyProperties(object dto, PropertyInfo[] properties, object entity, Dictionary<string, PropertyInfo> propertyInfoDic)
        {
            PropertyInfo entityProperty = null;
            foreach (PropertyInfo property in properties)
            {
                if (!propertyInfoDic.TryGetValue(property.Name.ToLower(), out entityProperty))
                {
                    continue;
                }
                object value = property.GetValue(dto, null);
                // Nullable types are unwrapped, so an int? property converts to int. A value
                // already of that type is stored as is; otherwise, for example, a string "12"
                // becomes 12 via Convert.ChangeType, which throws when the value cannot be
                // converted.
                Type type = Nullable.GetUnderlyingType(entityProperty.PropertyType) ?? entityProperty.PropertyType;
                if (value != null && !type.IsInstanceOfType(value))
                {
                    value = Convert.ChangeType(value, type);
                }
                entityProperty.SetValue(entity, value, null);
            }
        }

        private TResponse GetResponse<TRequest, TResponse>(string domainName, DateTime startTime, string dataName)
            where TRequest : BaseRequest<TResponse>
            where TResponse : BaseResponse
        {
            // TRequest needs a public constructor that takes the domain name as a string, or
            // CreateInstance throws.
            TRequest request = (TRequest)Activator.CreateInstance(typeof(TRequest), domainName);
            request.IsGZip = true;
            request.Sequence = CurrentLoginUser.Sequence;
            request.StartTime = startTime;
            TResponse response = request.GetResponse();
            if (response == null || response.IsError)
            {
                // The log message names the data (the enum name or table name passed in), plus the
                // server's error text when there is a response.
                Log.WriteLog("更新数据" + dataName + "时出现异常" + (response == null ? string.Empty : response.ErrorMessage));
                return null;
            }
            return response;
        }

        /// <summary>
        /// 保存数据，返回实体的删除标记字段名（没有时为null）
        /// </summary>
        private string SaveDataList<TDto, TEntity>(IList<TDto> dataList, Action<TEntity> save)
            where TEntity : BaseEntity, new()
        {
            PropertyInfo[] properties = typeof(TDto).GetProperties();
            Dictionary<string, PropertyInfo> propertyInfoDic = GetPropertyInfoDic(typeof(TEntity));
            // A null list saves nothing, but the delete field is still returned, so flagged rows
            // are still removed.
            if (dataList != null)
            {
                foreach (TDto dto in dataList)
                {
                    TEntity entity = new TEntity();
                    CopyProperties(dto, properties, entity, propertyInfoDic);
                    save(entity);
                }
            }
            // "del" wins when an entity has both fields.
            if (propertyInfoDic.ContainsKey("del"))
            {
                return "del";
            }
            return propertyInfoDic.ContainsKey("isdelete") ? "isdelete" : null;
        }
    }
}
