/*
 * Works out what to do on exit. If the user chose not to be asked again, the saved choice is
 * returned at once. Otherwise a dialog asks, and its answer is saved through the settings service.
 */
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class ExitAppPresenter : IExitAppPresenter
    {
        private IExitAppView _view = null;
        private ISetService _setService = null;

        public ExitAppPresenter(IExitAppView view, ISetService setService)
        {
            _view = view;
            _setService = setService;
        }

        public int Start()
        {
            int selectOpe = _setService.SelectOpeWhenExit;
            bool noRemindNextTime = _setService.NoRemindNextTimeWhenExit;
            if (noRemindNextTime)
            {
                return selectOpe;
            }

            ExitAppViewEntity viewEntity = new ExitAppViewEntity();
            // The dialog opens with no-remind off and the previously saved choice preselected.
            viewEntity.NoRemindNextTime = false;
            viewEntity.SelectOpe = selectOpe; 

            viewEntity = _view.ShowUseDialog(viewEntity);
            if (viewEntity == null)
            {
                // A null result from the dialog is reported as -1 and leaves the saved settings
                // unchanged.
                return -1;
            }
            _setService.SelectOpeWhenExit = viewEntity.SelectOpe;
            _setService.NoRemindNextTimeWhenExit = viewEntity.NoRemindNextTime;
            return  viewEntity.SelectOpe;
        }
    }
}
