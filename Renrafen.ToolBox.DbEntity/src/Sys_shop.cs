/*
 * Represents one sys_shop row as typed properties over a single EntityCustom made in the
 * constructor. Each getter converts the stored value with the DataConvert method for its type
 * (ToInt, ToLong, ToString or ToDateTime). Each setter stores the typed value under a fixed key
 * string. That key string is the only link between a property and its column.
 */
using System;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_shop
    /// </summary>
    public class Sys_shop : BaseEntity
    {
        /// <summary>
        /// Created once per instance and returned unchanged by EntityCustom, so edits made through
        /// the properties and through EntityCustom act on the same values.
        /// </summary>
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_shop()
        {
            entityCus = new EntityCustom("sys_shop");
        }

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        #region 属性

        /// <summary>
        /// Id and Sysid are read through DataConvert.ToInt, so what a getter returns for an absent
        /// or null entry depends on that converter, not on this class.
        /// </summary>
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

        public string Username
        {
            get { return DataConvert.ToString(entityCus["username"]); }
            set { entityCus["username"] = value; }
        }

        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// Password, Authcode, Appkey, Appsecret and Awssecret go through DataConvert.ToString on
        /// read and are stored as given on write. This class does nothing else with them.
        /// </summary>
        public string Password
        {
            get { return DataConvert.ToString(entityCus["password"]); }
            set { entityCus["password"] = value; }
        }

        public string Authcode
        {
            get { return DataConvert.ToString(entityCus["authcode"]); }
            set { entityCus["authcode"] = value; }
        }

        public string Appkey
        {
            get { return DataConvert.ToString(entityCus["appkey"]); }
            set { entityCus["appkey"] = value; }
        }

        public string Appsecret
        {
            get { return DataConvert.ToString(entityCus["appsecret"]); }
            set { entityCus["appsecret"] = value; }
        }

        public string Awssecret
        {
            get { return DataConvert.ToString(entityCus["awssecret"]); }
            set { entityCus["awssecret"] = value; }
        }

        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// The only long-typed property here. Its key "userId" is camel-case, unlike most keys in
        /// this class, and it must match the column name used when the row is loaded.
        /// </summary>
        public long UserId
        {
            get { return DataConvert.ToLong(entityCus["userId"]); }
            set { entityCus["userId"] = value; }
        }

        /// <summary>
        /// Istmall and Isdelete are ints rather than bools, so callers compare them with numbers.
        /// </summary>
        public int Istmall
        {
            get { return DataConvert.ToInt(entityCus["istmall"]); }
            set { entityCus["istmall"] = value; }
        }

        public int Isdelete
        {
            get { return DataConvert.ToInt(entityCus["isdelete"]); }
            set { entityCus["isdelete"] = value; }
        }

        public int Credit
        {
            get { return DataConvert.ToInt(entityCus["credit"]); }
            set { entityCus["credit"] = value; }
        }

        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        public DateTime Crtdate
        {
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }

        /// <summary>
        /// From here down, keys use camel-case or underscores (orderDeadLine, orderVerNum,
        /// r2_expires_in) written out exactly. Renaming a property does not change its key.
        /// </summary>
        public DateTime OrderDeadLine
        {
            get { return DataConvert.ToDateTime(entityCus["orderDeadLine"]); }
            set { entityCus["orderDeadLine"] = value; }
        }

        public int OrderVerNum
        {
            get { return DataConvert.ToInt(entityCus["orderVerNum"]); }
            set { entityCus["orderVerNum"] = value; }
        }

        public string OrderVer
        {
            get { return DataConvert.ToString(entityCus["orderVer"]); }
            set { entityCus["orderVer"] = value; }
        }

        public int OrderState
        {
            get { return DataConvert.ToInt(entityCus["orderState"]); }
            set { entityCus["orderState"] = value; }
        }

        public DateTime R2_expires_in
        {
            get { return DataConvert.ToDateTime(entityCus["r2_expires_in"]); }
            set { entityCus["r2_expires_in"] = value; }
        }

        public DateTime W2_expires_in
        {
            get { return DataConvert.ToDateTime(entityCus["w2_expires_in"]); }
            set { entityCus["w2_expires_in"] = value; }
        }
        #endregion
    }
}
