/*
 * Maps one row of the tool_files table onto typed properties that share one EntityCustom store
 * keyed by column name. Setters store values as given. Getters convert through DataConvert into
 * string, int, long or DateTime, so values loaded raw from a DataTable are converted only when
 * read. TransDataTableToEntityList creates one entity per row and copies all columns into its
 * store. Clone copies the store into a new instance, and ConnectValuesWithChar hands the stores of
 * many entities to ValuesConnectUtil to join a single column's values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;

using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    public class Tool_files : BaseEntity
    {
        /// <summary>
        /// Backing store for every column value. It is reassigned on the copy inside Clone after
        /// the constructor has already set it.
        /// </summary>
        EntityCustom entityCus;


        public Tool_files()
        {
            // Each instance gets its own store under the "tool_files" name, which keeps entities
            // created per row from sharing values.
            entityCus = new EntityCustom("tool_files");
        }

        /// <summary>
        /// Exposes the same store the properties use. SetValue calls made through it by
        /// TransDataTableToEntityList are what the getters later read.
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
            // The stored object goes through DataConvert.ToInt on read, so a loaded numeric cell
            // of another type still yields an int.
            get { return DataConvert.ToInt(entityCus["id"]); }
        }
        /// <summary>
        /// 原表字段名：toolcode
        /// 原表字段说明：对应的具体工具的编号
        /// </summary>
        public string Toolcode
        {
            set { entityCus["toolcode"] = value; }
            get { return DataConvert.ToString(entityCus["toolcode"]); }
        }
        /// <summary>
        /// 原表字段名：fileid
        /// 原表字段说明：文件编号，主要用于工具程序下载文件列表显示时的列索引，用来隐藏更新文件到文件列表
        /// </summary>
        public int Fileid
        {
            set { entityCus["fileid"] = value; }
            // An int column read through DataConvert.ToInt. Nothing in this class assigns or
            // checks it.
            get { return DataConvert.ToInt(entityCus["fileid"]); }
        }
        /// <summary>
        /// 原表字段名：name
        /// 原表字段说明：文件名称
        /// </summary>
        public string Name
        {
            set { entityCus["name"] = value; }
            // The property name Name maps to the lower-case key "name". The getter converts with
            // DataConvert.ToString rather than casting the stored object.
            get { return DataConvert.ToString(entityCus["name"]); }
        }
        /// <summary>
        /// 原表字段名：uuidname
        /// 原表字段说明：为了便于下载文件，先对名称进行UUID唯一表示，然后下载，在本地解压等操作再还原名称后进行（防止文件名过长等情况）
        /// </summary>
        public string Uuidname
        {
            set { entityCus["uuidname"] = value; }
            get { return DataConvert.ToString(entityCus["uuidname"]); }
        }
        /// <summary>
        /// 原表字段名：path
        /// 原表字段说明：下载存储的相对路径
        /// </summary>
        public string Path
        {
            set { entityCus["path"] = value; }
            // Path here is only this column's string value, under the key "path". It is not
            // combined with any base directory in this class.
            get { return DataConvert.ToString(entityCus["path"]); }
        }
        /// <summary>
        /// 原表字段名：version
        /// 原表字段说明：描述文件的版本
        /// </summary>
        public string Version
        {
            set { entityCus["version"] = value; }
            get { return DataConvert.ToString(entityCus["version"]); }
        }
        /// <summary>
        /// 原表字段名：md5
        /// 原表字段说明：文件的MD5值，当用户本地文件存在时，选择是否需要重新下载进行替换
        /// </summary>
        public string Md5
        {
            set { entityCus["md5"] = value; }
            // Holds whatever string was stored. No hash is computed or compared in this class.
            get { return DataConvert.ToString(entityCus["md5"]); }
        }
        /// <summary>
        /// 原表字段名：needreg
        /// 原表字段说明：文件是否需要注册，不需要注册可以直接解压替换，需要注册才能调用该文件
        /// </summary>
        public int Needreg
        {
            set { entityCus["needreg"] = value; }
            // An int flag read through DataConvert.ToInt. No values other than those set or loaded
            // are enforced here.
            get { return DataConvert.ToInt(entityCus["needreg"]); }
        }
        /// <summary>
        /// 原表字段名：size
        /// 原表字段说明：文件的大小
        /// </summary>
        public long Size
        {
            set { entityCus["size"] = value; }
            // Uses DataConvert.ToLong rather than ToInt, so a size above int.MaxValue, for example
            // 3000000000, can still be read back.
            get { return DataConvert.ToLong(entityCus["size"]); }
        }
        /// <summary>
        /// 原表字段名：modifytime
        /// 原表字段说明：数据最后的更新时间
        /// </summary>
        public DateTime Modifytime
        {
            set { entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
        }
        /// <summary>
        /// 原表字段名：isdownload
        /// 原表字段说明：该文件是否下载过，由于不在本地存储文件，通过UUID是否还原状态来区分
        /// </summary>
        public int Isdownload
        {
            set { entityCus["isdownload"] = value; }
            // Stored as an int and read through DataConvert.ToInt. The class does not update it
            // when anything is downloaded.
            get { return DataConvert.ToInt(entityCus["isdownload"]); }
        }
        /// <summary>
        /// 原表字段名：issetup
        /// 原表字段说明：文件是否已经加载到当前环境中
        /// </summary>
        public int Issetup
        {
            set { entityCus["issetup"] = value; }
            get { return DataConvert.ToInt(entityCus["issetup"]); }
        }

        /// <summary>
        /// 克隆，深拷贝
        /// </summary>
        public Tool_files Clone()
        {
            // The new instance's own store, made by the constructor, is replaced with
            // entityCus.Clone(). How deep the copy goes depends on EntityCustom.Clone.
            Tool_files tool_file = new Tool_files();
            tool_file.entityCus = this.entityCus.Clone();
            return tool_file;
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
        public static string ConnectValuesWithChar(IList<Tool_files> list, string fieldName,
            char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Null or empty input returns null at once, and ValuesConnectUtil is not called.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Builds the list of stores in the same order as the entities, which is what the
                // util receives.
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
        public static string ConnectValuesWithChar(IList<Tool_files> list, string fieldName,
            WrapCharType wrapCharType, bool trim)
        {
            // Fixes the separator to ','. Null or empty lists still return null through the
            // overload above.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        #endregion

        #region 把数据库表转换为Tool_files实体类
        /// <summary>
        /// 把数据库表转换为Tool_files实体类
        /// </summary>
        /// <param name="dt">数据库查询查询的结果表转换后的实体中列表</param>
        /// <returns>返回对应的实体列表,列表中的每一项就是一个Tool_files类，对应数据库表的一行</returns>
        public static IList<Tool_files> TransDataTableToEntityList(DataTable dt)
        {
            // An empty table yields an empty list, never null. A null dt throws
            // NullReferenceException at dt.Rows.
            IList<Tool_files> toolFileList = new List<Tool_files>();
            Tool_files toolFile = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                toolFile = new Tool_files();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column, with its raw cell value, is stored under its ColumnName.
                    // Properties without a matching column stay unset.
                    toolFile.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                toolFileList.Add(toolFile);
            }
            return toolFileList;
        }
        #endregion
    }
}
