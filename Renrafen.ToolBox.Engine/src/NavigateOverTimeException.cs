/*
 * Builds the exception for a navigation to a step that timed out. The message names the chain of
 * step IDs from the root down, the platform, the content type, and whether the flow is an upload
 * or a download.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
    public class NavigateOverTimeException:BaseEngineException
    {
        public NavigateOverTimeException(BaseStep step)
            : base(step.DataOpeType.OpeType, GetExceptionInfo(step), BaseEngineException.GetFrienlyMsg(step))
        {
        }
        public NavigateOverTimeException(OpeTypeEnum opeType, string exMsg, string defaultFriendlyMsg)
            : base(opeType, exMsg, defaultFriendlyMsg) { }
        private static string GetExceptionInfo(BaseStep step)
        {
            string downloadTypeText = "下载";
            if (step.DataOpeType.OpeType.Equals(OpeTypeEnum.Upload))
            {
                downloadTypeText = "上传";
            }
            return "导航到步骤：" + GetStepIds(step, null) + "超时。该步骤位于"
                + SysInfoGetter.GetSysName(step.SysId) + "平台的" + ContentTypeGetter.GetContentNameByEnum(step.DataType)
                + downloadTypeText + "流程“" + step.DataOpeType.Name + "”中";
        }
        /// <summary>
        /// Walks up the Parent links and prepends each ID. For a step 7 whose parent is 3, under
        /// root 1, the trace is "7", then "3-&gt;7", then "1-&gt;3-&gt;7".
        /// </summary>
        private static string GetStepIds(BaseStep step, string ids)
        {
            if (ids == null)
            {
                ids = step.ID.ToString();
            }
            else
            {
                ids = step.ID.ToString() + "->" + ids;
            }
            if (step.Parent != null)
            {
                return GetStepIds(step.Parent, ids);
            }
            else
            {
                return ids;
            }
        }
    }
}
