/*
 * Exception types for failures while running an operation. HtmlElementNotFindException builds
 * everything from the failing operation. Its operation type is Download for a GatherOperate and
 * Upload otherwise, and its message names the operation and step by their ID chains, with system
 * and content names taken from SysInfoGetter and ContentTypeGetter.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
    public class OperateExcException : BaseEngineException
    {
        public OperateExcException(OpeTypeEnum opeType, string message, string friendlyMsg)
            : base(opeType, message, friendlyMsg)
        {

        }
        public OperateExcException(OpeTypeEnum opeType, string message, string friendlyMsg, Exception innerEx)
            : base(opeType, message, friendlyMsg, innerEx)
        {
        }
    }
    public class HtmlElementNotFindException : OperateExcException
    {
        public HtmlElementNotFindException(BaseOperate ope)
            : base(GetOpeType(ope), GetExceptionInfo(ope), GetFrienlyMsg(ope))
        {
        }
        private static OpeTypeEnum GetOpeType(BaseOperate ope)
        {
            if (ope is GatherOperate)
            {
                return OpeTypeEnum.Download;
            }
            else
            {
                return OpeTypeEnum.Upload;
            }
        }
        private static string GetExceptionInfo(BaseOperate ope)
        {
            BaseStep step = ope.Step;
            return "操作：" + GetOpeIds(ope, null) + "未找到相应的html元素。该操作位于" + SysInfoGetter.GetSysName(ope.Step.SysId) + "平台的" + ContentTypeGetter.GetContentNameByEnum(step.DataType) + ope.OpeTypeName + "流程“" + step.DataOpeType.Name + "”的步骤[" + GetStepIds(step, null) + "]中";
        }

        /// <summary>
        /// Walks ParentOpe upward, prefixing each ancestor's ID, so the result runs root first:
        /// operation 7 under 3 under 1 gives "1-&gt;3-&gt;7".
        /// </summary>
        private static string GetOpeIds(BaseOperate ope, string ids)
        {
            if (ids == null)
            {
                ids = ope.ID + "";
            }
            else
            {
                ids = ope.ID + "->" + ids;
            }
            if (ope.ParentOpe != null)
            {
                return GetOpeIds(ope.ParentOpe, ids);
            }
            else
            {
                return ids;
            }
        }

        /// <summary>
        /// Does the same walk over step Parent links, e.g. "2-&gt;5" for step 5 under step 2.
        /// </summary>
        private static string GetStepIds(BaseStep step, string ids)
        {
            if (ids == null)
            {
                ids = step.ID + "";
            }
            else
            {
                ids = step.ID + "->" + ids;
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
