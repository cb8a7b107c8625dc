/*
 * Declares a presenter whose only operation is Start.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.IPresenter
{
    public interface IStartOrderPrintPresenter : IPresenterBase
    {
        void Start();
    }
}
