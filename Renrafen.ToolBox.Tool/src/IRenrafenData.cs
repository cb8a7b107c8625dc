/*
 * Declares how the toolbox reaches the product portal. It covers checking, installing and opening
 * small tools, checking whether an agent order supports a needed version, and opening order and
 * portal pages. It also uploads sort mappings and picture backup settings, and reports tool usage,
 * data counts and failure reasons. NeedSetupTool hands back the startup file through its out
 * parameter, and OpenTool takes that file, so a caller checks first, calls SetupTool when
 * installation is needed, then opens. The three reporting methods return void, so callers get
 * nothing back from them.
 */
using System;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox;
using Renrafen.ApiClient.Response.SortMapping;
using Renrafen.ApiClient.TopPicMove;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// The upload and backup methods return response types from the ApiClient namespaces.
    /// NeedOrderHighVer and each reporting method take the tool's function code and name as their
    /// first two arguments.
    /// </summary>
    public interface IRenrafenData
    {
        /// <summary>
        /// 校验指定的小工具是否应该先安装(供打开工作界面之用)
        /// </summary>
        bool NeedSetupTool(string toolCode,out string startupFile);

        /// <summary>
        /// 安装指定的小工具
        /// </summary>
        void SetupTool(string toolCode);
        
        /// <summary>
        /// 打开小工具
        /// </summary>
        void OpenTool(string toolCode, string startupFile);
        
        /// <summary>
        /// 查询代理商订单是否支持需要的版本以及是否过期
        /// </summary>
        bool NeedOrderHighVer(string funCode, string funName, bool showOrderWindow);

        /// <summary>
        /// 打开代理商订购服务网页 
        /// </summary>
        void OpenOrderServicePage(int shopId);

        /// <summary>
        /// 打开产品门户链接
        /// </summary>
        void OpenLinkToRenrafen();

        /// <summary>
        /// 上传用户自定义的类目映射关系
        /// </summary>
        UserSortRelUploadResponse UploadUserSortRel(int ordinarySortId, int destinationSortId);

        /// <summary>
        /// 上传保存备份信息
        /// </summary>
        SavePicUploadInfoResponse SavePicUploadInfo(int shopId, string oldDesc, long picCategoryId, bool autoClearFailPic, bool isMoveweiboPicStr);
        /// <summary>
        /// 获取备份信息
        /// </summary>
        GetPicUploadInfoResponse GetPicUploadInfo(int picUploadId);

        /// <summary>
        /// 上传小工具使用情况
        /// </summary>
        void UploadFunUse(string funCode, string funName, int useType, bool isOk, DateTime useTime);

        /// <summary>
        /// 上传小工具处理的数据量
        /// </summary>
        void UploadFunDataNum(string funCode, string funName, int totalCount, int sucCount, int failCount, DateTime useTime);

        /// <summary>
        /// 上传小工具使用失败的原因
        /// </summary>
        void UploadFaultReason(string funCode, string funName, string shopAccount, string shopName, string webCode, string webName, string faultReason);

        /// <summary>
        /// 执行产品门户登录
        /// </summary>
        string LoginRENRAFEN(string userName, string pwd);
    }
}
