/*
 * Product category lookups for selection screens, with queries delegated to ISelectPrdSortDao.
 * Each category returned by the two list methods is tagged with a "hasChild" flag in its
 * EntityCustom. The flag comes from a per-system list of leaf category ids, which is loaded once
 * per sysId and cached for the lifetime of this service. Search and single-id lookups pass through
 * without the flag.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using System.Collections;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// ISelectPrdSortService实现类
    /// </summary>
    class SelectPrdSortService : ISelectPrdSortService
    {
        #region private members
        private ISelectPrdSortDao _selectPrdSortDao = null;
        /// <summary>
        /// 没有子类的分类id集合
        /// </summary>
        private Dictionary<int, IList<int>> _sortIdWhichHasNoChild = null;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="selectPrdSortDao">ISelectPrdSortDao实现对象</param>
        public SelectPrdSortService(ISelectPrdSortDao selectPrdSortDao)
        {
            if (_selectPrdSortDao == null)
                _selectPrdSortDao = selectPrdSortDao;
            _sortIdWhichHasNoChild = new Dictionary<int, IList<int>>();
        }

        private IList<int> GetSortIdWhichHasNoChild(int sysId)
        {
            if (!_sortIdWhichHasNoChild.ContainsKey(sysId))
            {
                // Only the first request for a sysId reaches the dao; later calls return the same
                // cached list.
                _sortIdWhichHasNoChild[sysId] = _selectPrdSortDao.GetAllSortIdWhichHasNoChild(sysId);
            }
            return _sortIdWhichHasNoChild[sysId];
        }

        #region ISelectPrdSortService 成员

        public IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId)
        {
            // A shopId of zero or less falls back to the unscoped GetSortList, which applies the
            // same flagging.
            if (shopId <= 0)
            {
                return GetSortList(sysId, parentId);
            }
            IList<Sys_sysSort> sortList = _selectPrdSortDao.GetSortListNew(sysId, parentId, shopId);
            IList<int> idsWhichHasNoChild=GetSortIdWhichHasNoChild(sysId);
            for (int i = 0; i < sortList.Count; i++)
            {
                // An id found in the leaf list gets hasChild false. Any other id, including one
                // the leaf list does not know, gets true.
                if (idsWhichHasNoChild.Contains(sortList[i].Id))
                {
                    sortList[i].EntityCustom.SetValue("hasChild", false);
                }
                else
                {
                    sortList[i].EntityCustom.SetValue("hasChild", true);
                }
            }
            return sortList;
        }

        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            IList<Sys_sysSort> sortList = _selectPrdSortDao.GetSortList(sysId, parentId);
            IList<int> idsWhichHasNoChild=GetSortIdWhichHasNoChild(sysId);
            for (int i = 0; i < sortList.Count; i++)
            {
                if (idsWhichHasNoChild.Contains(sortList[i].Id))
                {
                    sortList[i].EntityCustom.SetValue("hasChild", false);
                }
                else
                {
                    sortList[i].EntityCustom.SetValue("hasChild", true);
                }
            }
            return sortList;
        }

        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            IList<Sys_sysSort> sortList = _selectPrdSortDao.SearchSortList(sysId, sortNameKey);
            return sortList;
        }

        public Sys_sysSort GetSortById(int sortId)
        {
            return _selectPrdSortDao.GetSortById(sortId);
        }
        #endregion
    }
}
