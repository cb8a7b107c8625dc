/*
 * Extends the service contract with a read-write ToolCode string, the same member the presenter
 * interface adds.
 */
using Autofac;
namespace Renrafen.ToolBox.Common
{
    public interface ICommonServiceBase:IServiceBase
    {
        string ToolCode { get; set; }
    }
}
