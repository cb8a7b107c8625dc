/*
 * Exceptions for a product category that cannot be found on a platform. The first constructor
 * builds the same message twice, appending a fixed hint to the friendly copy, and keeps the
 * category ID and name.
 */
namespace Renrafen.ToolBox.Engine
{
    public class PrdSortNotFindException : BaseEngineException
    {
        private int prdSortId;
        private string prdSortName = "";
        public PrdSortNotFindException(OpeTypeEnum opeType, int sysId, int prdSortId, string prdSortName)
            : base(opeType,GetMsg(sysId,prdSortId, prdSortName), GetMsg(sysId,prdSortId, prdSortName) + "。请重试，重试失败时，请与客服联系")
        {
            this.prdSortId = prdSortId;
            this.prdSortName = prdSortName;
        }
        private static string GetMsg(int sysId,int prdSortId, string prdSortName)
        {
            return "在平台" + SysInfoGetter.GetSysName(sysId) + "中未找到名称为" + prdSortName + "商品类目";
        }
        public int PrdSortId
        {
            get { return this.prdSortId; }
        }
        public string PrdSortName
        {
            get { return this.prdSortName; }
        }
        /// <summary>
        /// Wraps a raw platform message with the platform name and passes null as the friendly
        /// message. The category ID and name stay at 0 and an empty string.
        /// </summary>
        public PrdSortNotFindException(OpeTypeEnum opeType,int sysId,string message)
            : base(opeType,"平台" + SysInfoGetter.GetSysName(sysId) + "异常:" + message,null)
        {}
    }
}
