/*
 * Service contract with a single call that starts the base-data update.
 */
using Renrafen.ToolBox.Common;

namespace CyvoRix.GroupRemind.IService
{
    public interface IToolService : IServiceBase
    {
        void StartUpdateBaseData();
    }
}
