/*
 * Presenter contract that adds a single Start entry point to IPresenterBase.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.IPresenter
{
    public interface IStartOrderPrintPresenter : IPresenterBase
    {
        void Start();
    }
}
