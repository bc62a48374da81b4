/*
 * Shows and edits a contract: the designer binds editors to the contract's fields, while the
 * write-only setters of ISimpleContractView let a caller supply the party list and work item, set
 * texts, and choose which labels and notes are visible. Clicking a party's grid button passes that
 * party out through the EditParty callback. Leaving either number field with a value that parses
 * to zero clears it.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout.Utils;

using EvvaRex.SalesGear.Presentation.Work.Contracts;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Work.Contracts {
	[EnableNavigation]
	public partial class ContractView : ContractSubjView, ISimpleContractView {
        /// <summary>
        /// The three simple labels are hidden after InitializeComponent creates them, and stay
        /// hidden until NoProposalNumber, NoExistingContractNumber or ExistingContractBrandText
        /// shows them.
        /// </summary>
        public ContractView() {
            InitializeComponent();

            sliProposalNumber.Visibility = LayoutVisibility.Never;
            sliExistingContractNumber.Visibility = LayoutVisibility.Never;
            sliExistingContractBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
        }

        #region Private routines - Event handlers

        /// <summary>
        /// The focused row is cast to SparseEntry&lt;Role, PartyCore&gt;, so it relies on the
        /// grid's rows coming from the list given to ContractingParties. When no callback is set,
        /// the click does nothing.
        /// </summary>
        private void grdBtnEdtParty_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (EditParty != null) {
                EditParty(((SparseEntry<Role, PartyCore>)gvContractingParties.GetFocusedRow()).Source);
            }
        }

		/// <summary>
		/// Empty text returns before parsing. An entry such as "0000" parses to 0 and empties the
		/// field, so an all-zero number counts as no number.
		/// </summary>
		private void edtExistingContractNumber_Leave(object sender, EventArgs e) {
			if ( string.IsNullOrEmpty( edtExistingContractNumber.Text ) ) 
				return;

			int x = int.Parse( edtExistingContractNumber.Text );
			if ( x == 0 )
				edtExistingContractNumber.Text = null;
			return;
		}

		/// <summary>
		/// Follows the same rule as the existing contract number: a value of zero, such as
		/// "00000000", is cleared.
		/// </summary>
		private void edtProposalNumber_Leave(object sender, EventArgs e) {
			if ( string.IsNullOrEmpty( edtProposalNumber.Text ) )
				return;

			int x = int.Parse( edtProposalNumber.Text );
			if ( x == 0 )
				edtProposalNumber.Text = null;
			return;
		}

        #endregion

        #region ISimpleContractView Members

		/// <summary>
		/// Replaces the grid's rows; each row is a SparseEntry pairing a Role with a PartyCore.
		/// </summary>
		public SparseList<Role, PartyCore> ContractingParties {
            set { sobsContractingParties.DataSource = value; }
        }

        public BaseWorkItem WorkItem {
            set { obsWorkItem.DataSource = value; }
        }

		public Action<PartyCore> EditParty {
            get;
            set;
        }

        /// <summary>
        /// Sets the fund value editor's text through its layout item instead of through the data
        /// binding.
        /// </summary>
        public string ExistingFundValueText {
            set {
                lciExistingFundValue.Control.Text = value;
            }
        }

        /// <summary>
        /// A true value shows the "Existing Contract Number" label; false hides it.
        /// </summary>
        public bool NoProposalNumber {
            set {
                if (value) {
                    sliExistingContractNumber.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                } else {
                    sliExistingContractNumber.Visibility = LayoutVisibility.Never;
                }
            }
        }

        /// <summary>
        /// Swaps the proposal number label with the spacer beside the fund value, so only one of
        /// the two is visible at a time.
        /// </summary>
        public bool NoExistingContractNumber {
            set {
                if (value) {
                    sliProposalNumber.Visibility = LayoutVisibility.Always;
                    emptySpaceItem4.Visibility = LayoutVisibility.Never;
                } else {
                    sliProposalNumber.Visibility = LayoutVisibility.Never;
                    emptySpaceItem4.Visibility = LayoutVisibility.Always;
                }
            }
        }

        /// <summary>
        /// Null hides the note row. Any other string becomes the note's text and shows the row.
        /// </summary>
        public string ContractNoteText {
            set {
                if (value != null) {
                    lcContractNote.Text = value;
                    lciContractNote.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                    lciContractNote.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Uses the same null rule as ContractNoteText, applied to the brand label.
        /// </summary>
        public string ExistingContractBrandText {
            set {
                if (value != null) {
                    sliExistingContractBrand.Text = value;
                    sliExistingContractBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else
                    sliExistingContractBrand.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        public bool ShowReg28Note {
            set {
                if (value == true) {
                    lciReg28Note.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                }
                else {
                    lciReg28Note.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
        }
        #endregion
    }
}
