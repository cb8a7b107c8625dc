namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 登录完成事件处理程序
    /// </summary>
    public delegate void LoginFinishEventHandler(object sender, LoginFinishEventArgs e);
}
