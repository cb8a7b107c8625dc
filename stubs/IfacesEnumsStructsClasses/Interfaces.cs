// Stand-in for the MSHTML / IWebBrowser2 interfaces of IfacesEnumsStructsClasses: only the members the code calls.
namespace IfacesEnumsStructsClasses
{
    public interface IWebBrowser2
    {
        object Document { get; }
        bool Silent { get; set; }
    }

    public interface IHTMLDocument2
    {
        IHTMLElement body { get; }
        string url { get; }
        string title { get; }
        IHTMLWindow2 parentWindow { get; }
        object Script { get; }
        IHTMLElement elementFromPoint(int x, int y);
    }

    public interface IHTMLDocument3
    {
        IHTMLElementCollection getElementsByTagName(string v);
        IHTMLElement getElementById(string v);
    }

    public interface IHTMLWindow2
    {
        object execScript(string code, string language);
    }

    public interface IHTMLElement
    {
        string tagName { get; }
        string innerText { get; }
        string innerHTML { get; }
        string outerHTML { get; }
        IHTMLElement parentElement { get; }
        object children { get; }
        object document { get; }
        object getAttribute(string strAttributeName, int lFlags);
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags);
    }

    public interface IHTMLElement4
    {
        IHTMLDOMAttribute getAttributeNode(string bstrName);
    }

    /// <summary>
    /// Empty in this stub; MSHTML's IHTMLDOMAttribute declares nodeName, nodeValue and specified,
    /// and the code here reads an attribute's value only through IHTMLDOMAttribute2.
    /// </summary>
    public interface IHTMLDOMAttribute
    {
    }

    public interface IHTMLDOMAttribute2
    {
        object value { get; }
    }

    public interface IHTMLElementCollection
    {
        int length { get; }
        object item(object name, object index);
    }

    public interface IHTMLControlElement
    {
    }

    public interface IHTMLControlRange
    {
        void add(IHTMLControlElement item);
        bool execCommand(string cmdID, bool showUI, object value);
    }
}
