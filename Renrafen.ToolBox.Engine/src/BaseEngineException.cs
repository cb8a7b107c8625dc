/*
 * Defines the abstract base for engine exceptions. Each exception carries the technical message,
 * passed to Exception, plus a separate FriendlyMsg for the customer. When the caller gives no
 * friendly text, FriendlyMsg is chosen from the operation type.
 */
using System;
using System.ComponentModel;

namespace Renrafen.ToolBox.Engine
{
    [Description("引擎异常基类")]
    public abstract class BaseEngineException : Exception
    {
        /// <summary>
        /// Set only in the constructor, so it never changes after the exception is built.
        /// </summary>
        [Description("友好异常信息，供提示给客户用")]
        public string FriendlyMsg
        {
            get;
            private set;
        }

        public BaseEngineException(OpeTypeEnum opeType, string exMsg, string friendlyMsg)
            : this(opeType, exMsg, friendlyMsg, null)
        {

        }

        public BaseEngineException(OpeTypeEnum opeType, string exMsg, string friendlyMsg, Exception innerEx)
            : base(exMsg, innerEx)
        {
            // A null, empty or whitespace-only friendlyMsg falls back to the default text for
            // opeType. Any other value is kept exactly as given, untrimmed.
            if (friendlyMsg == null || friendlyMsg.Trim().Length <= 0)
            {
                this.FriendlyMsg = GetFriendlyMsg(opeType);
            }
            else
            {
                this.FriendlyMsg = friendlyMsg;
            }
        }

        /// <summary>
        /// Two texts are possible: Download gets a plain retry hint, and every other OpeTypeEnum
        /// value gets the longer hint that also suggests manual upload.
        /// </summary>
        public static string GetFriendlyMsg(OpeTypeEnum opeType)
        {
            string msg = "";
            if (opeType == OpeTypeEnum.Download)
            {
                msg += "请重试。多次重试失败，请与客服联系";
            }
            else
            {
                msg += "请重试或手动上传。多次重试或手动上传仍然失败，请与客服联系";
            }

            return msg;
        }

        /// <summary>
        /// Only GatherOperate instances get the download text; any other operation, including one
        /// that is null, gets the upload text.
        /// </summary>
        protected static string GetFrienlyMsg(BaseOperate ope)
        {
            if (ope is GatherOperate)
            {
                return GetFriendlyMsg(OpeTypeEnum.Download);
            }
            else
            {
                return GetFriendlyMsg(OpeTypeEnum.Upload);
            }           
        }

        /// <summary>
        /// Delegates to the step's DataOpeType.OpeType, so step and its DataOpeType must not be
        /// null.
        /// </summary>
        protected static string GetFrienlyMsg(BaseStep step)
        {
            return GetFriendlyMsg(step.DataOpeType.OpeType);            
        }
    }
}
