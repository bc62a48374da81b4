/*
 * A person-editing form fills its dropdowns and radio groups from static reference lists when it
 * is built, and places presenters handed to it into the layout groups of its tabs. It opens on the
 * tab index stored by SetToTab once the tab group is shown. It keeps the
 * PartyCore.TaxDetailsTabShown flag in step with whether the tax and occupation tab is showing,
 * updating it on tab changes, on entering the view and on leaving it. It also gives the daily
 * activities grid row-by-row keyboard movement, and shows an occupation note only for a few
 * occupation values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
    public partial class PersonView : PartyView, IPersonView
    {
        /// <summary>
        /// Tab page index to select when tcgPerson is first shown; it is only written through
        /// SetToTab and stays 0 if that is never set.
        /// </summary>
        int _startTab;

        /// <summary>
        /// Container released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl lcPerson;
        private DevExpress.XtraLayout.LayoutControlGroup lcgRoot;
        private DevExpress.XtraEditors.TextEdit teIDNumber;
        private DevExpress.XtraEditors.ComboBoxEdit leOccupation;
        private DevExpress.XtraEditors.TextEdit teMontlySalary;
        private DevExpress.XtraEditors.ComboBoxEdit cbeOccClass;
        private DevExpress.XtraLayout.LayoutControlItem lcIDNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciOccupation;
        private DevExpress.XtraEditors.ComboBoxEdit cbeTitle;
        private DevExpress.XtraEditors.DateEdit deDOB;
        private DevExpress.XtraEditors.TextEdit teFirstNames;
        private DevExpress.XtraEditors.TextEdit teSurname;
        private DevExpress.XtraLayout.TabbedControlGroup tcgPerson;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup4;
        private DevExpress.XtraLayout.LayoutControlGroup lcgPersonalDetails;
        private DevExpress.XtraLayout.LayoutControlGroup lcgContactDetails;
        private DevExpress.XtraEditors.ComboBoxEdit cbeLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lcLanguage;
        private DevExpress.XtraGrid.Columns.GridColumn grdColLanguage;
        private DevExpress.XtraEditors.TextEdit teInitials;
        private DevExpress.XtraEditors.ComboBoxEdit cbeSuffix;
        private DevExpress.XtraLayout.LayoutControlItem lcSuffix;
        private DevExpress.XtraEditors.ComboBoxEdit cbeIDType;
        private DevExpress.XtraLayout.LayoutControlItem lcIDType;
        private DevExpress.XtraEditors.TextEdit tePassportNumber;
        private DevExpress.XtraLayout.LayoutControlItem lcPassportNumber;
        private DevExpress.XtraEditors.TextEdit tePlaceOfIssue;
        private DevExpress.XtraLayout.LayoutControlItem lcPlaceOfIssue;
        private DevExpress.XtraEditors.DateEdit deExpiryDate;
        private DevExpress.XtraEditors.DateEdit deDateOfIssue;
        private DevExpress.XtraLayout.LayoutControlItem lcDateOfIssue;
        private DevExpress.XtraLayout.LayoutControlItem lcDateExpire;
        private DevExpress.XtraEditors.ComboBoxEdit cbeRace;
        private DevExpress.XtraEditors.ComboBoxEdit cbeMaritalStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcMaritalStatus;
        private DevExpress.XtraLayout.LayoutControlItem lcRace;
        private DevExpress.XtraGrid.Columns.GridColumn gcolMaritalStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gcSmokerStatus;
        private DevExpress.XtraEditors.RadioGroup rgGender;
        private DevExpress.XtraLayout.LayoutControlItem lciGender;
        private DevExpress.XtraLayout.LayoutControlGroup lcgPassportDetails;
        private DevExpress.XtraLayout.LayoutControlItem lciSurname;
        private DevExpress.XtraLayout.LayoutControlItem lciDOB;
        private DevExpress.XtraLayout.LayoutControlItem lciFirstNames;
        private DevExpress.XtraLayout.LayoutControlItem ItemForTitle;
        private DevExpress.XtraLayout.LayoutControlItem lciInitials;
        private DevExpress.XtraEditors.TextEdit tePrevSurname;
        private DevExpress.XtraEditors.DateEdit deMarriageDate;
        private DevExpress.XtraLayout.LayoutControlItem lciMarriageDate;
        private DevExpress.XtraLayout.LayoutControlItem lciPrevSurname;
        private DevExpress.XtraEditors.TextEdit teNickName;
        private DevExpress.XtraLayout.LayoutControlItem lciNickName;
        private DevExpress.XtraEditors.ComboBoxEdit cbeNationality;
        private DevExpress.XtraLayout.LayoutControlItem lciNationality;
        private DevExpress.XtraLayout.LayoutControlGroup lcgTaxOccDetails;
        private DevExpress.XtraLayout.LayoutControlItem lciMontlySalary;
        private DevExpress.XtraLayout.LayoutControlItem lciOccClass;
        private DevExpress.XtraEditors.TextEdit spNetAssets;
        private DevExpress.XtraLayout.LayoutControlItem lciNetAssets;
        private DevExpress.XtraEditors.TextEdit teOMStaffCode;
        private DevExpress.XtraLayout.LayoutControlItem lcOMStaffCode;
        private DevExpress.XtraEditors.ComboBoxEdit cbeHomeLanguage;
        private DevExpress.XtraLayout.LayoutControlItem lciHomeLanguage;
        private DevExpress.XtraEditors.ComboBoxEdit cbeEducation;
        private DevExpress.XtraLayout.LayoutControlItem lciEducation;
        private DevExpress.XtraEditors.RadioGroup rgSmoker;
        private DevExpress.XtraLayout.LayoutControlItem lciSmoker;
        private DevExpress.XtraEditors.RadioGroup rgOMStaff;
        private DevExpress.XtraLayout.LayoutControlItem lciOMStaff;
        private DevExpress.XtraEditors.TextEdit teMarginalTaxRate;
        private DevExpress.XtraLayout.LayoutControlItem lciMarginalTax;
        private DevExpress.XtraEditors.TextEdit teTaxDeduction;
        private DevExpress.XtraLayout.LayoutControlItem lciTaxDeduction;
        private DevExpress.XtraEditors.TextEdit teIncomeTaxNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbeTaxOffice;
        private DevExpress.XtraLayout.LayoutControlItem lciTaxOffice;
        private DevExpress.XtraLayout.LayoutControlItem lciIncomeTaxNo;
        private DevExpress.XtraLayout.LayoutControlGroup lcgDetails;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.TextEdit teNameOfEmployer;
        private DevExpress.XtraLayout.LayoutControlItem lciNameOfEmployer;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsDailyActivities;
        private EvvaRex.SalesGear.Windows.Core.ExGridControl gcDailyActivities;
        private EvvaRex.SalesGear.Windows.Core.ExGridView gvDailyActivities;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcSplit;
        private EvvaRex.SalesGear.Windows.Core.StateIndicator siDailyTasks;
        private DevExpress.XtraLayout.LayoutControlItem lciDailyActivities;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsAnswers;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox icbSplit;
        private DevExpress.XtraLayout.LayoutControlGroup lcgBusinessDetails;
        private DevExpress.XtraLayout.LayoutControlGroup lcgBusinessOverheads;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraEditors.TextEdit teAlternateIRPMonthlySalary;
        private DevExpress.XtraEditors.ComboBoxEdit cbeAlternateIRPRelationship;
        private DevExpress.XtraLayout.LayoutControlItem lciIRPRelationship;
        private DevExpress.XtraLayout.LayoutControlItem lciIRPDateOfBirth;
        private DevExpress.XtraLayout.LayoutControlItem lciIRPEducation;
        private DevExpress.XtraLayout.LayoutControlItem lciIRPMonthlySalary;
        private DevExpress.XtraEditors.TextEdit teAlternateNetAssets;
        private DevExpress.XtraLayout.LayoutControlItem lciIRPNetAssets;
        private DevExpress.XtraLayout.EmptySpaceItem esiSideIRPTab;
        private System.Windows.Forms.Label lblAlternateIRPNote;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.DateEdit cbeAlternateIRPDOB;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsAlternateIRPDetails;
        private EvvaRex.SalesGear.Windows.Core.PropertyStateProvider eepAlternateIRPDetails;
        private DevExpress.XtraEditors.RadioGroup rgCalculateAlternateIRP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.ComboBoxEdit cbeAlternateIRPEducation;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl lblIRPNote;
        private DevExpress.XtraLayout.LayoutControlItem lciIRPNote;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit iseSplit;
        private DevExpress.XtraEditors.ComboBoxEdit cbeCountryOfIssue;
        private DevExpress.XtraLayout.LayoutControlItem lciCountyOfIssue;
        private DevExpress.XtraEditors.TextEdit edtTaxDirectiveNumber;
        private DevExpress.XtraLayout.LayoutControlItem lciTaxDirectiveNumber;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private EvvaRex.SalesGear.Windows.Core.ObjectBindingSource obsSARSCountries;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraEditors.LabelControl lblOccNote;
        private DevExpress.XtraLayout.LayoutControlItem lciOccNote;

        public PersonView()
        {
            // The editor fields are assigned nowhere else in this class, so this call has to come
            // before the AddItems calls below, which would otherwise run on null fields.
            InitializeComponent();
            rgGender.AddItems(new[] { Genders.Male, Genders.Female });
            // Only languages whose Correspondence flag is true go into the correspondence language
            // box, while the home language box below receives every language.
            cbeLanguage.AddItems(Languages.Items.Where(lng => lng.Correspondence == true));
            cbeHomeLanguage.AddItems(Languages.Items);
            cbeIDType.AddItems(IDTypes.Items);
            cbeSuffix.AddItems(SuffixTitles.Items);
            cbeMaritalStatus.AddItems(MaritalStatusses.Items);
            cbeRace.AddItems(Races.Items);
            cbeNationality.AddItems(Nationalities.Items);
            // Occupations are listed in order of their English name.
            leOccupation.AddItems(OccupationInfos.Items.OrderBy(oc => oc.Name.English));
            cbeEducation.AddItems(EducationStatuses.Items);
            cbeTaxOffice.AddItems(TaxOffices.Items);
            // The occupation class box holds the enum member names as strings, so its edit value
            // is a name rather than an OccupationClass value.
            cbeOccClass.AddItems(Enum.GetNames(typeof(OccupationClass)));
            cbeAlternateIRPEducation.AddItems(EducationStatuses.Items);
            cbeAlternateIRPRelationship.AddItems(AlternateIRPRelationships.Items);
            
            // obsAnswers takes obsDailyActivities as its source with the member "Answers", so it
            // reads the Answers of whatever daily activity data that source holds.
            obsAnswers.DataSource = obsDailyActivities;
            obsAnswers.DataMember = "Answers";

            cbeCountryOfIssue.AddItems(CountriesOfIssue.Items);
        }

        public Action<PartySelection> SelectionChanged { get; set; }

        /// <summary>
        /// Each of these write-only setters passes the presenter to AddGroupedPresenter with the
        /// layout group it is placed in; relationships go into layoutControlGroup4.
        /// </summary>
        public IPresenter ContactDetails { set { AddGroupedPresenter(value, lcgContactDetails); } }
        public IPresenter Relationships { set { AddGroupedPresenter(value, layoutControlGroup4); } }
        public IPresenter BusinessValuation { set { AddGroupedPresenter(value, lcgBusinessDetails); } }
        public IPresenter BusinessOverheads { set { AddGroupedPresenter(value, lcgBusinessOverheads); } }
        /// <summary>
        /// Only stores the index; it takes effect in tcgPerson_Shown.
        /// </summary>
        public int SetToTab { set { _startTab = value; } }

        void lciSurname_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the surname item opens ClassExplorer on the bound data source of
            // obsView.
            ClassExplorer.Explore(obsView.DataSource);
        }

        /// <summary>
        /// Forwards the person to PartyView.Activate with no extra work here.
        /// </summary>
        public void Activate(Person subject)
        {
            base.Activate(subject);
        }

        void tcgPerson_Shown(object sender, EventArgs e)
        {
            // An index above the page count falls back to the first tab; for example, with 3 tab
            // pages a stored 5 selects page 0, while a stored 2 selects page 2.
            if (_startTab > tcgPerson.TabPages.Count)
                tcgPerson.SelectedTabPageIndex = 0;
            else
                tcgPerson.SelectedTabPageIndex = _startTab;
        }

        public IEnumerable<Title> Titles
        {
            set
            {
                // The title list reaches cbeTitle only through this write-only setter.
                cbeTitle.AddItems(value);
            }
        }

        /// <summary>
        /// Replaces the grid's own Tab, Down, Return and Up handling with moves between data rows
        /// in the same column, reopening the editor each time.
        /// </summary>
        void gcDailyActivities_ProcessGridKey(object sender, KeyEventArgs e)
        {
            // On a group row the handler leaves the key untouched, so the grid's default handling
            // applies.
            if (gvDailyActivities.IsGroupRow(gvDailyActivities.FocusedRowHandle))
                return;

            // Tab, Down and Return all move down one row. On the last data row nothing is handled:
            // with DataRowCount 4 and focus on row 3, 3 is not below 3, so the key passes to the
            // grid.
            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Down || e.KeyCode == Keys.Return)
            {
                // Only move the next cell is not on the last row/column
                if (gvDailyActivities.FocusedRowHandle < gvDailyActivities.DataRowCount - 1)
                {
                    // The editor is opened on the new row and the key is marked handled so the
                    // grid does not move a second time.
                    gvDailyActivities.FocusedRowHandle++;
                    gvDailyActivities.ShowEditor();
                    e.Handled = true;
                }
            }

            // Up moves one row up and opens the editor, except on row 0, where the key is left for
            // the grid.
            if (e.KeyCode == Keys.Up)
                if (gvDailyActivities.FocusedRowHandle > 0)
                {
                    gvDailyActivities.FocusedRowHandle--;
                    gvDailyActivities.ShowEditor();
                    e.Handled = true;
                }


        }

        /// <summary>
        /// Leaving the grid puts focus back on the first row and closes any open editor, so
        /// re-entering starts at the top.
        /// </summary>
        void gcDailyActivities_Leave(object sender, EventArgs e)
        {
            gvDailyActivities.FocusedRowHandle = 0;
            gvDailyActivities.HideEditor();
        }

        void tcgPerson_SelectedPageChanged(object sender, LayoutTabPageChangedEventArgs e)
        {
            // The flag is true only while this view is visible and the selected page is named
            // "lcgTaxOccDetails"; any other page, or a hidden view, sets it to false.
            if (Visible && e.Page.Name == "lcgTaxOccDetails")
                PartyCore.TaxDetailsTabShown = true;
            else
                PartyCore.TaxDetailsTabShown = false;

        }

        void PersonView_Leave(object sender, EventArgs e)
        {
            // Leaving the view always clears the shared flag, so it never stays set after focus
            // moves to another view.
            PartyCore.TaxDetailsTabShown = false;
        }

        void PersonView_Enter(object sender, EventArgs e)
        {
            // On entry the flag is restored from the Visible state of the tax and occupation
            // group, rather than from which tab is selected.
            PartyCore.TaxDetailsTabShown = lcgTaxOccDetails.Visible;
        }

        private void leOccupation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a ComboBoxEdit sender is acted on; any other sender leaves the note's
            // visibility as it was.
            if (sender is DevExpress.XtraEditors.ComboBoxEdit)
            {
                DevExpress.XtraEditors.ComboBoxEdit cbe = sender as DevExpress.XtraEditors.ComboBoxEdit;
                // Convert.ToString turns a null edit value into an empty string, so clearing the
                // selection hides the note.
                string value = Convert.ToString(cbe.EditValue);

                // The string form of the value must match one of these three literals exactly,
                // including case, for the note item to be shown; every other value hides it.
                if (value == "Home Executive" || value == "Home Economist" || value == "House Executive")
                {
                    lciOccNote.Visibility = LayoutVisibility.Always;
                }
                else
                {
                    lciOccNote.Visibility = LayoutVisibility.Never;

                }
            }

        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and when it exists, while the
            // base class is disposed in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
