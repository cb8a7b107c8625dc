/*
 * Service whose single member starts the base-data update.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.RankingSearch.IService
{
    public interface IToolService : IServiceBase
    {
        void StartUpdateBaseData();
    }
}
