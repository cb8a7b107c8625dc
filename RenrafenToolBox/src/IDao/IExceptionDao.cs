/*
 * Declares three calls: uploading an error string, reading the latest-used tool record, and
 * listing every client tool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IDao
{
    interface IExceptionDao : IDaoBase
    {
        void UploadErrInfo(string error);
        Tool_latestUse GetLatestUseTool();
        IList<Tool_productsInfo> GetAllClientTool();
    }
}
