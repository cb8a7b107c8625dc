/*
 * Data operation for the product table "sp_item", plugged into the overridable upload and gather
 * steps of BaseDataOperate. The upload entity is checked by name before related data is returned.
 * Saving an upload result reads the failure reason and key from the step's temporary data and
 * hands them to the eight-argument SaveUploadRs overload.
 */
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    public class ProductOperate : BaseDataOperate
    {
        #region 属性
        public override string MainTableName
        {
            get
            {
                return "sp_item";
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 由上传的数据实体获取数据
        /// </summary>
        public override string GetKeyFromData(EntityCustom uploadEntity, int shopId)
        {
            return string.Empty;
        }

        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
            // The name match ignores case, so "SP_ITEM" passes. A null entity throws this same
            // exception rather than a null reference, because the null check short-circuits.
            if (uploadEntity == null || uploadEntity.Name.ToLower() != "sp_item")
                throw new Exception("第一个参数必须是商品数据");
        }

        /// <summary>
        /// 获取上传的关联数据
        /// </summary>
        public override IList<Renrafen.CommonUtil.EntityCustom> GetUploadRelEntity(EntityCustom uploadEntity, int optId, string relTableName, int shopId, DataOpeType dataOpeType, string[] fieldNames)
        {
            // Validation runs first, so a non-product entity throws before any list is built.
            CheckUploadEntity(uploadEntity);
            IList<EntityCustom> retList = new List<EntityCustom>();
            return retList;
        }

        /// <summary>
        /// 保存上传后返回的数据以及源数据
        /// </summary>
        public override string SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, UploadStep step)
        {
            // Both values come from step.TmpData, which is also passed on as the gather data. The
            // overload therefore sees the failure reason and key alongside the full record they
            // came from, and the same key is returned to the caller.
            string failRs = step.TmpData.GetStringNull("sp_scsbyy");
            string key = step.TmpData.GetStringNull("sp_gjz");
            SaveUploadRs(uploadEntity, optId, shopId, shopName, step.DataOpeType, failRs, key, step.TmpData);
            return key;
        }

        /// <summary>
        /// 保存上传后返回的数据以及源数据
        /// </summary>
        public override void SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, DataOpeType dataOpeType, string failRs,string key,EntityCustom gatherData)
        {
        }
        #endregion

        #region 采集
        #region 生成采集数据(non-cmp)

        public override EntityCustom SaveGatherData(EntityCustom gatherData, int shopId, string key, OperateContent keyContent)
        {
            return null;
        }
        protected override EntityCustom GetEntity(int shopId, string key)
        {
            return null;
        }
        #endregion

        #endregion
    }
}
