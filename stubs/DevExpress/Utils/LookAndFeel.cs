// Stands in for DevExpress.LookAndFeel and DevExpress.Skins (no package is served): styles and skin colours from the system palette.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>The look of one control; it follows the application default until told otherwise.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel();
        private LookAndFeelStyle _style = LookAndFeelStyle.Skin;
        private string _skinName = "Default";
        private bool _useDefault = true;

        public static UserLookAndFeel Default { get { return _default; } }

        /// <summary>
        /// StyleChanged fires only when this object's own properties are set. A look that follows
        /// the default reads the default's new style and skin, but it gets no event when the
        /// default changes, unlike DevExpress, which passes the default's change on.
        /// </summary>
        public event EventHandler StyleChanged;

        public LookAndFeelStyle Style { get { return _useDefault && this != _default ? _default.Style : _style; } set { _style = value; OnChanged(); } }
        public string SkinName { get { return _useDefault && this != _default ? _default.SkinName : _skinName; } set { _skinName = value; OnChanged(); } }
        public bool UseDefaultLookAndFeel { get { return _useDefault; } set { _useDefault = value; OnChanged(); } }
        public bool UseWindowsXPTheme { get; set; }

        private void OnChanged()
        {
            var handler = StyleChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>Holds the application's default look.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { if (container != null) container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    using DevExpress.LookAndFeel;

    public static class CommonColors
    {
        public const string ReadOnly = "ReadOnly";
        public const string DisabledText = "DisabledText";
        public const string WindowText = "WindowText";
    }

    public class SkinColors
    {
        /// <summary>
        /// Every skin starts from these same three system colours, whatever its name, while
        /// DevExpress takes each skin's colours from that skin's own data.
        /// </summary>
        private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>
        {
            { CommonColors.ReadOnly, SystemColors.Control },
            { CommonColors.DisabledText, SystemColors.GrayText },
            { CommonColors.WindowText, SystemColors.WindowText },
        };

        public Color this[string name]
        {
            get { Color color; return _colors.TryGetValue(name, out color) ? color : Color.Empty; }
            set { _colors[name] = value; }
        }
    }

    public class Skin
    {
        public Skin(string name) { Name = name; Colors = new SkinColors(); }
        public string Name { get; private set; }
        public SkinColors Colors { get; private set; }
    }

    public static class CommonSkins
    {
        private static readonly Dictionary<string, Skin> _skins = new Dictionary<string, Skin>();

        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            var name = (lookAndFeel ?? UserLookAndFeel.Default).SkinName ?? string.Empty;
            Skin skin;
            if (!_skins.TryGetValue(name, out skin)) _skins[name] = skin = new Skin(name);
            return skin;
        }
    }
}
