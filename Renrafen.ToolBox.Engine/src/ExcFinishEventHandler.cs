namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 执行完成事件处理程序
    /// </summary>
    public delegate void ExcFinishEventHandler(BaseEngine engine, ExcFinishEventArgs e);
}
