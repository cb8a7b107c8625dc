/*
 * Program service with one call, RegisterCom, which reports its outcome as a bool.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface IProgramService : IServiceBase
    {
        bool RegisterCom();
    }
}
