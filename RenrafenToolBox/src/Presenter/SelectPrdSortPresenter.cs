/*
 * Lets the user pick a product category. The two Select methods open the category view and return
 * the int it reports. The view calls back into the Get and Search methods, which pass straight to
 * the service to get the categories it lists. The New variants add a shop id to both the view call
 * and the child lookup.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Presenter
{
    class SelectPrdSortPresenter : ISelectPrdSortPresenter
    {
        private ISelectPrdSortService _selectPrdSortService = null;
        private ISelectPrdSortView _selectPrdSortView = null;
        public SelectPrdSortPresenter(ISelectPrdSortService selectPrdSortService, ISelectPrdSortView selectPrdSortView)
        {
            _selectPrdSortService = selectPrdSortService;
            _selectPrdSortView = selectPrdSortView;
            _selectPrdSortView.Presenter = this;
        }

       

        public int SelectPrdSortNew(int sysId,int shopId)
        {
            return _selectPrdSortView.ShowUseDialogNew(sysId, shopId);
        }

        public int SelectPrdSort(int sysId)
        {
            return _selectPrdSortView.ShowUseDialog(sysId);
        }

        /// <summary>
        /// Returns what the service gives for parentId within sysId; no shop id is involved in this
        /// variant.
        /// </summary>
        public IList<Sys_sysSort> GetSortList(int sysId,int parentId)
        {
            return _selectPrdSortService.GetSortList(sysId, parentId);
        }

        public IList<Sys_sysSort> GetSortListNew(int sysId, int parentId,int shopId)
        {
            return _selectPrdSortService.GetSortListNew(sysId, parentId, shopId);
        }

        /// <summary>
        /// The search is limited to one system by sysId and a name key, and takes no shop id.
        /// </summary>
        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            return _selectPrdSortService.SearchSortList(sysId, sortNameKey);
        }

        public Sys_sysSort GetSortById(int sortId)
        {
            return _selectPrdSortService.GetSortById(sortId);
        }
    }
}
