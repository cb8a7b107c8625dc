/*
 * Presenter whose Start returns an int result rather than void.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IExitAppPresenter : IPresenterBase
    {
        int Start();
    }
}
