// Stand-in for the event arguments and delegates of the csExWB browser control that the code subscribes to.
using System;
using System.Drawing;

namespace csExWB
{
    public delegate void BeforeNavigate2EventHandler(object sender, BeforeNavigate2EventArgs e);
    public delegate void NavigateComplete2EventHandler(object sender, NavigateComplete2EventArgs e);
    public delegate void DocumentCompleteEventHandler(object sender, DocumentCompleteEventArgs e);
    public delegate void NewWindow3EventHandler(object sender, NewWindow3EventArgs e);
    public delegate void ContextMenuEventHandler(object sender, ContextMenuEventArgs e);
    public delegate void TitleChangeEventHandler(object sender, TitleChangeEventArgs e);
    public delegate void StatusTextChangeEventHandler(object sender, StatusTextChangeEventArgs e);
    public delegate void ProgressChangeEventHandler(object sender, ProgressChangeEventArgs e);

    public class BeforeNavigate2EventArgs : EventArgs
    {
        public string url;
        public bool Cancel;
        public BeforeNavigate2EventArgs(string url)
        {
            this.url = url;
        }
    }

    public class NavigateComplete2EventArgs : EventArgs
    {
        public object browser;
        public string url;
        public bool istoplevel;
        public NavigateComplete2EventArgs(object browser, string url, bool istoplevel)
        {
            this.browser = browser;
            this.url = url;
            this.istoplevel = istoplevel;
        }
    }

    public class DocumentCompleteEventArgs : EventArgs
    {
        public object browser;
        public string url;
        public bool istoplevel;
        public DocumentCompleteEventArgs(object browser, string url, bool istoplevel)
        {
            this.browser = browser;
            this.url = url;
            this.istoplevel = istoplevel;
        }
    }

    public class NewWindow3EventArgs : EventArgs
    {
        public string url;
        public bool Cancel;
        public NewWindow3EventArgs(string url)
        {
            this.url = url;
        }
    }

    public class ContextMenuEventArgs : EventArgs
    {
        public Point clientpt;
        public bool displaydefault = true;
        public ContextMenuEventArgs(Point clientpt)
        {
            this.clientpt = clientpt;
        }
    }

    public class TitleChangeEventArgs : EventArgs
    {
    }

    public class StatusTextChangeEventArgs : EventArgs
    {
        public string text;
        public StatusTextChangeEventArgs(string text)
        {
            this.text = text;
        }
    }

    public class ProgressChangeEventArgs : EventArgs
    {
        public int progress;
        public int progressmax;
        public ProgressChangeEventArgs(int progress, int progressmax)
        {
            this.progress = progress;
            this.progressmax = progressmax;
        }
    }
}
