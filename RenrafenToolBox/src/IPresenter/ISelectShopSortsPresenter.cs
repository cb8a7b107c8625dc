/*
 * Selects categories for a shop from a default id list and returns the chosen ids; it can also
 * refresh categories or open help for missing ones.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.IPresenter
{
    interface ISelectShopSortsPresenter : IPresenterBase
    {
        IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds);

        void OnOpenCannotFindSort();

        void OnRefreshSort(int shopId);
    }
}
