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
            return new EntityCustom();
        }
    }
}
