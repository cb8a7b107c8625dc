/*
 * Starting order printing here only starts the order list presenter, which is created through
 * ObjectGetter on the first read unless one was assigned through the setter.
 */
using CyvoRix.SPGL.IPresenter;
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter, IPresenterBase
    {
        IOrderListPresenter _orderListPresneter;
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if(_orderListPresneter==null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set 
            {
                // Assigning null makes the next read fetch a presenter from ObjectGetter again.
                _orderListPresneter = value;
            }
        }
    
        public void Start()
        {
           
            OrderListPresenter.Start();
        }
    }
}
