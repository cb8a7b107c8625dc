namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 拼多多（原淘宝）网店服务接口
    /// </summary>
    internal interface IShopTaobaoService : IShopService
    {
    }
}
