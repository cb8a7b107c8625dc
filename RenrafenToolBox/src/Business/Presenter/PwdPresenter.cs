/*
 * Drives the password change dialog. Start creates the view on first use, links it back to this
 * presenter and shows it. The view's save action comes back through OnSave, which hands the three
 * passwords to the password service and returns its result and message.
 */
using Renrafen.ToolBox.Business.IView;
using Renrafen.ToolBox.Business.IPresenter;
using Renrafen.ToolBox.Business.IService;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.View;

namespace Renrafen.ToolBox.Business.Presenter
{
    class PwdPresenter : IPwdPresenter
    {
        private IPwdService _service = null;
        private PwdView _view = null;
        public PwdPresenter(IPwdService service)
        {
            _service = service;
        }

        /// <summary>
        /// The view is built only on the first access, so repeated Start calls reuse one view
        /// instance. Setting Presenter gives the view the reference it needs to call OnSave.
        /// </summary>
        PwdView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new PwdView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public void Start()
        {
            this.View.ShowDialog();
        }

        public bool OnSave(string oldPwd,string newPwd1,string newPwd2, out string msg)
        {           
           return _service.Save(oldPwd, newPwd1, newPwd2, out msg);
        }
    }
}
