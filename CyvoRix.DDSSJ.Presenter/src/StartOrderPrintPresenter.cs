/*
 * Starts order printing by delegating to an order list presenter, fetched lazily from ObjectGetter
 * unless one was assigned first.
 */
using Renrafen.ToolBox.Common;
using CyvoRix.DDSSJ.IPresenter;

namespace CyvoRix.DDSSJ.Presenter
{
    public class StartOrderPrintPresenter:IStartOrderPrintPresenter, IPresenterBase
    {
        private IOrderListPresenter _orderListPresneter;
        /// <summary>
        /// 订单列表及打印功能集
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                // Assigning null through the setter makes the next read fetch a new presenter.
                if (_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set { _orderListPresneter = value; }
        }

        #region ISaleModule 成员

        public void Start()
        {
            // Going through the property rather than the field triggers the lazy fetch when
            // needed.
            this.OrderListPresenter.Start();
        }
        #endregion
    }
}
