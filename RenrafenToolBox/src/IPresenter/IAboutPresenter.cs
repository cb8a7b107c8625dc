/*
 * Extends IPresenterBase with a single parameterless Start entry point.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IAboutPresenter : IPresenterBase
    {
        void Start();
    }
}
