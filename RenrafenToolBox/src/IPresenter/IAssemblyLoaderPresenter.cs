using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IPresenter
{
    interface IAssemblyLoaderPresenter : IPresenterBase
    {
        /// <summary>
        /// 判断工具是否加载了
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        bool IsLoaded(string toolCode);
        /// <summary>
        /// 获取指定工具的窗口
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        ToolViewBase GetToolView(string toolCode);
    }
}
