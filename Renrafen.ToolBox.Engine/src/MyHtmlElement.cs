/*
 * Thin wrapper over a live IHTMLElement, so each read of InnerHtml goes back to the current DOM
 * content.
 */
using IfacesEnumsStructsClasses;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// 网页元素
    /// </summary>
    public class MyHtmlElement
    {
        public MyHtmlElement(IHTMLElement domElement)
        {
            this.DomElement = domElement;
        }

        public IHTMLElement DomElement { get; private set; }

        public string InnerHtml
        {
            get { return DomElement.innerHTML; }
        }
    }
}
