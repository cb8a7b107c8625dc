namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 网页加载完成事件处理程序
    /// </summary>
    public delegate void MyDocumentCompleteHandler(WebBrowserInfo wbInfo);
}
