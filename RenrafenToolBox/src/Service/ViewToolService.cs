/*
 * Turns stored tool data into what the tool detail screen shows. GetToolByCode reads the tool
 * record through the view-tool DAO, converts its picture bytes to an image, and fetches one
 * screenshot for each system record that the find-tool DAO returns. GetProductAsks asks the remote
 * user service for questions on a tool and maps each one, using GetReContent to build a reply
 * summary. The two DAOs are given once in the constructor and shared by every call.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IDao;
using System.Drawing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ApiClient;
using Renrafen.ToolBox.Tool;
using Renrafen.ApiClient.Service;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 查看工具-业务逻辑
    /// </summary>
    class ViewToolService:IViewToolService
    {
        /// <summary>
        /// Supplies the tool record and its sort string; set once by the constructor and never
        /// replaced.
        /// </summary>
        private IViewToolDao _viewToolDao = null;
        /// <summary>
        /// Supplies the system records whose ids drive the screenshot lookup in GetSysImgs.
        /// </summary>
        private IFindToolDao _findToolDao = null;

        public ViewToolService(IViewToolDao viewToolDao,IFindToolDao findToolDao)
        {
            _viewToolDao = viewToolDao;
            _findToolDao = findToolDao;
        }

        #region IViewToolService 成员

        /// <summary>
        /// Returns null when no tool matches the code, so callers must check the result; otherwise
        /// every field is filled from that one record.
        /// </summary>
        public ToolViewEntity GetToolByCode(string code)
        {
            Tool_productsInfo toolInfo = _viewToolDao.GetToolByCode(code);
            if (toolInfo == null)
            {
                return null;
            }
            ToolViewEntity toolViewEntity = new ToolViewEntity();
            toolViewEntity.Code = toolInfo.Code;
            toolViewEntity.Name = toolInfo.Name;
            // The stored picture is kept as bytes and is turned into an Image here for display.
            toolViewEntity.Img = ImageUtil.ConvertBytesToImg(toolInfo.Pic);
            // Uses the code copied from the record just read, so the screenshots belong to the
            // record that was actually found.
            toolViewEntity.SysImgs = GetSysImgs(toolViewEntity.Code);
            // The raw record is kept alongside the view fields so callers can reach data the view
            // entity does not copy.
            toolViewEntity.ToolInfo = toolInfo;
            return toolViewEntity;
        }

        /// <summary>
        /// 获取工具适用分组
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public string GetToolSorts(string toolCode)
        {
            return _viewToolDao.GetToolProductSorts(toolCode);
        }

        /// <summary>
        /// 获取工具下方显示的评论摘要
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public IList<ProductAskViewEntity> GetProductAsks(string toolCode)
        {
            IList<ProductAskViewEntity> list = new List<ProductAskViewEntity>();

            // Sends the logged-in user's sequence to the remote service, so a user must be logged
            // in before this is called.
            GetProductAsksResponse response = UserService.GetProductAsks(CurrentLoginUser.Sequence, toolCode);
            if (response != null && response.IsOk)
            {
                if (response.ProductAsks != null)
                {
                    ProductAskViewEntity viewEntity = null;
                    ProductAsk tmpProductAsk = null;
                    // Each server item becomes one view entity, in the order the server sent them.
                    for (int i = 0; i < response.ProductAsks.Length;i++ )
                    {
                        tmpProductAsk = response.ProductAsks[i];
                        viewEntity = new ProductAskViewEntity();
                        viewEntity.Content = tmpProductAsk.Content;
                        viewEntity.CrtDate = tmpProductAsk.CrtDate;
                        viewEntity.Title = tmpProductAsk.Title;
                        viewEntity.UserName = tmpProductAsk.UserName;
                        viewEntity.ReContent = GetReContent(tmpProductAsk);

                        list.Add(viewEntity);
                    }
                }
            }
            else if (response != null)
            {
                Log.WriteLog("获取工具评论信息出现异常，" + response.ErrorMessage);
            }

            return list;
        }

        #endregion
        
        /// <summary>
        /// Builds one reply summary with a fixed priority: an admin reply text wins, then the
        /// checked flag, then the done flag, and bonus points are appended whichever was chosen.
        /// Example: empty ReContent, IsCheck 0, IsDone 1 and SendPoints 5 give "已解决(赠送5积分)"; with
        /// no flags set and zero points the result is empty.
        /// </summary>
        private string GetReContent(ProductAsk ask)
        {
            if (ask == null)
            {
                return "";
            }
            string reContent = "";
            if (!string.IsNullOrEmpty(ask.ReContent))
            {
                reContent = "管理员回复：" + ask.ReContent;
            }
            else if (ask.IsCheck == 1)
            {
                reContent = "已回复";
            }
            else if (ask.IsDone == 1)
            {
                reContent = "已解决";
            }
            if (ask.SendPoints > 0)
            {
                reContent = reContent + "(赠送" + ask.SendPoints + "积分)";
            }
            return reContent;
        }

        /// <summary>
        /// 获取工具系统截图
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        private IList<Image> GetSysImgs(string toolCode)
        {
            IList<Image> sysImgs = new List<Image>();

            IList<Tool_SysInfo> sysInfoList = _findToolDao.GetToolSysInfo(toolCode);
            for (int i = 0; i < sysInfoList.Count; i++)
            {
                // Adds one Image per system record, in the order the DAO returns the records.
                sysImgs.Add(Tool.ToolServer.GetSysImg(sysInfoList[i].Sysid));
            }
            return sysImgs;
        }

    }
}
