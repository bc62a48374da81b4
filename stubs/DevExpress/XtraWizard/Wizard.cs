// Stands in for DevExpress.XtraWizard (no package is served): a wizard that shows one page at a time above
// Back / Next / Finish / Cancel buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }
    public enum Direction { Forward, Backward }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; private set; }
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; private set; }
        public BaseWizardPage Page { get; private set; }
        public Direction Direction { get; private set; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class BaseWizardPage : Panel
    {
        private bool _allowBack = true, _allowNext = true;
        public bool AllowBack { get { return _allowBack; } set { _allowBack = value; Changed(); } }
        public bool AllowNext { get { return _allowNext; } set { _allowNext = value; Changed(); } }
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
        private void Changed() { var wizard = Parent as WizardControl; if (wizard != null) wizard.UpdateButtons(); }
    }

    public class WizardPage : BaseWizardPage { }
    /// <summary>
    /// Welcome and completion pages lay out exactly like other pages here. In the Wizard97 style,
    /// the library gives them their own layout with a side image.
    /// </summary>
    public class WelcomeWizardPage : BaseWizardPage { }
    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageCollection : DXCollection<BaseWizardPage>
    {
        public void AddRange(BaseWizardPage[] pages) { base.AddRange(pages); }
    }

    public class WizardControl : Control, ISupportInitialize
    {
        private readonly Panel _buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(Control.DefaultFont.FontFamily, 11f, FontStyle.Bold), Padding = new Padding(8, 0, 0, 0), TextAlign = ContentAlignment.MiddleLeft };
        private readonly Button _back = new Button { Text = "< Back", Width = 80 };
        private readonly Button _next = new Button { Text = "Next >", Width = 80 };
        private readonly Button _cancel = new Button { Text = "Cancel", Width = 80 };
        private BaseWizardPage _selected;

        /// <summary>As in the library, the wizard fills its parent.</summary>
        public WizardControl()
        {
            Dock = DockStyle.Fill;
            Pages = new WizardPageCollection();
            Pages.Changed += (s, e) => { foreach (var page in Pages) if (page.Parent != this) Controls.Add(page); if (_selected == null) SelectedPage = Pages.FirstOrDefault(); };
            foreach (var button in new[] { _back, _next, _cancel }) { button.Anchor = AnchorStyles.Right | AnchorStyles.Bottom; _buttons.Controls.Add(button); }
            _back.Click += (s, e) => Step(Direction.Backward);
            _next.Click += (s, e) => { if (IsLast) Finish(); else Step(Direction.Forward); };
            _cancel.Click += (s, e) => Cancel();
            _buttons.Resize += (s, e) => PlaceButtons();
            Controls.Add(_title);
            Controls.Add(_buttons);
        }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public WizardPageCollection Pages { get; private set; }
        /// <summary>
        /// WizardStyle is only stored, and both styles get the same title, page and button layout
        /// here. The library draws Wizard97 and WizardAero with different layouts.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>A page set in code is asked of SelectedPageChanging too, as the library does.</summary>
        public BaseWizardPage SelectedPage
        {
            get { return _selected; }
            set { Change(value, Pages.IndexOf(value) < SelectedPageIndex ? Direction.Backward : Direction.Forward); }
        }

        public int SelectedPageIndex
        {
            get { return Pages.IndexOf(_selected); }
            set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; }
        }

        private bool IsLast { get { return _selected is CompletionWizardPage || SelectedPageIndex == Pages.Count - 1; } }

        public void BeginInit() { }
        public void EndInit() { Show(_selected ?? Pages.FirstOrDefault()); }

        private void Step(Direction direction)
        {
            var e = new WizardCommandButtonClickEventArgs(_selected);
            var handler = direction == Direction.Forward ? NextClick : PrevClick;
            if (handler != null) handler(this, e);
            if (e.Handled) return;
            var index = SelectedPageIndex + (direction == Direction.Forward ? 1 : -1);
            if (index < 0 || index >= Pages.Count) return;
            Change(Pages[index], direction);
        }

        private void Change(BaseWizardPage page, Direction direction)
        {
            if (page == null || page == _selected) return;
            var changing = new WizardPageChangingEventArgs(_selected, page, direction);
            if (_selected != null && SelectedPageChanging != null) SelectedPageChanging(this, changing);
            if (!changing.Cancel && changing.Page != null) Show(changing.Page, direction);
        }

        private void Finish()
        {
            var e = new CancelEventArgs();
            if (FinishClick != null) FinishClick(this, e);
            if (!e.Cancel) { var form = FindForm(); if (form != null && form.Modal) form.DialogResult = DialogResult.OK; }
        }

        /// <summary>As in the library, Cancel closes the dialog the wizard is on unless CancelClick cancels.</summary>
        private void Cancel()
        {
            var e = new CancelEventArgs();
            if (CancelClick != null) CancelClick(this, e);
            if (!e.Cancel) { var form = FindForm(); if (form != null && form.Modal) form.DialogResult = DialogResult.Cancel; }
        }

        private void Show(BaseWizardPage page, Direction direction = Direction.Forward)
        {
            if (page == null) return;
            var previous = _selected;
            _selected = page;
            foreach (var p in Pages) p.Visible = p == page;
            if (page.Parent != this) Controls.Add(page);
            page.Dock = DockStyle.Fill;
            page.BringToFront();
            _title.Text = page.Text;
            UpdateButtons();
            if (previous != page && SelectedPageChanged != null) SelectedPageChanged(this, new WizardPageChangedEventArgs(previous, page, direction));
        }

        internal void UpdateButtons()
        {
            if (_selected == null) return;
            _back.Enabled = _selected.AllowBack && SelectedPageIndex > 0;
            _next.Enabled = IsLast ? _selected.AllowFinish : _selected.AllowNext;
            _next.Text = IsLast ? "Finish" : "Next >";
            _cancel.Enabled = _selected.AllowCancel;
        }

        private void PlaceButtons()
        {
            var x = _buttons.Width - 8;
            foreach (var button in new[] { _cancel, _next, _back }) { x -= button.Width + 6; button.Location = new Point(x, 8); }
        }
    }
}
