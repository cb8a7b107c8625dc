/*
 * Gives a typed view over one row of "sys_sysSort". Each property maps to a column key in a single
 * EntityCustom store and is converted on read by DataConvert according to the property's type
 * (int, string, bool or DateTime). The store is created in the constructor and exposed through the
 * EntityCustom override, so callers of that override see the same values the properties set.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysSort
    /// </summary>
    public class Sys_sysSort : BaseEntity
    {
        /// <summary>
        /// Backing store for all columns. It is created once per instance and never replaced.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sysSort()
        {
            // The store is named after the table, so each instance starts empty for that table.
            entityCus = new EntityCustom("sys_sysSort");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        public string Keys
        {
            get { return DataConvert.ToString(entityCus["keys"]); }
            set { entityCus["keys"] = value; }
        }

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        public string Path
        {
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        public int Parentid
        {
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        public string Parentkey
        {
            get { return DataConvert.ToString(entityCus["parentkey"]); }
            set { entityCus["parentkey"] = value; }
        }

        public int Levels
        {
            get { return DataConvert.ToInt(entityCus["levels"]); }
            set { entityCus["levels"] = value; }
        }

        public int Hassellinfo
        {
            get { return DataConvert.ToInt(entityCus["hassellinfo"]); }
            set { entityCus["hassellinfo"] = value; }
        }

        /// <summary>
        /// The key here is "isconfirm", but the next property uses the mixed-case key
        /// "isNewSellPro". A maintainer renaming keys must keep each exactly as written.
        /// </summary>
        public bool Isconfirm
        {
            get { return DataConvert.ToBoolean(entityCus["isconfirm"]); }
            set { entityCus["isconfirm"] = value; }
        }

        public bool IsNewSellPro
        {
            get { return DataConvert.ToBoolean(entityCus["isNewSellPro"]); }
            set { entityCus["isNewSellPro"] = value; }
        }

        /// <summary>
        /// The setter stores the DateTime as given, and the getter converts back through
        /// DataConvert.ToDateTime.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }
        #endregion
    }
}
