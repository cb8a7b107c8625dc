// Stands in for DevExpress.Utils (appearance objects, super tool tips, alignment enums): plain holders
// that hand colours on to the control they belong to.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum DefaultBoolean { True, False, Default }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>Colours set here go straight to the owning control, if there is one.</summary>
    public class AppearanceObject
    {
        private readonly Control _owner;
        private Color _backColor, _foreColor;

        public AppearanceObject() { }
        public AppearanceObject(Control owner) { _owner = owner; }

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Image Image { get; set; }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; if (_owner != null) _owner.BackColor = value; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; if (_owner != null) _owner.ForeColor = value; }
        }
    }

    public class ToolTipTitleItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        public List<ToolTipTitleItem> Items { get; } = new List<ToolTipTitleItem>();
    }
}
