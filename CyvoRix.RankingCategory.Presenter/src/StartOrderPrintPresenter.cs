using CyvoRix.RankingCategory.IPresenter;
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.Presenter
{
    public class StartOrderPrintPresenter : IStartOrderPrintPresenter, IPresenterBase
    {
        private IOrderListPresenter _orderListPresneter;
        /// <summary>
        /// 订单打印 界面展示动态生成
        /// </summary>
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

        /// <summary>
        /// 开始执行项目
        /// </summary>
        public void Start()
        {
            OrderListPresenter.Start();
        }
    }
}
