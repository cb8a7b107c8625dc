// Stands in for DevExpress.XtraTab: a WinForms TabControl whose selected tab header carries a close
// mark raising CloseButtonClick, with DevExpress's page collection, hit test and hidden pages.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// The XtraTabPageCollection keeps every page, while the base TabPages holds only the visible
    /// ones in the order they were added. Setting Close in HeaderButtons switches to owner drawing,
    /// which OnDrawItem and OnMouseDown rely on for the close mark.
    /// </summary>
    [Flags]
    public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }
    public enum TabButtonShowMode { Default, Always, WhenNeeded, Never }

    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;

        internal XtraTabControl TabControl { get; set; }

        /// <summary>
        /// The image is not drawn in the header in this stub.
        /// </summary>
        public Image Image { get; set; }

        /// <summary>A hidden page stays in TabPages but has no header.</summary>
        public bool PageVisible
        {
            get { return _pageVisible; }
            set
            {
                _pageVisible = value;
                if (TabControl != null) TabControl.TabPages.ShowOrHide(this);
            }
        }
    }

    public class XtraTabPageCollection
    {
        private readonly XtraTabControl _owner;
        private readonly List<XtraTabPage> _pages = new List<XtraTabPage>();

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        public int Count { get { return _pages.Count; } }
        public XtraTabPage this[int index] { get { return _pages[index]; } }

        public void Add(XtraTabPage page)
        {
            _pages.Add(page);
            page.TabControl = _owner;
            ShowOrHide(page);
        }

        public void Remove(XtraTabPage page)
        {
            // the page after a removed selected page is selected first: Mono's TabControl would leave it selected but hidden
            int index = _owner.BaseTabPages.IndexOf(page);
            if (_owner.SelectedTab == page && index + 1 < _owner.BaseTabPages.Count)
            {
                _owner.SelectedIndex = index + 1;
            }
            _pages.Remove(page);
            page.TabControl = null;
            _owner.BaseTabPages.Remove(page);
        }

        internal void ShowOrHide(XtraTabPage page)
        {
            TabControl.TabPageCollection shown = _owner.BaseTabPages;
            if (!page.PageVisible)
            {
                shown.Remove(page);
            }
            else if (!shown.Contains(page))
            {
                // keep the headers in the order the pages were added
                int index = 0;
                for (int i = 0; i < _pages.IndexOf(page); i++)
                {
                    if (_pages[i].PageVisible) index++;
                }
                shown.Insert(index, page);
            }
        }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private TabButtons _headerButtons = TabButtons.Default;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
        }

        public new XtraTabPageCollection TabPages { get; private set; }
        internal TabPageCollection BaseTabPages { get { return base.TabPages; } }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        /// <summary>
        /// HeaderAutoFill and HeaderButtonsShowMode are ignored in this stub.
        /// </summary>
        public DefaultBoolean HeaderAutoFill { get; set; }
        public TabButtonShowMode HeaderButtonsShowMode { get; set; }

        /// <summary>With Close, the headers are drawn here so the selected one shows a close mark.</summary>
        public TabButtons HeaderButtons
        {
            get { return _headerButtons; }
            set
            {
                _headerButtons = value;
                // Prev and Next have no effect here. DevExpress draws Close as a button in the
                // header area, not on the selected tab.
                if ((value & TabButtons.Close) != 0)
                {
                    DrawMode = TabDrawMode.OwnerDrawFixed;
                    Padding = new Point(16, 3);
                }
            }
        }

        public event EventHandler CloseButtonClick;

        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            XtraTabHitInfo info = new XtraTabHitInfo();
            for (int i = 0; i < base.TabPages.Count; i++)
            {
                if (GetTabRect(i).Contains(point))
                {
                    info.HitTest = XtraTabHitTest.PageHeader;
                    info.Page = base.TabPages[i] as XtraTabPage;
                }
            }
            // Only headers are hit-tested, so a point in a page body gives None here, where
            // DevExpress reports PageClient.
            return info;
        }

        private Rectangle CloseMarkRect(int index)
        {
            Rectangle tab = GetTabRect(index);
            return new Rectangle(tab.Right - 16, tab.Top + (tab.Height - 12) / 2, 12, 12);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            Rectangle tab = GetTabRect(e.Index);
            TextRenderer.DrawText(e.Graphics, base.TabPages[e.Index].Text, Font, new Rectangle(tab.X + 4, tab.Y, tab.Width - 20, tab.Height), ForeColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (e.Index == SelectedIndex)
            {
                TextRenderer.DrawText(e.Graphics, "×", Font, CloseMarkRect(e.Index), ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && DrawMode == TabDrawMode.OwnerDrawFixed && SelectedIndex >= 0
                && CloseMarkRect(SelectedIndex).Contains(e.Location) && CloseButtonClick != null)
            {
                CloseButtonClick(this, EventArgs.Empty);
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageClient, PageHeaderButtons }

    public class XtraTabHitInfo
    {
        public XtraTabHitTest HitTest { get; set; }
        public XtraTabPage Page { get; set; }
        public bool IsValid { get { return HitTest != XtraTabHitTest.None; } }
    }
}
