/*
 * Declares lookup of a tool by code, and of that tool's product sorts as one string.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IViewToolDao : IDaoBase
    {
        string GetToolProductSorts(string toolCode);
        Tool_productsInfo GetToolByCode(string toolCode);
    }
}
