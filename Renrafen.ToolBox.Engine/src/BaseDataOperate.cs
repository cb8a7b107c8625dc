/*
 * Abstract base for upload and gather operations. Derived classes supply the main table name, the
 * key lookup and the save steps. The base adds helpers for gathered data kept in one flat
 * EntityCustom whose field names have the form "table:field": SaveToTableField writes keys in that
 * form, and GetEntityFromCus and FillEntityFromCus read one table's fields back out with the
 * prefix removed.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 数据处理的对象基础类
    /// </summary>
    public abstract class BaseDataOperate
    {
        /// <summary>
        /// 主表名
        /// </summary>
        public abstract string MainTableName { get; }



        /// <summary>
        /// 获取上传图片字符串
        /// </summary>
        public abstract IList<EntityCustom> GetUploadRelEntity(EntityCustom uploadEntity, int optid, string relTableName, int shopId, DataOpeType dataOpeType, string[] fieldNames);


        public abstract void SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, DataOpeType dataOpeType, string failRs, string key, EntityCustom gatherData);

        /// <summary>
        /// 上传新图片
        /// </summary>
        /// <param name="uploadEntity"></param>
        /// <returns></returns>
        public abstract string SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, UploadStep step);


        /// <summary>
        /// 上传前进行预调控
        /// </summary>
        /// <param name="uploadEntity"></param>
        public abstract void CheckUploadEntity(EntityCustom uploadEntity);

        /// <summary>
        /// 根据key，获取对应的数据库记录
        /// 这是通用数据库操作的核心
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        protected abstract EntityCustom GetEntity(int shopId, string key);

        public abstract EntityCustom SaveGatherData(EntityCustom gatherData, int shopId, string key, OperateContent keyContent);

        /// <summary>
        /// 从数据库记录中获取ID信息
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public virtual string GetKeyFromData(EntityCustom data, int shopId)
        {
            // By default no key is derived and null is returned; derived types override this to
            // produce one.
            return null;
        }



        /// <summary>
        /// 从模板数据中，获取出指定表的该表对象
        /// </summary>
        /// <param name="gatherData"></param>
        /// <param name="tableName"></param>
        /// <returns></returns>
        protected EntityCustom GetEntityFromCus(EntityCustom gatherData, string tableName)
        {
            // Null arguments give null, not an empty entity.
            if (gatherData == null || tableName == null)
            {
                return null;
            }
            // Example: tableName " Item " becomes the prefix "item:", so the field "item:title" is
            // copied as "title", while "item_sku:code" is skipped because the colon must directly
            // follow the table name.
            tableName = tableName.ToLower().Trim();
            string specTablePrefix = tableName + ":";
            IList<Field> fields = gatherData.Fields;
            // The entity is returned even when no field matched, in which case it is empty.
            EntityCustom entity = new EntityCustom(tableName);

            Field field=null;
            for (int i = 0; i < fields.Count; i++)
            {
                field = fields[i];
                if (field.FieldName.IndexOf(specTablePrefix) == 0)//以指定的表名称开头
                {
                    entity.SetValue(field.FieldName.Substring(specTablePrefix.Length), field.FieldValue);
                }
            }
            return entity;
        }

        /// <summary>
        /// Uses the same prefix matching as GetEntityFromCus, but writes into an existing entity
        /// and takes the prefix from entity.Name. Nothing happens if either argument is null.
        /// </summary>
        protected void FillEntityFromCus(EntityCustom gatherData, EntityCustom entity)
        {
            if (gatherData == null || entity == null)
            {
                return;
            }
            string tableName = entity.Name.ToLower().Trim();
            string specTablePrefix = tableName + ":";
            IList<Field> fields = gatherData.Fields;
            Field field = null;
            for (int i = 0; i < fields.Count; i++)
            {
                field = fields[i];
                if (field.FieldName.IndexOf(specTablePrefix) == 0)//以指定的表名称开头
                {
                    entity.SetValue(field.FieldName.Substring(specTablePrefix.Length), field.FieldValue);
                }
            }
        }

        /// <summary>
        /// 保存字段到表中
        /// </summary>
        /// <param name="cus"></param>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="gatherRs"></param>
        public static void SaveToTableField(EntityCustom cus, string tableName, string fieldName, object gatherRs)
        {
            // A null gatherRs is allowed; the other three arguments are required.
            if (cus == null || tableName == null || fieldName == null)
            {
                throw new Exception("参数cus、tableName和fieldName不能为空");
            }
            // Values whose ToString is empty or whitespace are stored as null; for example, "  "
            // becomes null.
            if (gatherRs!=null && gatherRs.ToString().Trim().Length <= 0)
            {
                gatherRs = null;//避免使用空字符串
            }
            // Example: ("Item ", " Title", v) stores v under "item:title", which
            // GetEntityFromCus(data, "item") later returns as the field "title".
            cus[tableName.ToLower().Trim() + ":" + fieldName.ToLower().Trim()] = gatherRs;
        }
    }
}
