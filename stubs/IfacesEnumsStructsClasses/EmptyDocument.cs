// Stand-in for the documents that MSHTML gives the IE browser: nothing is rendered, so every page is an
// empty document (one BODY element that keeps the attributes set on it) at the address that was navigated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace IfacesEnumsStructsClasses
{
    public class EmptyHTMLDocument : IHTMLDocument2, IHTMLDocument3
    {
        private readonly string location;
        private readonly DispHTMLBody bodyElement;

        public EmptyHTMLDocument(string url)
        {
            location = url;
            bodyElement = new DispHTMLBody(this);
        }

        public IHTMLElement body { get { return bodyElement; } }
        public string url { get { return location; } }
        public string title { get { return ""; } }
        public IHTMLWindow2 parentWindow { get { return new EmptyHTMLWindow(); } }
        // No script engine: the page has no script object whose functions could be called.
        public object Script { get { return null; } }

        // An empty page is all body, wherever the point lies.
        public IHTMLElement elementFromPoint(int x, int y)
        {
            return bodyElement;
        }

        public IHTMLElementCollection getElementsByTagName(string v)
        {
            return new HTMLElementCollection(new IHTMLElement[] { bodyElement }
                .Where(e => v == "*" || string.Equals(e.tagName, v, StringComparison.OrdinalIgnoreCase)));
        }

        public IHTMLElement getElementById(string v)
        {
            return Equals(bodyElement.getAttribute("id", 0), v) ? bodyElement : null;
        }
    }

    /// <summary>The window of an empty document: there is no script engine, so scripts run to nothing.</summary>
    public class EmptyHTMLWindow : IHTMLWindow2
    {
        public object execScript(string code, string language)
        {
            return null;
        }
    }

    public class DispHTMLBody : IHTMLElement
    {
        private readonly object owner;
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public DispHTMLBody(object document)
        {
            owner = document;
        }

        public string tagName { get { return "BODY"; } }
        public string innerText { get { return ""; } }
        public string innerHTML { get { return ""; } }
        public string outerHTML
        {
            get { return "<BODY" + string.Concat(attributes.Select(a => " " + a.Key + "=\"" + a.Value + "\"")) + "></BODY>"; }
        }
        public IHTMLElement parentElement { get { return null; } }
        public object children { get { return new HTMLElementCollection(new IHTMLElement[0]); } }
        public object document { get { return owner; } }

        public object getAttribute(string strAttributeName, int lFlags)
        {
            object value;
            return attributes.TryGetValue(strAttributeName, out value) ? value : null;
        }

        public void setAttribute(string strAttributeName, object AttributeValue, int lFlags)
        {
            attributes[strAttributeName] = AttributeValue;
        }

        public object createControlRange()
        {
            return new HTMLControlRange();
        }
    }

    public class HTMLElementCollection : IHTMLElementCollection
    {
        private readonly List<IHTMLElement> elements;

        public HTMLElementCollection(IEnumerable<IHTMLElement> elements)
        {
            this.elements = elements.ToList();
        }

        public int length { get { return elements.Count; } }

        public object item(object name, object index)
        {
            int i = name is int ? (int)name : -1;
            return i >= 0 && i < elements.Count ? elements[i] : null;
        }
    }

    /// <summary>A control range of an empty page: it holds no picture, so no command has anything to work on.</summary>
    public class HTMLControlRange : IHTMLControlRange
    {
        public void add(IHTMLControlElement item)
        {
        }

        public bool execCommand(string cmdID, bool showUI, object value)
        {
            return false;
        }
    }
}
