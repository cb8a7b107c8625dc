namespace CyvoRix.DDSSJ.IView
{
    /// <summary>
    /// 关闭工具时要停止工作的界面
    /// </summary>
    public interface IStop
    {
        void Stop();
    }
}
