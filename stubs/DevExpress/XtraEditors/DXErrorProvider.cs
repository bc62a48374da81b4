// Stands in for DevExpress.XtraEditors.DXErrorProvider (no package is served): shows the errors of the bound
// object beside each bound control, through the editors' own error icons or a WinForms ErrorProvider.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class ErrorInfo
    {
        public ErrorInfo() { }
        public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    public class GetErrorIconEventArgs : EventArgs
    {
        public GetErrorIconEventArgs(ErrorType errorType) { ErrorType = errorType; }
        public ErrorType ErrorType { get; private set; }
        public Image ErrorIcon { get; set; }
    }
    public delegate void GetErrorIconEventHandler(GetErrorIconEventArgs e);

    /// <summary>Watches a data source and shows the current object's errors beside the controls bound to it.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        private static readonly Dictionary<ErrorType, Image> _icons = new Dictionary<ErrorType, Image>();
        private readonly Dictionary<Image, ErrorProvider> _providers = new Dictionary<Image, ErrorProvider>();
        private readonly Dictionary<Control, ErrorIconAlignment> _alignments = new Dictionary<Control, ErrorIconAlignment>();
        private ContainerControl _containerControl;
        private object _dataSource;
        private string _dataMember = string.Empty;
        private BindingManagerBase _manager;
        private INotifyPropertyChanged _watched;
        private bool _initializing;

        public DXErrorProvider() { }
        public DXErrorProvider(ContainerControl parentControl) { ContainerControl = parentControl; }
        public DXErrorProvider(IContainer container) { if (container != null) container.Add(this); }

        /// <summary>Asked for the icon of each error type before the built-in one is used.</summary>
        public static event GetErrorIconEventHandler GetErrorIcon;

        public ContainerControl ContainerControl
        {
            get { return _containerControl; }
            set
            {
                _containerControl = value;
                if (value != null) value.HandleCreated += (s, e) => UpdateBinding();
                Bind();
            }
        }
        public object DataSource { get { return _dataSource; } set { _dataSource = value; Bind(); } }
        public string DataMember { get { return _dataMember; } set { _dataMember = value ?? string.Empty; Bind(); } }

        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { _alignments[control] = alignment; }

        public void BeginInit() { _initializing = true; }
        public void EndInit() { _initializing = false; Bind(); }

        internal static Image GetErrorIconInternal(ErrorType type)
        {
            Image icon;
            if (_icons.TryGetValue(type, out icon)) return icon;
            var e = new GetErrorIconEventArgs(type);
            if (GetErrorIcon != null) GetErrorIcon(e);
            icon = e.ErrorIcon;
            if (icon == null && type != ErrorType.None)
                icon = (type == ErrorType.Warning ? SystemIcons.Warning : type == ErrorType.Information ? SystemIcons.Information : SystemIcons.Error).ToBitmap();
            return _icons[type] = icon;
        }

        private void Bind()
        {
            if (_initializing || _containerControl == null || _dataSource == null) return;
            if (_manager != null) _manager.CurrentChanged -= OnCurrentChanged;
            _manager = _containerControl.BindingContext[_dataSource, _dataMember];
            _manager.CurrentChanged += OnCurrentChanged;
            OnCurrentChanged(this, EventArgs.Empty);
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            if (_watched != null) _watched.PropertyChanged -= OnPropertyChanged;
            _watched = (_manager != null && _manager.Position >= 0 ? _manager.Current : null) as INotifyPropertyChanged;
            if (_watched != null) _watched.PropertyChanged += OnPropertyChanged;
            UpdateBinding();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) { UpdateBinding(); }

        /// <summary>Shows again the errors of every control bound to the data source.</summary>
        public void UpdateBinding()
        {
            if (_containerControl == null || _manager == null) return;
            var current = _manager.Position >= 0 && _manager.Count > 0 ? _manager.Current : null;
            foreach (var binding in BindingsOf(_containerControl))
            {
                if (binding.BindingManagerBase != _manager) continue;
                var info = current != null && IsDataObjectSupported(current) ? GetErrorInfo(current, binding) : null;
                SetErrorInfo(binding.Control, info == null ? null : info.ErrorText, info == null ? ErrorType.None : info.ErrorType);
            }
        }

        private static IEnumerable<Binding> BindingsOf(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                foreach (Binding binding in control.DataBindings) yield return binding;
                foreach (var binding in BindingsOf(control)) yield return binding;
            }
        }

        /// <summary>Objects whose errors can be read: those with IDataErrorInfo.</summary>
        protected virtual bool IsDataObjectSupported(object obj) { return obj is IDataErrorInfo; }

        /// <summary>The error of the bound property, from IDataErrorInfo.</summary>
        protected virtual ErrorInfo GetErrorInfo(object obj, Binding bindToObject)
        {
            var info = obj as IDataErrorInfo;
            var text = info == null ? null : info[bindToObject.BindingMemberInfo.BindingField];
            // Every non-empty error text gets ErrorType.Default here; the library also reads
            // IDXDataErrorInfo, through which a bound object can give each error its own type,
            // such as Warning or Information.
            return new ErrorInfo(text, string.IsNullOrEmpty(text) ? ErrorType.None : ErrorType.Default);
        }

        /// <summary>Shows the error: an editor shows its own icon, other controls get a WinForms error icon.</summary>
        protected virtual void SetErrorInfo(Control control, string errorText, ErrorType errorType)
        {
            var none = errorType == ErrorType.None || string.IsNullOrWhiteSpace(errorText) && GetErrorIconInternal(errorType) == null;
            var edit = control as BaseEdit;
            if (edit != null) { edit.SetError(none ? null : errorText, errorType); return; }
            foreach (var provider in _providers.Values) provider.SetError(control, string.Empty);
            if (none) return;
            var icon = GetErrorIconInternal(errorType);
            ErrorProvider target;
            if (!_providers.TryGetValue(icon, out target))
                _providers[icon] = target = new ErrorProvider { Icon = Icon.FromHandle(new Bitmap(icon, 16, 16).GetHicon()), BlinkStyle = ErrorBlinkStyle.NeverBlink };
            ErrorIconAlignment alignment;
            if (_alignments.TryGetValue(control, out alignment)) target.SetIconAlignment(control, alignment);
            target.SetError(control, errorText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) foreach (var provider in _providers.Values) provider.Dispose();
            base.Dispose(disposing);
        }
    }
}
