/*
 * Wraps an IHTMLDocument2 and returns its body and hit-tested elements as new MyHtmlElement
 * wrappers, or null where the DOM has none.
 */
using System;
using System.Drawing;
using IfacesEnumsStructsClasses;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 网页文档
    /// </summary>
    public class MyHtmlDocument
    {
        private IHTMLDocument2 document;

        /// <summary>
        /// 文档上的点击
        /// </summary>
        public event MyHtmlElementEventHandler Click;

        public MyHtmlDocument(IHTMLDocument2 document)
        {
            this.document = document;
        }

        public Uri Url
        {
            // Parsed again on each read, and the Uri constructor throws if document.url is not a
            // valid absolute URI.
            get { return new Uri(document.url); }
        }

        public MyHtmlElement Body
        {
            get { return document.body == null ? null : new MyHtmlElement(document.body); }
        }

        public MyHtmlElement GetElementFromPoint(Point point)
        {
            // The point is in document client coordinates.
            IHTMLElement element = document.elementFromPoint(point.X, point.Y);
            return element == null ? null : new MyHtmlElement(element);
        }
    }
}
