namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 测试窗体所用的平台编号
    /// </summary>
    enum Sys
    {
        Taobao = 1
    }
}
