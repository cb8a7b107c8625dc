namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 注销完成事件处理程序
    /// </summary>
    public delegate void LogoutFinishEventHandler(object sender, LogoutFinishEventArgs e);
}
