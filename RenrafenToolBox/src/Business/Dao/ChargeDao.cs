/*
 * Data access type with no members beyond those inherited from BaseDao.
 */
using Renrafen.ToolBox.Business.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Dao;

namespace Renrafen.ToolBox.Business.Dao
{
    internal class ChargeDao : BaseDao, IChargeDao, IDaoBase
    {
    }
}
