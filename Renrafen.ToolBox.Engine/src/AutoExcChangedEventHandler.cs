namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 改变自动执行状态事件处理程序
    /// </summary>
    public delegate void AutoExcChangedEventHandler(BaseEngine engine, bool lastAutoExc, bool currentAutoExc);
}
