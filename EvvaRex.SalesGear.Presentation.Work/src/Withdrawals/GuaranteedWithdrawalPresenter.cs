/*
 * Presents a guaranteed withdrawal and answers the view's callbacks for the partner name,
 * annuity-type changes and escalation rates. Activate refreshes partner visibility, then pushes
 * the stored escalation and safety-income rates to the view. Escalation rates come from the main
 * life's age at the first agreement's date of entry, their gender and the guarantee type, passed
 * to the helper.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Presentation.Work.Withdrawals
{
    public class GuaranteedWithdrawalPresenter : SubjectPresenter<IGuaranteedWithdrawalView, GuaranteedWithdrawal>
    {
        /// <summary>
        /// One helper per presenter, created in the constructor and used only by
        /// GetEscalationRates.
        /// </summary>
        SafetyIncomeCodeHelper safetyIncomeCodeHelper;

        public GuaranteedWithdrawalPresenter(IGuaranteedWithdrawalView view) : base(view)
        {
            safetyIncomeCodeHelper = new SafetyIncomeCodeHelper();
            view.GetPartnerName = GetPartnerName;
            view.AnnuityTypeChanged = AnnuityTypeChanged;

            view.GetEscalationRates = GetEscalationRates;
        }

        public override void Activate(GuaranteedWithdrawal subject)
        {
            base.Activate(subject);

            // Runs first so partner visibility matches the stored guarantee type before the rates
            // are shown.
            AnnuityTypeChanged();
            // For a floating or decimal rate, Convert.ToInt32 rounds to nearest with ties to even,
            // so 2.5 becomes 2 and 3.5 becomes 4.
            View.EscalationRate = Convert.ToInt32(Subject.EscalationRate);
            View.SafetyIncome = Convert.ToDecimal(Subject.SafeIncomeRate);
        }

        private void AnnuityTypeChanged()
        {
            // The partner is shown only when the guarantee type's Id is "JointLife"; a null type
            // hides it.
            if (Subject.GuarType != null)
                View.ShowPartner = Subject.GuarType.Id == "JointLife";
            else
                View.ShowPartner = false;

            var product = Subject.GetParent<Domain.Work.Products.InvestmentProduct>();
        }

        private string GetPartnerName()
        {
            // Returns an empty string when there is no subject or no joint-life party.
            string result = "";

            if (Subject != null)
            {
                if (Subject.JointLifeParty != null)
                    result = Subject.JointLifeParty.FullName;
            }

            return result;
        }

        private List<int> GetEscalationRates()
        {
            // An empty list is returned when the subject, the parent contract or a main-life role
            // is missing.
            List<int> result = new List<int>();

            EvvaRex.SalesGear.Domain.Party.Person client;
            DateTime effectiveDate = new DateTime();

            if (Subject != null)
            {
                Contract contractParent = Subject.GetParent<Domain.Work.Contracts.Contract>();

                if (contractParent != null)
                {
                    // The date of entry of the first product's first agreement; a null date falls
                    // back to the current time.
                    effectiveDate = (contractParent.Products[0].Agreements[0].DateOfEntry != null ? (DateTime)contractParent.Products[0].Agreements[0].DateOfEntry : DateTime.Now);

                    // Takes the first role whose type is MainLife.
                    Role clientRole = contractParent.Roles.FirstOrDefault(rle => rle.Info.Type == RoleType.MainLife);
                    if (clientRole != null)
                    {
                        var party = clientRole.Party;                        

                        client = party as Domain.Party.Person;
                        // The age is counted at the effective date worked out above, not at
                        // today's date.
                        int age = client.AgeLastBirthday(effectiveDate);

                        result = safetyIncomeCodeHelper.GetEscalationRates(age, client.Gender, Subject.GuarType);
                    }
                }
            }

            
            return result;
        }
    }
}
