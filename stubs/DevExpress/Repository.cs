// Stands in for DevExpress.XtraEditors.Repository: the "Properties" objects of the editors, each handing
// its settings on to the WinForms control that owns it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        private readonly PictureBox _owner;
        private BorderStyles _borderStyle;
        private PictureSizeMode _sizeMode;

        public RepositoryItemPictureEdit(PictureBox owner)
        {
            _owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; private set; }
        public bool ShowMenu { get; set; }
        public ContentAlignment PictureAlignment { get; set; }

        public PictureSizeMode SizeMode
        {
            get { return _sizeMode; }
            set
            {
                _sizeMode = value;
                _owner.SizeMode = value == PictureSizeMode.Zoom || value == PictureSizeMode.Squeeze ? PictureBoxSizeMode.Zoom
                    : value == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : PictureBoxSizeMode.StretchImage;
            }
        }

        public BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; _owner.BorderStyle = BorderStylesMap.ToWinForms(value); }
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckBox _owner;

        public RepositoryItemCheckEdit(CheckBox owner)
        {
            _owner = owner;
        }

        public string Caption
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItem
    {
        private readonly ComboBox _owner;

        public RepositoryItemComboBox(ComboBox owner)
        {
            _owner = owner;
        }

        public ComboBox.ObjectCollection Items { get { return _owner.Items; } }
        public bool AutoComplete { get; set; }
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();

        public TextEditStyles TextEditStyle
        {
            get { return _owner.DropDownStyle == ComboBoxStyle.DropDownList ? TextEditStyles.HideTextEditor : TextEditStyles.Standard; }
            set { _owner.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        private readonly RadioGroup _owner;

        public RadioGroupItemCollection(RadioGroup owner)
        {
            _owner = owner;
        }

        public new void AddRange(IEnumerable<RadioGroupItem> items)
        {
            foreach (RadioGroupItem item in items)
            {
                Add(item);
                _owner.AddButton(item);
            }
        }

        public int GetItemIndexByValue(object value)
        {
            return FindIndex(item => object.Equals(item.Value, value));
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroup _owner;

        public RepositoryItemRadioGroup(RadioGroup owner)
        {
            _owner = owner;
            Items = new RadioGroupItemCollection(owner);
            Appearance = new AppearanceObject(owner);
        }

        public RadioGroupItemCollection Items { get; private set; }
        public AppearanceObject Appearance { get; private set; }

        public BorderStyles BorderStyle
        {
            get { return _owner.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { _owner.BorderStyle = BorderStylesMap.ToWinForms(value); }
        }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItem
    {
        private readonly Label _owner;

        public RepositoryItemHyperLinkEdit(Label owner)
        {
            _owner = owner;
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public BorderStyles BorderStyle
        {
            get { return _owner.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { _owner.BorderStyle = value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : BorderStylesMap.ToWinForms(value); }
        }

        public event EventHandler Click;

        internal void RaiseClick(object sender, EventArgs e)
        {
            if (Click != null) Click(sender, e);
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBar _owner;

        public RepositoryItemProgressBar(ProgressBar owner)
        {
            _owner = owner;
        }

        public int Maximum
        {
            get { return _owner.Maximum; }
            set { _owner.Maximum = value; }
        }

        public int Minimum
        {
            get { return _owner.Minimum; }
            set { _owner.Minimum = value; }
        }
    }
}
