/*
 * Tool download and upgrade contract. NeedDownloadOrUpdate returns a bool and hands back the file
 * list and start file through out parameters; that IList<FileBean> is the same type
 * StartDownOrUpdate takes. Completion is reported through DownOrUpgradeFinish with a success flag
 * plus the tool's code and name.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient.Upgrade;
using Tool_productsInfo = Renrafen.ToolBox.DbEntity.Tool_productsInfo;

namespace Renrafen.ToolBox.IService
{
    public delegate void DownOrUpgradeFinishEventHandler(bool suc, string toolCode, string toolName);
    /// <summary>
    /// The progress handler gets the tool code, a maximum and a current value, and two text lines
    /// for the task and the current step.
    /// </summary>
    public delegate void DownOrUpgradeProgressChangedEventHandler(string toolCode, int maxValue,
        int curValue, string taskInfo, string curProgressInfo);

    interface IDownOrUpgradeToolService : IServiceBase
    {
        Tool_version GetToolVer(string toolCode);

        Tool_productsInfo GetToolByCode(string toolCode);

        /// <summary>
        /// 当前工具是否需要下载或者更新
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="files">需要更新的文件列表</param>
        /// <param name="startFile"></param>
        bool NeedDownloadOrUpdate(string toolCode, out IList<FileBean> files, out string startFile);

        /// <summary>
        /// 开始下载或者更新
        /// </summary>
        /// <param name="toolCode"></param>
        /// <param name="toolName"></param>
        /// <param name="files"></param>
        void StartDownOrUpdate(string toolCode, string toolName, IList<FileBean> files);

        event DownOrUpgradeFinishEventHandler DownOrUpgradeFinish;
        event DownOrUpgradeProgressChangedEventHandler DownOrUpgradeProgressChanged;
    }
}
