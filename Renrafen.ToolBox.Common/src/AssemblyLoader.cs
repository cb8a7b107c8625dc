/*
 * Scans a folder for .dll files and loads those the current application domain does not already
 * hold. It remembers every returned assembly by file name so that the domain's AssemblyResolve
 * event can hand it back when the runtime later asks for it by name. The single instance is
 * created in a static field, and its private constructor subscribes the resolve handler before any
 * loading happens. Both scanning methods build a lowercase name map of the assemblies already
 * loaded. They skip files matching that map or the exclusion list, load the rest through
 * AssemblyLoaderFromFile and push the result into the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace Renrafen.ToolBox.Common
{
    /// <summary>
    /// 程序集加载器
    /// </summary>
    public class AssemblyLoader
    {
        /// <summary>
        /// Maps an assembly's simple name to the loaded assembly; it is filled only by
        /// SetAssemblysToCache and read only by the resolve handler.
        /// </summary>
        private Dictionary<string, Assembly> _assemblyCache;

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private AssemblyLoader()
        {
            _assemblyCache = new Dictionary<string, Assembly>();
            // The handler stays subscribed for the life of the domain, so any reference the
            // runtime cannot bind on its own reaches it and is answered from the cache.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string assemblyName = args.Name;
            if (string.IsNullOrEmpty(assemblyName))
            {
                return null;
            }
            int index = assemblyName.IndexOf(',');
            assemblyName = index > 0 ? assemblyName.Substring(0, index) : assemblyName;

            // The default dictionary comparer is case-sensitive, so the requested simple name must
            // match the cached name's casing.
            if (_assemblyCache.ContainsKey(assemblyName))
            {
                return _assemblyCache[assemblyName];
            }

            return null;
        }

        /// <summary>
        /// A static field initialiser runs before the first access to Singleton, so the resolve
        /// handler is in place before any caller can load through this class.
        /// </summary>
        private static AssemblyLoader _loader = new AssemblyLoader();

        public static AssemblyLoader Singleton
        {
            get { return _loader; }
        }

        /// <summary>
        /// Null or empty lists are ignored; the key is the assembly's simple name with its casing
        /// kept, e.g. the assembly Plugin.Core is stored as "Plugin.Core", and an
        /// existing key is never replaced, so the first assembly stored under a name wins.
        /// </summary>
        private void SetAssemblysToCache(IList<Assembly> assemblyList)
        {
            if (assemblyList == null || assemblyList.Count <= 0)
            {
                return;
            }
            string name = null;
            foreach (Assembly asse in assemblyList)
            {
                name = asse.GetName().Name;
                if (!_assemblyCache.ContainsKey(name))
                {
                    _assemblyCache[name] = asse;
                }
            }
        }
        /// <summary>
        /// 程序集是否可以用反射加载，排除一些特定的程序集
        /// </summary>
        /// <param name="asseblyName"></param>
        /// <returns></returns>
        private bool AsseblyCanLoad(string asseblyName)
        {
            // The checks look for each fragment anywhere in the name and ignore case, so any name
            // merely containing one of them is skipped, not only exact matches.
            if (asseblyName.IndexOf("sqlce", StringComparison.OrdinalIgnoreCase) >= 0 ||
                asseblyName.IndexOf("csExWBDLMan", StringComparison.OrdinalIgnoreCase) >= 0 ||
                asseblyName.IndexOf("libtidy", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return false;
            }
            return true;
        }
        /// <param name="path"></param>
        /// <param name="searchSubDirectory"></param>
        /// <param name="onlyReturnNew">是否只返回本次加载的新程序集，true表示忽略当前应用程序域中已经存在的程序集</param>
        /// <returns></returns>
        private IList<Assembly> LoadAssemblies(string path, bool searchSubDirectory, bool onlyReturnNew)
        {
            // Shared body of the two public LoadAssemblies overloads. An empty path means the
            // domain's base directory, and a missing directory yields an empty list without
            // touching the cache.
            AppDomain currentDomain = AppDomain.CurrentDomain;
            if (string.IsNullOrEmpty(path))
            {
                path = currentDomain.BaseDirectory;
            }
            if (!Directory.Exists(path))
            {
                return new List<Assembly>();
            }

            //加载当前应用程序域中已有的程序集
            Dictionary<string, Assembly> dic = new Dictionary<string, Assembly>();
            // Snapshot of the domain before loading, keyed by lowercase simple name; when two
            // loaded assemblies share a name, the first one is kept.
            Assembly[] currentAsses = currentDomain.GetAssemblies();
            Assembly asse = null;
            string assName = null;
            for (int i = 0; i < currentAsses.Length; i++)
            {
                asse = currentAsses[i];
                assName = asse.GetName().Name.ToLower();
                if (!dic.ContainsKey(assName))
                {
                    dic.Add(assName, asse);
                }
            }

            IList<Assembly> result = new List<Assembly>();
            // When onlyReturnNew is false, the result starts with every assembly already in the
            // domain, so callers get the whole domain plus the newly loaded files.
            if (!onlyReturnNew)
            {
                foreach (KeyValuePair<string, Assembly> item in dic)
                {
                    result.Add(item.Value);
                }
            }

            DirectoryInfo basePathDir = new DirectoryInfo(path);
            SearchOption searchOption = SearchOption.TopDirectoryOnly;
            if (searchSubDirectory)
            {
                searchOption = SearchOption.AllDirectories;
            }
            //加载当前应用程序域的基础路径下的程序集
            AssemblyLoaderFromFile assemblyLoaderFromFile = new AssemblyLoaderFromFile();
            // Files are matched by name only, not by version or identity; e.g. "Tools.DLL" becomes
            // "tools" and is skipped if an assembly named Tools is already loaded.
            foreach (FileInfo file in basePathDir.GetFiles("*.dll", searchOption))
            {
                try
                {
                    assName = file.Name.ToLower().Replace(".dll", "");
                    if (dic.ContainsKey(assName) || !AsseblyCanLoad(assName))
                    {
                        continue;
                    }
                    asse = LoadAssembly(assemblyLoaderFromFile, file.FullName);
                    result.Add(asse);
                }
                catch (Exception ex)
                {
                    // A file that cannot be loaded, such as a native DLL that is not a .NET
                    // assembly, is handed to OperateEx and the scan moves on to the next file.
                    OperateEx(ex, assName);
                }
            }

            // With onlyReturnNew false, the cache receives the preloaded assemblies too, so the
            // resolve handler can also answer for them.
            SetAssemblysToCache(result);

            return result;
        }
        /// <summary>
        /// A null loader is replaced with a fresh one, which lets the public overload load a single
        /// file without a scan.
        /// </summary>
        private Assembly LoadAssembly(AssemblyLoaderFromFile loaderFromFile, string fileName)
        {
            if (loaderFromFile == null)
            {
                loaderFromFile = new AssemblyLoaderFromFile();
            }
            return loaderFromFile.LoadAssembly(fileName);
        }
        /// <summary>
        /// Loads one file by path and returns null if it does not exist; the result is not added to
        /// the cache, so the resolve handler will not return it.
        /// </summary>
        public Assembly LoadAssembly(string fileName)
        {
            return this.LoadAssembly(null, fileName);
        }

        /// <summary>
        /// 在指定路径中加载当前应用程序域中没有加载的程序集
        /// </summary>
        /// <param name="path"></param>
        /// <param name="searchSubDirectory"></param>
        /// <returns>如果目录不存在，则返回空数组</returns>
        public IList<Assembly> LoadAssemblies(string path, bool searchSubDirectory)
        {
            return LoadAssemblies(path, searchSubDirectory, false);
        }
        /// <summary>
        /// 在指定路径中加载当前应用程序域中没有加载的程序集，并且只返回新加载的程序集
        /// </summary>
        /// <param name="path"></param>
        /// <param name="searchSubDirectory"></param>
        /// <returns>如果目录不存在，则返回空数组</returns>
        public IList<Assembly> LoadAssembliesNotLoaded(string path, bool searchSubDirectory)
        {
            return LoadAssemblies(path, searchSubDirectory, true);
        }
        /// <summary>
        /// 仅仅加载指定目录下的程序集，加载时会忽略当前应用程序域中已经加载的程序集
        /// </summary>
        /// <param name="path"></param>
        /// <param name="searchSubDirectory"></param>
        /// <returns></returns>
        public IList<Assembly> LoadAssembliesOnlyInPath(string path, bool searchSubDirectory, bool onlyReturnNewLoaded)
        {
            // Unlike LoadAssemblies, the result is limited to DLL files found in the folder. A
            // file whose name is already loaded in the domain contributes the loaded assembly
            // unless onlyReturnNewLoaded is true. Preloaded assemblies with no file in the folder
            // are never returned.
            AppDomain currentDomain = AppDomain.CurrentDomain;
            if (string.IsNullOrEmpty(path))
            {
                path = currentDomain.BaseDirectory;
            }
            if (!Directory.Exists(path))
            {
                return new List<Assembly>();
            }

            //加载当前应用程序域中已有的程序集
            Dictionary<string, Assembly> dic = new Dictionary<string, Assembly>();
            Assembly[] currentAsses = currentDomain.GetAssemblies();
            Assembly asse = null;
            string assName = null;
            for (int i = 0; i < currentAsses.Length; i++)
            {
                asse = currentAsses[i];
                assName = asse.GetName().Name.ToLower();
                if (!dic.ContainsKey(assName))
                {
                    dic.Add(assName, asse);
                }
            }

            DirectoryInfo basePathDir = new DirectoryInfo(path);
            SearchOption searchOption = SearchOption.TopDirectoryOnly;
            if (searchSubDirectory)
            {
                searchOption = SearchOption.AllDirectories;
            }
            IList<Assembly> result = new List<Assembly>();
            //加载当前应用程序域的基础路径下的程序集
            AssemblyLoaderFromFile assemblyLoaderFromFile = new AssemblyLoaderFromFile();
            foreach (FileInfo file in basePathDir.GetFiles("*.dll", searchOption))
            {

                try
                {
                    assName = file.Name.ToLower().Replace(".dll", "");
                    // New files must pass the exclusion list, but an excluded name that is already
                    // loaded falls through to the else branch and is still returned from the
                    // domain.
                    if (!dic.ContainsKey(assName) && AsseblyCanLoad(assName))
                    {
                        asse = LoadAssembly(assemblyLoaderFromFile, file.FullName);
                        // Null means the file disappeared between listing and loading, so it is
                        // left out of the result.
                        if (asse != null)
                        {
                            result.Add(asse);
                        }
                    }
                    else if (!onlyReturnNewLoaded && dic.ContainsKey(assName))
                    {
                        result.Add(dic[assName]);
                    }
                }
                catch (Exception ex)
                {
                    OperateEx(ex, assName);
                }
            }

            SetAssemblysToCache(result);

            return result;
        }
        private void OperateEx(Exception ex, string fileName)
        {
        }
    }

    /// <summary>
    /// Deriving from MarshalByRefObject lets an instance be used from another application domain
    /// through a proxy; here it is only created in the current one.
    /// </summary>
    public class AssemblyLoaderFromFile : MarshalByRefObject
    {
        public AssemblyLoaderFromFile()
        {
        }

        public Assembly LoadAssembly(string fullName)
        {
            if (!System.IO.File.Exists(fullName))
            {
                return null;
            }
            // LoadFile loads by exact path, so two copies of the same assembly at different paths
            // become two separate assemblies.
            Assembly assembly = Assembly.LoadFile(fullName);
            return assembly;
        }
    }
}
