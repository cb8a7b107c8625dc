namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 网页元素事件处理程序
    /// </summary>
    public delegate void MyHtmlElementEventHandler(object sender, MyHtmlElementEventArgs e);
}
