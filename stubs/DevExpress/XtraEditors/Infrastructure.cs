// Stands in for DevExpress.XtraEditors.Registrator, .ViewInfo, .Drawing and .Popup (no package is served):
// the registry that ties an editor to its settings, view info and painter, and the drop-down host.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Names the method that registers a custom repository item.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registrationMethodName) { RegistrationMethodName = registrationMethodName; }
        public string RegistrationMethodName { get; private set; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image;
        }
        public string Name { get; private set; }
        public Type EditorType { get; private set; }
        public Type PropertiesType { get; private set; }
        public Type ViewInfoType { get; private set; }
        public BaseEditPainter Painter { get; private set; }
        public bool DesignTimeVisible { get; private set; }
        public Image Image { get; private set; }
    }

    public class EditorClassInfoCollection : DXCollection<EditorClassInfo>
    {
        /// <summary>The registration under the editor's name, else that of its nearest registered base editor.</summary>
        public EditorClassInfo ForEditor(string name, Type editorType)
        {
            var info = this[name];
            for (var type = editorType; info == null && type != null; type = type.BaseType)
                info = this.LastOrDefault(i => i.EditorType == type);
            return info;
        }

        /// <summary>The registration whose settings type is the type or its nearest base, or null.</summary>
        public EditorClassInfo ForProperties(Type propertiesType)
        {
            for (var type = propertiesType; type != null; type = type.BaseType)
                for (var i = Count - 1; i >= 0; i--)
                    if (this[i].PropertiesType == type) return this[i];
            return null;
        }

        /// <summary>The last registration under the name, or null.</summary>
        public EditorClassInfo this[string name]
        {
            get
            {
                for (var i = Count - 1; i >= 0; i--)
                    if (this[i].Name == name) return this[i];
                return null;
            }
        }
    }

    /// <summary>The editors known by name; the stand-in's own editors are there from the start.</summary>
    public class EditorRegistrationInfo
    {
        private static readonly EditorRegistrationInfo _default = new EditorRegistrationInfo();

        private EditorRegistrationInfo()
        {
            // Only these nine editors are registered in this stub; the library's default registry
            // also lists its other editors, such as SpinEdit, CalcEdit and PictureEdit, so a
            // lookup by one of those names finds nothing here.
            Editors = new EditorClassInfoCollection();
            Register("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit));
            Register("MemoEdit", typeof(MemoEdit), typeof(RepositoryItemMemoEdit));
            Register("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit));
            Register("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox));
            Register("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox));
            Register("DateEdit", typeof(DateEdit), typeof(RepositoryItemDateEdit));
            Register("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit));
            Register("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit));
            Register("RadioGroup", typeof(RadioGroup), typeof(RepositoryItemRadioGroup));
        }

        public static EditorRegistrationInfo Default { get { return _default; } }

        public EditorClassInfoCollection Editors { get; private set; }

        private void Register(string name, Type editor, Type properties)
        {
            // Every editor here shares BaseEditViewInfo, a plain BaseEditPainter and no image,
            // while the library registers a view info and painter made for each editor, such as
            // TextEditViewInfo and TextEditPainter for TextEdit.
            Editors.Add(new EditorClassInfo(name, editor, properties, typeof(BaseEditViewInfo), new BaseEditPainter(), true, null));
        }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    using DevExpress.XtraEditors.DXErrorProvider;

    public interface IHeightAdaptable
    {
        int CalcHeight(GraphicsCache cache, int width);
    }

    /// <summary>What an editor shows where: its client area, border and error icon.</summary>
    public class BaseEditViewInfo
    {
        private bool _showErrorIcon;

        public BaseEditViewInfo(RepositoryItem item) { Item = item; }

        public RepositoryItem Item { get; private set; }
        public BaseEdit OwnerEdit { get { return Item.OwnerEdit; } }
        public ErrorType ErrorType { get; set; }
        public virtual AppearanceDefault DefaultAppearance { get { return new AppearanceDefault { BackColor = SystemColors.Window, ForeColor = SystemColors.WindowText }; } }
        public virtual bool ShowErrorIcon { get { return _showErrorIcon; } set { _showErrorIcon = value; } }
        protected virtual bool AllowDrawParentBackground { get { return false; } }
        public bool DrawParentBackground { get { return AllowDrawParentBackground; } }
        public BorderPainter BorderPainter { get { return GetBorderPainterCore(); } }

        public Rectangle ClientRect
        {
            // The client area here is the whole control with its border, while the library's
            // ClientRect lies inside the border.
            get { return OwnerEdit == null ? Rectangle.Empty : new Rectangle(Point.Empty, OwnerEdit.Size); }
        }

        /// <summary>Where the error icon goes: at the side its alignment names, vertically centred.</summary>
        public Rectangle ErrorIconBounds
        {
            get
            {
                if (!ShowErrorIcon || OwnerEdit == null) return Rectangle.Empty;
                var size = GetErrorIconSize();
                var client = ClientRect;
                var alignment = OwnerEdit.ErrorIconAlignment;
                var left = alignment == ErrorIconAlignment.TopLeft || alignment == ErrorIconAlignment.MiddleLeft || alignment == ErrorIconAlignment.BottomLeft;
                var width = size.Width + 4;
                return new Rectangle(left ? client.Left : client.Right - width, client.Top + Math.Max(0, (client.Height - size.Height) / 2), width, size.Height);
            }
        }

        public virtual void UpdatePaintAppearance() { }

        protected virtual BorderPainter GetBorderPainterCore() { return new BorderPainter(); }

        public Size GetErrorIconSize() { return new Size(16, 16); }

        public Image GetErrorIcon() { return DXErrorProvider.GetErrorIconInternal(ErrorType); }

        /// <summary>The size the editor needs: its preferred size at its width.</summary>
        public Size CalcBestFit(Graphics graphics)
        {
            if (OwnerEdit == null) return Size.Empty;
            var preferred = OwnerEdit.GetPreferredSize(new Size(OwnerEdit.Width, 0));
            return new Size(OwnerEdit.Width, Math.Max(preferred.Height, OwnerEdit.MinimumSize.Height));
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache) { ViewInfo = viewInfo; Cache = cache; }
        public BaseEditViewInfo ViewInfo { get; private set; }
        public GraphicsCache Cache { get; private set; }
    }

    /// <summary>Paints an editor's background, border and error icon.</summary>
    public class BaseEditPainter
    {
        /// <summary>
        /// This stub paints only the border and the error icon; the library's painter also draws
        /// the editor's background and its text.
        /// </summary>
        public void Draw(ControlGraphicsInfoArgs info)
        {
            if (info.ViewInfo.OwnerEdit != null && !info.ViewInfo.DrawParentBackground && info.ViewInfo.Item.BorderStyle != Controls.BorderStyles.NoBorder)
                info.ViewInfo.BorderPainter.DrawBorder(info.Cache.Graphics, new Rectangle(Point.Empty, info.ViewInfo.OwnerEdit.ClientSize));
            if (info.ViewInfo.ShowErrorIcon) DrawErrorIcon(info);
        }

        protected virtual void DrawErrorIcon(ControlGraphicsInfoArgs info)
        {
            var bounds = info.ViewInfo.ErrorIconBounds;
            var icon = info.ViewInfo.GetErrorIcon();
            if (!bounds.IsEmpty && icon != null) info.Cache.Graphics.DrawImage(icon, new Rectangle(bounds.Location, info.ViewInfo.GetErrorIconSize()));
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Shows a control in a drop-down below its owner.</summary>
    public static class PopupHost
    {
        public static ToolStripDropDown Show(Control owner, Control content, Point screenLocation)
        {
            var dropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            dropDown.Items.Add(new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size });
            dropDown.Closed += (s, e) => { dropDown.Items.Clear(); dropDown.Dispose(); };
            dropDown.Show(screenLocation);
            return dropDown;
        }

        public static ToolStripDropDown ShowBelow(Control owner, Control content)
        {
            return Show(owner, content, owner.PointToScreen(new Point(0, owner.Height)));
        }
    }
}
