/*
 * Loads the settings entity from the settings service and shows it in the settings view. Whatever
 * entity the view hands back through OnSave is saved.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Presenter
{
    class SetPresenter : ISetPresenter
    {       
        private ISetView _setView = null;
        private ISetService _setService = null;
        public SetPresenter(ISetView setView,ISetService setService)
        {
            _setView = setView;
            _setView.Presenter = this;
            _setService = setService;
        }

        public void Start()
        {
            SetViewEntity viewEntity = _setService.GetSetViewEntity();
            _setView.ShowUseDialog(viewEntity);
        }

        /// <summary>
        /// No check is made here; the entity goes straight to the service.
        /// </summary>
        public void OnSave(SetViewEntity setViewEntity)
        {
            _setService.SaveSetViewEntity(setViewEntity);
        }
    }
}
