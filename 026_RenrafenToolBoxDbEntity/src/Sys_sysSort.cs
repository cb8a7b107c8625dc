using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Sys_sysSort
    /// </summary>
    public class Sys_sysSort : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Sys_sysSort()
        {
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

        #region Clone
        public Sys_sysSort Clone()
        {
            Sys_sysSort newEntity = new Sys_sysSort();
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
        public static string ConnectValuesWithChar(IList<Sys_sysSort> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        public static string ConnectValuesWithChar(IList<Sys_sysSort> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Sys_sysSort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysSort> entityList = new List<Sys_sysSort>();
            Sys_sysSort entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_sysSort();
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
