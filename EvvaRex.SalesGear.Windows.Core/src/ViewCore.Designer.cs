namespace EvvaRex.SalesGear.Windows.Core
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Controls;
    using DevExpress.XtraBars.Forms;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.XtraTab;
    using Unity;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Core.Data;
    using EvvaRex.SalesGear.Presentation.Core;
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    [ToolboxItem(false)]
    public class ViewCore : UserControl, IView
    {
        #region Private declarations

        private IUnityContainer _iocContainer;

        private static BarManager _mainBarManager;
        private static BarManager _contextBarManager;

        private bool _navigationEnabled;
        private INavigator _layoutNavigator;
        private LayoutControl _layoutControl;
        #endregion

        /// <summary>
        /// Base class for all SalesGear Views
        /// </summary>
        public ViewCore()
        {
            this.InitializeComponent();

            // Allow navigation through the LayoutControl if the user control base
            // type has belongs to is marked with EnableNavigationAttribute.
            EnableNavigationAttribute enableNavigation =
                Attribute.GetCustomAttribute(
                    this.GetType(), typeof(EnableNavigationAttribute)) as EnableNavigationAttribute;

            NavigationEnabled = enableNavigation != null;
        }

        #region IOC Methods

        /// <summary>
        /// Sets up Dependancy injections
        /// </summary>
        /// <param name="container"></param>
        [InjectionMethod]
        public virtual void Initialise(IUnityContainer container)
        {
            _iocContainer = container;
        }

        protected IUnityContainer IocContainer
        {
            get { return _iocContainer; }
            private set { this.Initialise(value); }
        }

        #endregion

        #region Public methods

        public void PostCurrentEditor()
        {
            Control control = this.ActiveControl;
            if ( control != null )
            {
                control.SelectNextControl(control, true, false, true, true);
            }

            if ( ParentForm != null )
            {
                ParentForm.Validate();
            }
        }

        #endregion

        #region XtraBar methods

        private void BarMouseEnter(object sender, EventArgs e)
        {
            if ( !(sender is Form) )
                sender = ((Control)sender).Parent;

            ((Form)sender).Opacity = 1; // Full opacity
        }

        private void BarMouseLeave(object sender, EventArgs e)
        {
            if ( !(sender is Form) )
                sender = ((Control)sender).Parent;

            ((Form)sender).Opacity = 0.5; // Half transparency
        }

        #region Protected methods

        protected static LayoutVisibility Visibility( bool visible )
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        protected void DisplayBar(Bar bar, Control parent)
        {
            _contextBarManager.Form = (Control)parent.FindForm();

            // Map to screen co-ordinates
            bar.FloatLocation = parent.Parent.PointToScreen(new Point(parent.Left, parent.Top - 50));
            bar.Visible = true;

            // Show the form at a 50% transparency (or 100% over any of the bar menus)
            ControlForm f = ((FloatingBarControl)((IDockableObject)bar).BarControl).Form;
            f.Opacity = 0.5;

            f.MouseEnter += new EventHandler(BarMouseEnter);
            f.Controls[0].MouseEnter += new EventHandler(BarMouseEnter);
            f.MouseLeave += new EventHandler(BarMouseLeave);
            f.Controls[0].MouseLeave += new EventHandler(BarMouseLeave);

            f.BringToFront(); 
        }

        protected Bar CreateContextBar(
            string text, params string[] barItems)
        {
            // Get the main ribbon control barmanager
            if ( _mainBarManager == null )
                _mainBarManager = IocContainer.Resolve<RibbonControl>("Controls.Ribbon").Manager;
            if ( _contextBarManager == null )
                _contextBarManager = new BarManager();

            _contextBarManager.Form = null;

            // Create the context menu
            Bar bar = new Bar( _contextBarManager );

            bar.BarName = text;
            bar.Offset = 7;
            bar.OptionsBar.AllowQuickCustomization = false;
            bar.OptionsBar.DisableClose = true;
            bar.OptionsBar.DisableCustomization = true;
            bar.OptionsBar.DrawDragBorder = false;
            bar.OptionsBar.MultiLine = true;
            bar.Text = text;

            foreach ( string barItem in barItems )
                bar.ItemLinks.Add( _mainBarManager.Items[barItem] );

            bar.Visible = false;

            return bar;
        }

        protected void AddToContextMenu(PopupMenu menu, params string[] barItems)
        {
            // Get the main ribbon control barmanager
            if ( _mainBarManager == null )
                _mainBarManager = IocContainer.Resolve<RibbonControl>("Controls.Ribbon").Manager;

            foreach ( string barItem in barItems )
                menu.ItemLinks.Add( _mainBarManager.Items[barItem] );
        }

        #endregion

        #endregion

        #region Protected methods

        protected ImageComboBoxItem[] ToComboArray<T>( IEnumerable<T> list )
        {
            Int32 i = 0;

            return list.Select( item =>
                new ImageComboBoxItem( item.ToString(), item, i++ )
            ).ToArray();
        }

        /// <summary>
        /// Populates a radio group with a collection of reference objects.
        /// </summary>
        protected RadioGroupItem[] ToArray<T,TKey>( ReferenceObjectKeyCollection<T,TKey> list)
            where T : ReferenceObject<TKey>
            where TKey : IComparable
        {
            return list.Select( item => new RadioGroupItem( item, item.ToString() ) ).ToArray() ;
        }

        /// <summary>
        /// Override the control's Text property to make it possible to databind to it
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable( true )]
        [EditorBrowsable( EditorBrowsableState.Always )]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                if ( Parent != null )
                    Parent.Text = value;
            }
        }

        protected void DeleteRowFromGrid<T2>(KeyEventArgs e, BindingSource source, Func<T2, bool> delete)
        {
            if ( e.Control && e.KeyCode == Keys.Delete && source.Current != null && delete != null )
                delete((T2)source.Current);
        }

        protected void CurrentRowChanged<T2>( BindingSource source, Action<T2> select )
        {
            if ( select != null )
                select( (T2)source.Current );
        }

        /// <summary>
        /// Adds a presenter to the specified tabbed group.
        /// </summary>
        /// <param name="tabGroup">Target tabbed group.</param>
        /// <param name="presenter">Presenter to add.</param>
        /// <param name="description">Description in tab.</param>
        protected void AddTabbedPresenter(
            TabbedControlGroup tabGroup,
            IPresenter presenter,
            string description
            )
        {
            LayoutControlGroup lcg = tabGroup.AddTabPage( description );
            lcg.GroupBordersVisible = false;
            lcg.Padding = new Padding( 0 ); // No BACKGROUND SKIN!
            lcg.Spacing = new Padding( 0 ); // NO GAPS!

            this.AddGroupedPresenter( presenter, lcg );

        }

        /// <summary>
        /// Adds a presenter to the specified group.
        /// </summary>
        /// <param name="target">Target group.</param>
        /// <param name="presenter">Presenter to add.</param>
        protected LayoutControlItem AddGroupedPresenter(
            IPresenter presenter,
            LayoutControlGroup target
            )
        {
            LayoutControlItem operationGridItem = target.AddItem(presenter.View.Text, (System.Windows.Forms.Control)presenter.View);
            operationGridItem.Tag = presenter;
            operationGridItem.TextVisible = false;
            operationGridItem.Padding = new Padding( 0 ); // No BACKGROUND SKIN!
            operationGridItem.Spacing = new Padding( 0 ); // NO GAPS!

            return operationGridItem;
        }

        #endregion

        #region Navigation

        public virtual void Activate()
        {
            this.Dock = DockStyle.Fill;
            this.Show();
            this.BringToFront();
        }

        /// <summary>
        /// Returns the situation if navigation is enabled.
        /// </summary>
        public bool NavigationEnabled
        {
            get
            {
                return this._navigationEnabled;
            }

            private set
            {
                this._navigationEnabled = value;
            }
        }

        public INavigator LayoutNavigator
        {
            get
            {
                if ( _layoutNavigator == null )
                {
                    LayoutControl layout = LayoutControl;
                    if ( layout == null )
                        return null;

                    foreach ( BaseLayoutItem item in layout.Items )
                    {
                        if ( item is TabbedControlGroup )
                        {
                            return _layoutNavigator = new NavigateTabbedGroup( (TabbedControlGroup)item );
                        }
                        if ( item is LayoutControlItem )
                        {
                            LayoutControlItem layoutItem = (LayoutControlItem)item;
                            if ( layoutItem.Control is XtraTabControl )
                            {
                                return _layoutNavigator = new NavigateTabControl( (XtraTabControl)layoutItem.Control );
                            }
                        }
                    }
                }

                return _layoutNavigator;
            }
        }

        #endregion

        public virtual void DisableAll( bool disabled )
        {
            this.eepView.DisableAll = disabled;
        }

        public virtual void Deactivate()
        {
        }

        /// <summary>
        /// If desired, your view can implement this method to format elements even
        /// after data-bindings have been populated.
        /// </summary>
        public virtual void AfterInitialise()
        {

        }

        #region Private methods

        protected LayoutControl LayoutControl
        {
            get
            {
                if ( _layoutControl == null )
                {
                    foreach ( Control child in this.Controls )
                    {
                        this._layoutControl = child as LayoutControl;
                        if ( this._layoutControl == null )
                            continue;

                        this._layoutControl.AllowCustomizationMenu = false;
                        break;
                    }
                }

                return _layoutControl;
            }
        }

        /// <summary>
        /// Dynamically populates the child controls.
        /// </summary>
        /// <param name="detailPresenter"></param>
        /// <param name="presenters"></param>
        protected void PopulateChildPresenters(
            IPresenter detailPresenter,
            IEnumerable<IPresenter> presenters
            )
        {
            LayoutControl layout = new LayoutControl();
            layout.BeginInit();

            layout.AllowCustomizationMenu = true;
            layout.Dock = System.Windows.Forms.DockStyle.Fill;
            layout.OptionsView.UseSkinIndents = false;

            LayoutControlItem operationGridItem = null;
            LayoutControlItem operationGridItem2 = null;

            Int32 gridHeight = 0;

            this.Controls.Add( layout );

            if ( detailPresenter != null )
            {
                gridHeight = ( detailPresenter.View as Control ).Size.Height;
                operationGridItem = this.AddGroupedPresenter( detailPresenter, layout.Root );

                operationGridItem.MinSize = new Size( 0, gridHeight );

                operationGridItem2 = layout.Root.AddItem( new SplitterItem() );
            }

            this.PopulateChildPresenters( layout, presenters );
                
            layout.EndInit();

            if ( operationGridItem2 != null )
            {
                operationGridItem2.Location = new Point( 0, (Int32)( this.Size.Height * 0.49 ) );
            }
        }

        /// <summary>
        /// Dynamically populates the child controls.
        /// </summary>
        /// <param name="presenters"></param>
        protected void PopulateChildPresenters(
            IEnumerable<IPresenter> presenters
            )
        {
            LayoutControl layout = new LayoutControl();
            layout.BeginInit();

            layout.AllowCustomizationMenu = true;
            layout.Dock = System.Windows.Forms.DockStyle.Fill;
            layout.OptionsView.UseSkinIndents = false;

            this.Controls.Add( layout );

            try
            {
                PopulateChildPresenters(layout, presenters); 
            }
            finally
            {
                layout.EndInit();
            }
        }

        /// <summary>
        /// Dynamically populates the child views.
        /// </summary>
        private void PopulateChildPresenters(LayoutControl layout,
            IEnumerable<IPresenter> presenters)
        {
            if ( presenters.Count() > 1 )
            {
                TabbedControlGroup tabbedControlGroup = layout.Root.AddTabbedGroup();

                foreach ( IPresenter childPresenter in presenters )
                    this.AddTabbedPresenter( tabbedControlGroup, childPresenter, childPresenter.Text );

                tabbedControlGroup.SelectedTabPageIndex = 0;
            }
            else
            {
                this.AddGroupedPresenter( presenters.First(), layout.Root );
            }
        }

        #endregion

        #region Windows methods

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected ObjectBindingSource obsView;
        protected PropertyStateProvider eepView;
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.obsView = new ObjectBindingSource( this.components );
            this.eepView = new PropertyStateProvider( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.obsView ) ).BeginInit();
            ( (System.ComponentModel.ISupportInitialize)( this.eepView ) ).BeginInit();
            this.SuspendLayout();
            // 
            // eepView
            // 
            this.eepView.ContainerControl = this;
            this.eepView.DataSource = this.obsView;
            // 
            // ViewCore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Name = "ViewCore";
            this.Size = new System.Drawing.Size( 275, 271 );
            ( (System.ComponentModel.ISupportInitialize)( this.obsView ) ).EndInit();
            ( (System.ComponentModel.ISupportInitialize)( this.eepView ) ).EndInit();
            this.ResumeLayout( false );

        }

        #region IView Members

        bool IView.IsDisposed
        {
            get { return this.IsDisposed; }
        }

        #endregion
        #endregion
    }
}
