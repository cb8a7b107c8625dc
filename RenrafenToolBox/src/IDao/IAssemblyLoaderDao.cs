/*
 * Declares one lookup that returns the Tool_rel list for a tool code.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IAssemblyLoaderDao : IDaoBase
    {
        IList<Tool_rel> GetRelTools(string toolCode);
    }
}
