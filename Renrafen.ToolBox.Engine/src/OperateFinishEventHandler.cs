using System;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 操作完成事件处理程序
    /// </summary>
    public delegate void OperateFinishEventHandler(BaseOperate ope, Exception ex);
}
