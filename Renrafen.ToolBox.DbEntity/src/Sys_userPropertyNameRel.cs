/*
 * Maps one row of the sys_userPropertyNameRel table onto typed properties, all of which read and
 * write a single EntityCustom store keyed by column name. Setters put raw values into that store,
 * and getters pull them back out through DataConvert so callers get a string, int or DateTime.
 * TransDataTableToEntityList builds one entity per DataTable row by copying every column into a
 * new store. Clone duplicates an entity through EntityCustom.Clone. ConnectValuesWithChar gathers
 * the stores of a list of entities and passes them to ValuesConnectUtil, which joins one column's
 * values into a single string.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Sys_userPropertyNameRel : BaseEntity
    {
        /// <summary>
        /// Holds every column value of this entity. It is assigned in the constructor and again by
        /// Clone on the new instance, which is why it cannot be readonly.
        /// </summary>
        EntityCustom entityCus;


        public Sys_userPropertyNameRel()
        {
            // Each new entity starts with its own store created for the "sys_userPropertyNameRel"
            // name. TransDataTableToEntityList relies on this to give every row a separate store.
            entityCus = new EntityCustom("sys_userPropertyNameRel");
        }

        /// <summary>
        /// Returns the entity's own store rather than a copy. The static helpers below read rows
        /// through it, and TransDataTableToEntityList writes rows into it with SetValue, so both
        /// work on the same values the properties use.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        /// <summary>
        /// 原表字段名：uploaduser
        /// 原表字段说明：用户登录账号，属于个人信息，不需要统计，不需要打开Action
        /// </summary>
        public string Uploaduser
        {
            // The setter stores the value under the key "uploaduser", and the getter reads the
            // same key. For rows loaded by TransDataTableToEntityList to show up here, that key
            // has to match the DataTable column name, as far as EntityCustom compares keys.
            set { entityCus["uploaduser"] = value; }
            // The value is read back through DataConvert.ToString instead of a cast. Whatever
            // object sits under the key, including a raw cell copied in from a DataTable, goes to
            // the converter.
            get { return DataConvert.ToString(entityCus["uploaduser"]); }
        }
        /// <summary>
        /// 原表字段名：proname1
        /// 原表字段说明：属性名称1，如壁纸变化比较快，取窗口宽度，需要进行统计,需要打开
        /// </summary>
        public string Proname1
        {
            set { entityCus["proname1"] = value; }
            get { return DataConvert.ToString(entityCus["proname1"]); }
        }
        /// <summary>
        /// 原表字段名：proname2
        /// 原表字段说明：属性名称2，如壁纸变化比较快，取窗口宽度，需要进行统计,需要打开
        /// </summary>
        public string Proname2
        {
            set { entityCus["proname2"] = value; }
            get { return DataConvert.ToString(entityCus["proname2"]); }
        }
        /// <summary>
        /// 原表字段名：checkstate
        /// 原表字段说明：是否进入查看模式
        /// </summary>
        public int Checkstate
        {
            // The int is stored boxed. On read it goes through DataConvert.ToInt, so a cell loaded
            // from a DataTable with another numeric type is converted when read, not when loaded.
            set { entityCus["checkstate"] = value; }
            get { return DataConvert.ToInt(entityCus["checkstate"]); }
        }
        /// <summary>
        /// 原表字段名：isupload
        /// 原表字段说明：是否已经上传，由于用户再统计中，不需要统计是否已经上传
        /// </summary>
        public int Isupload
        {
            set { entityCus["isupload"] = value; }
            get { return DataConvert.ToInt(entityCus["isupload"]); }
        }
        /// <summary>
        /// 原表字段名：id
        /// 编号ID
        /// </summary>
        public int Id
        {
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：modifytime
        /// 原表字段说明：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            // The value is converted with DataConvert.ToDateTime on every read, so a cell copied
            // in raw by TransDataTableToEntityList is turned into a DateTime only here.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }
        /// <summary>
        /// 原表字段名：del
        /// 原表字段说明：删除标记
        /// </summary>
        public int Del
        {
            set { entityCus["del"] = value; }
            get { return DataConvert.ToInt(entityCus["del"]); }
        }
        /// <summary>
        /// 原表字段名：uploadtime
        /// </summary>
        public DateTime Uploadtime
        {
            set { entityCus["uploadtime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["uploadtime"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Sys_userPropertyNameRel Clone()
        {
            // The constructor first builds a fresh store, and the next line replaces it with
            // entityCus.Clone(). How independent the copy is from this instance depends on
            // EntityCustom.Clone.
            Sys_userPropertyNameRel userPropertyNameRel = new Sys_userPropertyNameRel();
            userPropertyNameRel.entityCus = this.entityCus.Clone();
            return userPropertyNameRel;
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
        public static string ConnectValuesWithChar(IList<Sys_userPropertyNameRel> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null at once, and ValuesConnectUtil is never called.
            // Callers get null, not an empty string, for no input.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Collects each entity's store in list order, so for three entities the util
                // receives three stores with the first entity first. Everything else passes
                // through unchanged.
                IList<EntityCustom> entityCusList = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    entityCusList.Add(list[i].EntityCustom);
                }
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
        public static string ConnectValuesWithChar(IList<Sys_userPropertyNameRel> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',' and forwards the rest. Null-or-empty input therefore
            // still returns null.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion

        #region 把数据库表转换为Sys_userPropertyNameRel实体类
        /// <summary>
        /// 把数据库表转换为Sys_userPropertyNameRel实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Sys_userPropertyNameRel类，对应数据库表的一行</returns>
        public static IList<Sys_userPropertyNameRel> TransDataTableToEntityList(DataTable dt)
        {
            // The list starts empty and is returned even for a table with no rows, so this never
            // returns null. A null dt throws NullReferenceException at dt.Rows.
            IList<Sys_userPropertyNameRel> userPropertyNameRelList = new List<Sys_userPropertyNameRel>();
            Sys_userPropertyNameRel userPropertyNameRel = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A new entity is created for every row, so list items never share a store even
                // though the variable is declared outside the loop.
                userPropertyNameRel = new Sys_userPropertyNameRel();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column under its own ColumnName, including columns with no
                    // matching property. A property whose column is absent from the table is
                    // simply never set here.
                    userPropertyNameRel.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                userPropertyNameRelList.Add(userPropertyNameRel);
            }
            return userPropertyNameRelList;
        }
        #endregion
    }
}
