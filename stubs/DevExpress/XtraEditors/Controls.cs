// Stands in for DevExpress.XtraEditors.Controls and .Mask (no package is served): editor buttons, items, masks and editor event arguments.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Combo, Delete, Down, Ellipsis, Left, Right, Up, OK, Plus, Minus }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Radio }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum InplaceType { Standalone, Grid, Bars }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }

    /// <summary>A button shown at the right of a button editor.</summary>
    public class EditorButton
    {
        private bool _visible = true;

        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// This stub drops isLeft, imageLocation, shortcut, appearance, superTip and
        /// enableImageTransparency, while the library keeps them as the button's settings, so every
        /// button here sits on the right and has no shortcut or super tip.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, ImageLocation imageLocation,
            Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip, object tag, object superTip, bool enableImageTransparency)
        {
            Kind = kind; Caption = caption; Width = width; Enabled = enabled; _visible = visible; Image = image; ToolTip = toolTip; Tag = tag;
        }

        /// <summary>
        /// Only Visible raises Changed in this stub, so only a change to Visible reaches the owning
        /// collection; in the library, changing other button settings such as Caption or Enabled
        /// also raises Changed and updates the editor.
        /// </summary>
        public event EventHandler Changed;

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; } = true;
        public Image Image { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public bool Visible { get { return _visible; } set { _visible = value; if (Changed != null) Changed(this, EventArgs.Empty); } }

        /// <summary>The text the button shows when it has no image.</summary>
        public string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption)) return Caption;
                switch (Kind)
                {
                    case ButtonPredefines.Combo: case ButtonPredefines.Down: return "\u25BE";
                    case ButtonPredefines.Close: case ButtonPredefines.Delete: return "\u00D7";
                    case ButtonPredefines.Up: return "\u25B4";
                    case ButtonPredefines.Left: return "<";
                    case ButtonPredefines.Right: return ">";
                    case ButtonPredefines.Plus: return "+";
                    case ButtonPredefines.Minus: return "-";
                    case ButtonPredefines.OK: return "OK";
                    default: return "\u2026";
                }
            }
        }
    }

    public class EditorButtonCollection : DXCollection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
        protected override void OnItemAdded(EditorButton item) { item.Changed += (s, e) => OnChanged(); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>A value with its caption, as a radio group shows it.</summary>
    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public override string ToString() { return Description; }
    }
    public class RadioGroupItemCollection : DXCollection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); }
    }

    public class ComboBoxItemCollection : DXCollection<object>
    {
        public void AddRange(object[] items) { base.AddRange(items); }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) : this(Convert.ToString(value), value, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }
    public class ImageComboBoxItemCollection : DXCollection<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }
    }

    public class ImageListBoxItem
    {
        public ImageListBoxItem() { }
        public ImageListBoxItem(object value) : this(value, -1) { }
        public ImageListBoxItem(object value, int imageIndex) { Value = value; ImageIndex = imageIndex; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Convert.ToString(Value); }
    }
    public class ImageListBoxItemCollection : DXCollection<ImageListBoxItem>
    {
        // base.Add: an Add of this class would call itself over and over (C# picks the derived class's Add(object)).
        public void Add(object value) { base.Add(value as ImageListBoxItem ?? new ImageListBoxItem(value)); }
        public void Add(object value, int imageIndex) { base.Add(new ImageListBoxItem(value, imageIndex)); }
    }

    public class CheckedListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) { Value = value; }
        public CheckedListBoxItem(object value, bool isChecked) { Value = value; CheckState = isChecked ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; } = true;
        public System.Windows.Forms.CheckState CheckState { get; set; }
        public override string ToString() { return Description ?? Convert.ToString(Value); }
    }
    public class CheckedListBoxItemCollection : DXCollection<CheckedListBoxItem> { }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
    }
    public class LookUpColumnInfoCollection : DXCollection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { base.AddRange(columns); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    using System.Globalization;
    using System.Text.RegularExpressions;

    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    /// <summary>The mask of a text editor, kept as data: it decides how text parses and how the value shows.</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }

        /// <summary>Parses the typed text by the mask; false when the text does not fit it.</summary>
        public bool TryParse(string text, object oldValue, out object value)
        {
            value = text;
            if (string.IsNullOrEmpty(text)) { value = MaskType == MaskType.None ? (object)text : null; return true; }
            switch (MaskType)
            {
                case MaskType.Numeric:
                    decimal number;
                    var clean = text.Replace(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "").Replace(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol, "").Trim();
                    if (!decimal.TryParse(clean, NumberStyles.Any, CultureInfo.CurrentCulture, out number)) return false;
                    if (EditMask != null && EditMask.StartsWith("p", StringComparison.Ordinal) && text.Contains(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol)) number /= 100;
                    value = oldValue == null || oldValue is decimal ? (object)number : Convert.ChangeType(number, oldValue.GetType(), CultureInfo.CurrentCulture);
                    return true;
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    DateTime date;
                    if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)) return false;
                    value = date;
                    return true;
                case MaskType.RegEx:
                case MaskType.Regular:
                    return string.IsNullOrEmpty(EditMask) || Regex.IsMatch(text, "^(" + EditMask + ")$");
                default:
                    return true;
            }
        }

        /// <summary>The value as the mask shows it.</summary>
        public string Format(object value)
        {
            var formattable = value as IFormattable;
            if (formattable == null || string.IsNullOrEmpty(EditMask) || (MaskType != MaskType.Numeric && MaskType != MaskType.DateTime && MaskType != MaskType.DateTimeAdvancingCaret))
                return Convert.ToString(value);
            // The library's upper-case percent mask (P, Pn) shows the value itself as the percentage (15 as 15 %); p multiplies by 100.
            if (MaskType == MaskType.Numeric && Regex.IsMatch(EditMask, "^P[0-9]*$") && !(value is DateTime)) formattable = Convert.ToDecimal(value, CultureInfo.CurrentCulture) / 100;
            try { return formattable.ToString(EditMask, CultureInfo.CurrentCulture); }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }
}
