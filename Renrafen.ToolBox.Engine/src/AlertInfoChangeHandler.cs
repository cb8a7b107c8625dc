namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// AlertInfo事件处理程序
    /// </summary>
    public delegate void AlertInfoChangeHandler(object sender, AlertInfoEventArgs e);
}
