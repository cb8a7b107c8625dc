namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 需要将操作设为完成事件处理程序
    /// </summary>
    public delegate void NeedSetOpeFinishEventHandler(BaseOperate ope);
}
