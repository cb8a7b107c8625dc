namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 需要将步骤设为完成事件处理程序
    /// </summary>
    public delegate void NeedSetStepFinishEventHandler(BaseStep step);
}
