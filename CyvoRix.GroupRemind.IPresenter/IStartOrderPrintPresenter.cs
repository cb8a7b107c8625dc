/*
 * Presenter contract exposing only Start; registered as a single instance.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.IPresenter
{
    public interface IStartOrderPrintPresenter : IPresenterBase
    {
        void Start();
    }
}
