/*
 * An engine exception that passes an operation type and a message, plus an optional inner
 * exception, to BaseEngineException, with null for the third base argument in both constructors.
 */
using System;
using System.Web;
using Renrafen.ToolBox.Engine.DataUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 部分与文件解析引擎相关的异常
    /// </summary>
    public class SysEngineException : BaseEngineException
    {
        public SysEngineException(OpeTypeEnum opeType, string exMsg)
            : base(opeType, exMsg, null)
        {
        }
        public SysEngineException(OpeTypeEnum opeType, string exMsg, Exception innerEx)
            : base(opeType, exMsg, null, innerEx)
        {
        }
    }
}
