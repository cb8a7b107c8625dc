/*
 * Event data carrying the mouse position, in client coordinates, at which an element event such as
 * a document click happened.
 */
using System;
using System.Drawing;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 网页元素事件参数
    /// </summary>
    public class MyHtmlElementEventArgs : EventArgs
    {
        public MyHtmlElementEventArgs(Point clientMousePosition)
        {
            this.ClientMousePosition = clientMousePosition;
        }

        public Point ClientMousePosition { get; private set; }
    }
}
