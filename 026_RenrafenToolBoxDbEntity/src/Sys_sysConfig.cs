using System;
using System.Collections.Generic;
using System.Data;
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

        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        #endregion

        #region Clone
        public Sys_sysConfig Clone()
        {
            Sys_sysConfig newEntity = new Sys_sysConfig();
            newEntity.entityCus = this.entityCus.Clone();

            return newEntity;
        }
        #endregion

        #region 工具方法

        /// <summary>
        /// 将实体链表的指定字段使用连接符号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="connectChar">连接字符</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_sysConfig> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityValuesList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityValuesList.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(entityValuesList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 将实体链表的指定字段使用逗号连接起来
        /// </summary>
        /// <param name="list">实体链表</param>
        /// <param name="fieldName">字段名称</param>
        /// <param name="wrapCharType">字段连接包装字符类型(无包装／双引号／单引号)</param>
        /// <param name="trim">去掉字段前后的空格</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_sysConfig> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysConfig> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysConfig> entityList = new List<Sys_sysConfig>();
            Sys_sysConfig entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_sysConfig();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }

            return entityList;
        }

        #endregion
    }
}
