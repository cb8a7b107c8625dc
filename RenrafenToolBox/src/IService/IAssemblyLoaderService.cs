/*
 * Service that reports whether a tool code is loaded and returns that tool's assemblies.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Reflection;

namespace Renrafen.ToolBox.IService
{
    interface IAssemblyLoaderService:IServiceBase
    {
        bool IsLoaded(string toolCode);

        IList<Assembly>GetToolAsemblys(string toolCode);
    }
}
