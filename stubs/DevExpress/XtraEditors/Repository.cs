// Stands in for DevExpress.XtraEditors.Repository (no package is served): the settings an editor applies.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

    /// <summary>An editor's settings; they may be shared by the cells of a grid column.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { OnPropertiesChanged(); }

        private bool _readOnly;
        private bool _autoHeight = true;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public event EventHandler PropertiesChanged;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        /// <summary>The name of the editor registered for these settings (or their nearest base).</summary>
        public virtual string EditorTypeName
        {
            get { var info = Registrator.EditorRegistrationInfo.Default.Editors.ForProperties(GetType()); return info != null ? info.Name : GetType().Name; }
        }
        public virtual bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }
        public virtual bool AutoHeight { get { return _autoHeight; } set { _autoHeight = value; } }
        public BaseEdit OwnerEdit { get; internal set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public BorderStyles BorderStyle { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public string NullText { get; set; }
        public bool AllowFocused { get; set; } = true;

        /// <summary>Tells the editor(s) using these settings to apply them again.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        /// <summary>The value as display text: FormatEditValue handlers first, then DisplayFormat.</summary>
        public virtual string GetDisplayText(object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            if (FormatEditValue != null) FormatEditValue(this, e);
            if (e.Handled) return Convert.ToString(e.Value);
            if (value == null || value == DBNull.Value) return NullText ?? string.Empty;
            return DisplayFormat.GetDisplayText(value);
        }

        /// <summary>Typed text as a value: ParseEditValue handlers decide when they handle it.</summary>
        public virtual bool TryParse(string text, object oldValue, out object value)
        {
            var e = new ConvertEditValueEventArgs(text);
            if (ParseEditValue != null) ParseEditValue(this, e);
            value = e.Value;
            return true;
        }

        internal bool RaiseParse(ConvertEditValueEventArgs e) { if (ParseEditValue != null) ParseEditValue(this, e); return e.Handled; }
        internal void RaiseEditValueChanged(object sender) { if (EditValueChanged != null) EditValueChanged(sender, EventArgs.Empty); }
        internal bool RaiseEditValueChanging(object sender, ChangingEventArgs e) { if (EditValueChanging != null) EditValueChanging(sender, e); return !e.Cancel; }
        internal void RaiseEnter(object sender) { if (Enter != null) Enter(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { if (Leave != null) Leave(sender, EventArgs.Empty); }
        internal void RaiseClick(object sender) { if (Click != null) Click(sender, EventArgs.Empty); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }
        public MaskProperties Mask { get; private set; }
        public int MaxLength { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        public bool HideSelection { get; set; } = true;
        public string NullValuePrompt { get; set; }

        public override string GetDisplayText(object value)
        {
            var text = base.GetDisplayText(value);
            return Mask.UseMaskAsDisplayFormat && value != null ? Mask.Format(value) : text;
        }

        public override bool TryParse(string text, object oldValue, out object value)
        {
            var e = new ConvertEditValueEventArgs(text);
            if (RaiseParse(e)) { value = e.Value; return true; }
            return Mask.TryParse(text, oldValue, out value);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += (s, e) => OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }

        /// <summary>
        /// Both events fire together here on one call, ButtonPressed first; in the library
        /// ButtonPressed comes as the button is pressed and ButtonClick only once it is released
        /// over it.
        /// </summary>
        internal void RaiseButton(object sender, EditorButton button)
        {
            if (ButtonPressed != null) ButtonPressed(sender, new ButtonPressedEventArgs(button));
            if (ButtonClick != null) ButtonClick(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
            AppearanceDropDown = new AppearanceObject();
        }

        public ComboBoxItemCollection Items { get; private set; }
        public AppearanceObject AppearanceDropDown { get; private set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public int DropDownRows { get; set; } = 7;
        public bool ImmediatePopup { get; set; }
        public bool Sorted { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
    }

    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemImageComboBox()
        {
            Items = new ImageComboBoxItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public ImageComboBoxItemCollection Items { get; private set; }
        public object SmallImages { get; set; }

        public override string GetDisplayText(object value)
        {
            foreach (var item in Items)
                if (Equals(item.Value, value)) return item.Description;
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit() { VistaTimeProperties = new RepositoryItemButtonEdit(); MaxValue = DateTime.MaxValue; MinValue = DateTime.MinValue; }
        public DateTime MaxValue { get; set; }
        public DateTime MinValue { get; set; }
        public DateTime NullDate { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public RepositoryItemButtonEdit VistaTimeProperties { get; private set; }

        public override string GetDisplayText(object value)
        {
            if (value is DateTime && (DateTime)value == NullDate) return NullText ?? string.Empty;
            if (value is DateTime && string.IsNullOrEmpty(DisplayFormat.FormatString)) return ((DateTime)value).ToShortDateString();
            return base.GetDisplayText(value);
        }

        public override bool TryParse(string text, object oldValue, out object value)
        {
            DateTime date;
            if (base.TryParse(text, oldValue, out value) && (value == null || value is DateTime)) return true;
            value = string.IsNullOrEmpty(text) ? (object)null : DateTime.TryParse(text, out date) ? (object)date : oldValue;
            return string.IsNullOrEmpty(text) || value is DateTime;
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        public decimal MaxValue { get; set; }
        public decimal MinValue { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemLookUpEdit() { Columns = new LookUpColumnInfoCollection(); }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public SearchMode SearchMode { get; set; }
        public bool ShowFooter { get; set; } = true;
        public bool ShowHeader { get; set; } = true;
        public bool ShowLines { get; set; } = true;

        /// <summary>The rows of the data source.</summary>
        public IList GetRows() { return DataSource == null ? new object[0] : ListBindingHelper.GetList(DataSource) as IList ?? new object[0]; }

        public object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            var property = TypeDescriptor.GetProperties(row).Find(member, true);
            return property == null ? row : property.GetValue(row);
        }

        public override string GetDisplayText(object value)
        {
            foreach (var row in GetRows())
                if (Equals(GetMember(row, ValueMember), value)) return Convert.ToString(GetMember(row, DisplayMember));
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; } = "Check";
        public CheckStyles CheckStyle { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }

        /// <summary>The check state a value stands for.</summary>
        public CheckState GetCheckState(object value)
        {
            if (Equals(value, ValueChecked)) return CheckState.Checked;
            if (Equals(value, ValueUnchecked)) return CheckState.Unchecked;
            return value == null || Equals(value, ValueGrayed) ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValue(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Unchecked ? ValueUnchecked : ValueGrayed;
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.Zoom;
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Maximum { get; set; } = 100;
        public int Minimum { get; set; }
        public bool UseParentBackground { get; set; }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItem
    {
        public int Maximum { get; set; } = 10;
        public int Minimum { get; set; }
        public ScrollThumbStyle ScrollThumbStyle { get; set; }
        public bool UseParentBackground { get; set; }
    }

    /// <summary>Checked values, as a column's filter popup offers them.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItem
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
    }

    public class RepositoryItemCollection : DXCollection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { base.AddRange(items); }
    }
}
