namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 打开新窗口事件处理程序
    /// </summary>
    public delegate void MyNewWindowHandler(object sender, csExWB.NewWindow3EventArgs e);
}
