/*
 * Represents a sys_sysConfig row with typed accessors over one EntityCustom. Id and Del are ints;
 * Configvalue, Sectiongroup, Sectionname and Configkey are strings; Modifytime is a DateTime.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysConfig
    /// </summary>
    public class Sys_sysConfig : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sysConfig()
        {
            entityCus = new EntityCustom("sys_sysConfig");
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

        /// <summary>
        /// Configvalue comes back as a string through DataConvert.ToString, so callers that need a
        /// number or date must convert it themselves.
        /// </summary>
        public string Configvalue
        {
            get { return DataConvert.ToString(entityCus["configvalue"]); }
            set { entityCus["configvalue"] = value; }
        }

        public string Sectiongroup
        {
            get { return DataConvert.ToString(entityCus["sectiongroup"]); }
            set { entityCus["sectiongroup"] = value; }
        }

        public string Sectionname
        {
            get { return DataConvert.ToString(entityCus["sectionname"]); }
            set { entityCus["sectionname"] = value; }
        }

        public string Configkey
        {
            get { return DataConvert.ToString(entityCus["configkey"]); }
            set { entityCus["configkey"] = value; }
        }

        /// <summary>
        /// Del is an int rather than a bool and is read through DataConvert.ToInt, like Id.
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// The key "modifytime" is all lowercase here, unlike "modifyTime" in the size mapping
        /// template entity.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion
    }
}
