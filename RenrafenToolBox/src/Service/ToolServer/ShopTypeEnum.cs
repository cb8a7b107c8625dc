namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// 网店所属平台
    /// </summary>
    enum ShopTypeEnum
    {
        Taobao = 1
    }
}
