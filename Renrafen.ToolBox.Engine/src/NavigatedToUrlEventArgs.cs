/*
 * Carries the URL that matched an aim and the aim URL it matched, both fixed at construction.
 */
using System;

namespace Renrafen.ToolBox.Engine
{
    public class NavigatedToUrlEventArgs : EventArgs
    {
        public NavigatedToUrlEventArgs(string curUrl, string aimUrl)
        {
            this.CurUrl = curUrl;
            this.AimUrl = aimUrl;
        }

        public string CurUrl { get; private set; }
        public string AimUrl { get; private set; }
    }
}
