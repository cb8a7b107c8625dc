// Stands in for DevExpress.XtraBars: the bar manager builds a WinForms ToolStrip for each bar in its
// dock controls (in DevExpress's default font, as tall as its large items' MinSize), and a popup menu a
// ContextMenuStrip; clicking an item's button raises its ItemClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// Instead of DevExpress's self-drawn bars, this stub uses WinForms strips. EndInit builds
    /// strips for top and bottom bars only. CreateToolStripItem registers every strip item with its
    /// BarItem so that later Caption and Enabled changes reach it. A PopupMenu builds its
    /// ContextMenuStrip on the first ShowPopup.
    /// </summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
    public enum BarStaticItemSize { None, Content, Spring }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class BarItem : Component
    {
        private readonly List<ToolStripItem> _shown = new List<ToolStripItem>();
        private string _caption;
        private bool _enabled = true;

        public string Name { get; set; }
        public int Id { get; set; }
        public int ImageIndex { get; set; } = -1;
        public Image LargeGlyph { get; set; }
        public string Description { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarItemVisibility Visibility { get; set; }

        public string Caption
        {
            get { return _caption; }
            set
            {
                _caption = value;
                foreach (ToolStripItem item in _shown) item.Text = value;
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                foreach (ToolStripItem item in _shown) item.Enabled = value;
            }
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Makes the strip item (a menu item inside a popup menu) that shows this item.</summary>
        internal ToolStripItem CreateToolStripItem(bool inMenu)
        {
            // ImageIndex is never applied to the strip item here, unlike DevExpress, which shows
            // the glyph taken from the manager's Images.
            ToolStripItem item = inMenu ? new ToolStripMenuItem() : NewBarStripItem();
            item.Text = Caption;
            item.Enabled = Enabled;
            // Only Never hides an item in this stub, whereas DevExpress also hides
            // OnlyInCustomizing items at runtime.
            item.Visible = Visibility != BarItemVisibility.Never;
            if (!inMenu && LargeGlyph != null)
            {
                item.Image = LargeGlyph;
                item.ImageScaling = ToolStripItemImageScaling.None;
                item.TextImageRelation = TextImageRelation.ImageAboveText;
            }
            if (SuperTip != null && SuperTip.Items.Count > 0)
            {
                // Only the first title item's text becomes the tool tip.
                item.ToolTipText = SuperTip.Items[0].Text;
            }
            item.Click += delegate { if (ItemClick != null) ItemClick(this, new ItemClickEventArgs(this)); };
            _shown.Add(item);
            return item;
        }

        internal virtual ToolStripItem NewBarStripItem()
        {
            return new ToolStripButton();
        }
    }

    public class BarButtonItem : BarItem
    {
        /// <summary>
        /// ButtonStyle and ActAsDropDown are stored but change nothing in this stub.
        /// </summary>
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
    }

    public class BarLargeButtonItem : BarButtonItem
    {
        public Size MinSize { get; set; }
    }

    public class BarSubItem : BarItem
    {
        internal override ToolStripItem NewBarStripItem()
        {
            // The drop-down this gives has no entries, unlike a DevExpress sub item, which lists
            // its own links.
            return new ToolStripDropDownButton();
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public BorderStyles Border { get; set; }
        public BarStaticItemSize AutoSize { get; set; }
        /// <summary>
        /// Border, AutoSize and Width are stored but ignored, so a static item keeps the label's
        /// own size.
        /// </summary>
        public int Width { get; set; }

        internal override ToolStripItem NewBarStripItem()
        {
            ToolStripLabel label = new ToolStripLabel();
            if (TextAlignment == StringAlignment.Far) label.Alignment = ToolStripItemAlignment.Right;
            return label;
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        /// <summary>
        /// The extra arguments of these constructors are dropped. Begin-group separators, hidden
        /// links and per-link captions therefore have no effect, unlike in DevExpress.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, BarItemPaintStyle paintStyle)
            : this(item)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, bool beginGroup, BarItem item, bool visible)
            : this(item)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup, bool visible, bool mostRecentlyUsed, int width, Image glyph, BarItemPaintStyle paintStyle)
            : this(item)
        {
        }

        public BarItem Item { get; private set; }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();
    }

    /// <summary>Fills one edge of the form with the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        public BarDockControl()
        {
            Size = Size.Empty;
        }
    }

    public class BarAndDockingControllerBarProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController(IContainer container)
        {
            container.Add(this);
        }

        public string PaintStyleName { get; set; }
        public BarAndDockingControllerBarProperties PropertiesBar { get; } = new BarAndDockingControllerBarProperties();

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container)
        {
            container.Add(this);
        }

        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        /// <summary>In the designer's order: top, bottom, left, right.</summary>
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public BarAndDockingController Controller { get; set; }
        public Control Form { get; set; }
        public ImageList Images { get; set; }
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }

        public void BeginInit() { }

        /// <summary>Puts a tool strip for each top or bottom bar into the dock control of that edge.</summary>
        public void EndInit()
        {
            DockStyle[] edges = { DockStyle.Top, DockStyle.Bottom, DockStyle.Left, DockStyle.Right };
            for (int i = 0; i < DockControls.Count && i < edges.Length; i++)
            {
                DockControls[i].Dock = edges[i];
            }
            foreach (Bar bar in Bars)
            {
                // Bars docked left, right, standalone or floating get no strip and are not shown
                // at all, unlike DevExpress.
                int edge = bar.DockStyle == BarDockStyle.Top ? 0 : bar.DockStyle == BarDockStyle.Bottom ? 1 : -1;
                if (edge < 0 || edge >= DockControls.Count)
                {
                    continue;
                }
                ToolStrip strip = new ToolStrip();
                strip.Text = bar.Text;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.Font = new Font("Tahoma", 8.25f);
                strip.Dock = DockStyle.Top;
                strip.ImageList = Images;
                foreach (LinkPersistInfo link in bar.LinksPersistInfo)
                {
                    strip.Items.Add(link.Item.CreateToolStripItem(false));
                    BarLargeButtonItem large = link.Item as BarLargeButtonItem;
                    if (large != null && large.MinSize.Height > strip.MinimumSize.Height)
                    {
                        strip.MinimumSize = new Size(0, large.MinSize.Height);
                    }
                }
                BarDockControl dock = DockControls[edge];
                dock.Controls.Add(strip);
                dock.Height += strip.PreferredSize.Height;
            }
        }
    }

    /// <summary>A menu of bar items, shown as a context menu strip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip _menu;

        public PopupMenu(IContainer container)
        {
            container.Add(this);
        }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public List<LinkPersistInfo> LinksPersistInfo { get; } = new List<LinkPersistInfo>();

        public void ShowPopup(Control control, Point location)
        {
            if (_menu == null)
            {
                _menu = new ContextMenuStrip();
                foreach (LinkPersistInfo link in LinksPersistInfo)
                {
                    _menu.Items.Add(link.Item.CreateToolStripItem(true));
                }
            }
            _menu.Show(control, location);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
