/*
 * Upgrade presenter whose Start reports its outcome as a bool.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IUpgradeToolBoxPresenter : IPresenterBase
    {
        bool Start();
    }
}
