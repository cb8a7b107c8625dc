/*
 * Presenter that declares only Start beyond IPresenterBase.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IPresenter
{
    public interface IStartOrderPrintPresenter : IPresenterBase
    {
        void Start();
    }
}
