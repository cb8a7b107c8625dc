namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 浏览器跳转完成事件处理程序
    /// </summary>
    public delegate void MyNavigateCompleteHandler(WebBrowserInfo wbInfo);
}
