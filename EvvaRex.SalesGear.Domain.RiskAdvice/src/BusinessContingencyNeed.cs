using System;
using System.Collections.Generic;
using System.Linq;

using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Core;
using Unity;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    /// <summary>
    /// Loan cover need: each loan carries every participant as a surety, and message text names the
    /// loan of the life covered.
    /// </summary>
    public class BusinessContingencyNeed : BusinessRiskNeed
    {
        #region Fields

        private IEntityCollection<Loan> _Loans;

        #endregion

        #region Properties

        public override void Defaults()
        {
            base.Defaults();
            // Every new need starts with one loan, numbered from the loans already present.
            this.AddLoanItem();
        }

        public override Rationale AddRationale(Recommendation recommendation, Agreement agreement, RationaleInfo info)
        {
            Rationale rationale = base.AddRationale(recommendation, agreement, info);

            // The cast result is unused, but the cast throws if the recommendation is not a
            // RiskRecommendation.
            var bcRec = (RiskRecommendation)recommendation;
            
            return rationale;
        }

        #region Loans

        public virtual IEntityCollection<Loan> Loans
        {
            get { return GetValue(ref this._Loans); }
            set { SetValue(ref this._Loans, value); }
        }

        #endregion

        #endregion

        #region Methods

        #region GetNotValidParticipantMessage

        protected override string GetNotValidParticipantMessage(LifeCoveredRecommendation lcItem)
        {
            return string.Format(Properties.Resources.advice_LoanNotValidParticipant, lcItem.Loan.Description, this.Info.ParticipantDescriptionSingular, lcItem.LifeCovered.FullNameByFirstName);
        }

        #endregion

        #region GetNotEligibleforMessage

        protected override string GetNotEligibleforMessage(LifeCoveredRecommendation lcItem, RiskRecommendation item)
        {
            return string.Format(Properties.Resources.advice_LoanEligible, lcItem.Loan.Description, lcItem.LifeCovered.FullName, item.Info.ShortDescription);
        }

        #endregion

        #region AddParticipant

        /// <summary>
        /// Adds the participant to this need and then also adds all participants as sureties to every loan
        /// </summary>
        /// <param name="party">The party.</param>
        /// <returns>The new participant</returns>
        public override Participant AddParticipant(EvvaRex.SalesGear.Domain.Party.PartyCore party)
        {
            Participant newParticipant = base.AddParticipant(party);

            // Returns null, without touching loans, when the base refuses the party.
            if (newParticipant == null)
                return null;

            foreach (var loan in Loans)
            {
                loan.AddSurety(party);
            }

            return newParticipant;
        }

        #endregion

        #region RemoveParticipant

        /// <summary>
        /// Removes the participant from this need and then also removes the matching participant from all the loans
        /// </summary>
        /// <param name="party">The party.</param>
        public override void RemoveParticipant(EvvaRex.SalesGear.Domain.Party.PartyCore party)
        {
            base.RemoveParticipant(party);

            foreach (var loan in Loans)
            {
                // Copied to a list first so sureties can be removed while iterating.
                var items = loan.Sureties.Where(s => s.Party == party).ToList();
                foreach (var item in items)
                {
                    loan.Sureties.Remove(item);
                }
            }
        }

        #endregion

        #region RemoveLoanItem

        public virtual void RemoveLoanItem(Loan loan)
        {
            // Sureties are cleared before the loan leaves the collection.
            loan.Sureties.Clear();
            this.Loans.Remove(loan);
        }

        #endregion

        #region AddLoanItem
        /// <summary>
        /// Adds the loan item.
        /// </summary>
        /// <returns>The new loan item</returns>
        public virtual Loan AddLoanItem()
        {
            // The next number comes from the largest numeric suffix of the names, so with loans
            // named "Loan 9" and "Loan 10", the new loan is "Loan 11".
            // With no loans, the first is "Loan 1". A suffix that does not parse counts as 1,
            // giving "Loan 2".
            Loan loan = this.IocContainer.Resolve<Loan>();
            // Get the max loan number
            var lNumbers = from ln in Loans select ln.Name;
            int maxCount = 0;
            if (lNumbers.Count() > 0)
            {
                // find largest suffix number among all the names
                foreach (var lName in lNumbers)
                {
                    int lCount;
                    // find suffix integer
                    try
                    {
                        int intIndex = lName.LastIndexOf(' ');
                        lCount = int.Parse(lName.Substring(intIndex + 1).Trim());
                    }
                    catch
                    {
                        lCount = 1;
                    }
                    maxCount = Math.Max(maxCount, lCount);
                }
            }

            // The loan is added before its name is set, and it gets every current participant as a
            // surety.
            this.Loans.Add(loan);
            loan.Description = string.Format("Loan {0}", maxCount + 1);
            loan.Name = loan.Description;
            loan.Term = 1;
            loan.Amount = 0;

            //Add all the managers as sureties
            foreach (var person in Participants)
            {
                loan.AddSurety(person.Party);
            }

            return loan;
        }
        #endregion

        #region GetAllowedParticipants
        public override bool GetAllowedParticipants(PartyCore party)
        {
            //Only show people; basic rule
            bool allowed = false;
            // Requires the parent advice item to have at least one role. When its first role has
            // no party, no one is allowed; otherwise only people are.
            PartyCore pc = this.GetParent<AdviceItem>().Roles[0].Party;
            if (pc != null)
            {
                allowed = party is Person;
            }
            return allowed;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Loans are cleared before the base dispose runs.
                this.Loans.Clear();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region NoRecommendationsCreatedText
        public override string NoRecommendationsCreatedText()
        {
            return Properties.Resources.advice_NoRecommendationsCreated_BusCont;
        }
        #endregion
        #endregion

    }
}
