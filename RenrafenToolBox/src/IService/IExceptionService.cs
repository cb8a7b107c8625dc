/*
 * Sends an exception together with user feedback, and reads the most recently used tool and all
 * client tools.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    interface IExceptionService : IServiceBase
    {
        void SendErrorInfo(Exception ex, string userFeedBack);

        string GetLatestUseTool();

        Dictionary<string, string> GetAllClientTool();

    }
}
