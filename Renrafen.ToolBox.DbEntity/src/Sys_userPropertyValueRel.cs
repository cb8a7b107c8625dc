/*
 * Maps one row of the sys_userPropertyValueRel table onto typed properties backed by a single
 * EntityCustom store keyed by column name. Most columns come in pairs with suffix 1 and 2 (sysid,
 * sortid, propertyid, propertyvalueid, propertyvalue), and each pair is read and written
 * independently through its own key. Getters convert the stored object through DataConvert, and
 * setters store the value as given. TransDataTableToEntityList creates one entity per DataTable
 * row and copies all columns into it. Clone copies the store, and ConnectValuesWithChar hands the
 * stores of many entities to ValuesConnectUtil to join one column's values.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Sys_userPropertyValueRel : BaseEntity
    {
        /// <summary>
        /// Backing store for all columns. Clone reassigns it on the copy after the constructor has
        /// already created one, so it is not readonly.
        /// </summary>
        EntityCustom entityCus;


        public Sys_userPropertyValueRel()
        {
            // Every instance gets its own store tied to the "sys_userPropertyValueRel" name. This
            // keeps rows loaded in a loop, and clones, from sharing values.
            entityCus = new EntityCustom("sys_userPropertyValueRel");
        }

        /// <summary>
        /// Exposes the same store the properties use. Values set through SetValue on it, as
        /// TransDataTableToEntityList does, are visible through the typed properties, and the
        /// reverse also holds.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        /// <summary>
        /// 原表字段名：id
        /// 编号，用来生成一条数据的唯一索引
        /// </summary>
        public int Id
        {
            // Stored under "id". The getter converts through DataConvert.ToInt, so a numeric cell
            // of another type loaded from a DataTable still reads as int.
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：sysid1
        /// 原表字段说明：用户第一次操作的电脑的sysid
        /// </summary>
        public int Sysid1
        {
            // The "1" and "2" columns use separate keys. Setting Sysid1 leaves Sysid2 untouched,
            // and each getter converts its own stored value.
            set { entityCus["sysid1"] = value; }
            get { return DataConvert.ToInt(entityCus["sysid1"]); }
        }
        /// <summary>
        /// 原表字段名：sortid1
        /// 原表字段说明：用户第一次使用的软件窗口的窗口序列号
        /// </summary>
        public int Sortid1
        {
            set { entityCus["sortid1"] = value; }
            get { return DataConvert.ToInt(entityCus["sortid1"]); }
        }
        /// <summary>
        /// 原表字段名：propertyid1
        /// 原表字段说明：sys_userPropertyNameRel表的ID
        /// </summary>
        public int Propertyid1
        {
            set { entityCus["propertyid1"] = value; }
            // Only the int is kept here. Nothing in this class looks up the related row, so the
            // number is never checked against the table it refers to.
            get { return DataConvert.ToInt(entityCus["propertyid1"]); }
        }
        /// <summary>
        /// 原表字段名：propertyvalueid1
        /// 原表字段说明：sys_userPropertyValueRel表的ID
        /// </summary>
        public int Propertyvalueid1
        {
            set { entityCus["propertyvalueid1"] = value; }
            get { return DataConvert.ToInt(entityCus["propertyvalueid1"]); }
        }
        /// <summary>
        /// 原表字段名：propertyvalue1
        /// 原表字段说明：第一个值
        /// </summary>
        public string Propertyvalue1
        {
            set { entityCus["propertyvalue1"] = value; }
            // The string is read through DataConvert.ToString, not cast, so a raw DataTable cell
            // copied in by TransDataTableToEntityList is handed to the converter as is.
            get { return DataConvert.ToString(entityCus["propertyvalue1"]); }
        }
        /// <summary>
        /// 原表字段名：sysid2
        /// 原表字段说明：用户第一次操作的电脑的sysid
        /// </summary>
        public int Sysid2
        {
            set { entityCus["sysid2"] = value; }
            get { return DataConvert.ToInt(entityCus["sysid2"]); }
        }
        /// <summary>
        /// 原表字段名：sortid2
        /// 原表字段说明：用户第一次使用的软件窗口的窗口序列号
        /// </summary>
        public int Sortid2
        {
            set { entityCus["sortid2"] = value; }
            get { return DataConvert.ToInt(entityCus["sortid2"]); }
        }
        /// <summary>
        /// 原表字段名：propertyid2
        /// 原表字段说明：sys_userPropertyNameRel表的ID
        /// </summary>
        public int Propertyid2
        {
            set { entityCus["propertyid2"] = value; }
            get { return DataConvert.ToInt(entityCus["propertyid2"]); }
        }
        /// <summary>
        /// 原表字段名：propertyvalueid2
        /// 原表字段说明：sys_userPropertyValueRel表的ID
        /// </summary>
        public int Propertyvalueid2
        {
            set { entityCus["propertyvalueid2"] = value; }
            get { return DataConvert.ToInt(entityCus["propertyvalueid2"]); }
        }
        /// <summary>
        /// 原表字段名：propertyvalue2
        /// 原表字段说明：第二个值
        /// </summary>
        public string Propertyvalue2
        {
            set { entityCus["propertyvalue2"] = value; }
            // This is the second value of the pair, read from its own key "propertyvalue2".
            // Changing Propertyvalue1 does not affect it.
            get { return DataConvert.ToString(entityCus["propertyvalue2"]); }
        }
        /// <summary>
        /// 原表字段名：isupload
        /// 原表字段说明：该数据实体是否已经被上传到网站服务器
        /// </summary>
        public int Isupload
        {
            set { entityCus["isupload"] = value; }
            // An int flag, stored boxed and read through DataConvert.ToInt. Nothing in this class
            // sets it automatically.
            get { return DataConvert.ToInt(entityCus["isupload"]); }
        }
        /// <summary>
        /// 原表字段名：modifytime
        /// 原表字段说明：数据的修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            // Converted by DataConvert.ToDateTime on each read. No value is filled in when the
            // entity is created or changed.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Sys_userPropertyValueRel Clone()
        {
            // The constructor makes a fresh store, which is then replaced by entityCus.Clone().
            // Any independence between original and copy comes from EntityCustom.Clone.
            Sys_userPropertyValueRel userPropertyValueRel = new Sys_userPropertyValueRel();
            userPropertyValueRel.entityCus = this.entityCus.Clone();
            return userPropertyValueRel;
        }

        #region 把实体类的元素中特定字段拼接为一个字符串
        /// <summary>
        /// 把实体类的元素中特定字段拼接为一个字符串
        /// list==null OR list.Count&lt;=0   返回null
        /// list.Count&gt;0  根据connectChar把每个实体类的元素中特定字段拼接为一个字符串
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="fieldName">特定字段名，相当于表的列名</param>
        /// <param name="connectChar">分割列的字符</param>
        /// <param name="wrapCharType">字符串值的包围形式</param>
        /// <param name="trim">是否去掉每个列的两边空格</param>
        /// <returns>返回拼接的字符串</returns>
        public static string ConnectValuesWithChar(IList<Sys_userPropertyValueRel> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null without calling ValuesConnectUtil, so callers must
            // test for null, not an empty string.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Builds a parallel list of the entities' stores, in the same order as the input.
                // For a list of two entities, the util gets the first entity's store at index 0.
                IList<EntityCustom> entityCusList = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    entityCusList.Add(list[i].EntityCustom);
                }
                // The column lookup, separator, wrapping and trimming are all done inside
                // ValuesConnectUtil. This method only adapts the typed list.
                return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
            }
        }

        /// <summary>
        /// 默认以逗号为分割列的字符拼接字符串
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="fieldName">特定字段名，相当于表的列名</param>
        /// <param name="wrapCharType">字符串值的包围形式</param>
        /// <param name="trim">是否去掉每个列的两边空格</param>
        /// <returns>返回拼接的字符串</returns>
        public static string ConnectValuesWithChar(IList<Sys_userPropertyValueRel> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',' and otherwise behaves exactly like the overload above,
            // including returning null for null or empty lists.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion

        #region 把数据库表转换为Sys_userPropertyValueRel实体类
        /// <summary>
        /// 把数据库表转换为Sys_userPropertyValueRel实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Sys_userPropertyValueRel类，对应数据库表的一行</returns>
        public static IList<Sys_userPropertyValueRel> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table gives an empty list, never null. A null dt fails with
            // NullReferenceException when dt.Rows is read.
            IList<Sys_userPropertyValueRel> userPropertyValueRelList = new List<Sys_userPropertyValueRel>();
            Sys_userPropertyValueRel userPropertyValueRel = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A fresh entity is made for each row, so no two list items share a store.
                userPropertyValueRel = new Sys_userPropertyValueRel();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column is copied by ColumnName with its raw cell value. Columns the
                    // class has no property for are stored too, and properties with no matching
                    // column stay unset.
                    userPropertyValueRel.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                userPropertyValueRelList.Add(userPropertyValueRel);
            }
            return userPropertyValueRelList;
        }
        #endregion
    }
}
