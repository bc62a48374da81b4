/*
 * Fills the institution editor's combo boxes from reference lists and the UI culture's month
 * names, then handles tab, focus and tax-year conversion events. The tax year end is bound as a
 * month number but shown as a month name: ParseEditValue turns the name into 1 to 12 and
 * FormatEditValue turns it back. The start tab is applied when the tabbed group is shown, and
 * PartyCore.TaxDetailsTabShown follows whether the Details tab is showing.
 */
using System;
using System.Linq;
using System.Threading;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Customization;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
    public partial class InstitutionView : PartyView, IInstitutionView
    {
        /// <summary>
        /// Culture month names, in the order both tax-year converters index them; in 12-month
        /// calendars the array ends with an empty thirteenth entry.
        /// </summary>
        private readonly string[] _monthNames;
        private int _startTab = 0;

        public InstitutionView()
        {
            InitializeComponent();
            
            // Read before the tax-year items are added, so the list and the converters share one
            // array.
            _monthNames = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.MonthNames;
            cbeLanguage.AddItems(Languages.Items.Where(lng => lng.Correspondence));
            cbeInstitutionType.AddItems(InstitutionTypes.Items);
            cbeTaxYearEnd.AddItems(_monthNames);
            cbeNatureOfBusiness.AddItems(NatureOfBusinessList.Items);

        }

        public void Activate(Institution subject)
        {
            Activate((PartyCore)subject);
        }

        public Action<PartySelection> SelectionChanged { get; set; }

        public IPresenter ContactDetails { set { AddGroupedPresenter(value, lcgContactDetails); } }

        public IPresenter Relationships { set { AddGroupedPresenter(value, lcgMembersTab); } }

        public IPresenter BusinessValuation { set { AddGroupedPresenter(value, lcgBusinessValuation); } }

        public IPresenter BusinessOverheads { set { AddGroupedPresenter(value, lcgBusinessOverhead); } }

        public int SetToTab
        {
            set { _startTab = value; }
        }

        private void tcgExtraDetails_Shown(object sender, EventArgs e)
        {
            // An index past the last page falls back to the first; for example, _startTab 7 with
            // five pages selects page 0.
            if (_startTab >= this.tcgExtraDetails.TabPages.Count)
            {
                this.tcgExtraDetails.SelectedTabPageIndex = 0;
                return;
            }
            this.tcgExtraDetails.SelectedTabPageIndex = _startTab;

        }

        private void cbeTaxYearEnd_ParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value is string)
            {
                // FindIndex gives -1 when no name matches, so unknown text parses to 0; "March" is
                // found at index 2 and parses to 3. Empty names are skipped.
                e.Value = Array.FindIndex(_monthNames, v => v.Length > 0 && v == (string)e.Value) + 1;
                e.Handled = true;
            }
        }

        private void cbeTaxYearEnd_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value != null && e.Value is int)
            {
                // Zero is marked handled but left as the number.
                if ((int)e.Value > 0)
                    e.Value = _monthNames[(int)e.Value - 1];
                e.Handled = true;
            }
        }

        private void tcgExtraDetails_SelectedPageChanged(object sender, DevExpress.XtraLayout.LayoutTabPageChangedEventArgs e)
        {
            // The flag is set only while the view is visible and the Details page is selected.
            if (Visible && e.Page.Name == lcgDetails.Name)
            {
                PartyCore.TaxDetailsTabShown = true;
            }
            else
            {
                PartyCore.TaxDetailsTabShown = false;
            }
        }

        private void InstitutionView_Enter(object sender, EventArgs e)
        {
            PartyCore.TaxDetailsTabShown = lcgDetails.Visible;
        }

        private void InstitutionView_Leave(object sender, EventArgs e)
        {
            PartyCore.TaxDetailsTabShown = false;
        }

    }

}
