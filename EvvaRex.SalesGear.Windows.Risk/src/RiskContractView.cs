/*
 * Edits one contract's details and commission options, and offers to copy changed options to the
 * other contracts. Activate stores the contract, its RiskScaling and a clone of its
 * CommissionPaymentOption. CommissionOptionsModified and AskCommUpdateQuestion compare the
 * contract's current values against that snapshot. UpdateContracts runs the ask-then-copy
 * sequence. The setters pass incoming values into the binding sources, editors and state providers
 * created in InitializeComponent. Activate must first receive a non-null contract, because the
 * comparison members dereference _contract and _oldCommOptions without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Risk;
using EvvaRex.SalesGear.Windows.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Windows.Risk.Properties;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Windows.Risk
{
    public partial class RiskContractView : RiskContractSubjView, IGreenlightContractView
    {
        #region Declarations

        /// <summary>
        /// RiskScaling as it was at activation; later tests compare it exactly with the contract's
        /// current value.
        /// </summary>
        private float _oldRiskScale;
        /// <summary>
        /// Result of CommissionPaymentOption.Clone() taken in Activate; only its
        /// ChosenCommissionPaymentOption, AsAndWhenCommissionPaidOver and AsAndWhenPercentage are
        /// compared.
        /// </summary>
        private CommissionPaymentOption _oldCommOptions;
        /// <summary>
        /// Read only by UpdateContracts, which returns at once when this is true.
        /// </summary>
        private bool _readOnly;
        /// <summary>
        /// Name list that AskCommUpdateQuestion edits before putting it in the question: it strips
        /// the current contract's name and its CRLF from the list.
        /// </summary>
        private string _ContractNames;
        private GreenlightContract _contract;

        #endregion

        #region Construction

        public RiskContractView()
        {
            InitializeComponent();

            // The contracting-parties state provider starts fully disabled; the Disabled setter is
            // what turns it back on.
            this.eepContractingParties.DisableAll = true;
        }

        #endregion

        #region Interface

        public bool Disabled
        {
            set
            {
                this.eepView.DisableAll = value;
                this.eepContractingParties.DisableAll = value;
            }
        }

        public bool ReadOnly
        {
            set
            {
                _readOnly = value;
            }
        }

        public EvvaRex.SalesGear.Domain.Work.WorkItems.BaseWorkItem WorkItem
        {
            set { this.obsWorkItem.DataSource = value; }
        }

        public Action<PartyCore> EditParty { get; set; }

        public EvvaRex.SalesGear.Core.Sparse.SparseList<EvvaRex.SalesGear.Domain.Work.Roles.Role, PartyCore> ContractingParties
        {
            set { this.sobsContractingParties.DataSource = value; }
        }

        public IEnumerable<EvvaRex.SalesGear.Domain.Work.Agreements.Info.PaymentMethodType> PaymentMethods
        {
            set { this.cbPaymentMethod.AddItems(value); }
        }

        public string ContractNames
        {
            get { return _ContractNames; }
            set { _ContractNames = value; }
        }

        /// <summary>
        /// Returns true when any of four values differs from the activation snapshot: risk scaling,
        /// chosen option, paid-over term or as-and-when percentage.
        /// </summary>
        public bool CommissionOptionsModified
        {
            get
            {
                if (
                    _oldRiskScale == _contract.RiskScaling &&
                
                _oldCommOptions.ChosenCommissionPaymentOption == _contract.CommissionPaymentOption.ChosenCommissionPaymentOption &&
                _oldCommOptions.AsAndWhenCommissionPaidOver == _contract.CommissionPaymentOption.AsAndWhenCommissionPaidOver &&
                _oldCommOptions.AsAndWhenPercentage == _contract.CommissionPaymentOption.AsAndWhenPercentage
                    )
                    return false;
                else
                    return true;
            }
        }

        public bool AskCommUpdateQuestion()
        {
            // Removes every occurrence of the current name plus CRLF. For example, ContractNames
            // "A\r\nB\r\n" with Name "A" leaves "B\r\n".
            string names = this.ContractNames.Replace(
                String.Format("{0}\r\n", _contract.Name), "");
            string extraQuestion = "";
            bool commOptModified = false;
            if (_oldRiskScale != _contract.RiskScaling)
            {
                extraQuestion += String.Format(Resources.cntr_ChangeRiskScale, _contract.RiskScaling) + " ";
            }

            // Records whether the chosen option changed, because the next two checks also depend
            // on that change.
            if (_oldCommOptions.ChosenCommissionPaymentOption != _contract.CommissionPaymentOption.ChosenCommissionPaymentOption)
            {
                string payOpt = GetPaymentOptionText(_contract.CommissionPaymentOption.ChosenCommissionPaymentOption);
                extraQuestion += String.Format(Resources.cntr_ChangePaymentOption, payOpt) + " ";
                commOptModified = true;
            }
            // The paid-over sentence is added when the term changed, or when the option was just
            // switched to as-and-when. In the second case the term is stated even though it is
            // unchanged.
            if (_oldCommOptions.AsAndWhenCommissionPaidOver != _contract.CommissionPaymentOption.AsAndWhenCommissionPaidOver ||
                (commOptModified && _contract.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.asAndWhenCommission))
            {
                string paidOver = GetCommissionPaidOverText(_contract.CommissionPaymentOption.AsAndWhenCommissionPaidOver);
                extraQuestion += String.Format(Resources.cntr_ChangePaidOverTerm, paidOver) + " ";
            }
            // A percentage sentence appears only when the current option is combination. It is
            // triggered by a changed percentage or by any change of option.
            if (_oldCommOptions.AsAndWhenPercentage != _contract.CommissionPaymentOption.AsAndWhenPercentage ||
                commOptModified)
            {

                if (_contract.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination)
                {
                    extraQuestion += String.Format(Resources.cntr_ChangeAsAndWhenPercentage, _contract.CommissionPaymentOption.AsAndWhenPercentage) + " ";
                }
            }

            // Each part in extraQuestion ends in a space, so when nothing changed the middle
            // argument is empty.
            string text = String.Format(
                Resources.cntr_CopyCommissionOptions, _contract.Name, extraQuestion, names);

            // The caller's yes or no comes straight from the contract's messaging service.
            return _contract.Rules.MessagingService.Ask(text);
        }

        /// <summary>
        /// Three guards apply in order: read-only mode, single-contract case, then the user's
        /// answer. Only when all three pass are the options copied.
        /// </summary>
        public void UpdateContracts()
        {
            if (_readOnly)
                return;

            // If there are no multiple contracts
            // do nothing
            if (!_contract.HasMultipleContracts())
                return;

            // Ask whether to update all contracts
            if (!AskCommUpdateQuestion())
                return;

            _contract.UpdateCommissionOptions();
        }

        /// <summary>
        /// The caption is set before base.Activate. A null subject returns before the snapshot, so
        /// the previous contract and snapshot stay in place.
        /// </summary>
        public override void Activate(GreenlightContract subject)
        {
            if (subject != null)
                this.Text = subject.Name.ToString();

            base.Activate(subject);

            if (subject == null)
                return;

            // Stop-order companies are limited to items whose Territory is SouthAfrica.
            cbStopOrderCompany.AddItems(
                StopOrderInfos.Items.Where(
                    so => so.Territory == Territories.SouthAfrica));

            _contract = subject;
            _oldRiskScale = _contract.RiskScaling;
            _oldCommOptions = _contract.CommissionPaymentOption.Clone();
        }

        #endregion

        #region Events

        /// <summary>
        /// Passes the Source of the focused sparse entry to EditParty. Nothing happens when no
        /// handler is assigned.
        /// </summary>
        private void grdBtnEdtParty_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (EditParty != null)
                EditParty(
                    ((EvvaRex.SalesGear.Core.Sparse.SparseEntry<EvvaRex.SalesGear.Domain.Work.Roles.Role, PartyCore>)this.gvContractingParties.GetFocusedRow()).Source);
        }

        #region Comm Opt Updates

        /// <summary>
        /// Maps an option to its resource text; null or an unlisted value gives an empty string.
        /// </summary>
        private string GetPaymentOptionText(CommissionPaymentOptionType? value)
        {
            if (value == null)
                return String.Empty;

            switch (value)
            {
                case CommissionPaymentOptionType.upfrontCommission:
                    return Resources.CommissionPaymentOption_upfrontCommission;
                case CommissionPaymentOptionType.asAndWhenCommission:
                    return Resources.CommissionPaymentOption_asAndWhenCommission;
                case CommissionPaymentOptionType.combination:
                    return Resources.CommissionPaymentOption_combination;
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Maps a paid-over term to its resource text; null or an unlisted value gives an empty
        /// string.
        /// </summary>
        private string GetCommissionPaidOverText(AsAndWhenCommissionPaidOverType? value)
        {
            if (value == null)
                return String.Empty;
            switch (value)
            {
                case AsAndWhenCommissionPaidOverType.fiveYears:
                    return Resources.PaidOver_fiveYears;
                case AsAndWhenCommissionPaidOverType.fullCommissionTerm:
                    return Resources.PaidOver_fullCommissionTerm;
                default:
                    return String.Empty;
            }
        }

        #endregion

        #endregion
    }
}
