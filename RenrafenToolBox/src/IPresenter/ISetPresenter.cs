/*
 * Settings presenter: Start opens the settings, and OnSave receives the edited SetViewEntity.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.IPresenter
{
    interface ISetPresenter : IPresenterBase
    {
        void Start();

        void OnSave(SetViewEntity setViewEntity);
    }
}
