/*
 * Public presenter whose Start receives a string argument array for program startup.
 */
using System.Windows.Forms;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// 系统主程序表示接口
    /// </summary>
    public interface IProgramPresenter: IPresenterBase
    {
        void Start(string[] args);
    }
}
