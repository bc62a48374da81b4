/*
 * Models an intermediary whose values and editability are driven by attribute-tagged methods. The
 * Rule and ChildRule methods adjust values such as commission frequency, default commission and
 * sales office codes, and report status and messages on the passed Rule. The State and ChildState
 * methods set each named property's PropertyState to Required, Optional, Disabled or
 * DisabledAndCleared. Nearly every decision hinges on IntermediaryType (CanSell, CanLogon, IC,
 * Staff) and SalesOffice.Channel. Commission payment defaults and limits come from
 * IntermediaryCommPaymentInfo records fetched on every read. Passwords are held only as Triple DES
 * bytes and checked by re-encrypting the candidate, and a dated reset code can clear them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using Iesi.Collections.Generic;
using Unity;
using Newtonsoft.Json;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Codes;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Intermediary.Properties;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Intermediary
{
    /// <summary>
    /// The backing fields give a new instance its defaults: Selling type, ElectronicSubmission on,
    /// DefaultCommission 100, yearly commission frequency, and a password encrypted from an empty
    /// string.
    /// </summary>
    [AllowParent]
    public class Intermediary : Entity<Guid>
    {
        #region Rules

        /// <summary>
        /// Sellers on OMGSBR keep their current frequency, BD sellers are left untouched even when
        /// null, every other seller is forced back to yearly, and non-sellers have the frequency
        /// cleared.
        /// </summary>
        [Rule(new[] { "CommissionFrequency" })]
        [ChildRule("SalesOffice", new[] { "Channel" })]
        [Extra("IntermediaryType")]
        public virtual void RuleCommissionFrequency(object sender, Rule e)
        {
            // IntermediaryType is read without a null check, so a type must be set before this
            // runs; the field starts as Selling.
            if (IntermediaryType.CanSell)
            {
                if (SalesOffice != null && (SalesOffice.Channel == Channels.OMGSBR) && (this.CommissionFrequency != null))
                {
                    // Assigning the property to itself keeps the current value; the branch only
                    // exists so an OMGSBR seller with a frequency skips the yearly reset below.
                    CommissionFrequency = CommissionFrequency;
                }
                else if (SalesOffice != null && SalesOffice.Channel == Channels.BD)
                {
                }
                else
                {
                    // Reached for a null SalesOffice, any channel other than BD, and OMGSBR with
                    // no frequency, so an OMGSBR seller with null ends up yearly.
                    CommissionFrequency = Frequencies.Yearly;
                }
            }
            else
            {
                CommissionFrequency = null;
            }
        }

        /// <summary>
        /// For a log-on type with a sales office, only switches the flag on, and only outside BD
        /// and AFD; inside those channels the user's choice stays. Without log-on or without an
        /// office it always ends up false.
        /// </summary>
        [Rule(new[] { "ElectronicSubmission" })]
        [ChildRule("SalesOffice", new[] { "Channel" })]
        [Extra(new[] {"IntermediaryType", "SalesOffice"})]
        public virtual void RuleElectronicSubmission(object sender, Rule e)
        {
            if (IntermediaryType.CanLogon && SalesOffice != null)
            {
                if (!(SalesOffice.Channel == Channels.BD || SalesOffice.Channel == Channels.AFD))
                {
                    ElectronicSubmission = true;
                }
            }
            else
            {
                ElectronicSubmission = false;
            }
        }

        /// <summary>
        /// Checks the ExternalPrefix length for bank brokers on BD and only warns; it never changes
        /// the prefix.
        /// </summary>
        [Rule(new[] { "ExternalPrefix" })]
        [ChildExtra("SalesOffice", new[] { "Channel", "BrokerType", "BankBrokerType" })]
        [Extra(new[] { "IntermediaryType" })]
        public virtual void RuleBrokerState(object sender, Rule e)
        {
            // Resetting to OK first clears a warning from an earlier run once the prefix is fixed
            // or the conditions stop applying.
            e.Status = Status.OK;

            if (IntermediaryType == IntermediaryTypes.IC || IntermediaryType == IntermediaryTypes.Staff)
                return;

            if (SalesOffice != null && SalesOffice.BankBrokerType != null && SalesOffice.Channel == Channels.BD && SalesOffice.BrokerType == BrokerTypes.Bank)
            {
                int? expectedExternalPrefixLength = null;
                // Only the FNB id has an expected length; any other id leaves it null and skips
                // the check. Example: FNB with prefix 12345 has length 5, not 7, so a warning is
                // raised, and a null prefix warns too.
                switch (SalesOffice.BankBrokerType.Id)
                {
                    case "FNB":
                        expectedExternalPrefixLength = 7;
                        break;
                }
                if (expectedExternalPrefixLength.HasValue && (ExternalPrefix == null || ExternalPrefix.Length != expectedExternalPrefixLength))
                {
                    e.Status = Status.Warning;
                    e.Message = string.Format(Resources.ExternalRefLength, expectedExternalPrefixLength);
                }
            }
        }

        /// <summary>
        /// For sellers, clamps the commission into 0..100, so -5 becomes 0 and 150 becomes 100,
        /// then forces 100 on the three OMGS channels whatever was entered. A null commission fails
        /// both lifted comparisons and stays null unless the channel is OMGS.
        /// </summary>
        [Rule(new[] { "DefaultCommission" })]
        [Extra(new[] { "IntermediaryType" })]
        [ChildRule("SalesOffice", new[] { "Channel" })]
        public virtual void RuleDefaultCommission(EntityCore sender, Rule e)
        {
            if (IntermediaryType.CanSell)
            {
                if (DefaultCommission < 0)
                {
                    DefaultCommission = 0.0M;
                }
                if (DefaultCommission > 100)
                {
                    DefaultCommission = 100;
                }

                var isOpenMarket = (SalesOffice != null) && ((SalesOffice.Channel == Channels.OMGSADV) || (SalesOffice.Channel == Channels.OMGSBD) || (SalesOffice.Channel == Channels.OMGSBR));
                if (isOpenMarket && DefaultCommission != 100)
                {
                    DefaultCommission = 100;
                }
            }
            else
            {
                // Non-sellers carry no commission at all, matching the Disabled state set for them
                // in StaffICStateAndDefaultCommission.
                DefaultCommission = null;
            }
        }

        /// <summary>
        /// This method and the next two have empty bodies and only carry the ChildRule attribute on
        /// Channel.
        /// </summary>
        [ChildRule("SalesOffice", new[] {"Channel"})]
        public virtual void RuleRegion(EntityCore sender, Rule e)
        {
        }

        [ChildRule("SalesOffice", new[] {"Channel"})]
        public virtual void RuleBranchName(EntityCore sender, Rule e)
        {
        }

        [ChildRule("SalesOffice", new[] {"Channel"})]
        public virtual void RuleOMActivateBD(EntityCore sender, Rule e)
        {
        }

        /// <summary>
        /// Pins the sales centre code to 8898 while the channel is OMGSBR. Once the channel moves
        /// away, it clears only that code and leaves any other code as entered.
        /// </summary>
        [ChildRule("SalesOffice", new[] {"Channel"})]
        public virtual void RuleGroupSchemesBroker(EntityCore sender, Rule e)
        {
            if (SalesOffice != null && SalesOffice.Channel != null && SalesOffice.Channel == Channels.OMGSBR)
            {
                SalesOffice.SalesCentreCode = "8898";
                // Returning here stops the clearing check below from undoing the value just set.
                return;
            }

            if (SalesOffice.SalesCentreCode == "8898" && SalesOffice.Channel != Channels.OMGSBR)
            {
                SalesOffice.SalesCentreCode = null;
            }
        }

        /// <summary>
        /// GroupSchemeType only has meaning for OMGSBD, so any other channel clears it; a
        /// SalesOffice must be present.
        /// </summary>
        [ChildRule("SalesOffice", new[] {"Channel"})]
        public virtual void RuleResetGroupSchemeType(EntityCore sender, Rule e)
        {
            if (SalesOffice.Channel != Channels.OMGSBD)
            {
                SalesOffice.GroupSchemeType = null;
            }
        }

        /// <summary>
        /// On OMGSBR the code must be exactly six characters after trimming, or a warning is set;
        /// for example, " 12345 " trims to 5 and warns. Outside OMGSBR the code is blanked to an
        /// empty string, not null.
        /// </summary>
        [ChildRule("SalesOffice", new[] { "Channel" })]
        [Rule("RMMBrokerCode")]
        public virtual void RuleRMMBrokerCode(EntityCore sender, Rule e)
        {
            // Reset first so an earlier warning does not linger after the code is corrected.
            e.Status = Status.OK;
            if (SalesOffice != null && SalesOffice.Channel == Channels.OMGSBR)
            {
                if (string.IsNullOrEmpty(RMMBrokerCode) || RMMBrokerCode.Trim().Length != 6)
                {
                    e.Status = Status.Warning;
                    e.Message = Resources.RMMBrokerCodeLength;
                }
            }
            else
            {
                RMMBrokerCode = string.Empty;
            }
        }

        /// <summary>
        /// When the option asks for default values, copies both percentages from the first payment
        /// info whose option matches the chosen one. With no match, FirstOrDefault yields the
        /// default value of the selected field's type.
        /// </summary>
        [ChildRule("CommissionPaymentOption", new[] { "ChosenCommissionPaymentOption" })]
        public virtual void RuleUpfrontAndAsAndWhenDefaults(object sender, Rule e)
        {
            if (this.CommissionPaymentOption != null && this.CommissionPaymentOption.DefaultCommissionValues)
            {
                // Each read of CommissionPaymentInfos resolves the repository and loads every
                // record again, so these two lines fetch twice.
                this.CommissionPaymentOption.AsAndWhenPercentage = CommissionPaymentInfos.Where(info => info.CommPaymentOption == this.CommissionPaymentOption.ChosenCommissionPaymentOption).Select(info => info.AAWDefault).FirstOrDefault();
                this.CommissionPaymentOption.UpfrontPercentage = CommissionPaymentInfos.Where(info => info.CommPaymentOption == this.CommissionPaymentOption.ChosenCommissionPaymentOption).Select(info => info.UpfrontDefault).FirstOrDefault();
            }
        }

        /// <summary>
        /// For the combination option, clamps AsAndWhenPercentage into the matching info's
        /// AAWMinimum..AAWMaximum and reports the change as Information. Example: with min 10 and
        /// max 60, an entry of 75 becomes 60 and gets the maximum message, while 5 becomes 10.
        /// </summary>
        [ChildRule("CommissionPaymentOption", new[] { "AsAndWhenPercentage" })]
        public virtual void RuleAsAndWhenCombinationMinMax(object sender, Rule e)
        {
            if (this.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination)
            {
                var AAW_min = CommissionPaymentInfos.Where(info => info.CommPaymentOption == this.CommissionPaymentOption.ChosenCommissionPaymentOption).Select(info => info.AAWMinimum).FirstOrDefault();
                var AAW_max = CommissionPaymentInfos.Where(info => info.CommPaymentOption == this.CommissionPaymentOption.ChosenCommissionPaymentOption).Select(info => info.AAWMaximum).FirstOrDefault();
                // The title is set whenever the option is combination, even when no clamping is
                // needed.
                e.Title = Resources.DefaultCommissionOptions;

                if (this.CommissionPaymentOption.AsAndWhenPercentage < AAW_min)
                {
                    this.CommissionPaymentOption.AsAndWhenPercentage = AAW_min;
                    e.Message = string.Format(Resources.MinimumAsAndWhen, AAW_min);
                    e.Status = Status.Information;
                }

                else if (this.CommissionPaymentOption.AsAndWhenPercentage > AAW_max)
                {
                    this.CommissionPaymentOption.AsAndWhenPercentage = AAW_max;
                    e.Message = string.Format(Resources.MaximumAsAndWhen, AAW_max);
                    e.Status = Status.Information;
                }
            }
        }

        /// <summary>
        /// Upfront is the remainder up to the maximum: with AAWMaximum 60 and AsAndWhen 45, upfront
        /// becomes 15. It relies on AsAndWhen already lying within range; an unclamped 75 against
        /// max 60 would give -15.
        /// </summary>
        [ChildRule("CommissionPaymentOption", new[] { "AsAndWhenPercentage" })]
        public virtual void RuleUpfrontCombination(object sender, Rule e)
        {
            if (this.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination)
            {
                var AAW_max = CommissionPaymentInfos.Where(info => info.CommPaymentOption == this.CommissionPaymentOption.ChosenCommissionPaymentOption).Select(info => info.AAWMaximum).FirstOrDefault();
                this.CommissionPaymentOption.UpfrontPercentage = AAW_max - this.CommissionPaymentOption.AsAndWhenPercentage;
            }

        }
        #endregion

        #region Required

        /// <summary>
        /// Code becomes read-only once the entity is persisted and has a code; otherwise Code,
        /// Person and IntermediaryType are all required.
        /// </summary>
        [State(new[] { "Code", "Person", "IntermediaryType" })]
        public virtual void RequiredFields(Intermediary sender, PropertyState e)
        {
            if (e.PropertyName == "Code" && IsTransient() == false && !String.IsNullOrEmpty(Code))
                e.State = State.Disabled;
            else
            {
                e.State = State.Required;
            }
        }

        [State(new[] { "SalesOffice" })]
        public virtual void SellingIntermediaryRequiredFields(Intermediary sender, PropertyState e)
        {
            // Required only for Selling intermediaries that submit electronically; in every other
            // case SalesOffice is disabled rather than optional.
            e.State = IntermediaryType == IntermediaryTypes.Selling && ElectronicSubmission ? State.Required : State.Disabled;
        }

        [ChildState("Person",
            new[] { "Addresses", "EmailAddresses", "ContactNumbers", "Title", "Education", "Gender", "DateOfBirth", "IDNumber", "DailyActivities", "Occupation", "OccupationClass", "Language" })]
        public virtual void IntermediaryPersonState(PartyCore sender, PropertyState e)
        {
            // Because && binds tighter than ||, the switch runs for a non-null log-on type, and
            // also whenever ElectronicSubmission is off.
            if (IntermediaryType != null && IntermediaryType.CanLogon || !ElectronicSubmission)
            {
                switch (e.PropertyName)
                {
                    case "Addresses":
                        // Addresses are always disabled and cleared on this path, whatever the
                        // type.
                        e.State = State.DisabledAndCleared;
                        break;
                    case "IDNumber":
                    case "DateOfBirth":
                    case "ContactNumbers":
                        // Example: a Selling intermediary submitting electronically must give ID
                        // number, date of birth and contact numbers; with submission off they are
                        // optional.
                        e.State = IntermediaryType == IntermediaryTypes.Selling && ElectronicSubmission ? State.Required : State.Optional;
                        break;
                    case "EmailAddresses":
                        // Email is only required when, in addition, there is no sales office or
                        // its channel is BD.
                        e.State = IntermediaryType == IntermediaryTypes.Selling && ElectronicSubmission && (this.SalesOffice == null || this.SalesOffice.Channel == Channels.BD) ? State.Required : State.Optional;
                        break;
                    default:
                        e.State = State.Optional;
                        break;
                }
            }
            else
                e.State = State.Optional;
        }

        /// <summary>
        /// CommissionFrequency is editable only for BD and OMGSBR, the channels where
        /// RuleCommissionFrequency does not force yearly. StaffICStateAndDefaultCommission also
        /// sets this property's state.
        /// </summary>
        [State(new[] { "CommissionFrequency" })]
        public virtual void PerChannelState(Intermediary sender, PropertyState e)
        {
            if (SalesOffice != null)
            {
                if (SalesOffice.Channel == Channels.BD || SalesOffice.Channel == Channels.OMGSBR)
                {
                    e.State = State.Optional;
                    return;
                }
            }
            e.State = State.Disabled;
        }

        /// <summary>
        /// Mirrors RuleBrokerState: the prefix is required for an FNB bank broker on BD, where the
        /// rule expects seven characters. Here FNB is matched by equality with BankBrokerTypes.FNB,
        /// while the rule matches the Id string.
        /// </summary>
        [State(new[] { "ExternalPrefix" })]
        public virtual void BrokerState(Intermediary sender, PropertyState e)
        {
            if (IntermediaryType == IntermediaryTypes.IC || IntermediaryType == IntermediaryTypes.Staff)
            {
                e.State = State.Disabled;
                return;
            }

            if (SalesOffice != null && SalesOffice.Channel == Channels.BD && SalesOffice.BrokerType == BrokerTypes.Bank && SalesOffice.BankBrokerType == BankBrokerTypes.FNB)
                e.State = State.Required;
            else
                e.State = State.Optional;
        }

        /// <summary>
        /// The steps run in order and later ones overwrite earlier ones. A non-seller first gets
        /// Disabled, yet RMMBrokerCode on OMGSBR then becomes Required whatever the type. For a
        /// seller's other listed properties this method leaves e.State untouched.
        /// </summary>
        [State(new[] { "AccreditationNumber", "CommissionFrequency", "ExternalPrefix", "DefaultCommission", "RMMBrokerCode" })]
        public virtual void StaffICStateAndDefaultCommission(Intermediary sender, PropertyState e)
        {
            if (!IntermediaryType.CanSell)
            {
                e.State = State.Disabled;
            }

            if (e.PropertyName == "DefaultCommission" && SalesOffice != null && SalesOffice.Channel != null)
            {
                if ((SalesOffice.Channel == Channels.OMGSADV) || (SalesOffice.Channel == Channels.OMGSBD) || (SalesOffice.Channel == Channels.OMGSBR))
                {
                    e.State = State.Disabled;
                }
            }

            if (e.PropertyName == "RMMBrokerCode")
            {
                if (SalesOffice != null && SalesOffice.Channel != null && SalesOffice.Channel == Channels.OMGSBR)
                {
                    e.State = State.Required;
                    return;
                }

                // Any channel other than OMGSBR disables the code, in line with RuleRMMBrokerCode
                // blanking it there.
                e.State = State.Disabled;
            }

        }

        [State(new[] { "ElectronicSubmission" })]
        public virtual void ElectronicSubmissionState(Intermediary sender, PropertyState e)
        {
            // Disabled in exactly the case where RuleElectronicSubmission forces the flag true, so
            // the user can only toggle it on BD or AFD, without an office, or for types that
            // cannot log on.
            if (IntermediaryType.CanLogon && SalesOffice != null && !(SalesOffice.Channel == Channels.BD || SalesOffice.Channel == Channels.AFD))
            {
                e.State = State.Disabled;
                return;
            }

            e.State = State.Optional;
        }

        [ChildState("SalesOffice", new[] { "Channel" })]
        public virtual void CoreSalesOfficeChannelState(SalesOffice sender, PropertyState e)
        {
            // A channel must be chosen for sellers and cannot be edited for anyone else.
            e.State = IntermediaryType.CanSell ? State.Required : State.Disabled;
        }

        [ChildState("SalesOffice", new[] { "Region" })]
        public virtual void RegionState(SalesOffice sender, PropertyState e)
        {
            // IC and Staff are disabled outright; other sellers submitting electronically must
            // give a region, and it is optional otherwise.
            if (IntermediaryType == IntermediaryTypes.IC || IntermediaryType == IntermediaryTypes.Staff)
            {
                e.State = State.Disabled;
                return;
            }

            e.State = IntermediaryType.CanSell && ElectronicSubmission ? State.Required : State.Optional;
        }

        [ChildState("SalesOffice", new[] { "BranchName" })]
        public virtual void BranchNameState(SalesOffice sender, PropertyState e)
        {
            // Same decision as RegionState, applied to the branch name.
            if (IntermediaryType == IntermediaryTypes.IC || IntermediaryType == IntermediaryTypes.Staff)
            {
                e.State = State.Disabled;
                return;
            }

            e.State = IntermediaryType.CanSell && ElectronicSubmission ? State.Required : State.Optional;
        }

        [ChildState("SalesOffice", new[] { "SalesCentreCode" })]
        public virtual void SalesCentreCodeState(SalesOffice sender, PropertyState e)
        {
            // The channel at index 8 of Channels.Items disables the code; every other channel,
            // including null, makes it required.
            if (sender.Channel == Channels.Items[8])
            {
                e.State = State.Disabled;
            }
            else
            {
                e.State = State.Required;
            }
        }

        [ChildState("SalesOffice", new[] { "Submitter", "SubmitterBranchName", "SalesManager" })]
        public virtual void SubmitterForNonIntermediary(SalesOffice sender, PropertyState e)
        {
            // Only disables for types that cannot log on; for log-on types e.State is not set
            // here.
            if (!IntermediaryType.CanLogon)
                e.State = State.Disabled;
        }

        [ChildState("SalesOffice", new[] { "GroupSchemeType" })]
        public virtual void GroupSchemeTypeRequired(SalesOffice sender, PropertyState e)
        {
            // Required only for OMGSBD, the one channel where RuleResetGroupSchemeType keeps the
            // value.
            if (SalesOffice.Channel == Channels.OMGSBD)
            {
                e.State = State.Required;
            }
            else
            {
                e.State = State.Disabled;
            }

            // The display name is overwritten on every call, whichever branch ran.
            e.DisplayName = "Type of Group Schemes Intermediary";
        }

        [ChildState("SalesOffice", new string[] { "BrokerType", "BrokerageName" })]
        public virtual void BrokerTypeRequired(SalesOffice sender, PropertyState e)
        {
            // IC and Staff cannot edit either field. For others, BD makes BrokerType required and
            // BrokerageName optional, and both are disabled elsewhere.
            if (IntermediaryType == IntermediaryTypes.IC || IntermediaryType == IntermediaryTypes.Staff)
            {
                e.State = State.Disabled;
                return;
            }

            if (e.PropertyName == "BrokerageName")
            {
                e.State = SalesOffice.Channel == Channels.BD ? State.Optional : State.Disabled;
            }
            else if (e.PropertyName == "BrokerType")
            {
                e.State = SalesOffice.Channel == Channels.BD ? State.Required : State.Disabled;
            }
        }

        [ChildState("SalesOffice", new string[] { "BankBrokerType" })]
        public virtual void BankBrokerTypeRequired(SalesOffice sender, PropertyState e)
        {
            if (IntermediaryType == IntermediaryTypes.IC || IntermediaryType == IntermediaryTypes.Staff)
            {
                e.State = State.Disabled;
                return;
            }

            // Enabled only for a Bank broker type on BD, which is the path RuleBrokerState
            // validates.
            e.State = SalesOffice.Channel == Channels.BD && SalesOffice.BrokerType == BrokerTypes.Bank ? State.Required : State.Disabled;
        }

        [ChildState("CommissionPaymentOption", new string[] { "ChosenCommissionPaymentOption" })]
        public virtual void ChosenCommissionPaymentOptionState(object sender, PropertyState e)
        {
            // With no SalesOffice, e.State is left unset.
            if (SalesOffice != null)
            {
                // This state method also changes data. A null channel, an OMGS channel or the
                // Namibia territory clears the chosen option before disabling it.
                if (SalesOffice.Channel != null && SalesOffice.Channel != Channels.OMGSADV && SalesOffice.Channel != Channels.OMGSBD && SalesOffice.Channel != Channels.OMGSBR && SalesOffice.Territory != Territories.Namibia)
                {
                    e.Title = Resources.DefaultCommissionOptions;
                    e.DisplayName = Resources.DefaultCommissionOptions;
                    e.State = State.Required;
                    return;
                }
                else
                    this.CommissionPaymentOption.ChosenCommissionPaymentOption = null;

                e.State = State.Disabled;
            }
        }

        [ChildState("CommissionPaymentOption", new string[] { "AsAndWhenCommissionPaidOver" })]
        public virtual void AsAndWhenCommissionPaidOverState(object sender, PropertyState e)
        {
            // The paid-over period is required only for asAndWhenCommission; any other choice,
            // including none, clears it and disables it.
            if (this.CommissionPaymentOption.ChosenCommissionPaymentOption.HasValue && this.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.asAndWhenCommission)
            {
                e.Title = Resources.DefaultCommissionOptions;
                e.DisplayName = Resources.PaidOver;
                e.State = State.Required;
                return;
            }

            this.CommissionPaymentOption.AsAndWhenCommissionPaidOver = null;
            e.State = State.Disabled;
        }

        [ChildState("CommissionPaymentOption", new string[] { "AsAndWhenPercentage" })]
        public virtual void CombinationAsAndWhenState(object sender, PropertyState e)
        {
            // Combination lets the user edit the as-and-when percentage; any other choice disables
            // and clears it.
            if (this.CommissionPaymentOption.ChosenCommissionPaymentOption.HasValue && this.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination)
                e.State = State.Optional;
            else
                e.State = State.DisabledAndCleared;
        }

        [ChildState("CommissionPaymentOption", new string[] { "UpfrontPercentage" })]
        public virtual void CombinationAsAndWhenUpfrontState(object sender, PropertyState e)
        {
            // Upfront is never editable. Under combination it is disabled but keeps the value
            // RuleUpfrontCombination computes; otherwise it is also cleared.
            if (this.CommissionPaymentOption.ChosenCommissionPaymentOption.HasValue && this.CommissionPaymentOption.ChosenCommissionPaymentOption == CommissionPaymentOptionType.combination)
                e.State = State.Disabled;
            else
                e.State = State.DisabledAndCleared;
        }

        #endregion

        #region Default Set/Get
        private CommissionPaymentOption _commissionPaymentOption;

        /// <summary>
        /// A null value is stored as empty, and every value is left-padded with zeros to six
        /// characters: 42 becomes 000042, null becomes 000000, and longer codes stay as they are.
        /// </summary>
        [CultureDisplayName("Code")]
        [Extra("FullName")]
        public virtual string Code
        {
            get { return _code; }
            set
            {
                string val = value ?? String.Empty;
                SetValue(ref _code, val.PadLeft(6, '0'));
                // Runs after the value is stored so that the person's staff code can pick up the
                // padded code.
                SetStaffCode();
            }
        }


        private string _code;
        protected virtual ISet<IntermediaryProfile> Profiles { get { return _profiles; } set { _profiles = value; } }
        ISet<IntermediaryProfile> _profiles = new HashSet<IntermediaryProfile>();

        private IntermediaryProfile _profile;
        /// <summary>
        /// The first element the set copies out is cached on first read, so with several profiles
        /// the set's order decides which one is used. An empty or null set caches the shared
        /// EmptyProfile, so profiles added later are not seen through this property.
        /// </summary>
        public virtual IntermediaryProfile Profile
        {
            get
            {
                if (_profile == null)
                {
                    if (Profiles == null || Profiles.Count == 0)
                        _profile = EmptyProfile;
                    else
                    {
                        var cmps = new IntermediaryProfile[Profiles.Count];
                        Profiles.CopyTo(cmps, 0);
                        _profile = cmps[0];
                    }
                }
                return _profile;
            }
        }
        /// <summary>
        /// One instance is shared by every intermediary without profiles, so changes to it show on
        /// all of them.
        /// </summary>
        static IntermediaryProfile EmptyProfile = new IntermediaryProfile();

        /// <summary>
        /// Starts as the encryption of an empty string rather than null, so an empty candidate
        /// matches through the byte comparison in PasswordMatches.
        /// </summary>
        byte[] _password = EncryptPassword(string.Empty);

        /// <summary>
        /// Derives a 16-byte Triple DES key from the MD5 hash of a fixed string and encrypts the
        /// UTF-8 password in ECB mode with PKCS7 padding. The key and mode are fixed, so the same
        /// input always gives the same bytes, which PasswordMatches relies on. Output length is the
        /// input byte count rounded up to the next multiple of 8: 5 bytes give 8, and 8 bytes give
        /// 16.
        /// </summary>
        private static byte[] EncryptPassword(string password)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] keyBytes = md5.ComputeHash(Encoding.UTF8.GetBytes("<password-encryption-key>"));

            // Set up the encryption objects
            TripleDESCryptoServiceProvider TripleDES = new TripleDESCryptoServiceProvider();
            TripleDES.Key = keyBytes;
            TripleDES.Mode = CipherMode.ECB;
            TripleDES.Padding = PaddingMode.PKCS7;
            try
            {

                ICryptoTransform cTransform = TripleDES.CreateEncryptor();

                // Convert the password to bytes
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(password);

                // Transform the specified region of bytes array to resultArray
                return cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            }
            finally
            {
                // Release resources held by TripleDes Encryptor and Hashprovider
                TripleDES.Clear();
                // The finally block runs after TransformFinalBlock has produced its result, so
                // clearing the providers does not touch the returned array.
                md5.Clear();
            }
        }

        public virtual byte[] Password
        {
            get { return _password; }
            protected set { _password = value; }
        }

        /// <summary>
        /// Write-only: the clear text is encrypted at once, and only the bytes are kept in
        /// Password.
        /// </summary>
        public virtual string PlainTextPassword
        {
            set { Password = EncryptPassword(value); }
        }

        public virtual bool ElectronicSubmission
        {
            get { return _electronicSubmission; }
            set { SetValue(ref _electronicSubmission, value); }
        }
        /// <summary>
        /// New intermediaries start with electronic submission on, which several state methods read
        /// as making fields required.
        /// </summary>
        private bool _electronicSubmission = true;

        [CultureDisplayName("Person")]
        [ResetId]
        [Extra("FullName")]
        public virtual Person Person
        {
            get { return _person; }
            set
            {
                // Any person assigned here is marked as an intermediary party before being stored.
                if (value != null)
                    value.IsIntermediaryParty = true;

                SetValue(ref _person, value);
                // Like the Code setter, this calls SetStaffCode, so whichever of Code and Person
                // is set second copies the code across.
                SetStaffCode();
            }
        }

        private Person _person;

        [ResetId]
        [CultureDisplayName("SalesOffice")]
        public virtual SalesOffice SalesOffice
        {
            get { return _salesOffice; }
            set { SetValue(ref _salesOffice, value); }
        }

        private SalesOffice _salesOffice;

        public virtual IntermediaryType IntermediaryType
        {
            get { return _intermediaryType; }
            set { SetValue(ref _intermediaryType, value); }
        }

        public virtual decimal? DefaultCommission
        {
            get
            {
                return _defaultCommission;
            }
            set
            {
                this.SetValue(ref _defaultCommission, value);
            }
        }

        /// <summary>
        /// Defaults to Selling, which the rules rely on when they read CanSell and CanLogon without
        /// null checks.
        /// </summary>
        private IntermediaryType _intermediaryType = IntermediaryTypes.Selling;
        /// <summary>
        /// Starts at 100, the value RuleDefaultCommission forces for OMGS channels.
        /// </summary>
        private decimal? _defaultCommission = 100M;

        [CultureDisplayName("ExternalPrefix")]
        public virtual string ExternalPrefix
        {
            get { return _externalPrefix; }
            set { SetValue(ref _externalPrefix, value); }
        }

        private string _externalPrefix;

        public virtual Frequency CommissionFrequency
        {
            get { return _commissionFrequency; }
            set { SetValue(ref _commissionFrequency, value); }
        }

        private Frequency _commissionFrequency = Frequencies.Yearly;

        [CultureDisplayName("AccreditationNumber")]
        public virtual string AccreditationNumber
        {
            get { return _accreditationNumber; }
            set { SetValue(ref _accreditationNumber, value); }
        }

        private string _accreditationNumber;

        [CultureDisplayName("RMMBrokerCode")]
        public virtual string RMMBrokerCode
        {
            get { return _rmmBrokercode; }
            set { SetValue(ref _rmmBrokercode, value); }
        }

        private string _rmmBrokercode;

        public virtual string FullName
        {
            get
            {
                // A persisted entity shows its padded code in brackets followed by first names and
                // surname, such as (000042) and then the name. A transient one shows the fixed
                // placeholder text.
                if (!IsTransient())
                    return string.Format("({0}) {1} {2}", Code, Person.FirstNames, Person.Surname);
                return "<New Intermediary>";
            }
        }
        #endregion

        public override string ToString()
        {
            return FullName;
        }

        /// <summary>
        /// Encrypts the candidate with the same fixed key and compares the bytes, stopping at the
        /// first difference. The shortcut only applies when the candidate is null or empty and no
        /// password bytes are stored at all.
        /// </summary>
        public virtual bool PasswordMatches(string password)
        {
            if (string.IsNullOrEmpty(password) && Password == null)
                return true;

            var newPassword = EncryptPassword(password);

            // A length mismatch fails at once; for example, 8 stored bytes never match a 16-byte
            // encryption of a longer candidate.
            bool answer = newPassword.Length == Password.Length;
            for (int i = 0; answer && i < newPassword.Length; i++)
                answer &= newPassword[i] == Password[i];

            return answer;
        }

        /// <summary>
        /// This property and the ones below raise OnPropertyChanged directly rather than going
        /// through SetValue, and they store their values exactly as given.
        /// </summary>
        public virtual string SpotlightUserName
        {
            get { return this._SpotlightUserName; }
            set
            {
                this._SpotlightUserName = value;
                this.OnPropertyChanged("SpotlightUserName");
            }
        }
        private string _SpotlightUserName;

        public virtual string SpotlightPwd
        {
            get { return this._SpotlightPwd; }
            set
            {
                this._SpotlightPwd = value;
                this.OnPropertyChanged("SpotlightPwd");
            }
        }
        private string _SpotlightPwd;

        public virtual string XPlanUserName
        {
            get { return _XPlanUserName; }
            set
            {
                this._XPlanUserName = value;
                this.OnPropertyChanged("XPlanUserName");
            }
        }
        private string _XPlanUserName;
        public virtual string XPlanPwd
        {
            get { return this._XPlanPwd; }
            set
            {
                this._XPlanPwd = value;
                this.OnPropertyChanged("XPlanPwd");
            }
        }
        private string _XPlanPwd;
        public virtual string XPlanURL
        {
            get { return this._XPlanURL; }
            set
            {
                this._XPlanURL = value;
                this.OnPropertyChanged("XPlanURL");
            }
        }
        private string _XPlanURL;

        public virtual bool XPlanUseProxy
        {
            get { return this._XPlanUseProxy; }
            set
            {
                this._XPlanUseProxy = value;
                this.OnPropertyChanged("XPlanUseProxy");
            }
        }
        private bool _XPlanUseProxy;

        /// <summary>
        /// Copies only when both code and person exist and the person has no staff code yet, so an
        /// existing staff code is never overwritten.
        /// </summary>
        private void SetStaffCode()
        {
            if ((!string.IsNullOrEmpty(Code)) && (this.Person != null) && string.IsNullOrEmpty(this.Person.StaffCode))
                this.Person.StaffCode = this.Code;
        }

        /// <summary>
        /// Parsing and validation come from the Code base class and the Encoded attribute; the
        /// class body adds nothing.
        /// </summary>
        [Encoded("8N3KTYZHS4DQUBJGX2MR7AFC9PEWV6L5", 1, PeriodType.Monthly, 1, 20, 1, 3, 1)]
        internal sealed class ResetCode : Code
        {
        }

        /// <summary>
        /// Accepts a code only if it is valid, starts today, its first value equals Code parsed as
        /// an int, and its second equals the sales office channel id. For example, Code 000042
        /// parses to 42. Code must be numeric and a SalesOffice with a channel must exist.
        /// </summary>
        public virtual bool ResetPassword(string resetCode)
        {
            var code = new ResetCode { CodeString = resetCode };
            if (code.IsValid && code.StartDate == DateTime.Today && 
                code[0] == int.Parse(Code) &&
                code[1] == SalesOffice.Channel.Id)
            {
                // On success the stored password becomes the encryption of an empty string, the
                // same state a new instance starts in.
                PlainTextPassword = string.Empty;
                return true;
            }
            return false;
        }

        protected virtual ISet<IntermediaryQualityCategory> QualityCategories { get { return _qualityCategories; } set { _qualityCategories = value; } }
        private ISet<IntermediaryQualityCategory> _qualityCategories = new HashSet<IntermediaryQualityCategory>();

        private string _qualityCategory;

        /// <summary>
        /// Caches the first category's text on first read. An empty or null set caches an empty
        /// string, and because that is not null, the lookup never runs again for this instance.
        /// </summary>
        public virtual string QualityCategory
        {
            get
            {
                if (_qualityCategory == null)
                {
                    if (QualityCategories == null || QualityCategories.Count == 0)
                        _qualityCategory = "";
                    else
                    {
                        var cmps = new IntermediaryQualityCategory[QualityCategories.Count];
                        QualityCategories.CopyTo(cmps, 0);
                        _qualityCategory = cmps[0].QualityCategory.ToString();
                    }
                }
                return _qualityCategory;
            }
        }


        public virtual CommissionPaymentOption CommissionPaymentOption
        {
            get { return GetValue(ref _commissionPaymentOption); }
            set { SetValue(ref _commissionPaymentOption, value); }
        }

        /// <summary>
        /// Not cached: every read resolves the repository from the IoC container and returns all
        /// records, which the commission rules then filter by option. JsonIgnore keeps it out of
        /// serialized output.
        /// </summary>
        [JsonIgnore]
        public virtual IList<IntermediaryCommPaymentInfo> CommissionPaymentInfos
        {
            get
            {
                var repository = this.IocContainer.Resolve<Repository<IntermediaryCommPaymentInfo, int>>();
                var infos = repository.GetAll();
                return infos;
            }
        }


    }
}
