/*
 * Wraps one row of the pic_directory table, exposing only three columns, Id, Del and Sszgusername,
 * as typed properties that read and write one shared EntityCustom through DataConvert.
 */
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Pic_directory
    /// </summary>
    public class Pic_directory : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pic_directory()
        {
            entityCus = new EntityCustom("pic_directory");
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

        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// Stored under the all-lowercase key sszgusername; getter and setter must keep the same
        /// key or writes would be lost on read.
        /// </summary>
        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }
        #endregion
    }
}
