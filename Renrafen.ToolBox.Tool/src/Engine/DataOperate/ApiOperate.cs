/*
 * Supplies a data-operate for API content whose table name is sys_shop but which keeps no data.
 * The entity check accepts any input, lookups return an empty entity or an empty list, and every
 * save method does nothing or returns null.
 */
using System.Collections.Generic;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.DataOperate 
{
    public class ApiOperate: BaseDataOperate
    {
        public override string MainTableName
        {
            get {
                return "sys_shop";
            }
        }

        public override void CheckUploadEntity(EntityCustom uploadEntity)
        {
        }

        protected override EntityCustom GetEntity(int shopId, string key)
        {
            // Any shop id and key yield a new, empty entity; nothing is loaded.
            return new EntityCustom();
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
