namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 浏览器跳转前事件处理程序
    /// </summary>
    public delegate void MyBeforeNavigateHandler(object sender, csExWB.BeforeNavigate2EventArgs e);
}
