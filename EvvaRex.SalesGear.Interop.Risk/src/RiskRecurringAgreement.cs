/*
 * Adapts the recurring premium agreement of a risk product so that its premium increase settings
 * are kept in the parent RiskProduct's engine wrapper rather than in the agreement. Most inherited
 * validation rules are overridden with empty bodies. The State handlers decide which increase
 * fields can be edited from the product's sell type, product code and cover and premium increase
 * settings. The increase setters write through to the engine when it is reachable. Otherwise they
 * keep the value in a field and set _requireSynchronization, and OnParentInitialized later pushes
 * all four buffered values at once.
 */
using System;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Interop.Risk
{
    [AllowParent(typeof(Product))]
    public class RiskRecurringAgreement : RecurringAgreement
    {
        #region Rules
        /// <summary>
        /// These overrides have empty bodies, so the base class checks for these properties do not
        /// run for risk agreements. Only RulePremiumIncreaseCPI below does any work.
        /// </summary>
        [Extra("Frequency")]
        public override void RuleValidMinMaxPayment(Agreement sender, Rule e)
        {
        }

        [Rule("DateOfEntry", "PremiumIncreaseOnAnniversary")]
        public override void RulePremiumIncreaseDateAndAnniversary(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("PremiumIncreaseRate")]
        public override void RuleMinMaxPremiumIncreaseRate(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("Included")]
        public override void RuleNoWithdrawals(RecurringAgreement sender, Rule e)
        {
        }

        /// <summary>
        /// Has no check of its own. A premium increase change raises CoverIncrease on the parent
        /// product, so whatever depends on the product's cover increase is evaluated again.
        /// </summary>
        [Rule("PremiumIncrease")]
        public override void RulePremiumIncreaseCPI(RecurringAgreement sender, Rule e)
        {
            var product = this.GetParent<RiskProduct>();
            product.OnPropertyChanged("CoverIncrease");
        }

        [Rule("PremiumIncreaseRate")]
        public override void RuleNoOnAnniversaryIfRateZero(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("IllustrativeTerm")]
        public override void RuleIllustrativeTerm(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("PremiumIncreaseDate", "DateOfEntry", "Frequency")]
        public override void RuleMinMaxPremiumIncreaseDate(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("DateOfEntry", "PaymentMethod")]
        public override void RuleStopOrderDateOfEntry1st(RecurringAgreement sender, Rule e)
        {
        }

        [Extra("PaymentMethod")]
        [Rule("StopOrderCompany")]
        public override void RuleStopOrderCompany(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("PaymentMethod")]
        public override void RuleStopOrderMsg(RecurringAgreement sender, Rule e)
        {
        }

        [Rule("Frequency", "PaymentMethod")]
        public override void RuleStopOrderFreqMonthly(RecurringAgreement sender, Rule e)
        {
        }
        #endregion

        #region State()

        /// <summary>
        /// With no risk parent, or a product sold as StopExisting, the state passed in is left
        /// unchanged. The two named standalone product codes get a read-only premium increase, and
        /// every other product gets State.Application.
        /// </summary>
        [State("PremiumIncrease")]
        public virtual void StatePremiumIncrease(RiskRecurringAgreement sender, PropertyState e)
        {
            var product = this.GetParent<RiskProduct>();

            if (product == null)
                return;

            if (((ProductInfo)product.Info).ProductCode.SellType == SellType.StopExisting)
                return;
            if (((ProductInfo)product.Info).ProductCode.Id == "SA_LIFE_FCC_STANDALONE" ||
                ((ProductInfo)product.Info).ProductCode.Id == "SA_LIFE_FCD_STANDALONE")
                e.State = State.ReadOnly;
            else
                e.State = State.Application;
        }

        /// <summary>
        /// Starts from read-only and moves to State.Application only when increases are not tied to
        /// the anniversary and either the cover increase or the premium increase is not Level.
        /// Example: anniversary false, cover Level and premium Level leave it ReadOnly; switching
        /// the premium increase away from Level gives Application.
        /// </summary>
        [State("PremiumIncreaseDate")]
        public virtual void StatePremiumIncreaseDate(RiskRecurringAgreement sender, PropertyState e)
        {
            var product = this.GetParent<RiskProduct>();

            if (product == null)
                return;

            if (((ProductInfo)product.Info).ProductCode.SellType == SellType.StopExisting)
                return;

            e.State = State.ReadOnly;

            if (!PremiumIncreaseOnAnniversary)
                if (product.CoverIncrease != CoverIncreases.Level || PremiumIncrease != PremiumIncreases.Level)
                    e.State = State.Application;
        }

        /// <summary>
        /// Overloads the handler above by sender type and serves PremiumIncreaseOnAnniversary. It
        /// uses the same Level test as the date, without the anniversary condition.
        /// </summary>
        [State("PremiumIncreaseOnAnniversary")]
        public override void StatePremiumIncrease(RecurringAgreement sender, PropertyState e)
        {
            var product = this.GetParent<RiskProduct>();

            if (product == null)
                return;

            if (((ProductInfo)product.Info).ProductCode.SellType == SellType.StopExisting)
                return;

            e.State = State.ReadOnly;

            if (product.CoverIncrease != CoverIncreases.Level || PremiumIncrease != PremiumIncreases.Level)
                e.State = State.Application;
        }
        #endregion

        /// <summary>
        /// Both fields are cached once found, so later reads skip the parent walk and keep the
        /// first parent and engine found.
        /// </summary>
        RiskProduct _riskProduct;
        IRiskProduct _wrapper;

        protected IRiskProduct Wrapper
        {
            get
            {
                if (_wrapper == null && RiskProduct != null)
                    _wrapper = RiskProduct.Wrapper;
                return _wrapper;
            }
        }
        protected RiskProduct RiskProduct
        {
            get
            {
                if (_riskProduct == null)
                    _riskProduct = this.GetParent<RiskProduct>();
                return _riskProduct;
            }
        }

        /// <summary>
        /// Shared by all four increase setters. Each setter overwrites it with whether the engine
        /// was missing at that call, so it reflects the most recent set.
        /// </summary>
        bool _requireSynchronization;

        #region OnParentInitialized()

        protected override void OnParentInitialized()
        {
            base.OnParentInitialized();

            // All four fields are pushed together, including any that were never set. Those go
            // over with their defaults: an empty API type, frequency 0, false and the default
            // DateTime.
            if (_requireSynchronization && Wrapper != null)
            {
                _requireSynchronization = false;
                Wrapper.APIType = _PremiumIncrease == null ? String.Empty : _PremiumIncrease.Id;
                Wrapper.PremiumIncreaseOnAnniversary = _PremiumIncreaseOnAnniversary;
                Wrapper.PremiumFrequency = _Frequency == null ? 0 : _Frequency.Id;
                Wrapper.SACIDate = _PremiumIncreaseDate;
            }
        }
        #endregion

        #region PremiumIncreaseDate

        DateTime _PremiumIncreaseDate;

        /// <summary>
        /// Not serialized; the value is kept in the engine and read back from there.
        /// </summary>
        [JsonIgnore]
        public virtual DateTime PremiumIncreaseDate
        {
            get
            {
                var product = this.GetParent<Product>();
                // A StopExisting product reports a fixed date instead of the engine's value. The
                // product here is found as any Product, not only a RiskProduct.
                if (product.Info.ProductCode.SellType == SellType.StopExisting)
                    return new DateTime(1900, 12, 30);

                return Wrapper.SACIDate;
            }
            set
            {
                // The local copy is always updated and the change notification is always raised.
                // The engine gets the value only when it is already reachable.
                _PremiumIncreaseDate = value;
                _requireSynchronization = Wrapper == null;
                if (!_requireSynchronization)
                    Wrapper.SACIDate = value;
                OnPropertyChanged("PremiumIncreaseDate");
            }
        }

        #endregion

        #region PremiumIncrease

        PremiumIncrease _PremiumIncrease;

        public override PremiumIncrease PremiumIncrease
        {
            // Getters here read straight from the engine through the parent and throw if the
            // parent or engine is null. The local fields are used only for deferred sync, and by
            // the getters of the reference values, which a JSON copy reads before it has a parent.
            get { return Wrapper == null ? _PremiumIncrease : PremiumIncreases.Items[GetParent<RiskProduct>().Wrapper.APIType]; }
            // A null increase is written to the engine as an empty API type, and the getter then
            // looks that empty key up in PremiumIncreases.Items.
            set
            {
                _PremiumIncrease = value;
                _requireSynchronization = Wrapper == null;
                if (!_requireSynchronization)
                    Wrapper.APIType = value == null ? String.Empty : value.Id;
                OnPropertyChanged("PremiumIncrease");
            }
        }
        #endregion

        /// <summary>
        /// Shows the parent risk product's text, or an empty string when there is none.
        /// </summary>
        public override string ToString()
        {
            var parent = this.GetParent<RiskProduct>();
            if (parent != null)
                return parent.ToString();
            return string.Empty;
        }

        #region PremiumIncreaseOnAnniversary

        bool _PremiumIncreaseOnAnniversary;

        public override bool PremiumIncreaseOnAnniversary
        {
            // Reads only from the parent's engine, with no fallback to
            // _PremiumIncreaseOnAnniversary, which is used just for the deferred push.
            get { return GetParent<RiskProduct>().Wrapper.PremiumIncreaseOnAnniversary; }
            set
            {
                _PremiumIncreaseOnAnniversary = value;
                _requireSynchronization = Wrapper == null;
                if (!_requireSynchronization)
                    Wrapper.PremiumIncreaseOnAnniversary = value;
                OnPropertyChanged("PremiumIncreaseOnAnniversary");
            }
        }
        #endregion

        #region Frequency

        Frequency _Frequency;

        public override Frequency Frequency
        {
            get
            {
                // The engine stores frequency as its numeric id, which is mapped back through
                // Frequencies.Items. A null frequency is written as 0.
                return Wrapper == null ? _Frequency : Frequencies.Items[GetParent<RiskProduct>().Wrapper.PremiumFrequency];
            }
            set
            {
                _Frequency = value;
                _requireSynchronization = Wrapper == null;
                if (!_requireSynchronization)
                    Wrapper.PremiumFrequency = value == null ? 0 : value.Id;
                OnPropertyChanged("Frequency");
            }
        }

        #endregion
    }
}
