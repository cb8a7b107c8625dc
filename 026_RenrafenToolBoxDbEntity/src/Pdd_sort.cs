using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// Pdd_sort
    /// </summary>
    public class Pdd_sort : BaseEntity
    {
        EntityCustom entityCus;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Pdd_sort()
        {
            entityCus = new EntityCustom("pdd_sort");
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

        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        public int Parentid
        {
            get { return DataConvert.ToInt(entityCus["parentid"]); }
            set { entityCus["parentid"] = value; }
        }

        public int Sortkey
        {
            get { return DataConvert.ToInt(entityCus["sortkey"]); }
            set { entityCus["sortkey"] = value; }
        }

        public string Sortname
        {
            get { return DataConvert.ToString(entityCus["sortname"]); }
            set { entityCus["sortname"] = value; }
        }

        public int Level
        {
            get { return DataConvert.ToInt(entityCus["level"]); }
            set { entityCus["level"] = value; }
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

        public int HasClothesFabric
        {
            get { return DataConvert.ToInt(entityCus["hasClothesFabric"]); }
            set { entityCus["hasClothesFabric"] = value; }
        }

        public int Parentkey
        {
            get { return DataConvert.ToInt(entityCus["parentkey"]); }
            set { entityCus["parentkey"] = value; }
        }
        #endregion

        #region Clone
        public Pdd_sort Clone()
        {
            Pdd_sort newEntity = new Pdd_sort();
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
        public static string ConnectValuesWithChar(IList<Pdd_sort> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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
        public static string ConnectValuesWithChar(IList<Pdd_sort> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// 将数据表转换成实体链表
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static IList<Pdd_sort> TransDataTableToEntityList(DataTable dt)
        {
            IList<Pdd_sort> entityList = new List<Pdd_sort>();
            Pdd_sort entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Pdd_sort();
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
