/*
 * Declares a DAO interface that adds no members to IDaoBase.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IDao
{
    interface IChargeDao : IDaoBase
    {
    }
}
