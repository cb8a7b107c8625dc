/*
 * Plain property bag for a service's code, title and charge text, its payment flag and its
 * child-service flag.
 */
namespace Renrafen.ToolBox.Tool
{
    public class PayInfo
    {
        public string ServiceCode { get; set; }
        public bool NeedPay { get; set; }
        public bool HasChildService { get; set; }
        public string ChargeInfo { get; set; }
        public string Title { get; set; }
    }
}
