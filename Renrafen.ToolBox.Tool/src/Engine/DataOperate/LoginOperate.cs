/*
 * Handles login content against the sys_shop table. An upload must start from a sys_shop entity,
 * and a shop's entity comes from the tool server's shop data. Related-entity lookup and all result
 * or gather saving are no-ops.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate 
{
    internal class LoginOperate : BaseDataOperate
    {
        public override string MainTableName
        {
            get {
                return "sys_shop";
            }
        }

        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
            // The table name is compared after lowercasing, so "Sys_Shop" passes; a null entity or
            // any other table throws.
            if (uploadEntity == null || uploadEntity.Name.ToLower() != MainTableName)
            {
                throw new Exception("第一个参数必须是网店数据");
            }
        }

        protected override EntityCustom GetEntity(int shopId, string key)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                // For a shop that is not stored, a new sys_shop entity holding only the id is
                // built. For example, shop 7 gives an entity with id = 7, so callers still get an
                // entity.
                EntityCustom etCus = new EntityCustom(MainTableName);
                etCus["id"] = shopId;
                return etCus;
            }
            else
            {
                return shop.EntityCustom;
            }
        }

        public override IList<EntityCustom> GetUploadRelEntity(EntityCustom uploadEntity, int optid, string relTableName, int shopId, DataOpeType dataOpeType, string[] fieldNames)
        {
            return new List<EntityCustom>();
        }

        /// <summary>
        /// 不保存上传结果
        /// </summary>
        public override string SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, UploadStep step)
        {
            return null;
        }

        public override void SaveUploadRs(EntityCustom uploadEntity, int optId, int shopId, string shopName, DataOpeType dataOpeType, string failRs, string key, EntityCustom gatherData)
        {
        }

        public override EntityCustom SaveGatherData(EntityCustom gatherData, int shopId, string key, OperateContent keyContent)
        {
            return null;
        }
    }
}
