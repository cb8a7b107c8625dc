/*
 * Builds Autofac container builders whose registrations are singletons. Each builder finds every
 * class in the chosen assemblies that implements IRegisterBase, creates it with its parameterless
 * constructor and lets it add its own registrations. The assemblies come from one given assembly,
 * from names matched against what AssemblyLoader.LoadAssemblies returns for the program folder, or
 * from that whole list. The last two ways load new DLLs from the folder as a side effect, which
 * also fills the loader's resolve cache.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autofac;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Common
{
    public static class ContainerBuilderFactory
    {
        private static void RegisertBuilderFromAssebly(ContainerBuilder builder, Assembly assembly)
        {
            // These two assemblies are skipped through a case-insensitive match on the full name.
            if (assembly.FullName.IndexOf("DevExpress.LocalizationCHS", StringComparison.OrdinalIgnoreCase) >= 0 || assembly.FullName.IndexOf("DevExpress.XtraLayout", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return;
            }
            try
            {
                Type interfaceType = typeof(IRegisterBase);
                Type[] types = assembly.GetTypes();
                IRegisterBase registerBase = null;
                for (int i = 0; i < types.Length; i++)
                {
                    // GetInterface looks up the interface by simple name, ignoring case, and the
                    // reference comparison then keeps only the exact IRegisterBase type; the name
                    // check excludes any type whose own name is IRegisterBase.
                    Type temp = types[i].GetInterface(interfaceType.Name, true);

                    if (temp != null && temp == interfaceType && types[i].Name != interfaceType.Name && !types[i].IsAbstract)
                    {
                        registerBase = (IRegisterBase)(Activator.CreateInstance(types[i]));
                        registerBase.AddRegister(builder);
                    }
                }
            }
            catch (ReflectionTypeLoadException ex)
            {
                // Only type-load failures are caught and logged, one entry per loader exception,
                // so an assembly with missing dependencies contributes nothing but does not stop
                // the others; any other exception, such as one thrown by a register class, reaches
                // the caller.
                if (ex.LoaderExceptions != null)
                {
                    for (int i = 0; i < ex.LoaderExceptions.Length; i++)
                    {
                        Log.WriteLog(assembly.FullName, ex.LoaderExceptions[i]);
                    }
                }
                else
                {
                    Log.WriteLog(assembly.FullName, ex);
                }
            }

        }

        /// <summary>
        /// 通过程序集名称获取构建器
        /// </summary>
        /// <param name="assemblyNames"></param>
        /// <returns></returns>
        public static ContainerBuilder GetContainerBuilderByAsseblyNames(params string[] assemblyNames)
        {
            if (assemblyNames == null)
            {
                throw new Exception("程序集名称不能为空");
            }

            ContainerBuilder builder = new ContainerBuilder();

            AssemblyLoader loader = AssemblyLoader.Singleton;
            IList<Assembly> assemblys = loader.LoadAssemblies(null, false);
            string curAssebmlyName = null;
            string tempName = null;
            for (int i = 0; i < assemblyNames.Length; i++)
            {
                tempName = assemblyNames[i];
                if (string.IsNullOrEmpty(tempName))
                {
                    continue;
                }
                // Names are trimmed and lowercased and blank entries are skipped; each name
                // registers at most the first assembly whose simple name matches, e.g. "
                // Tools.Plugin " matches an assembly named Tools.Plugin.
                tempName = tempName.Trim().ToLower();
                if (tempName.Length <= 0)
                {
                    continue;
                }
                for (int j = 0; j < assemblys.Count; j++)
                {
                    curAssebmlyName = assemblys[j].GetName().Name.ToLower();
                    if (tempName == curAssebmlyName)
                    {
                        RegisertBuilderFromAssebly(builder, assemblys[j]);
                        break;
                    }
                }
            }

            return builder;
        }

        /// <summary>
        /// 根据程序集获取构建器
        /// </summary>
        /// <param name="assembly"></param>
        /// <returns></returns>
        public static ContainerBuilder GetContainerBuilderFromAssebly(Assembly assembly)
        {
            if (assembly == null)
            {
                throw new Exception("程序集参数不能为空");
            }

            ContainerBuilder builder = new ContainerBuilder();

            RegisertBuilderFromAssebly(builder, assembly);

            return builder;
        }

        public static ContainerBuilder GetContainerBuilderFromCurrentDomain()
        {
            AssemblyLoader loader = AssemblyLoader.Singleton;
            // Covers every assembly already in the domain plus every new DLL in the program
            // folder, because the loader is asked to return preloaded assemblies as well.
            IList<Assembly> assemblys = loader.LoadAssemblies(null, false);

            ContainerBuilder builder = new ContainerBuilder();

            for (int i = 0; i < assemblys.Count; i++)
            {
                RegisertBuilderFromAssebly(builder, assemblys[i]);
            }

            return builder;
        }
    }
}
