/*
 * Holds one row of the sys_cmd table as a typed object, with every value kept in a single
 * EntityCustom store keyed by lowercase column name. Each property getter reads its key and
 * converts it with DataConvert, and each setter writes the raw value back under the same key, so
 * the store is the object's only state. TransDataTableToEntityList fills that store column by
 * column from a DataTable. Clone copies the store into a new instance. The two
 * ConnectValuesWithChar overloads collect the stores of a list and hand them to ValuesConnectUtil
 * to join one field's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_cmd
    /// </summary> 
    public class Sys_cmd : BaseEntity
    { 
        /// <summary>
        /// Holds every field value of this entity. The constructor creates it and Clone replaces
        /// it, and every property reads and writes through it.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_cmd()
        {
            // Gives the store the name "sys_cmd"; nothing else in this class sets or reads that
            // name.
            entityCus = new EntityCustom("sys_cmd");
        }

        /// <summary>
        /// Exposes the store to BaseEntity callers and to the static helpers below, which use it
        /// directly instead of the typed properties.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

		public int Id
		{
            // Each key string must match the DataTable column name, because
            // TransDataTableToEntityList stores values under dc.ColumnName and the getters look
            // them up by these literal keys.
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
		}
 
		public int Acceptprocessid
		{
            get { return DataConvert.ToInt(entityCus["acceptprocessid"]); }
            set { entityCus["acceptprocessid"] = value; }
		}
 
		public string Acceptprocessname
		{
            get { return DataConvert.ToString(entityCus["acceptprocessname"]); }
            set { entityCus["acceptprocessname"] = value; }
		}
 
		public string Commandtext
		{
            get { return DataConvert.ToString(entityCus["commandtext"]); }
            set { entityCus["commandtext"] = value; }
		}
 
		public int Excstate
		{
            get { return DataConvert.ToInt(entityCus["excstate"]); }
            set { entityCus["excstate"] = value; }
		}
 
		public string Senderprocessname
		{
            get { return DataConvert.ToString(entityCus["senderprocessname"]); }
            set { entityCus["senderprocessname"] = value; }
		}
 
		public int Senderprocessid
		{
            get { return DataConvert.ToInt(entityCus["senderprocessid"]); }
            set { entityCus["senderprocessid"] = value; }
		}
 
		/// <summary>
		/// The setter stores the DateTime as given, but the getter converts whatever is stored. A
		/// value loaded from a DataTable therefore reaches callers only through
		/// DataConvert.ToDateTime.
		/// </summary>
		public DateTime Createtime
		{
            get { return DataConvert.ToDateTime(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
		}
 
		public DateTime Exctime
		{
            get { return DataConvert.ToDateTime(entityCus["exctime"]); }
            set { entityCus["exctime"] = value; }
		}
        #endregion

        #region Clone
        public Sys_cmd Clone()
        {
            Sys_cmd newEntity = new Sys_cmd();
            // Discards the store that the new instance's constructor made and puts in the result
            // of this.entityCus.Clone(), so the copy does not share this instance's field
            // reference.
            newEntity.entityCus = this.entityCus.Clone();

            return newEntity;
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将实体链表的指定字段使用连接符号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_cmd> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list yields null, not an empty string, so callers must handle null
            // before using the result.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            // Collects the underlying stores in list order, because ValuesConnectUtil takes
            // EntityCustom objects, not Sys_cmd.
            IList<EntityCustom> entityValuesList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityValuesList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityValuesList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将实体链表的指定字段使用逗号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_cmd> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',', so this call gives the same result as the five-argument
            // overload with connectChar set to ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_cmd> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_cmd> entityList = new List<Sys_cmd>();
            Sys_cmd entity = null;
            // An empty table gives an empty list rather than null. A null dt throws
            // NullReferenceException when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Creates a new entity for each row so that rows never share one store, even
                // though the variable is declared outside the loop.
                entity = new Sys_cmd();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Hands every column to SetValue by its name, whether or not a property reads
                    // that key.
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
