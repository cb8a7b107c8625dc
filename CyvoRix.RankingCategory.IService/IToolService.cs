/*
 * Service contract with one operation that starts a base-data update.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingCategory.IService
{
    public interface IToolService : IServiceBase
    {
        void StartUpdateBaseData();
    }
}
