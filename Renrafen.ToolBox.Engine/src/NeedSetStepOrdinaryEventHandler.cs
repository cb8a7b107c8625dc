namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 需要将步骤设为普通状态事件处理程序
    /// </summary>
    public delegate void NeedSetStepOrdinaryEventHandler(BaseStep step);
}
