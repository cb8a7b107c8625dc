// Stand-in for csExWB.cEXWB, the IE WebBrowser control: a plain control that keeps its address and history and
// raises the navigation events over an empty document (IfacesEnumsStructsClasses.EmptyHTMLDocument); nothing is
// rendered. Once the control has a window the completion events come after Navigate returns, as from IE.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using IfacesEnumsStructsClasses;

namespace csExWB
{
    public class cEXWB : UserControl
    {
        private readonly BrowserObject browserObject = new BrowserObject();
        private readonly List<string> history = new List<string>();
        private int historyIndex = -1;
        // Number of the latest navigation; the completion of an older one (superseded or stopped) is dropped.
        private int navigation;
        private string locationUrl;

        public event BeforeNavigate2EventHandler BeforeNavigate2;
        public event NavigateComplete2EventHandler NavigateComplete2;
        public event DocumentCompleteEventHandler DocumentComplete;
        /// <summary>
        /// NewWindow3 and WBContextMenu are never raised in this stub, since no page opens a window
        /// or takes a right click; csExWB raises NewWindow3 before IE opens a new window and
        /// WBContextMenu before IE shows its context menu.
        /// </summary>
        public event NewWindow3EventHandler NewWindow3;
        public event ContextMenuEventHandler WBContextMenu;
        public event TitleChangeEventHandler TitleChange;
        public event StatusTextChangeEventHandler StatusTextChange;
        public event ProgressChangeEventHandler ProgressChange;

        public string LocationUrl
        {
            get { return locationUrl; }
            set { Navigate(value); }
        }

        public string DocumentTitle
        {
            get { return browserObject.Document == null ? "" : ((IHTMLDocument2)browserObject.Document).title; }
        }

        public tagREADYSTATE ReadyState { get; private set; }
        public bool CanGoBack { get { return historyIndex > 0; } }
        public bool CanGoForward { get { return historyIndex < history.Count - 1; } }

        public bool Silent
        {
            get { return browserObject.Silent; }
            set { browserObject.Silent = value; }
        }
        /// <summary>
        /// OffLine and the Download flags are only stored in this stub and change nothing that a
        /// navigation does, whereas csExWB hands them to IE to decide what a page fetches and
        /// whether it works offline.
        /// </summary>
        public bool OffLine { get; set; }
        public bool DownloadActiveX { get; set; }
        public bool DownloadFrames { get; set; }
        public bool DownloadImages { get; set; }
        public bool DownloadJava { get; set; }
        public bool DownloadScripts { get; set; }
        public bool DownloadSounds { get; set; }
        public bool DownloadVideo { get; set; }
        public bool ScrollBarsEnabled { get; set; }
        public bool Border3DEnabled { get; set; }
        public bool IsLeftMouseClicked { get; set; }
        public bool RegisterAsBrowser { get; set; }
        public bool RegisterAsDropTarget { get; set; }
        public bool RegisterForInternalDragDrop { get; set; }
        public bool SendSourceOnDocumentCompleteWBEx { get; set; }
        public bool UseInternalDownloadManager { get; set; }
        public object ObjectForScripting { get; set; }
        public int WBDOCDOWNLOADCTLFLAG { get; set; }
        public int WBDOCHOSTUIFLAG { get; set; }
        public DOCHOSTUIDBLCLK WBDOCHOSTUIDBLCLK { get; set; }
        public TextSizeWB TextSize { get; set; }

        public IWebBrowser2 WebbrowserObject
        {
            get { return browserObject; }
        }

        // Without frames the active browser is always the top one.
        public IWebBrowser2 GetActiveWebBrowser2()
        {
            return browserObject;
        }

        public void Navigate(string url)
        {
            if (!BeforeNavigate(url))
            {
                return;
            }
            history.RemoveRange(historyIndex + 1, history.Count - historyIndex - 1);
            history.Add(url);
            historyIndex++;
            Load(url);
        }

        public void NavToBlank()
        {
            Navigate("about:blank");
        }

        public void GoBack()
        {
            if (CanGoBack && BeforeNavigate(history[historyIndex - 1]))
            {
                historyIndex--;
                Load(history[historyIndex]);
            }
        }

        public void GoForward()
        {
            if (CanGoForward && BeforeNavigate(history[historyIndex + 1]))
            {
                historyIndex++;
                Load(history[historyIndex]);
            }
        }

        // The page being loaded is dropped; the last one stays whole.
        public void Stop()
        {
            navigation++;
            if (ReadyState == tagREADYSTATE.READYSTATE_LOADING)
            {
                ReadyState = tagREADYSTATE.READYSTATE_COMPLETE;
            }
        }

        private bool BeforeNavigate(string url)
        {
            BeforeNavigate2EventArgs e = new BeforeNavigate2EventArgs(url);
            if (BeforeNavigate2 != null)
            {
                BeforeNavigate2(this, e);
            }
            return !e.Cancel;
        }

        private void Load(string url)
        {
            int number = ++navigation;
            ReadyState = tagREADYSTATE.READYSTATE_LOADING;
            if (ProgressChange != null)
            {
                ProgressChange(this, new ProgressChangeEventArgs(0, 100));
            }
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(() => Complete(number, url)));
            }
            else
            {
                Complete(number, url);
            }
        }

        private void Complete(int number, string url)
        {
            if (number != navigation || IsDisposed)
            {
                return;
            }
            locationUrl = url;
            browserObject.Document = new EmptyHTMLDocument(url);
            if (NavigateComplete2 != null)
            {
                NavigateComplete2(this, new NavigateComplete2EventArgs(browserObject, url, true));
            }
            if (TitleChange != null)
            {
                TitleChange(this, new TitleChangeEventArgs());
            }
            ReadyState = tagREADYSTATE.READYSTATE_COMPLETE;
            if (DocumentComplete != null)
            {
                DocumentComplete(this, new DocumentCompleteEventArgs(browserObject, url, true));
            }
            if (ProgressChange != null)
            {
                ProgressChange(this, new ProgressChangeEventArgs(100, 100));
            }
            if (StatusTextChange != null)
            {
                StatusTextChange(this, new StatusTextChangeEventArgs(""));
            }
        }

        /// <summary>The top browser object that the events pass: its document is the empty page last loaded.</summary>
        private class BrowserObject : IWebBrowser2
        {
            public object Document { get; set; }
            public bool Silent { get; set; }
        }
    }
}
