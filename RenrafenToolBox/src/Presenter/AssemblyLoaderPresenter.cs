/*
 * Finds the view for a tool by asking the loader service for the tool's assemblies and scanning
 * them with reflection for a concrete class whose direct base type is ToolViewBase. The first such
 * class found is instantiated and returned, searching assemblies in list order and types in
 * GetTypes order. If none is found, the result is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;


namespace Renrafen.ToolBox.Presenter
{
    class AssemblyLoaderPresenter : IAssemblyLoaderPresenter
    {
        private IAssemblyLoaderService service = null;

        public AssemblyLoaderPresenter(IAssemblyLoaderService service)
        {
            this.service = service;
        }

        public bool IsLoaded(string toolCode)
        {
            return service.IsLoaded(toolCode);
        }

        public ToolViewBase GetToolView(string toolCode)
        {
            ToolViewBase toolView = null;
            IList<Assembly> assemblyList = service.GetToolAsemblys(toolCode);
            // No assemblies for the tool means no view, reported as null.
            if (assemblyList == null || assemblyList.Count <= 0)
            {
                return toolView;
            }

            for (int i = 0; i < assemblyList.Count; i++)
            {
                toolView = GetToolView(assemblyList[i]);
                if (toolView != null)
                {
                    break;
                }
            }

            return toolView;
        }

        private ToolViewBase GetToolView(Assembly assembly)
        {
            ToolViewBase toolView = null;

            try
            {
                Type[] types = assembly.GetTypes();
                for (int i = 0; i < types.Length; i++)
                {
                    Type type = types[i].BaseType;
                    // Only direct subclasses match: a class deriving from another subclass of
                    // ToolViewBase is not picked up.
                    if (type == typeof(ToolViewBase) && !types[i].IsAbstract)
                    {
                        // Activator.CreateInstance needs a public parameterless constructor on the
                        // found type.
                        toolView = Activator.CreateInstance(types[i]) as ToolViewBase;
                        break;
                    }
                }
            }
            catch (ReflectionTypeLoadException aex)
            {
                // When some types in the assembly cannot be loaded, each loader exception is
                // logged and this assembly yields null, so the caller moves on to the next one.
                // Other exception types are not caught here.
                if (aex.LoaderExceptions != null)
                {
                    for (int i = 0; i < aex.LoaderExceptions.Length; i++)
                    {
                        Log.WriteLog(aex.LoaderExceptions[i]);
                    }
                }
                else
                {
                    Log.WriteLog(aex);
                }
            }

            return toolView;
        }
    }
}
