/*
 * Declares the user-related types. UserInfo and Mall are plain property holders, with a Mall
 * nested inside a UserInfo. dd_UserInfo is a table entity for "dd_UserInfo" whose id, name, path,
 * delete flag and user id are stored in an EntityCustom and converted with DataConvert when read.
 * Its static helpers match the other entities: one joins a field's values across a list, and one
 * builds entities from DataTable rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;


namespace jalrero.PDDKeFuManagement.DbEntity
{
    /// <summary>
    /// Uses auto-properties only; nothing here is tied to an EntityCustom or converted on read.
    /// </summary>
    public class UserInfo
    {
        public string ID { get; set; }
        public string UserName { get; set; }
        public Mall Mall { get; set; }
    }

    public class Mall
    {
        public string Logo { get; set; }
        public string Mall_Name { get; set; }
    }


    public class dd_UserInfo : BaseEntity
    {
        public dd_UserInfo()
        {
            // All five properties below read and write this one store.
            entityCus = new EntityCustom("dd_UserInfo");
        }

        private EntityCustom entityCus;
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// 属性：id
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性：UserName
        /// </summary>
        public string UserName
        {
            // Each property uses its key exactly as written, so this one is "UserName" while
            // UserId below uses "userId".
            get { return DataConvert.ToString(entityCus["UserName"]); }
            set { entityCus["UserName"] = value; }
        }

        /// <summary>
        /// 属性：path
        /// </summary>
        public string Path
        {
            get { return DataConvert.ToString(entityCus["path"]); }
            set { entityCus["path"] = value; }
        }

        /// <summary>
        /// 属性：isDelete
        /// </summary>
        public bool IsDelete
        {
            // IsDelete is a stored flag; nothing in this class filters entities by it.
            get { return DataConvert.ToBoolean(entityCus["isDelete"]); }
            set { entityCus["isDelete"] = value; }
        }

        /// <summary>
        /// 属性：UserId
        /// </summary>
        public string UserId
        {
            get { return DataConvert.ToString(entityCus["userId"]); }
            set { entityCus["userId"] = value; }
        }

        public dd_UserInfo Clone()
        {
            dd_UserInfo temp = new dd_UserInfo();
            // Swaps a cloned store into a new entity instead of copying each property.
            temp.entityCus = this.entityCus.Clone();
            return temp;
        }

        #region 静态方法
        public static string ConnectValuesWithChar(IList<dd_UserInfo> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Returns null for a null or empty list; otherwise the entities' stores are gathered
            // and joined by ValuesConnectUtil.
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<dd_UserInfo> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Defaults the separator to a comma.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<dd_UserInfo> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<dd_UserInfo> list = new List<dd_UserInfo>();
            dd_UserInfo obj = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                obj = new dd_UserInfo();
                foreach (System.Data.DataColumn dc in dt.Columns)
                {
                    // Each column is stored under its column name, so it fills a property only
                    // when that name matches the property's key.
                    obj.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(obj);
            }

            return list;
        }
        #endregion
    }
}
