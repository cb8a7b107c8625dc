using System;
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
                EntityCustom etCus = new EntityCustom(MainTableName);
                etCus["id"] = shopId;
                return etCus;
            }
            else
            {
                return shop.EntityCustom;
            }
        }
    }
}
