/*
 * Maps one row of the sys_userSortRel table onto typed properties that all read and write one
 * EntityCustom store keyed by column name. Columns come in sysid, sortid and sortname pairs with
 * suffix 1 and 2, plus id, modifytime, isupload and uploadNum. Getters convert through
 * DataConvert, while setters store values unchanged. TransDataTableToEntityList fills a new entity
 * per DataTable row. Clone copies the store into a new instance, and ConnectValuesWithChar passes
 * the stores of a list to ValuesConnectUtil to join one column's values.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Sys_userSortRel : BaseEntity
    {
        /// <summary>
        /// Holds all column values of the entity. It is set in the constructor and replaced on the
        /// copy inside Clone, which a readonly field would not allow.
        /// </summary>
        EntityCustom entityCus;


        public Sys_userSortRel()
        {
            // Creates a separate store for every instance under the "sys_userSortRel" name, so
            // entities built in a loop never share values.
            entityCus = new EntityCustom("sys_userSortRel");
        }

        /// <summary>
        /// Hands out the entity's own store. TransDataTableToEntityList writes rows through it with
        /// SetValue, and ConnectValuesWithChar reads through it, so both see the same data as the
        /// properties.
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
        /// 编号
        /// </summary>
        public int Id
        {
            set { entityCus["id"] = value; }
            // The value is read via DataConvert.ToInt, so whatever numeric type a loaded cell has
            // is converted on access.
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：sysid1
        /// 原表字段说明：用户第一次操作的电脑的sysid
        /// </summary>
        public int Sysid1
        {
            set { entityCus["sysid1"] = value; }
            // Each of the paired columns has its own key. Sysid1 and Sysid2 are stored and
            // converted independently.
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
        /// 原表字段名：sortname1
        /// 原表字段说明：窗口名称，如：工程预算
        /// </summary>
        public string Sortname1
        {
            set { entityCus["sortname1"] = value; }
            // The string is read through DataConvert.ToString rather than a cast, so a raw cell
            // copied from a DataTable goes to the converter as is.
            get { return DataConvert.ToString(entityCus["sortname1"]); }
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
        /// 原表字段名：sortname2
        /// 原表字段说明：窗口名称，如：工程预算
        /// </summary>
        public string Sortname2
        {
            set { entityCus["sortname2"] = value; }
            // The second window name, read from its own "sortname2" key and never derived from
            // Sortname1.
            get { return DataConvert.ToString(entityCus["sortname2"]); }
        }
        /// <summary>
        /// 原表字段名：modifytime
        /// 原表字段说明：最近修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            // Converted by DataConvert.ToDateTime on every read. This class never fills the time
            // in automatically.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }
        /// <summary>
        /// 原表字段名：isupload
        /// 原表字段说明：是否已经上传
        /// </summary>
        public int Isupload
        {
            set { entityCus["isupload"] = value; }
            get { return DataConvert.ToInt(entityCus["isupload"]); }
        }
        /// <summary>
        /// 原表字段名：uploadNum
        /// 原表字段说明：对应用户那条记录的id
        /// </summary>
        public int UploadNum
        {
            // Unlike the other keys, "uploadNum" has mixed case. It has to match the DataTable
            // column name passed to SetValue, as far as EntityCustom compares keys, for loaded
            // rows to show a value here.
            set { entityCus["uploadNum"] = value; }
            get { return DataConvert.ToInt(entityCus["uploadNum"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Sys_userSortRel Clone()
        {
            // The constructor's fresh store is overwritten by entityCus.Clone(). How fully the
            // copy is detached from the original depends on EntityCustom.Clone.
            Sys_userSortRel userSortRel = new Sys_userSortRel();
            userSortRel.entityCus = this.entityCus.Clone();
            return userSortRel;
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
        public static string ConnectValuesWithChar(IList<Sys_userSortRel> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty lists return null and never reach ValuesConnectUtil, so callers must
            // check for null.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Gathers each entity's store in input order. For a list of three entities the
                // util receives three stores, first entity first.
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
        public static string ConnectValuesWithChar(IList<Sys_userSortRel> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the separator and forwards all other arguments unchanged, so null or
            // empty input still gives null.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion

        #region 把数据库表转换为Sys_userSortRel实体类
        /// <summary>
        /// 把数据库表转换为Sys_userSortRel实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Sys_userSortRel类，对应数据库表的一行</returns>
        public static IList<Sys_userSortRel> TransDataTableToEntityList(DataTable dt)
        {
            // The list is created empty and returned as is when the table has no rows, so this
            // never returns null. A null dt throws NullReferenceException at dt.Rows.
            IList<Sys_userSortRel> userSortRelList = new List<Sys_userSortRel>();
            Sys_userSortRel userSortRel = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                userSortRel = new Sys_userSortRel();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column is copied by its ColumnName with the raw cell value. Extra
                    // columns are stored too, and properties with no column stay unset.
                    userSortRel.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                userSortRelList.Add(userSortRel);
            }
            return userSortRelList;
        }
        #endregion
    }
}
