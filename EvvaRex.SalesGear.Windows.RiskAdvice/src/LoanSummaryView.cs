/*
 * Displays each loan's presenter view on its own tab in a DevExpress tab control, whose trailing
 * tpNew page acts as an add button. Selecting tpNew is cancelled and instead asks the AddLoan
 * factory for a presenter, which SetLoan turns into a tab inserted just before tpNew. Closing a
 * tab drops it from _tabPages, hands its presenter to RemoveLoan and disposes the page. Tab titles
 * follow each loan's Description through PropertyChanged, and DisableAll sets a flag that both tab
 * handlers check.
 */
using System.ComponentModel;
using DevExpress.XtraTab;
using DevExpress.Utils;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Work;
using EvvaRex.SalesGear.Windows.Core;
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Interop.Risk;
using DevExpress.XtraLayout;

namespace EvvaRex.SalesGear.Windows.RiskAdvice
{
    /// <summary>
    /// Shows one tab per loan, with the tpNew tab always kept last to act as the add button.
    /// </summary>
    public class LoanSummaryView : LoanSubGenView, ILoanSummaryView
    {
        /// <summary>
        /// Set only by DisableAll; when true, clicks on tpNew and close buttons are ignored.
        /// </summary>
        private bool _disabled;
        private IContainer components;
        private LayoutControlItem lciParticipants;
        private LayoutControl layoutControl1;
        private XtraTabControl tcLoans;
        private XtraTabPage tpNew;
        private LayoutControlGroup lcgLoans;
        private LayoutControlItem lciLoans;
        private ImageCollection imageCollection1;
        /// <summary>
        /// Tab for each loan, used to retitle it; Add throws if the same loan is set twice.
        /// </summary>
        private Dictionary<Loan, XtraTabPage> _tabPages = new Dictionary<Loan, XtraTabPage>();

        public LoanSummaryView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also blocks adding and closing loan tabs while disabled.
        /// </summary>
        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);
            _disabled = disabled;
        }

        #region ILoanSummaryView Members

        /// <summary>
        /// Factory called each time tpNew is clicked; the presenter it returns is passed to
        /// SetLoan.
        /// </summary>
        public Func<LoanPresenter> AddLoan { get; set; }

        /// <summary>
        /// Receives the presenter taken from the closed tab's Tag, after its _tabPages entry is
        /// removed.
        /// </summary>
        public Action<LoanPresenter> RemoveLoan { get; set; }

        private void tcLoans_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            if (e.Page != tpNew)
            {
                return;
            }
            // Selecting tpNew is always cancelled, so it never becomes the shown page.
            e.Cancel = true;

            if (AddLoan != null && !_disabled)
            {
                // The new tab is inserted and selected by SetLoan, so focus moves to the new loan
                // instead of staying on tpNew.
                SetLoan(AddLoan());
            }
        }

        private void tcLoans_CloseButtonClick(object sender, EventArgs e)
        {
            // Two pages means one loan plus tpNew, so the last loan cannot be closed.
            if (tcLoans.TabPages.Count == 2 || _disabled)
            {
                return;
            }
            XtraTabPage removedPage = tcLoans.SelectedTabPage;
            // Example: with pages [A, B, tpNew] and B selected, B's index 1 equals 2 - 1, so
            // selection moves to A at index 0.
            if (tcLoans.TabPages.IndexOf(removedPage) == tcLoans.TabPages.IndexOf(tpNew) - 1)
            {
                // Moves the selection one tab left before the page goes.
                tcLoans.SelectedTabPageIndex -= 1;
            }
            // Tag holds the LoanPresenter set in SetLoan, so its Subject is the key used in
            // _tabPages.
            _tabPages.Remove(((LoanPresenter)removedPage.Tag).Subject);
            RemoveLoan((LoanPresenter)removedPage.Tag);
            removedPage.Dispose();
        }

        public void SetLoan(LoanPresenter loanPresenter)
        {
            XtraTabPage newTab = new XtraTabPage();
            newTab.Text = loanPresenter.Subject.Description;
            // The presenter's View must be a Control, or this cast throws.
            newTab.Controls.Add((Control)loanPresenter.View);
            newTab.Tag = loanPresenter;
            _tabPages.Add(loanPresenter.Subject, newTab);
            ((INotifyPropertyChanged)loanPresenter.Subject).PropertyChanged += Loan_PropertyChanged;
            // Inserting before the last page keeps tpNew at the end.
            tcLoans.TabPages.Insert(tcLoans.TabPages.Count - 1, newTab);
            // Selecting a loan tab passes through the changing handler, since only tpNew is
            // cancelled there.
            tcLoans.SelectedTabPage = newTab;
        }

        private void Loan_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Description changes retitle the tab.
            if (e.PropertyName == "Description")
            {
                var loan = (Loan) sender;
                // Throws if the loan has no tab in _tabPages.
                _tabPages[loan].Text = loan.Name + ": " + loan.Description;
            }
        }

    	public void AddLoanControl(LoanPresenter loanPresenter)
    	{
    		// Places the presenter's view as an item in the lcgLoans layout group rather than on a
    		// tab, with no caption, padding or spacing.
    		LayoutControlItem item = lcgLoans.AddItem(loanPresenter.Text, (Control)loanPresenter.View);
    		item.Tag = loanPresenter;
    		item.TextVisible = false;
    		item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
    		item.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
			item.SizeConstraintsType = SizeConstraintsType.Custom;
    		// Height stays between 100 and 140; a width of 0 leaves width unconstrained.
    		item.MaxSize = new System.Drawing.Size(0, 140);
    		item.MinSize = new System.Drawing.Size(0, 100);
    	}
    	#endregion

        #region designer generated code

        /// <summary>
        /// components owns imageCollection1, so disposing it also disposes the tab images.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts tcLoans with only tpNew, which carries image 0 as its icon, and wires both tab
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoanSummaryView));
			this.lciParticipants = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
			this.tcLoans = new DevExpress.XtraTab.XtraTabControl();
			this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
			this.tpNew = new DevExpress.XtraTab.XtraTabPage();
			this.lcgLoans = new DevExpress.XtraLayout.LayoutControlGroup();
			this.lciLoans = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(obsView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(eepView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciParticipants)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
			this.layoutControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tcLoans)).BeginInit();
			this.tcLoans.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgLoans)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lciLoans)).BeginInit();
			this.SuspendLayout();
			// 
			// lciParticipants
			// 
			this.lciParticipants.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lciParticipants.AppearanceItemCaption.Options.UseFont = true;
			this.lciParticipants.CustomizationFormText = "lciParticipants";
			this.lciParticipants.Location = new System.Drawing.Point(0, 23);
			this.lciParticipants.MaxSize = new System.Drawing.Size(637, 141);
			this.lciParticipants.MinSize = new System.Drawing.Size(637, 141);
			this.lciParticipants.Name = "lciParticipants";
			this.lciParticipants.Size = new System.Drawing.Size(637, 141);
			this.lciParticipants.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.lciParticipants.Text = "Participants";
			this.lciParticipants.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciParticipants.TextSize = new System.Drawing.Size(0, 0);
			this.lciParticipants.TextToControlDistance = 0;
			this.lciParticipants.TextVisible = false;
			// 
			// layoutControl1
			// 
			this.layoutControl1.Controls.Add(this.tcLoans);
			this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl1.Location = new System.Drawing.Point(0, 0);
			this.layoutControl1.Name = "layoutControl1";
			this.layoutControl1.Root = this.lcgLoans;
			this.layoutControl1.Size = new System.Drawing.Size(746, 547);
			this.layoutControl1.TabIndex = 13;
			this.layoutControl1.Text = "layoutControl1";
			// 
			// tcLoans
			// 
			this.tcLoans.HeaderButtons = ((DevExpress.XtraTab.TabButtons)((DevExpress.XtraTab.TabButtons.Close 
            | DevExpress.XtraTab.TabButtons.Default)));
			this.tcLoans.Images = this.imageCollection1;
			this.tcLoans.Location = new System.Drawing.Point(12, 12);
			this.tcLoans.Name = "tcLoans";
			this.tcLoans.SelectedTabPage = this.tpNew;
			this.tcLoans.Size = new System.Drawing.Size(722, 523);
			this.tcLoans.TabIndex = 12;
			this.tcLoans.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpNew});
			this.tcLoans.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcLoans_SelectedPageChanging);
			this.tcLoans.CloseButtonClick += new System.EventHandler(this.tcLoans_CloseButtonClick);
			// 
			// imageCollection1
			// 
			this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
			this.imageCollection1.Images.SetKeyName(0, "add2.png");
			this.imageCollection1.Images.SetKeyName(1, "add.png");
			// 
			// tpNew
			// 
			this.tpNew.ImageIndex = 0;
			this.tpNew.Name = "tpNew";
			this.tpNew.Size = new System.Drawing.Size(714, 492);
			// 
			// lcgLoans
			// 
			this.lcgLoans.CustomizationFormText = "layoutControlGroup1";
			this.lcgLoans.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.lcgLoans.GroupBordersVisible = false;
			this.lcgLoans.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLoans});
			this.lcgLoans.Location = new System.Drawing.Point(0, 0);
			this.lcgLoans.Name = "layoutControlGroup1";
			this.lcgLoans.Size = new System.Drawing.Size(746, 547);
			this.lcgLoans.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.lcgLoans.Text = "layoutControlGroup1";
			this.lcgLoans.TextVisible = false;
			// 
			// lciLoans
			// 
			this.lciLoans.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.lciLoans.AppearanceItemCaption.Options.UseFont = true;
			this.lciLoans.Control = this.tcLoans;
			this.lciLoans.CustomizationFormText = "Loans";
			this.lciLoans.Location = new System.Drawing.Point(0, 0);
			this.lciLoans.Name = "lciLoans";
			this.lciLoans.Size = new System.Drawing.Size(726, 527);
			this.lciLoans.Text = "Loans";
			this.lciLoans.TextLocation = DevExpress.Utils.Locations.Top;
			this.lciLoans.TextSize = new System.Drawing.Size(0, 0);
			this.lciLoans.TextToControlDistance = 0;
			this.lciLoans.TextVisible = false;
			// 
			// LoanSummaryView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl1);
			this.Name = "LoanSummaryView";
			this.Size = new System.Drawing.Size(746, 547);
			((System.ComponentModel.ISupportInitialize)(obsView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(eepView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciParticipants)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
			this.layoutControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tcLoans)).EndInit();
			this.tcLoans.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lcgLoans)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lciLoans)).EndInit();
			this.ResumeLayout(false);
		}

        #endregion
    }
}
