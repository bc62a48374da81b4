// Stands in for DevExpress.XtraEditors.BaseEdit (no package is served): a WinForms control that holds an
// EditValue, applies its Properties and paints its border and error icon through its view info and painter.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>Lets a layout control give the editors on it one look.</summary>
    public interface IStyleController
    {
        DevExpress.Utils.AppearanceObject Appearance { get; }
    }

    public class BaseEdit : Control, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private RepositoryItem _properties;
        private BaseEditViewInfo _viewInfo;
        private object _editValue;
        private string _errorText;
        private ErrorIconAlignment _errorIconAlignment = ErrorIconAlignment.MiddleRight;
        private readonly UserLookAndFeel _lookAndFeel = new UserLookAndFeel();

        public BaseEdit()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Size = new Size(100, 20);
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;

        [Browsable(false)]
        public virtual string EditorTypeName { get { return GetType().Name; } }

        /// <summary>The settings, made on first use from the registration under EditorTypeName.</summary>
        public RepositoryItem Properties
        {
            get
            {
                if (_properties == null)
                {
                    var info = EditorRegistrationInfo.Default.Editors.ForEditor(EditorTypeName, GetType());
                    _properties = info != null ? (RepositoryItem)Activator.CreateInstance(info.PropertiesType) : new RepositoryItem();
                    _properties.OwnerEdit = this;
                    _properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
                }
                return _properties;
            }
        }

        /// <summary>Makes the editor use shared settings, as a grid's in-place editor uses its column's.</summary>
        internal void UseProperties(RepositoryItem item)
        {
            _properties = item;
            item.OwnerEdit = this;
            _viewInfo = null;
            EventHandler changed = (s, e) => OnPropertiesChanged();
            item.PropertiesChanged += changed;
            Disposed += (s, e) => item.PropertiesChanged -= changed;
            OnPropertiesChanged();
        }

        protected BaseEditViewInfo ViewInfo
        {
            get
            {
                if (_viewInfo == null)
                {
                    var info = EditorRegistrationInfo.Default.Editors.ForEditor(EditorTypeName, GetType());
                    var type = info != null ? info.ViewInfoType : typeof(BaseEditViewInfo);
                    _viewInfo = (BaseEditViewInfo)Activator.CreateInstance(type, Properties);
                }
                return _viewInfo;
            }
        }

        protected BaseEditPainter Painter
        {
            get
            {
                var info = EditorRegistrationInfo.Default.Editors.ForEditor(EditorTypeName, GetType());
                return info != null && info.Painter != null ? info.Painter : new BaseEditPainter();
            }
        }

        public InplaceType InplaceType { get { return InplaceType.Standalone; } }
        public UserLookAndFeel LookAndFeel { get { return _lookAndFeel; } }
        public IStyleController StyleController { get; set; }
        public Utils.Menu.IDXMenuManager MenuManager { get; set; }
        public bool IsModified { get; set; }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return _editValue; }
            set { SetEditValue(value, false); }
        }

        /// <summary>Sets the value; a user change may be refused by EditValueChanging handlers. A value set in code goes
        /// through the ParseEditValue handlers first, as the library's does.</summary>
        protected bool SetEditValue(object value, bool byUser)
        {
            if (!byUser) value = Parse(value);
            // An empty value is empty whether null or DBNull (a binding gives DBNull for null).
            if (Equals(value, _editValue) || (value == null || value is DBNull) && (_editValue == null || _editValue is DBNull)) return true;
            if (byUser)
            {
                var args = new ChangingEventArgs(_editValue, value);
                if (EditValueChanging != null) EditValueChanging(this, args);
                if (args.Cancel || !Properties.RaiseEditValueChanging(this, args)) { ShowEditValue(); return false; }
                value = args.NewValue;
                IsModified = true;
            }
            _editValue = value;
            ShowEditValue();
            OnEditValueChanged();
            return true;
        }

        /// <summary>The value through the ParseEditValue handlers, as the library passes a value set in code or an item picked.</summary>
        protected object Parse(object value)
        {
            var parse = new ConvertEditValueEventArgs(value);
            if (ParseEditValue != null) ParseEditValue(this, parse);
            return parse.Handled || Properties.RaiseParse(parse) ? parse.Value : value;
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
        }

        /// <summary>Shows the current value in the editor's parts.</summary>
        protected virtual void ShowEditValue() { Invalidate(); }

        /// <summary>Takes the key typed in a grid's cell that opened the editor.</summary>
        internal virtual void TypeKey(char key) { Text = key.ToString(); }

        /// <summary>Applies the settings to the editor's parts.</summary>
        protected virtual void OnPropertiesChanged()
        {
            Properties.Appearance.ApplyTo(this);
            ShowEditValue();
        }

        /// <summary>The value as text, through FormatEditValue handlers and the settings.</summary>
        public virtual string GetDisplayText(object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            if (FormatEditValue != null) FormatEditValue(this, e);
            return e.Handled ? Convert.ToString(e.Value) : Properties.GetDisplayText(value);
        }

        /// <summary>Typed text as a value, through ParseEditValue handlers and the settings; false when it does not parse.</summary>
        protected bool TryParse(string text, out object value)
        {
            var e = new ConvertEditValueEventArgs(text);
            if (ParseEditValue != null) ParseEditValue(this, e);
            if (e.Handled) { value = e.Value; return true; }
            return Properties.TryParse(text, _editValue, out value);
        }

        public ErrorIconAlignment ErrorIconAlignment
        {
            get { return _errorIconAlignment; }
            set { _errorIconAlignment = value; PerformLayout(); Invalidate(); }
        }

        public string ErrorText
        {
            get { return _errorText; }
            set { SetError(value, ErrorType.Default); }
        }

        /// <summary>Shows or clears the editor's error icon; the icon takes room beside the editor's parts.</summary>
        internal void SetError(string text, ErrorType type)
        {
            _errorText = text;
            ViewInfo.ErrorType = type;
            ViewInfo.ShowErrorIcon = !string.IsNullOrEmpty(text) && type != ErrorType.None;
            PerformLayout();
            Invalidate();
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                var rect = base.DisplayRectangle;
                var icon = ViewInfo.ErrorIconBounds;
                if (icon.IsEmpty) return rect;
                if (icon.Left <= rect.Left) rect.X += icon.Width;
                rect.Width -= icon.Width;
                return rect;
            }
        }

        public virtual bool DoValidate() { return true; }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnPropertiesChanged();
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Properties.RaiseEnter(this); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Properties.RaiseLeave(this); }
        protected override void OnClick(EventArgs e) { base.OnClick(e); Properties.RaiseClick(this); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ViewInfo.UpdatePaintAppearance();
            using (var cache = new GraphicsCache(e.Graphics))
                Painter.Draw(new ControlGraphicsInfoArgs(ViewInfo, cache));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ViewInfo.ErrorIconBounds.Contains(e.Location) && !string.IsNullOrEmpty(_errorText)) ErrorTip.SetToolTip(this, _errorText);
        }

        private static readonly ToolTip ErrorTip = new ToolTip();
    }
}
