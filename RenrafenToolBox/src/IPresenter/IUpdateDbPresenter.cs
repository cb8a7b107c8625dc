/*
 * Two parameterless operations: update the database and repair its schema.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IUpdateDbPresenter : IPresenterBase
    {
        void UpdateDb();

        void RepaireDbSchema();
    }
}
