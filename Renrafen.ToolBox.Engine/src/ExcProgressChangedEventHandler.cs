namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 执行进度改变事件处理程序
    /// </summary>
    public delegate void ExcProgressChangedEventHandler(BaseEngine engine, ExcProgressChangedEventArgs e);
}
