using System.Windows.Forms;
using CyvoRix.GroupRemind.IService;
using CyvoRix.GroupRemind.View;
using Renrafen.ToolBox.Common;
using CyvoRix.GroupRemind.DbEntity;
using CyvoRix.GroupRemind.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using DevExpress.XtraEditors;

namespace CyvoRix.GroupRemind.Presenter
{
    public class StartOrderPrintPresenter : IPresenter.IStartOrderPrintPresenter, IPresenterBase
    {
        private IPresenter.IOrderListPresenter _orderListPresneter;
        public IPresenter.IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IPresenter.IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set
            {
                _orderListPresneter = value;
            }
        }

        #region IPresenterBase 成员

        public void Start()
        {
            OrderListPresenter.Start();
        }

        #endregion
    }
}
