/*
 * Shows a loan for editing. The designer binds amount, term and description to obsView, and binds
 * a grid of sureties to obsSurety. Activate points that grid at the loan's Sureties, and
 * DisableAll passes the disabled flag to both state providers and then rebinds. The button in a
 * participant cell hands that row's party to EditParticipant.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Presentation.RiskAdvice;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.RiskAdvice {
    public partial class LoanView : LoanSubjView, ILoanView {

        public LoanView() {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        public override void Activate(Domain.RiskAdvice.Loan subject) {
            base.Activate(subject);
            // Runs after base activation and replaces the design-time Surety type with the
            // subject's own list, so grid rows come from that list.
            this.obsSurety.DataSource = subject.Sureties;
        }

        public override void DisableAll(bool disabled) {
            base.DisableAll(disabled);
            eepParticipants.DisableAll = disabled;
            eepSurety.DisableAll = disabled;
            // Resetting every binding source makes the bound editors refresh after the state
            // providers change.
            obsView.ResetBindings(false);
            obsParticipants.ResetBindings(false);
            obsSurety.ResetBindings(false);
        }

        public string ParticipantName {
            set {
                this.colParty.Caption = value;
            }
        }

        public string ParticipantPercentageDescription {
            set {
                this.colPercentage.Caption = value;
            }
        }

        /// <summary>
        /// If this is left null, the participant cell's button does nothing.
        /// </summary>
        public Action<PartyCore> EditParticipant {
            get;
            set;
        }

        private void edtClient_ButtonClick_1(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            if (this.EditParticipant != null) {
                // The current row of obsSurety is the surety whose button was clicked.
                Surety currentSurety = obsSurety.Current as Surety;
                this.EditParticipant(currentSurety.Party);
            }
        }
    }
}
