/*
 * Start and Stop service; the CheckFinished delegate carries per-shop check text keyed by an int
 * shop id.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    public delegate void CheckFinished(Dictionary<int,string> shopCheckInfo);
    interface IOnlineConfirmService : IServiceBase
    {
        void Start();
        void Stop();
    }
}
