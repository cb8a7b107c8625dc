/*
 * Declares product sort lookups within a system: children of a parent id, a variant that also
 * takes shopId, search by name key, lookup by id, and ids of sorts without children.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface ISelectPrdSortDao : IDaoBase
    {
        IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId);
        IList<Sys_sysSort> GetSortList(int sysId, int parentId);
        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);
        Sys_sysSort GetSortById(int sortId);
        IList<int> GetAllSortIdWhichHasNoChild(int sysId);
    }
}
