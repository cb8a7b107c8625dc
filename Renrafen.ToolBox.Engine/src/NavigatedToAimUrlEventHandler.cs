namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 跳转到目标网址事件处理程序
    /// </summary>
    public delegate void NavigatedToAimUrlEventHandler(WebBrowserInfo wbInfo, NavigatedToUrlEventArgs e);
}
