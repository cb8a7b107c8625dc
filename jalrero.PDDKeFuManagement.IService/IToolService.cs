/*
 * One-member contract; ToolPresenter.OnInitialTool calls StartUpdateBaseData after upgrading the
 * tool database.
 */
using Renrafen.ToolBox.Common;

namespace jalrero.PDDKeFuManagement.IService
{
    public interface IToolService : IServiceBase
    {
        void StartUpdateBaseData();
    }
}
