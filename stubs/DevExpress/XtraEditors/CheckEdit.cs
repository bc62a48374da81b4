// Stands in for DevExpress.XtraEditors.CheckEdit and RadioGroup (no package is served): over WinForms check and radio buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Holds ValueChecked or ValueUnchecked of its settings; radio-style edits with one RadioGroupIndex exclude each other.</summary>
    public class CheckEdit : BaseEdit
    {
        /// <summary>
        /// Check and radio editors that show their edit value through plain WinForms CheckBox and
        /// RadioButton children with AutoCheck off, so each click passes the ReadOnly check and
        /// SetEditValue before the boxes are redrawn from the value.
        /// </summary>
        private readonly CheckBox _box = new CheckBox { Dock = DockStyle.Fill, AutoCheck = false };

        public CheckEdit()
        {
            Controls.Add(_box);
            _box.Click += (s, e) => { if (!Properties.ReadOnly) Toggle(); };
            base.EditValue = false;
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = Properties.GetValue(value); }
        }

        public override string Text { get { return Properties.Caption ?? string.Empty; } set { Properties.Caption = value; if (_box != null) _box.Text = value; } }

        private void Toggle()
        {
            var radio = Properties.CheckStyle == CheckStyles.Radio || Properties.RadioGroupIndex >= 0;
            if (radio && Checked) return;
            if (SetEditValue(Properties.GetValue(Checked ? CheckState.Unchecked : CheckState.Checked), true) && radio && Parent != null)
                foreach (Control sibling in Parent.Controls)
                {
                    var other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
                }
        }

        protected override void ShowEditValue()
        {
            _box.CheckState = CheckState;
            base.ShowEditValue();
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            _box.Text = Properties.Caption;
            _box.Appearance = Appearance.Normal;
            _box.CheckAlign = Properties.GlyphAlignment == Utils.HorzAlignment.Far ? ContentAlignment.MiddleRight : Properties.GlyphAlignment == Utils.HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            _box.ForeColor = ForeColor;
            base.OnPropertiesChanged();
        }

        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); _box.ForeColor = ForeColor; }
    }

    /// <summary>Holds the value of the chosen item of its settings, shown as radio buttons in columns.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> _buttons = new List<RadioButton>();

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        /// <summary>
        /// Stored but never read in this stub, while DevExpress uses it to size the group to its
        /// items inside a layout control.
        /// </summary>
        public bool AutoSizeInLayoutControl { get; set; }

        public int SelectedIndex
        {
            get { for (var i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) return i; return -1; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            foreach (var button in _buttons) { Controls.Remove(button); button.Dispose(); }
            _buttons.Clear();
            foreach (var item in Properties.Items)
            {
                var current = item;
                var button = new RadioButton { Text = item.Description, AutoCheck = false, Enabled = item.Enabled, ForeColor = ForeColor };
                button.Click += (s, e) => { if (!Properties.ReadOnly) SetEditValue(current.Value, true); };
                _buttons.Add(button);
                Controls.Add(button);
            }
            base.OnPropertiesChanged();
            PerformLayout();
        }

        protected override void ShowEditValue()
        {
            var selected = SelectedIndex;
            for (var i = 0; i < _buttons.Count; i++) _buttons[i].Checked = i == selected;
            base.ShowEditValue();
        }

        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); foreach (var b in _buttons) b.ForeColor = ForeColor; }

        /// <summary>Lays the buttons out row by row in Columns columns (all in one row when Columns is 0).</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (_buttons.Count == 0) return;
            var area = DisplayRectangle;
            var columns = Properties.Columns > 0 ? Properties.Columns : _buttons.Count;
            var rows = (_buttons.Count + columns - 1) / columns;
            var width = area.Width / columns;
            var height = Math.Max(1, area.Height / rows);
            for (var i = 0; i < _buttons.Count; i++)
                _buttons[i].Bounds = new Rectangle(area.X + i % columns * width + 2, area.Y + i / columns * height, width - 2, height);
        }
    }
}
