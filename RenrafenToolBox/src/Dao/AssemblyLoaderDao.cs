/*
 * Reads the related-tool rows for one tool code through a new BaseDao session.
 */
using System.Collections.Generic;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Dao
{
    internal class AssemblyLoaderDao : BaseDao, IAssemblyLoaderDao, IDaoBase
    {
        #region IAssemblyLoaderDao 成员


        public IList<Tool_rel> GetRelTools(string toolCode)
        {
           // Returns every Tool_rel row whose toolCode equals the argument.
           return  Session.GetEntityListByWhere<Tool_rel>("toolCode={0}",toolCode);
        }
        #endregion
    }
}
