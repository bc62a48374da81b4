// Stands in for DevExpress.XtraTab (no package is served): tab control and pages over WinForms TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader }
    [Flags] public enum TabButtons { None = 0, Prev = 1, Next = 2, Close = 4, Default = 8 }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    /// <summary>A page; a hidden page (PageVisible false) leaves its control's tabs until shown again.</summary>
    public class XtraTabPage : TabPage
    {
        private bool _pageVisible = true;
        private bool _pageEnabled = true;

        public XtraTabPage() { UseVisualStyleBackColor = true; }

        // Mono tells a page's bindings of no binding context it takes from its tab control: told here, they bind.
        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); OnBindingContextChanged(EventArgs.Empty); }

        public XtraTabControl TabControl { get; internal set; }

        public bool PageEnabled { get { return _pageEnabled; } set { _pageEnabled = value; Enabled = value; } }

        public bool PageVisible
        {
            get { return _pageVisible; }
            set { _pageVisible = value; if (TabControl != null) TabControl.ShowPages(); }
        }

        /// <summary>Whether the page is shown as a tab (PageVisible), as in the library; not whether it is in view.</summary>
        public new bool Visible { get { return PageVisible; } set { PageVisible = value; } }
    }

    public class XtraTabPageCollection : DXCollection<XtraTabPage>
    {
        private readonly XtraTabControl _owner;
        internal XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }
        public void AddRange(XtraTabPage[] pages) { base.AddRange(pages); }
        public XtraTabPage Add(string text) { var page = new XtraTabPage { Text = text }; Add(page); return page; }
        protected override void OnItemAdded(XtraTabPage item) { item.TabControl = _owner; }
    }

    /// <summary>Pages with headers; changing the page asks SelectedPageChanging first.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        private readonly Button _close = new Button { Text = "\u00D7", FlatStyle = FlatStyle.Flat, Size = new Size(18, 18), Visible = false, TabStop = false };
        private XtraTabPage _current;
        private XtraTabPage _asked;
        private object _images;
        private TabButtons _headerButtons;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            TabPages.Changed += (s, e) => ShowPages();
            _close.FlatAppearance.BorderSize = 0;
            _close.Click += (s, e) => { if (CloseButtonClick != null) CloseButtonClick(this, EventArgs.Empty); };
        }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event EventHandler CloseButtonClick;

        public new XtraTabPageCollection TabPages { get; private set; }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        public TabButtons HeaderButtons { get { return _headerButtons; } set { _headerButtons = value; PlaceClose(); } }
        public TabHeaderLocation HeaderLocation { get { return (TabHeaderLocation)(int)Alignment; } set { Alignment = (TabAlignment)(int)value; } }
        public object Images { get { return _images; } set { _images = value; ImageList = ImageCollection.ToImageList(value); } }

        public XtraTabPage SelectedTabPage
        {
            // Mono can keep a selected index past the last page once pages are taken out (a closed tab), so it is checked first.
            get { return SelectedIndex < base.TabPages.Count ? SelectedTab as XtraTabPage : null; }
            set
            {
                if (value == null || !base.TabPages.Contains(value)) return;
                // As in the library, SelectedPageChanging is asked of the page before WinForms takes any index, so a handler
                // may take pages out (a tab closed on leaving it) and the page asked for is still the one brought into view.
                if (IsHandleCreated && value != _current)
                {
                    var args = new TabPageChangingEventArgs(_current, value);
                    if (SelectedPageChanging != null) SelectedPageChanging(this, args);
                    if (args.Cancel || !base.TabPages.Contains(value)) return;
                }
                _asked = value;
                SelectedTab = value;
                _asked = null;
                // WinForms raises no change when the page taken out leaves the page asked for at the selected index.
                if (_current != SelectedTabPage) OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public int SelectedTabPageIndex
        {
            get { return TabPages.IndexOf(SelectedTabPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        /// <summary>Puts the visible pages in the WinForms tab control, in order.</summary>
        internal void ShowPages()
        {
            var visible = TabPages.Where(p => p.PageVisible).ToList();
            if (base.TabPages.Cast<TabPage>().SequenceEqual(visible)) return;
            SuspendLayout();
            // Only the pages that come or go are moved, so the selected page stays selected, as in the library.
            foreach (var page in base.TabPages.Cast<TabPage>().Except(visible).ToList()) base.TabPages.Remove(page);
            for (var i = 0; i < visible.Count; i++)
            {
                if (i < base.TabPages.Count && base.TabPages[i] == visible[i]) continue;
                base.TabPages.Remove(visible[i]);
                base.TabPages.Insert(i, visible[i]);
            }
            ResumeLayout();
            PlaceClose();
            // Without a handle WinForms raises no selection change; the control raises it all the same.
            if (!IsHandleCreated) OnSelectedIndexChanged(EventArgs.Empty);
        }

        private void PlaceClose()
        {
            _close.Visible = (_headerButtons & TabButtons.Close) != 0;
            if (_close.Visible && _close.Parent == null && Parent != null) { Parent.Controls.Add(_close); _close.BringToFront(); }
            _close.Location = new Point(Right - _close.Width - 2, Top + 2);
        }

        protected override void OnParentChanged(EventArgs e) { base.OnParentChanged(e); PlaceClose(); }
        protected override void OnLocationChanged(EventArgs e) { base.OnLocationChanged(e); PlaceClose(); }
        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); PlaceClose(); }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            var page = e.TabPage as XtraTabPage;
            if (page != null && !page.PageEnabled) { e.Cancel = true; return; }
            if (page != null && page == _asked) return;
            var args = new TabPageChangingEventArgs(_current, page);
            if (SelectedPageChanging != null) SelectedPageChanging(this, args);
            e.Cancel = args.Cancel;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            var previous = _current;
            _current = SelectedTabPage;
            if (previous != _current && SelectedPageChanged != null) SelectedPageChanged(this, new TabPageChangedEventArgs(previous, _current));
        }
    }
}
