/*
 * Maps one row of the tool_productsInfo table onto typed properties that all read and write a
 * single EntityCustom store keyed by column name. Most getters convert through DataConvert into
 * int, string, bool or DateTime. The byte array is the exception: it is cast directly.
 * TransDataTableToEntityList builds one entity per DataTable row by copying every column into its
 * store. Clone copies the store. Three ConnectValuesWithChar overloads narrow down to one that
 * passes the stores of a list to ValuesConnectUtil to join one column's values.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Tool_productsInfo : BaseEntity
    {
        /// <summary>
        /// Holds every column value. Clone replaces it on the new instance after the constructor
        /// has set it, so it is not readonly.
        /// </summary>
        EntityCustom entityCus;


        public Tool_productsInfo()
        {
            // Every instance gets its own store for the "tool_productsInfo" name, so entities
            // built per row never share values.
            entityCus = new EntityCustom("tool_productsInfo");
        }

        /// <summary>
        /// Exposes the same store the properties use. SetValue calls through it by
        /// TransDataTableToEntityList fill the values the getters read.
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
        /// 原表字段说明：编号
        /// </summary>
        public int Id
        {
            set { entityCus["id"] = value; }
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：types
        /// 原表字段说明：类别，应用的小类别，用系统字典进行查询
        /// </summary>
        public int Types
        {
            set { entityCus["types"] = value; }
            // Holds only an int, read through DataConvert.ToInt. This class does no lookup of what
            // the number means.
            get { return DataConvert.ToInt(entityCus["types"]); }
        }
        /// <summary>
        /// 原表字段名：indexUrl
        /// 原表字段说明：产品的主页链接
        /// </summary>
        public string IndexUrl
        {
            set { entityCus["indexUrl"] = value; }
            // The key "indexUrl" has mixed case, unlike most keys here. It has to match the
            // DataTable column name, as far as EntityCustom compares keys, for loaded rows to show
            // a value.
            get { return DataConvert.ToString(entityCus["indexUrl"]); }
        }
        /// <summary>
        /// 原表字段名：name
        /// 原表字段说明：产品的名称
        /// </summary>
        public string Name
        {
            set { entityCus["name"] = value; }
            get { return DataConvert.ToString(entityCus["name"]); }
        }
        /// <summary>
        /// 原表字段名：code
        /// 原表字段说明：为每一个工具产品取的代号（唯一）
        /// </summary>
        public string Code
        {
            set { entityCus["code"] = value; }
            // Stored as given. Nothing in this class enforces uniqueness across entities.
            get { return DataConvert.ToString(entityCus["code"]); }
        }
        /// <summary>
        /// 原表字段名：pic
        /// 原表字段说明：概要图片（默认）
        /// </summary>
        public byte[] Pic
        {
            set { entityCus["pic"] = value; }
            // This is the only getter that casts instead of calling DataConvert. A stored null
            // comes back as null, but any stored object that is not a byte array makes the cast
            // throw InvalidCastException.
            get { return (byte[])entityCus["pic"]; }
        }
        /// <summary>
        /// 原表字段名：summary
        /// 原表字段说明：概要描述
        /// </summary>
        public string Summary
        {
            set { entityCus["summary"] = value; }
            get { return DataConvert.ToString(entityCus["summary"]); }
        }
        /// <summary>
        /// 原表字段名：description
        /// 原表字段说明：详细描述
        /// </summary>
        public string Description
        {
            set { entityCus["description"] = value; }
            get { return DataConvert.ToString(entityCus["description"]); }
        }
        /// <summary>
        /// 原表字段名：isrecommend
        /// 原表字段说明：是否推荐
        /// </summary>
        public bool Isrecommend
        {
            set { entityCus["isrecommend"] = value; }
            // The setter stores a bool, while a loaded row may hold another cell type. Both pass
            // through DataConvert.ToBoolean on read.
            get { return DataConvert.ToBoolean(entityCus["isrecommend"]); }
        }
        /// <summary>
        /// 原表字段名：ispub
        /// 原表字段说明：是否发布
        /// </summary>
        public bool Ispub
        {
            set { entityCus["ispub"] = value; }
            get { return DataConvert.ToBoolean(entityCus["ispub"]); }
        }
        /// <summary>
        /// 原表字段名：newver
        /// 原表字段说明：最新版本
        /// </summary>
        public string Newver
        {
            set { entityCus["newver"] = value; }
            // A plain string. This class does not parse or compare versions.
            get { return DataConvert.ToString(entityCus["newver"]); }
        }
        /// <summary>
        /// 原表字段名：pubtime
        /// 原表字段说明：发布（首次）时间
        /// </summary>
        public DateTime Pubtime
        {
            set { entityCus["pubtime"] = value; }
            // Converted by DataConvert.ToDateTime on every read. Neither Pubtime nor Modifytime is
            // set automatically.
            get { return DataConvert.ToDateTime(entityCus["pubtime"]); }
        }
        /// <summary>
        /// 原表字段名：modifytime
        /// 原表字段说明：修改时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }
        /// <summary>
        /// 原表字段名：usecount
        /// 原表字段说明：被使用总次数
        /// </summary>
        public int Usecount
        {
            set { entityCus["usecount"] = value; }
            // An int read through DataConvert.ToInt. This class never increments it.
            get { return DataConvert.ToInt(entityCus["usecount"]); }
        }
        /// <summary>
        /// 原表字段名：company
        /// 原表字段说明：产品发布单位
        /// </summary>
        public string Company
        {
            set { entityCus["company"] = value; }
            get { return DataConvert.ToString(entityCus["company"]); }
        }
        /// <summary>
        /// 原表字段名：chargemode
        /// 原表字段说明：收费模式：技术服务费，收费使用，...（需构建字典项进行维护查询）
        /// </summary>
        public string Chargemode
        {
            set { entityCus["chargemode"] = value; }
            get { return DataConvert.ToString(entityCus["chargemode"]); }
        }
        /// <summary>
        /// 原表字段名：del
        /// 原表字段说明：删除标记
        /// </summary>
        public int Del
        {
            set { entityCus["del"] = value; }
            // An int flag read through DataConvert.ToInt. Entities are not filtered on it in this
            // class.
            get { return DataConvert.ToInt(entityCus["del"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Tool_productsInfo Clone()
        {
            // The constructor's fresh store is replaced with entityCus.Clone(). Whether the Pic
            // byte array is shared with the original depends on EntityCustom.Clone.
            Tool_productsInfo tool_productsInf = new Tool_productsInfo();
            tool_productsInf.entityCus = this.entityCus.Clone();
            return tool_productsInf;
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
        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null without calling ValuesConnectUtil, so all three
            // overloads return null in that case.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Collects the entities' stores in list order, so the first entity's value comes
                // first in what the util joins.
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
        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ',' and forwards the wrap type and trim flag unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 以逗号拼接特定字段的值（不包围，去掉两边空格）
        /// </summary>
        /// <param name="list">实体类列表</param>
        /// <param name="fieldName">特定字段名，相当于表的列名</param>
        /// <returns>返回拼接的字符串</returns>
        public static string ConnectValuesWithChar(IList<Tool_productsInfo> list, string fieldName)
        {
            // The shortest form: ',' separator, WrapCharType.None and trim set to true. For
            // example, ConnectValuesWithChar(list, "code") ends in the five-argument overload with
            // exactly those values.
            return ConnectValuesWithChar(list, fieldName, ',', WrapCharType.None, true);
        }
        #endregion

        #region 把数据库表转换为Tool_productsInfo实体类
        /// <summary>
        /// 把数据库表转换为Tool_productsInfo实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Tool_productsInfo类，对应数据库表的一行</returns>
        public static IList<Tool_productsInfo> TransDataTableToEntityList(DataTable dt)
        {
            // Starts empty and is returned as is for a table with no rows, never null. A null dt
            // throws NullReferenceException at dt.Rows.
            IList<Tool_productsInfo> tool_productsInfList = new List<Tool_productsInfo>();
            Tool_productsInfo tool_productsInf = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tool_productsInf = new Tool_productsInfo();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each column's raw cell is stored under its ColumnName. A "pic" cell that is
                    // not a byte array will only fail later, when the Pic getter casts it.
                    tool_productsInf.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                tool_productsInfList.Add(tool_productsInf);
            }
            return tool_productsInfList;
        }
        #endregion
    }
}
