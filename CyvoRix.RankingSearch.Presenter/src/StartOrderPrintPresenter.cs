using CyvoRix.RankingSearch.IPresenter;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter, IPresenterBase
    {
        private IOrderListPresenter _orderListPresneter;
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresneter == null)
                {
                    _orderListPresneter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresneter;
            }
            set
            {
                _orderListPresneter = value;
            }
        }
        public void Start()
        {
            this.OrderListPresenter.Start();
            
        }
    }
}
