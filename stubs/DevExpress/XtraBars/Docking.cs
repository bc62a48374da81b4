// Stands in for DevExpress.XtraBars.Docking (no package is served): panels docked to a form's edge with a caption.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockingOptions { public bool ShowCloseButton { get; set; } = true; }

    public class DockPanelCollection : DXCollection<DockPanel>
    {
        public void AddRange(DockPanel[] panels) { base.AddRange(panels); }
    }

    /// <summary>The names of the control types that stay outside the docked panels.</summary>
    public class TopZIndexControlCollection : DXCollection<string>
    {
        public void AddRange(string[] typeNames) { base.AddRange(typeNames); }
    }

    /// <summary>Docks its root panels on its form, inside the controls whose types TopZIndexControls names.</summary>
    public class DockManager : Component, ISupportInitialize
    {
        private ContainerControl _form;

        public DockManager() { RootPanels = new DockPanelCollection(); TopZIndexControls = new TopZIndexControlCollection(); DockingOptions = new DockingOptions(); }
        public DockManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public DockPanelCollection RootPanels { get; private set; }
        public TopZIndexControlCollection TopZIndexControls { get; private set; }
        public DockingOptions DockingOptions { get; private set; }
        public ContainerControl Form { get { return _form; } set { _form = value; Arrange(); } }

        public void BeginInit() { }
        public void EndInit() { Arrange(); }

        private void Arrange()
        {
            if (_form == null) return;
            foreach (var panel in RootPanels)
            {
                if (panel.Parent != _form) _form.Controls.Add(panel);
                panel.BringToFront();
            }
            foreach (Control control in _form.Controls)
                if (!(control is DockPanel) && (TopZIndexControls.Contains(control.GetType().FullName) || TopZIndexControls.Contains(control.GetType().BaseType.FullName))) control.SendToBack();
        }
    }

    /// <summary>The panel's controls: it fills its panel under the caption, whatever size the designer gave it.</summary>
    public class ControlContainer : Panel
    {
        public ControlContainer() { Dock = DockStyle.Fill; }
    }

    /// <summary>A captioned panel docked at a side of its form.</summary>
    public class DockPanel : Panel
    {
        private DockingStyle _dock;

        public DockPanel() { Padding = new Padding(0, 20, 0, 0); SetStyle(ControlStyles.ResizeRedraw, true); }

        public new DockingStyle Dock
        {
            get { return _dock; }
            set
            {
                _dock = value;
                base.Dock = value == DockingStyle.Top ? DockStyle.Top : value == DockingStyle.Bottom ? DockStyle.Bottom : value == DockingStyle.Left ? DockStyle.Left
                    : value == DockingStyle.Right ? DockStyle.Right : value == DockingStyle.Fill ? DockStyle.Fill : DockStyle.None;
            }
        }

        public bool FloatVertical { get; set; }
        public Guid ID { get; set; }
        public Size OriginalSize { get; set; }
        /// <summary>The container of the panel's controls, as the designer adds it.</summary>
        public ControlContainer ControlContainer { get { foreach (Control control in Controls) if (control is ControlContainer) return (ControlContainer)control; return null; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, 0, Width, 20);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }
}
