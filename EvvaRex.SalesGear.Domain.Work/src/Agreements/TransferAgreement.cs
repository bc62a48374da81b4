/*
 * Models a transfer agreement that sits under a Product. Its State methods decide whether each
 * field is shown, hidden, disabled or required, and its Rule methods judge the payment, the policy
 * number and the Section 54 answers. Most visibility follows TransferType: TransferIn reveals the
 * provider, product and contribution fields and takes their state from TransferAgreementInfo. The
 * Section 54 logic reads sibling agreements on the parent Product and clears both answers when no
 * non-transfer sibling is included. Defaults seeds TransferType from Info and resets the Section
 * 54 answers.
 */
#region Using

using System;
using System.Linq;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Reference.Shared;

#endregion

namespace EvvaRex.SalesGear.Domain.Work.Agreements
{
    [AllowParent(typeof(Product))]
    public class TransferAgreement : SingleAgreement
    {
        #region Attributes

        string _PolicyNumber;
        string _PolicyNumberCheckDigit;
        TransferType _TransferType;
        /// <summary>
        /// These answers are nullable. Null means unanswered, which the Section 54 rules treat
        /// differently from false.
        /// </summary>
        bool? _Section54Liquidity;
        bool? _Section54Restriction;
        bool? _NoErrorIcon;
        decimal? _CurrentYearContribution;
        TransferProvider _ProviderName;
        string _ProviderNameOther;
        string _ProductName;
        OnBehalfOfMinor _OnBehalfOfMinor;

        #endregion

        #region States

        [State(new[] { "Section54Liquidity" })]
        public virtual void StateSection54Liquidity(TransferAgreement sender, PropertyState e)
        {
            // Without a parent Product the method returns and leaves e.State as it was passed in.
            Product product = this.GetParent<Product>();
            if (product == null)
                return;

            Agreement lumpsum = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Lumpsum);
            Agreement recurring = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Recurring);

            bool included = false;
            // A lumpsum sibling and a recurring sibling must both exist. For example, an included
            // lumpsum with no recurring agreement leaves included false, so the field is disabled.
            if (lumpsum != null && recurring != null)
                included = lumpsum.Included || recurring.Included;

            if (included)
            {
                e.State = State.Normal;
                return;
            }

            e.State = State.Disabled;
        }

        [State(new[] { "Section54Restriction" })]
        public virtual void StateSection54Restriction(TransferAgreement sender, PropertyState e)
        {
            // Disabled is set first so that the early return for a missing parent still leaves the
            // field disabled.
            e.State = State.Disabled;

            Product product = this.GetParent<Product>();
            if (product == null)
                return;

            Agreement lumpsum = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Lumpsum);
            Agreement recurring = product.Agreements.FirstOrDefault(agreement => agreement.Info.Type == AgreementType.Recurring);

            bool included = false;
            if (lumpsum != null && recurring != null)
                included = lumpsum.Included || recurring.Included;

            // The field is enabled only once Section54Liquidity is answered true. A null or false
            // answer keeps it disabled.
            if (included && Section54Liquidity == true)
            {
                e.State = State.Normal;
                return;
            }

            e.State = State.Disabled;
        }

        [State(new[] { "CurrentYearContribution" })]
        public virtual void StateCurrentYearContribution(TransferAgreement sender, PropertyState e)
        {
            // For TransferIn the state comes from Info, and any other transfer type hides the
            // field. The description is set in both cases.
            e.State = TransferType == TransferTypes.TransferIn ? Info.StateCurrentYearContributions : State.Hidden;
            e.Description = Resources.Require_CurrentYearContribution;
        }

        [State(new[] { "ProviderName" })]
        public virtual void StateProviderName(TransferAgreement sender, PropertyState e)
        {
            e.State = TransferType == TransferTypes.TransferIn ? Info.StateProviderName : State.Hidden;
            e.Description = Resources.Require_ProviderName;
        }

        [State(new[] { "ProductName" })]
        public virtual void StateProductName(TransferAgreement sender, PropertyState e)
        {
            e.State = TransferType == TransferTypes.TransferIn ? Info.StateProductName : State.Hidden;
            e.Description = Resources.Require_ProductName;
        }

        [State(new[] { "OnBehalfOfMinor" })]
        public virtual void StateOnBehalfOfMinor(TransferAgreement sender, PropertyState e)
        {
            e.State = TransferType == TransferTypes.TransferIn ? Info.StateOnBehalfOfMinor : State.Hidden;
            e.Description = Resources.Require_OnBehalfOfMinor;
        }

        [State(new[] { "ProviderNameOther" })]
        public virtual void StateProviderNameOther(TransferAgreement sender, PropertyState e)
        {
            e.State = State.Hidden;
            // The field is required only for a TransferIn whose provider is Other. Otherwise it
            // stays hidden and its description is left unset.
            if (TransferType == TransferTypes.TransferIn && ProviderName == TransferProviders.Other)
            {
                e.State = State.Required;
                e.Description = Resources.Require_ProviderNameOther;
            }
        }

        /// <summary>
        /// Despite the method name, its attribute ties it to PolicyNumberCheckDigit. The check
        /// digit is hidden for TransferIn and shown normally for every other type.
        /// </summary>
        [State(new[] { "PolicyNumberCheckDigit" })]
        public virtual void StatePolicyNumber(TransferAgreement sender, PropertyState e)
        {
            e.State = State.Hidden;
            if (!(TransferType == TransferTypes.TransferIn))
                e.State = State.Normal;
        }

        [State(new[] { "DateOfEntry" })]
        public override void StateDateOfEntry(Agreement sender, PropertyState e)
        {
            // Senders of other types leave e unchanged. For a transfer, DateOfEntry is required
            // when transferring in and optional otherwise, and the same description is set either
            // way.
            if (sender is TransferAgreement)
            {
                TransferType transferType = ((TransferAgreement) sender).TransferType;
                e.State = transferType == TransferTypes.TransferIn ? State.Required : State.Normal;
                e.Description = Resources.agree_TFSATransferIn_RequiredTransferDate;
            }
        }

        #endregion

        #region Rules

        public override void RuleValidMinMaxPayment(Agreement sender, Rule e)
        {
            // A zero payment skips the base min/max check, leaving RulePaymentZero to report it.
            if (Payment == 0)
                return;

            base.RuleValidMinMaxPayment(sender, e);
        }

        public override void RuleValidDateOfEntry(Agreement sender, Rule e)
        {
            // After the base check, every non-transfer sibling on the parent Product raises a
            // DateOfEntry change notification. Their listeners therefore hear about it whenever
            // this agreement's date is validated.
            base.RuleValidDateOfEntry(sender, e);

            Product product = this.GetParent<Product>();
            if (product != null)
            {
                foreach (Agreement agreement in product.Agreements)
                {
                    if (agreement.Info.Type != AgreementType.Transfer)
                        agreement.OnPropertyChanged("DateOfEntry");
                }
            }
        }

        [Rule(new[] { "Payment" })]
        public virtual void RulePaymentZero(TransferAgreement sender, Rule e)
        {
            if (Payment == 0)
            {
                e.Status = Status.Invalid;
                // The message is chosen by Info.DefaultTransferType, not by the current
                // TransferType. A zero payment on an agreement whose default is TransferIn gets
                // agree_PaymentZero_TRF even after TransferType has been changed.
                if (sender.Info.DefaultTransferType == TransferTypes.TransferIn)
                {
                    e.Message = Resources.agree_PaymentZero_TRF;
                    return;
                }
                e.Message = Resources.agree_PaymentZero;
                return;
            }

            e.Status = Status.Valid;
        }

        [Rule(new[] { "PolicyNumber" })]
        public virtual void RulePolicyNumber(TransferAgreement sender, Rule e)
        {
            // Null and empty numbers fail. A number made only of whitespace passes this check.
            if (string.IsNullOrEmpty(PolicyNumber))
            {
                e.Status = Status.Invalid;
                e.Message = Resources.agree_PolicyNumber;
                return;
            }

            e.Status = Status.Valid;
        }

        [Rule(new[] { "NoErrorIcon" })]
        [Extra(new[] { "Section54Liquidity" })]
        public virtual void RuleSection54Liquidity(Agreement sender, Rule e)
        {
            // The rule starts as Valid. It stays Valid when the Section 54 section is not in the
            // Normal state or when there is no parent Product.
            e.Status = Status.Valid;
            if (Info.StateSection54 != State.Normal)
                return;

            bool included = false;
            Product product = this.GetParent<Product>();
            if (product == null)
                return;

            IEntityCollection<Agreement> agreements = product.Agreements;
            if (agreements != null)
            {
                foreach (Agreement agreement in agreements)
                {
                    // Any included non-transfer sibling counts here. The State methods, by
                    // contrast, need both a lumpsum and a recurring sibling.
                    if (agreement.Info.Type != AgreementType.Transfer)
                        included = included || agreement.Included;
                }
            }

            if (included)
            {
                // An unanswered liquidity question is an error. A false answer clears the
                // restriction answer, because the restriction is only checked after liquidity is
                // true.
                if (!Section54Liquidity.HasValue)
                {
                    e.Title = Resources.agree_section54ErrMsgTitle;
                    e.Status = Status.Invalid;
                    e.Message = Resources.agree_Section54Liquidity;
                    return;
                }

                if (Section54Liquidity == false)
                {
                    Section54Restriction = null;
                    return;
                }
            }
            else
            {
                // With no included sibling, both answers are reset to null through their setters
                // and the rule stays Valid.
                Section54Liquidity = null;
                Section54Restriction = null;
            }
        }

        [Rule(new[] { "NoErrorIcon" })]
        [Extra(new[] { "Section54Liquidity", "Section54Restriction" })]
        public virtual void RuleSection54Restriction(Agreement sender, Rule e)
        {
            e.Status = Status.Valid;
            if (Info.StateSection54 != State.Normal)
                return;

            // Skipped until liquidity is answered true.
            if (Section54Liquidity != true)
                return;

            bool included = false;
            Product product = this.GetParent<Product>();
            if (product == null)
                return;

            IEntityCollection<Agreement> agreements = product.Agreements;
            if (agreements != null)
            {
                foreach (Agreement agreement in agreements)
                {
                    if (agreement.Info.Type != AgreementType.Transfer)
                        included = included || agreement.Included;
                }
            }

            if (included)
            {
                // Section54Liquidity is already true here, so this only tests whether the
                // restriction question is unanswered.
                if (Section54Liquidity == true && !Section54Restriction.HasValue)
                {
                    e.Title = Resources.agree_section54ErrMsgTitle;
                    e.Status = Status.Invalid;
                    e.Message = Resources.agree_Section54Restriction;
                    return;
                }

                // Any answer other than true is rejected: false gives Section54_ErrMsg, so only
                // true leaves the rule Valid.
                if (Section54Restriction != true)
                {
                    e.Title = Resources.agree_section54ErrMsgTitle;
                    e.Status = Status.Invalid;
                    e.Message = Resources.Section54_ErrMsg;
                    return;
                }
            }
            else
            {
                // Reached when liquidity is true but no non-transfer sibling is included, and both
                // answers are cleared.
                Section54Liquidity = null;
                Section54Restriction = null;
            }
        }

        #endregion

        #region Properties

        public virtual string PolicyNumber
        {
            get { return _PolicyNumber; }
            set { SetValue(ref _PolicyNumber, value); }
        }

        public virtual string PolicyNumberCheckDigit
        {
            get { return _PolicyNumberCheckDigit; }
            set { SetValue(ref _PolicyNumberCheckDigit, value); }
        }

        public virtual TransferType TransferType
        {
            get { return _TransferType; }
            set { SetValue(ref _TransferType, value); }
        }

        public virtual bool? Section54Liquidity
        {
            get { return _Section54Liquidity; }
            set { SetValue(ref _Section54Liquidity, value); }
        }

        public virtual bool? Section54Restriction
        {
            get { return _Section54Restriction; }
            set { SetValue(ref _Section54Restriction, value); }
        }

        public virtual bool? NoErrorIcon
        {
            get { return _NoErrorIcon; }
            set { SetValue(ref _NoErrorIcon, value); }
        }

        public virtual decimal? CurrentYearContribution
        {
            get { return _CurrentYearContribution; }
            set { SetValue(ref _CurrentYearContribution, value); }
        }

        public virtual TransferProvider ProviderName
        {
            get { return _ProviderName; }
            set { SetValue(ref _ProviderName, value); }
        }

        public virtual string ProviderNameOther
        {
            get { return _ProviderNameOther; }
            set { SetValue(ref _ProviderNameOther, value); }
        }

        public virtual string ProductName
        {
            get { return _ProductName; }
            set { SetValue(ref _ProductName, value); }
        }

        public virtual OnBehalfOfMinor OnBehalfOfMinor
        {
            get { return _OnBehalfOfMinor; }
            set { SetValue(ref _OnBehalfOfMinor, value); }
        }

        /// <summary>
        /// Hides the base Info by casting it to TransferAgreementInfo, so the getter throws
        /// InvalidCastException if base.Info is another type. JsonIgnore keeps it out of Json.NET
        /// serialization.
        /// </summary>
        [JsonIgnore]
        public virtual new TransferAgreementInfo Info
        {
            get { return (TransferAgreementInfo) base.Info; }
        }

        #endregion

        #region Methods

        public override void Defaults()
        {
            // base.Defaults runs first, and then TransferType takes the default from Info.
            base.Defaults();
            TransferType = Info.DefaultTransferType;
            // The Section 54 answers are cleared on the backing fields directly rather than
            // through SetValue.
            _Section54Liquidity = null;
            _Section54Restriction = null;
            // Raises a PolicyNumber change notification, even though the number itself is not set
            // here.
            OnPropertyChanged("PolicyNumber");
        }

        #endregion

        #region Constructor

        public TransferAgreement()
        {
        }

        #endregion
    }
}
