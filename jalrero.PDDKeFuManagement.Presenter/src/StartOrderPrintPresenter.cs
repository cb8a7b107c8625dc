using jalrero.PDDKeFuManagement.IPresenter;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.PDDKeFuManagement.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter, IPresenterBase
    {
        /// <summary>
        /// 取订单列表Presenter时无需每次都new一个，而是采用单实例模式
        /// </summary>
        private IOrderListPresenter _orderListPresneter;
        public IOrderListPresenter OrderListPresenter 
        {
            get
            {
                if (_orderListPresneter == null)
                {
                    _orderListPresneter=ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set { _orderListPresneter=value; }
        }

        public void Start()
        {
            OrderListPresenter.Start();
        }
    }
}
