// Stands in for DevExpress.XtraEditors text editors (no package is served): TextEdit, MemoEdit and the button
// editors, over a WinForms TextBox with buttons beside it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Edits its value as text; the text is parsed by the mask or ParseEditValue when the user changes it.</summary>
    public class TextEdit : BaseEdit
    {
        private readonly TextBox _box = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None };
        private bool _showing;
        private bool _typed;

        public TextEdit()
        {
            Controls.Add(_box);
            _box.TextChanged += (s, e) => { if (!_showing) { _typed = true; IsModified = true; OnTextChanged(e); } };
            _box.Validating += (s, e) => CommitText();
            _box.KeyPress += (s, e) => OnKeyPress(e);
            _box.KeyDown += (s, e) => OnKeyDown(e);
            _box.MouseHover += (s, e) => { if (ShowToolTips && !string.IsNullOrEmpty(ToolTip)) Tip.SetToolTip(_box, ToolTip); };
            _box.Enter += (s, e) => { if (Properties.EditFormat.FormatType != Utils.FormatType.None) ShowText(Properties.EditFormat.GetDisplayText(EditValue)); };
            BackColor = SystemColors.Window;
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        protected TextBox TextBox { get { return _box; } }

        public bool ShowToolTips { get; set; } = true;
        public string ToolTip { get; set; }

        public override string Text
        {
            get { return _box == null ? base.Text : _box.Text; }
            set { if (_box == null) base.Text = value; else { _box.Text = value; CommitText(); } }
        }

        /// <summary>Turns the typed text into the value; text that does not parse is shown back as the old value, and
        /// a value whose text was not edited is left as it is (a chosen item stays the item).</summary>
        protected void CommitText()
        {
            object value;
            if (_typed && TryParse(_box.Text, out value)) SetEditValue(value, true);
            else ShowEditValue();
        }

        /// <summary>The key is the text typed so far, the caret after it; a read-only box takes none.</summary>
        internal override void TypeKey(char key) { if (!_box.ReadOnly) { _box.Text = key.ToString(); _box.SelectionStart = 1; } }

        /// <summary>The typed text made the value, as the grid asks before it posts the value.</summary>
        public override bool DoValidate() { CommitText(); return base.DoValidate(); }

        protected override void ShowEditValue()
        {
            _typed = false;
            ShowText(GetDisplayText(EditValue));
            base.ShowEditValue();
        }

        private void ShowText(string text)
        {
            if (_box.Text == text) return;
            _showing = true;
            try { _box.Text = text; }
            finally { _showing = false; }
        }

        protected override void OnPropertiesChanged()
        {
            _box.ReadOnly = Properties.ReadOnly;
            _box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            _box.CharacterCasing = Properties.CharacterCasing;
            _box.PasswordChar = Properties.PasswordChar;
            _box.HideSelection = Properties.HideSelection;
            Properties.Appearance.ApplyTo(_box);
            base.OnPropertiesChanged();
        }

        /// <summary>The editor's buttons, right to left; none for a plain text editor.</summary>
        protected virtual IEnumerable<Control> ButtonControls { get { yield break; } }

        /// <summary>Buttons at the right, full height inside the border; the text box in the rest, vertically centred.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var area = DisplayRectangle;
            area.Inflate(-2, -2);
            var right = area.Right;
            foreach (var button in ButtonControls)
            {
                right -= button.Width;
                button.Bounds = new Rectangle(right, area.Y, button.Width, area.Height);
            }
            var height = _box.Multiline ? area.Height : Math.Min(area.Height, _box.PreferredHeight);
            _box.Bounds = new Rectangle(area.X + 1, area.Y + (area.Height - height) / 2, Math.Max(0, right - area.X - 2), height);
        }

        protected override void OnLeave(EventArgs e) { CommitText(); base.OnLeave(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); _box.Focus(); }

        private static readonly ToolTip Tip = new ToolTip();
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            TextBox.Multiline = true;
            TextBox.AcceptsReturn = true;
            Size = new Size(100, 96);
        }

        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            TextBox.ScrollBars = Properties.ScrollBars;
            base.OnPropertiesChanged();
        }
    }

    /// <summary>A text editor with buttons; a button press raises ButtonPressed and ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly List<Button> _buttons = new List<Button>();

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        /// <summary>The buttons shown when the settings name none.</summary>
        protected virtual EditorButton[] DefaultButtons { get { return new EditorButton[0]; } }

        protected override void OnPropertiesChanged()
        {
            foreach (var button in _buttons) { Controls.Remove(button); button.Dispose(); }
            _buttons.Clear();
            var buttons = Properties.Buttons.Count > 0 ? (IEnumerable<EditorButton>)Properties.Buttons : DefaultButtons;
            foreach (var editorButton in buttons)
            {
                if (!editorButton.Visible) continue;
                var current = editorButton;
                var button = new EditButton(current) { Width = current.Width > 0 ? current.Width : 17, Enabled = current.Enabled && !Properties.ReadOnly };
                button.Click += (s, e) => PerformClick(current);
                _buttons.Add(button);
                Controls.Add(button);
            }
            TextBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            base.OnPropertiesChanged();
            if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) TextBox.ReadOnly = true;
        }

        protected override IEnumerable<Control> ButtonControls { get { return _buttons; } }

        /// <summary>Presses a button as the user would.</summary>
        public void PerformClick(EditorButton button)
        {
            if (ButtonPressed != null) ButtonPressed(this, new ButtonPressedEventArgs(button));
            if (ButtonClick != null) ButtonClick(this, new ButtonPressedEventArgs(button));
            Properties.RaiseButton(this, button);
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.Down) ShowPopup();
        }

        /// <summary>Opens the editor's drop-down, where it has one.</summary>
        public virtual void ShowPopup() { }

        /// <summary>A button drawn with an arrow for drop-down kinds, else its image or text.</summary>
        private sealed class EditButton : Button
        {
            private readonly EditorButton _button;

            public EditButton(EditorButton button) { _button = button; TabStop = false; SetStyle(ControlStyles.Selectable, false); }

            protected override void OnPaint(PaintEventArgs e)
            {
                var state = !Enabled ? ButtonState.Inactive : Capture && ClientRectangle.Contains(PointToClient(MousePosition)) ? ButtonState.Pushed : ButtonState.Normal;
                if (_button.Kind == ButtonPredefines.Combo || _button.Kind == ButtonPredefines.Down) { ControlPaint.DrawComboButton(e.Graphics, ClientRectangle, state); return; }
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, state);
                if (_button.Image != null) e.Graphics.DrawImage(_button.Image, (Width - _button.Image.Width) / 2, (Height - _button.Image.Height) / 2);
                else TextRenderer.DrawText(e.Graphics, _button.DisplayText, Font, ClientRectangle, Enabled ? SystemColors.ControlText : SystemColors.GrayText);
            }
        }
    }

    /// <summary>Picks its value from the Items of its settings in a drop-down list; the item picked goes through ParseEditValue.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        protected override EditorButton[] DefaultButtons { get { return new[] { new EditorButton(ButtonPredefines.Combo) }; } }

        private int _picked = -1;

        /// <summary>The item the value came from: the item last picked while the value is still what ParseEditValue made of it
        /// (items may share a value), else the first item that ParseEditValue makes the value (an item itself where none parses).</summary>
        public int SelectedIndex
        {
            get
            {
                if (_picked >= 0 && _picked < Properties.Items.Count && Equals(Parse(Properties.Items[_picked]), EditValue)) return _picked;
                for (var i = 0; i < Properties.Items.Count; i++) if (Equals(Parse(Properties.Items[i]), EditValue)) return i;
                return -1;
            }
            set { _picked = value; EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem { get { return SelectedIndex >= 0 ? EditValue : null; } set { EditValue = value; } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        public ComboBoxEdit()
        {
            TextBox.Click += (s, e) => { if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor) ShowPopup(); };
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (Properties.ReadOnly || Properties.Items.Count == 0) return;
            if (e.KeyCode == Keys.Down && !e.Alt) Pick(Math.Min(SelectedIndex + 1, Properties.Items.Count - 1));
            else if (e.KeyCode == Keys.Up && SelectedIndex > 0) Pick(SelectedIndex - 1);
            else if (e.KeyCode == Keys.Down && e.Alt) ShowPopup();
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly || Properties.ShowDropDown == ShowDropDown.Never) return;
            var list = new ListBox { IntegralHeight = false, Width = Width, BorderStyle = System.Windows.Forms.BorderStyle.None };
            foreach (var item in Properties.Items) list.Items.Add(GetDisplayText(item));
            list.Height = Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows)) * list.ItemHeight + 4;
            list.SelectedIndex = SelectedIndex;
            var dropDown = PopupHost.ShowBelow(this, list);
            list.Click += (s, e) => { if (list.SelectedIndex >= 0) Pick(list.SelectedIndex); dropDown.Close(); };
        }

        private void Pick(int index)
        {
            _picked = index;
            SetEditValue(Parse(Properties.Items[index]), true);
        }
    }

    /// <summary>Shows the description (and image) of the item whose value it holds.</summary>
    public class ImageComboBoxEdit : ButtonEdit
    {
        public event EventHandler SelectedIndexChanged;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override EditorButton[] DefaultButtons { get { return new[] { new EditorButton(ButtonPredefines.Combo) }; } }

        public int SelectedIndex
        {
            get { for (var i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, EditValue)) return i; return -1; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly) return;
            var menu = new ContextMenuStrip { ImageList = Utils.ImageCollection.ToImageList(Properties.SmallImages) };
            foreach (var item in Properties.Items)
            {
                var current = item;
                var menuItem = new ToolStripMenuItem(item.Description) { ImageIndex = item.ImageIndex };
                menuItem.Click += (s, e) => SetEditValue(current.Value, true);
                menu.Items.Add(menuItem);
            }
            menu.Show(this, new Point(0, Height));
        }
    }

    /// <summary>Edits a date as text or in a drop-down calendar.</summary>
    public class DateEdit : ButtonEdit
    {
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        protected override EditorButton[] DefaultButtons { get { return new[] { new EditorButton(ButtonPredefines.Combo) }; } }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly) return;
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) calendar.SetDate((DateTime)EditValue);
            var dropDown = PopupHost.ShowBelow(this, calendar);
            calendar.DateSelected += (s, e) => { SetEditValue(e.Start.Date, true); dropDown.Close(); };
        }
    }

    /// <summary>Picks a row of its data source; it holds the row's ValueMember and shows its DisplayMember.</summary>
    public class LookUpEdit : ButtonEdit
    {
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        protected override EditorButton[] DefaultButtons { get { return new[] { new EditorButton(ButtonPredefines.Combo) }; } }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly) return;
            var rows = Properties.GetRows();
            var list = new ListBox { IntegralHeight = false, Width = Width, Height = Math.Min(rows.Count, 7) * 16 + 4 };
            foreach (var row in rows) list.Items.Add(Convert.ToString(Properties.GetMember(row, Properties.DisplayMember)));
            var dropDown = PopupHost.ShowBelow(this, list);
            list.Click += (s, e) => { if (list.SelectedIndex >= 0) SetEditValue(Properties.GetMember(rows[list.SelectedIndex], Properties.ValueMember), true); dropDown.Close(); };
        }
    }
}
