/*
 * Gives a typed view over one row of "tool_SysInfo", with each property reading and writing one
 * key of a single EntityCustom store created in the constructor.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Tool_SysInfo
    /// </summary>
    public class Tool_SysInfo : BaseEntity
    {
        /// <summary>
        /// Shared store returned by the EntityCustom override, so property writes are visible
        /// there.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Tool_SysInfo()
        {
            entityCus = new EntityCustom("tool_SysInfo");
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

        public string Toolcode
        {
            get { return DataConvert.ToString(entityCus["toolcode"]); }
            set { entityCus["toolcode"] = value; }
        }

        public string Toolname
        {
            get { return DataConvert.ToString(entityCus["toolname"]); }
            set { entityCus["toolname"] = value; }
        }

        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        public DateTime Modifytime
        {
            // Read back through DataConvert.ToDateTime, so any stored object is converted on each
            // get.
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion
    }
}
