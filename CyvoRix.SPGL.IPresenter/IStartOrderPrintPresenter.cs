/*
 * Declares a presenter whose only member beyond IPresenterBase is Start.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.IPresenter
{
    public interface IStartOrderPrintPresenter : IPresenterBase
    {
        void Start();
    }
}
