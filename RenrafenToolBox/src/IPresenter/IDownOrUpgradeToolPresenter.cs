/*
 * Declares the presenter for tool downloads and upgrades, which exposes a UserControl view.
 * NeedDownloadOrUpgrade hands back a file list and a start file through out parameters. Its list
 * has the same IList<FileBean> type that DownloadOrUpgradeTool takes together with the tool code
 * and name. Completion is raised through DownloadOrUpgradeFinish.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ApiClient.Upgrade;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IPresenter
{
    /// <summary>
    /// Carries whether the download or upgrade succeeded, plus the code and name of the tool it
    /// concerned.
    /// </summary>
    public delegate void DownloadOrUpgradeFinishEventHandler(bool downloadOrUpgradeSuc, string toolCode, string toolName);

    interface IDownOrUpgradeToolPresenter: IPresenterBase
    {
        UserControl DownOrUpgradeToolView { get; }

        /// <summary>
        /// 是否需要下载或者更新
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="files"></param>
        /// <param name="startFile"></param>
        /// <returns></returns>
        bool NeedDownloadOrUpgrade(string toolCode, out IList<FileBean> files, out string startFile);

        /// <summary>
        /// 判断当前工具是否在下载或者更新
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        bool InDownloadOrUpgrade(string toolCode);
       
        void DownloadOrUpgradeTool(string toolCode,string toolName,IList<FileBean> files);
        /// <summary>
        /// 正在下载的工具数
        /// </summary>
        /// <returns></returns>
        int DownloadOrUpgradeCount();

        event DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;
    }
}
