/*
 * Models a guaranteed annuity withdrawal whose choices are checked and propagated by methods
 * tagged as rules and states: annuity type, escalation rate, safe income rate and an optional
 * joint-life partner. For the ISP01 annuity product, a set escalation rate leads to a recalculated
 * safe income rate from the product's investment withdrawal. A set safe income rate is in turn
 * copied into that withdrawal's percentage. Changing the annuity type, detected against
 * PrevGuarType, clears both rates and resets the investment-funded withdrawal to an annual income
 * percentage at its minimum.
 */
using System;
using System.Linq;
using System.ComponentModel;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals
{
    [AllowParent]
    public class GuaranteedWithdrawal : AnnuityWithdrawal
    {
        #region Private members
        private GuaranteedAnnuityType _GuarType;
        private int? _EscalationRate;
        private decimal? _SafeIncomeRate;
        private Person _JointLifeParty;
        private GuaranteedAnnuityType _prevGuarType;
        #endregion

        #region Rules
        [Rule("JointLifeParty", "GuarType"), ChildRule("JointLifeParty" , typeof(Person), "DateOfBirth")]
        public virtual void RulePartnerValidAge(object sender, Rule e)
        {
            // Starts at OK so every early return leaves the rule passing, including a missing
            // contract or no CP role.
            e.Status = Status.OK;

            if (JointLifeParty != null && GuarType == GuaranteedAnnuityTypes.JointLife)
            {
                Contract contract = GetParent<Contract>() ;
                if (contract != null)
                {
                    Role propRole = contract.Roles.FirstOrDefault(itm => itm.Info.Type == RoleType.CP);
                    if (propRole == null) return;
                    // The partner's age is taken at the contract's earliest product date of entry,
                    // or at the current time if that is null; the insured's age comes from the
                    // role's own ALB.
                    DateTime? endDate1 = contract.MinimumProductDateOfEntry();
                    int insured_name_ALB = propRole.ALB(propRole.Party);
                    int jointlife_ALB = JointLifeParty.AgeLastBirthday(endDate1 ?? DateTime.Now);
                    // Warns only when the partner is both under 55 and more than ten years younger
                    // than the insured. Insured 70 and partner 50 warns (50 < 55 and 50 < 60);
                    // insured 58 and partner 50 does not (50 is not below 48).
                    if (jointlife_ALB < 55 & jointlife_ALB < insured_name_ALB - 10)
                    {
                        e.Status = Status.Warning;
                        e.GroupTitle = ToString();
                        e.Message = Domain.Work.Properties.Resources.guar_Withdrawal_PartnerAge;
                    }
                }
            }
        }

        [Rule("JointLifeParty", "GuarType")]
        public virtual void RulePartnerRequired(object sender, Rule e)
        {
            e.Status = Status.OK;

            // Covers the joint-life case with no partner, which the age rule skips.
            if (JointLifeParty == null && GuarType == GuaranteedAnnuityTypes.JointLife)
            {
                e.Status = Status.Warning;
                e.Message = Domain.Work.Properties.Resources.guar_Withdrawal_PartnerRequired;
            }
        }

        [Rule("EscalationRate")]
        public virtual void RuleCalcSafetyIncomePerc(object sender, Rule e)
        {
            e.Status = Status.OK;

            // Clearing the escalation rate leaves SafeIncomeRate unchanged.
            if (!EscalationRate.HasValue) return;

            InvestmentProduct product = GetParent<InvestmentProduct>();

            if (product.Info.ProductCode == ProductCodes.SA_LISP_ISP01_ANNUITY)
            {
                InvestmentWithdrawal inv_wd = null;

                // The loop keeps overwriting inv_wd, so the last InvestmentWithdrawal in the list
                // is used.
                foreach (Withdrawal w in product.Withdrawals)
                {
                    if (w is InvestmentWithdrawal)
                    {
                        inv_wd = w as InvestmentWithdrawal;
                    }
                }

                if (inv_wd != null)
                {
                    // RuleSetAnnualIncomePerc is tagged on SafeIncomeRate and copies this value
                    // into the same last InvestmentWithdrawal's Percentage.
                    SafeIncomeRate = inv_wd.CalculateSafeIncome();
                }
            }
        }


        [Rule("SafeIncomeRate")]
        public virtual void RuleSetAnnualIncomePerc(object sender, Rule e)
        {
            e.Status = Status.OK;

            if (!SafeIncomeRate.HasValue) return;

            InvestmentProduct product = GetParent<InvestmentProduct>();

            if (product != null && product.Info.ProductCode == ProductCodes.SA_LISP_ISP01_ANNUITY)
            {
                InvestmentWithdrawal inv_wd = null;

                foreach (Withdrawal w in product.Withdrawals)
                {
                    if (w is InvestmentWithdrawal)
                    {
                        inv_wd = w as InvestmentWithdrawal;
                    }
                }

                if (inv_wd != null)
                {
                    inv_wd.Percentage = SafeIncomeRate;
                }
            }
        }

        [Rule("GuarType")]
        public virtual void RuleResetDrawdown(object sender, Rule e)
        {
            // PrevGuarType is updated only after the reset, so a later run with the same type
            // finds them equal and leaves the rates alone; this rule never sets e.Status.
            if (PrevGuarType != GuarType)
            {
                ResetWithdrawal();

                PrevGuarType = GuarType;
            }
        }
        #endregion

        #region States
        [State("SafeIncomeRate")]
        public virtual void StateSafeIncome(GuaranteedWithdrawal sender, PropertyState e)
        {
            // Required regardless of the annuity type.
            e.State = State.Required;
        }

        [State("GuarType")]
        public virtual void StateJointSingleLife(GuaranteedWithdrawal sender, PropertyState e)
        {
            e.State = State.Enabled;
            e.Description = Domain.Work.Properties.Resources.guar_Withdrawal_JointLife_SingleLife;
        }

        [State("EscalationRate")]
        public virtual void StateEscalationRate(GuaranteedWithdrawal sender, PropertyState e)
        {
            e.State = State.Enabled;
            e.Description = Domain.Work.Properties.Resources.guar_Withdrawal_EscalationRate;
        }
        #endregion

        #region Public properties

        public virtual GuaranteedAnnuityType GuarType
        {
            get { return _GuarType; }
            set { SetValue(ref _GuarType, value); }
        }

        public virtual int? EscalationRate
        {
            get { return _EscalationRate; }
            set
            {
                SetValue(ref _EscalationRate, value);
            }
        }

        public virtual decimal? SafeIncomeRate
        {
            get { 
                return _SafeIncomeRate;
            }
            set { this.SetValue(ref _SafeIncomeRate, value); }
        }

        public virtual Person JointLifeParty
        {
            get { return _JointLifeParty; }
            set { SetValue(ref _JointLifeParty, value); }
        }

        public virtual GuaranteedAnnuityType PrevGuarType
        {
            get { return _prevGuarType; }
            set { SetValue(ref _prevGuarType, value); }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Both rates are cleared before the investment withdrawal is touched, so a reset always
        /// discards entered escalation and safe income values.
        /// </summary>
        public virtual void ResetWithdrawal()
        {
            EscalationRate = null;
            SafeIncomeRate = null;

            InvestmentProduct product = GetParent<InvestmentProduct>();
            if (product != null)
            {
               // Picks the first withdrawal whose info type is InvestmentFundedIncome, which may
               // differ from the last InvestmentWithdrawal the rules above select. A match that is
               // not an InvestmentWithdrawal makes "as" yield null and skips the reset.
               InvestmentWithdrawal investment = product.Withdrawals.FirstOrDefault(with => with.Info.Type == WithdrawalType.InvestmentFundedIncome) as InvestmentWithdrawal;
                if (investment != null)
                {
                    investment.AllocationType = AllocationTypes.AnnualIncomePercent;
                    // Restarts the percentage at the withdrawal info's minimum instead of keeping
                    // the earlier value.
                    investment.Percentage = investment.Info.MinPerc;
                }
            }
        }
        #endregion
    }
}
