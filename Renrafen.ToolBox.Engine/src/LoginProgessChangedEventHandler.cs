namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 登录进度改变事件处理程序
    /// </summary>
    public delegate void LoginProgessChangedEventHandler(object sender, LoginProgessChangedEventArgs e);
}
