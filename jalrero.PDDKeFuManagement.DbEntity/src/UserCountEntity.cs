/*
 * Maps rows of the "userCount" table to entities whose user id and count sit in an EntityCustom
 * under column-name keys. Reads go through DataConvert, so a property is typed only when it is
 * read. The static methods either join one field's values across a list, or turn each DataTable
 * row into an entity by copying all its columns.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.PDDKeFuManagement.DbEntity
{
    /// <summary>
    /// userCount:Entity
    /// </summary>
	[Serializable]
	public class UserCountEntity : BaseEntity
	{
	    public UserCountEntity()
		{
            // Creates the store that backs Id, UserId and Count; each property uses it as a
            // key-value map.
            entityCus = new EntityCustom("userCount");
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
        /// 属性：userId
        /// </summary>
        public string UserId
        {
            get { return DataConvert.ToString(entityCus["userId"]); }
            set { entityCus["userId"] = value; }
        }

        /// <summary>
        /// 属性：count
        /// </summary>
        public int Count
        {
            // Count is stored as whatever was set or loaded and becomes an int only when read
            // here.
            get { return DataConvert.ToInt(entityCus["count"]); }
            set { entityCus["count"] = value; }
        }
        
        public UserCountEntity Clone()
        {
            UserCountEntity temp = new UserCountEntity();
            // The copy receives its own cloned store, so later changes to it go through that store
            // instead of this entity's.
            temp.entityCus = this.entityCus.Clone();
            return temp;
        }
        
        #region 静态方法
        public static string ConnectValuesWithChar(IList<UserCountEntity> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list short-circuits to null before ValuesConnectUtil is called.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            
            IList <EntityCustom> cusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                cusList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(cusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<UserCountEntity> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // This overload fixes the separator to a comma; other arguments pass through
            // unchanged.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<UserCountEntity> TransDataTableToEntityList(DataTable dt)
        {
            IList<UserCountEntity> list = new List<UserCountEntity>();
            UserCountEntity obj = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                obj = new UserCountEntity();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Rows become entities in table order, and all columns are set by name through
                    // SetValue.
                    obj.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(obj);
            }
            
            return list;
        }
        #endregion
	}
}
