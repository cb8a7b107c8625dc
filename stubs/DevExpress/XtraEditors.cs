// Stands in for DevExpress.XtraEditors: each editor is the WinForms control it resembles, with the
// DevExpress members the program calls (Properties, Appearance, EditValue, BorderStyle ...) mapped onto it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Each editor is its WinForms base control. Appearance passes only its colours on to that
    /// control, DevExpress border styles collapse to the three WinForms ones through
    /// BorderStylesMap, and each Properties object is created with the control as its owner.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            Appearance = new AppearanceObject(this);
            BorderStyle = BorderStyles.Default;
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public new BorderStyles BorderStyle
        {
            // The getter reports only NoBorder or Default, so Simple, Style3D and the rest read
            // back as Default, unlike DevExpress, which returns the value set.
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = BorderStylesMap.ToWinForms(value); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// Stored but not drawn in this stub.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// ButtonStyle is ignored here.
        /// </summary>
        public BorderStyles ButtonStyle { get; set; }

        public bool AllowFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
    }

    /// <summary>A button that opens its popup menu below itself when clicked.</summary>
    public class DropDownButton : SimpleButton
    {
        public PopupMenu DropDownControl { get; set; }
        public bool ShowArrowButton { get; set; }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl != null)
            {
                DropDownControl.ShowPopup(this, new Point(0, Height));
            }
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        public new LabelAutoSizeMode AutoSizeMode
        {
            get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; }
            // Horizontal and Vertical both just switch on plain AutoSize here, so Vertical does
            // not wrap text to a fixed width as it does in DevExpress.
            set { AutoSize = value != LabelAutoSizeMode.None; }
        }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            // On a label, Default gives no border, whereas PanelControl maps Default to a single
            // line.
            set { base.BorderStyle = value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : BorderStylesMap.ToWinForms(value); }
        }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
    }

    public class PictureEdit : PictureBox, ISupportInitialize
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private string _toolTipText;

        public PictureEdit()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Properties = new RepositoryItemPictureEdit(this);
        }

        public RepositoryItemPictureEdit Properties { get; private set; }

        /// <summary>An image shown by the picture box.</summary>
        public object EditValue
        {
            get { return Image; }
            // Any value that is not an Image, such as a byte array, clears the picture.
            // DevExpress, by contrast, also loads images from bytes.
            set { Image = value as Image; }
        }

        public string ToolTip
        {
            get { return _toolTipText; }
            set { _toolTipText = value; _toolTip.SetToolTip(this, value); }
        }

        public new BorderStyles BorderStyle
        {
            get { return Properties.BorderStyle; }
            set { Properties.BorderStyle = value; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; private set; }
    }

    /// <summary>A row of radio buttons, one per item; EditValue is the value of the checked item.</summary>
    public class RadioGroup : Panel
    {
        private object _editValue;

        public RadioGroup()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Properties = new RepositoryItemRadioGroup(this);
        }

        public RepositoryItemRadioGroup Properties { get; private set; }

        public object EditValue
        {
            get { return _editValue; }
            // Setting EditValue does not check any button, unlike DevExpress, which selects the
            // item holding that value. The getter also returns the set value even if no item has
            // it.
            set { _editValue = value; }
        }

        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    if (((RadioButton)Controls[i]).Checked) return i;
                }
                return -1;
            }
            set
            {
                for (int i = 0; i < Controls.Count; i++)
                {
                    ((RadioButton)Controls[i]).Checked = i == value;
                }
            }
        }

        internal void AddButton(RadioGroupItem item)
        {
            RadioButton button = new RadioButton();
            button.Text = item.Description;
            button.AutoSize = true;
            button.Location = new Point(4, 4 + Controls.Count * 22);
            button.CheckedChanged += delegate
            {
                if (button.Checked) _editValue = item.Value;
            };
            Controls.Add(button);
        }
    }

    /// <summary>A link label whose clicks are also raised as Properties.Click.</summary>
    public class HyperLinkEdit : LinkLabel
    {
        public HyperLinkEdit()
        {
            Properties = new RepositoryItemHyperLinkEdit(this);
        }

        public RepositoryItemHyperLinkEdit Properties { get; private set; }

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Properties.RaiseClick(this, e);
        }
    }

    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; private set; }

        public int Position
        {
            get { return Value; }
            set { Value = value; }
        }
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum ButtonPredefines { Combo, Close, Right, Left, Up, Down, OK, Plus, Minus, Ellipsis, Delete, Undo, Redo, Search, Clear, DropDown, Glyph }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    internal static class BorderStylesMap
    {
        internal static System.Windows.Forms.BorderStyle ToWinForms(BorderStyles style)
        {
            if (style == BorderStyles.NoBorder) return System.Windows.Forms.BorderStyle.None;
            if (style == BorderStyles.Style3D) return System.Windows.Forms.BorderStyle.Fixed3D;
            // Default, Simple, Flat, HotFlat, UltraFlat and Office2003 all end up as one single
            // line.
            return System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }
}
