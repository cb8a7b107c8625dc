namespace CyvoRix.GroupRemind.IView
{
    /// <summary>
    /// 关闭工具时需要停止工作的界面
    /// </summary>
    public interface IStop
    {
        void Stop();
    }
}
