/*
 * Carries one sys_errInfo record, an error message with when and by whom it was recorded and
 * whether it has been uploaded, as typed properties over a single EntityCustom store keyed by
 * lower-case column name. Reads convert the stored object through DataConvert and writes store the
 * typed value. The upload flag and upload time are separate columns that this class never sets
 * together. TransDataTableToEntityList builds entities from a DataTable, and ConnectValuesWithChar
 * joins one column across a list. Clone gives an entity with a copied store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_errInfo
    /// </summary>
    /// <remarks>错误信息</remarks>
    public class Sys_errInfo : BaseEntity
    {
        /// <summary>
        /// All six properties read and write this store. EntityCustom returns the same instance.
        /// </summary>
        private EntityCustom entityCus;
        /// <summary>
        /// Binds a fresh store to the sys_errInfo table name.
        /// </summary>
        public Sys_errInfo()
        {            entityCus = new EntityCustom(@"sys_errInfo");        }
        public override EntityCustom EntityCustom 
        {            get { return entityCus; }        }
        /// <summary>
        /// id
        /// </summary>
        /// <remarks>主键</remarks>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus[@"id"]); }
            set { entityCus[@"id"] = value; }
        }
        /// <summary>
        /// errinfo
        /// </summary>
        /// <remarks>错误信息</remarks>
        public string Errinfo
        {
            // The message text is returned through DataConvert.ToString. Whether a missing value
            // reads as null or as empty is decided there.
            get { return DataConvert.ToString(entityCus[@"errinfo"]); }
            set { entityCus[@"errinfo"] = value; }
        }
        /// <summary>
        /// errtime
        /// </summary>
        /// <remarks>记录时间</remarks>
        public DateTime Errtime
        {
            // The value is converted with DataConvert.ToDateTime on each read. This class never
            // fills in the current time.
            get { return DataConvert.ToDateTime(entityCus[@"errtime"]); }
            set { entityCus[@"errtime"] = value; }
        }
        /// <summary>
        /// erruser
        /// </summary>
        /// <remarks>记录用户</remarks>
        public string Erruser
        {
            get { return DataConvert.ToString(entityCus[@"erruser"]); }
            set { entityCus[@"erruser"] = value; }
        }
        /// <summary>
        /// isupload
        /// </summary>
        /// <remarks>是否上传</remarks>
        public bool Isupload
        {
            // Setting this flag leaves Uploadtime unchanged. A caller marking a record uploaded
            // must set both.
            get { return DataConvert.ToBoolean(entityCus[@"isupload"]); }
            set { entityCus[@"isupload"] = value; }
        }
        /// <summary>
        /// uploadtime
        /// </summary>
        /// <remarks>上传时间</remarks>
        public DateTime Uploadtime
        {
            // The value is read through DataConvert.ToDateTime. What an unset or DBNull upload
            // time returns depends on that method, not on this class.
            get { return DataConvert.ToDateTime(entityCus[@"uploadtime"]); }
            set { entityCus[@"uploadtime"] = value; }
        }
        
        /// <summary>
        /// 克隆实体
        /// </summary>
        /// <returns></returns>
        public Sys_errInfo Clone()
        {
            // The copy gets its store from EntityCustom.Clone in place of the one its constructor
            // made.
            Sys_errInfo entity = new Sys_errInfo();
            entity.entityCus = entityCus.Clone();
            return entity;
        }
        /// <summary>
        /// 用连接字符连接多行数据中的某一列
        /// </summary>
        /// <param name="list">行集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">包裹值的字符类型，如：单行数据 'aaa','bbb'或双引号 "aaa","bbb"或无</param>
        /// <param name="trim">是否trim值，此设置为true时，当字段值中前、后存在空格时，去除空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_errInfo> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null. A null element in the list throws in the loop
            // below.
            if (list == null || list.Count <= 0)
                return null;
            // The stores are collected in list order so ValuesConnectUtil can read fieldName from
            // each record.
            IList<EntityCustom> lstEntity = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
                lstEntity.Add(list[i].EntityCustom);
            return ValuesConnectUtil.ConnectValuesWithChar(lstEntity, fieldName, connectChar, wrapCharType, trim);
        }
        /// <summary>
        /// 用连接字符连接多行数据中的某一列，连接字符为 ','
        /// </summary>
        /// <param name="list">行集合</param>
        /// <param name="fieldName">列名</param>
        /// <param name="wrapCharType">包裹值的字符类型，如：单行数据 'aaa','bbb'或双引号 "aaa","bbb"或无</param>
        /// <param name="trim">是否trim值，此设置为true时，当字段值中前、后存在空格时，去除空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_errInfo> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // This only fixes the separator to ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        /// <summary>
        /// 将DataTable数据转换为Entity 列表，DataTable列名不区分大小写
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_errInfo> TransDataTableToEntityList(DataTable dt)
        {
            // Zero rows give an empty list, never null. A null table throws at dt.Rows.
            IList<Sys_errInfo> list = new List<Sys_errInfo>();
            Sys_errInfo entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each row gets its own entity, so no two list items share a store.
                entity = new Sys_errInfo();
                // Each cell is stored as its raw object, including DBNull.Value, and every column
                // is copied whether or not a property maps to it.
                foreach (DataColumn col in dt.Columns)
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                
                list.Add(entity);
            }
            return list;
        }
    }
}
