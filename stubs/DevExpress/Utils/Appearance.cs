// Stands in for DevExpress.Utils (no package is served): appearance, text options and formats.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Top, Bottom, Left, Right }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click }
    public enum GroupElementLocation { Default, BeforeText, AfterText }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        public StringFormat GetStringFormat()
        {
            var format = new StringFormat();
            format.Alignment = Align(HAlignment);
            format.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
            // Word, EllipsisWord, EllipsisPath and Default all become EllipsisCharacter in this
            // stub, whereas DevExpress gives each Trimming value its own StringTrimming.
            format.Trimming = Trimming == Trimming.None ? StringTrimming.None : Trimming == Trimming.Character ? StringTrimming.Character : StringTrimming.EllipsisCharacter;
            return format;
        }

        private static StringAlignment Align(HorzAlignment h)
        {
            return h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }
    }

    /// <summary>Colours, font and text layout of one element; a colour counts only while its Use flag is on.</summary>
    public class AppearanceObject
    {
        private Color _backColor = Color.Empty, _foreColor = Color.Empty;
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return _backColor; } set { _backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        /// <summary>
        /// Setting BorderColor here only stores it: UseBorderColor stays off and Changed is not
        /// raised, unlike DevExpress, where setting BorderColor turns UseBorderColor on as the
        /// other colours do.
        /// </summary>
        public Color BorderColor { get; set; }
        public Font Font { get { return _font ?? System.Windows.Forms.Control.DefaultFont; } set { _font = value; Options.UseFont = true; OnChanged(); } }

        /// <summary>Copies the colours and font this appearance uses onto a cell or control style.</summary>
        public void ApplyTo(System.Windows.Forms.DataGridViewCellStyle style)
        {
            if (Options.UseBackColor && !_backColor.IsEmpty) style.BackColor = _backColor;
            if (Options.UseForeColor && !_foreColor.IsEmpty) style.ForeColor = _foreColor;
            if (Options.UseFont && _font != null) style.Font = _font;
        }

        public void ApplyTo(System.Windows.Forms.Control control)
        {
            // Controls that cannot show a transparent background keep their own.
            if (Options.UseBackColor && !_backColor.IsEmpty)
                try { control.BackColor = _backColor; }
                catch (ArgumentException) { }
            if (Options.UseForeColor && !_foreColor.IsEmpty) control.ForeColor = _foreColor;
            if (Options.UseFont && _font != null) control.Font = _font;
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
        {
            using (var format = TextOptions.GetStringFormat())
                cache.Graphics.DrawString(text, Font, brush, bounds, format);
        }

        private void OnChanged()
        {
            var handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    public class AppearanceDefault : ICloneable
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public object Clone() { return MemberwiseClone(); }
    }

    /// <summary>How a value is turned into display text.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }
        public static bool AlwaysUseThreadFormat { get; set; }

        private IFormatProvider Provider { get { return AlwaysUseThreadFormat || Format == null ? System.Globalization.CultureInfo.CurrentCulture : Format; } }

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            var formattable = value as IFormattable;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString) || formattable == null && FormatString.IndexOf('{') < 0)
                return Convert.ToString(value);
            if (FormatString.IndexOf('{') >= 0)
                return string.Format(Provider, FormatString, value);
            return formattable.ToString(FormatString, Provider);
        }
    }

    public class OptionsLayoutBase
    {
        public string LayoutVersion { get; set; }
    }

    public class KeyShortcut
    {
        public KeyShortcut(System.Windows.Forms.Keys key) { Key = key; }
        public System.Windows.Forms.Keys Key { get; private set; }
    }
}
