/*
 * Serves as the landing page for an advice item. The presenter pushes the client and needs lists
 * into the binding sources behind the two grids, and supplies the two edit callbacks. The party
 * grid's row button calls back into the presenter through those callbacks, so both must be
 * assigned before a user can click it.
 */
using System;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Presentation.Work.Advice;

namespace EvvaRex.SalesGear.Windows.Work.Advice
{
    [EnableNavigation]
    public partial class LandingView : LandingSubjView, ILandingView
    {
        #region Construction

        public LandingView()
        {
            InitializeComponent();
        }

        #endregion

        #region ILandingView Members

        public Action<AdviceRole> EditAdviceRole { get; set; }

        public Action<PartyCore> EditAdviceParty { get; set; }

        public SparseList<Role, PartyCore> AdviceClients
        {
            // Replacing the binding source's data rebinds the roles grid to the new list.
            set { sobsAdviceClients.DataSource = value; }
        }

        public SparseList<Need, NeedInfo> Needs
        {
            set { sobsNeeds.DataSource = value; }
        }


        #endregion

        private void grdBtnEdtParty_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Each row pairs a possible Role entity with its source party.
            var currentRow = (SparseEntry<Role, PartyCore>)gvAdviceClients.GetFocusedRow();

            if (currentRow.Entity != null)
            {
                EditAdviceRole.Invoke(currentRow.Entity as AdviceRole);
                return;
            }

            // Only reached when the row has no Role yet, so the bare party is edited instead.
            EditAdviceParty.Invoke(currentRow.Source);
        }
    }
}
