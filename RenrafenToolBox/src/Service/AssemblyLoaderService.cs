/*
 * Loads a tool's assemblies from its folder under Tool\, loading each related tool's assemblies
 * first, and keeps a process-wide record of which tool codes have been loaded.
 */
using System.Collections.Generic;
using System.Reflection;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 加载工具的程序集：先加载工具关联的公共模块，再加载工具目录下的程序集，然后重建容器使工具的注册生效
    /// </summary>
    class AssemblyLoaderService : BaseServiceForDownOrUpgrade, IAssemblyLoaderService, IServiceBase
    {
        /// <summary>
        /// Static, so shared by every instance; codes are stored lower-case, so IsLoaded ignores
        /// case.
        /// </summary>
        private static IList<string> _loadedToolCodes = new List<string>();
        private IAssemblyLoaderDao _assemblyLoaderDao = null;

        public AssemblyLoaderService(IAssemblyLoaderDao assemblyLoaderDao)
        {
            _assemblyLoaderDao = assemblyLoaderDao;
        }

        public bool IsLoaded(string toolCode)
        {
            return _loadedToolCodes.Contains(toolCode.ToLower());
        }

        public IList<Assembly> GetToolAsemblys(string toolCode)
        {
            foreach (Tool_rel rel in _assemblyLoaderDao.GetRelTools(toolCode))
            {
                LoadAssemblies(rel.Reltoolcode);
            }
            IList<Assembly> assemblyList = LoadAssemblies(toolCode);
            // The container is rebuilt only after every assembly is loaded, so registrations from
            // the related tools and from the tool itself all reach the new container; the returned
            // list holds only the tool's own assemblies.
            ObjectGetter.ReCreateContainer();
            return assemblyList;
        }

        private IList<Assembly> LoadAssemblies(string toolCode)
        {
            IList<Assembly> assemblyList = AssemblyLoader.Singleton.LoadAssembliesOnlyInPath(GetToolStartPath(toolCode), false, false);
            if (!IsLoaded(toolCode))
            {
                _loadedToolCodes.Add(toolCode.ToLower());
            }
            return assemblyList;
        }
    }
}
