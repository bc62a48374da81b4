/*
 * Carries the values of a single-payment agreement as plain auto-properties, with no checks,
 * defaults or links between them.
 */
using System;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Interop.Work
{
    public class SingleAgreementInterop : ISingleAgreementInterop
    {
        #region ISingleAgreementInterop Members

        public bool Included { get;set;}

        public float Payment { get;set; }

        public DateTime DateOfEntry  {get;set;}

        /// <summary>
        /// Keeps whatever array is assigned, including null.
        /// </summary>
        public IFund[] SelectedFunds { get;set;}

        public float UpfrontRemunerationFee { get; set; }

        public float AnnualRemunerationFee { get; set; }

        public float DistributionFee { get; set; }

        public float AnnualAdvisorFeeEliteAdditional { get; set; }

        public float AnnualAdvisorFeeEliteDiscount { get; set; }

        public bool EliteDiscountSelected { get; set; }

        public float AnnualAdvisorFeeAllIn { get; set; }

        /// <summary>
        /// Nothing here derives this total from the other fee fields; the caller must set it, and
        /// it stays zero otherwise.
        /// </summary>
        public float TotalAnnualAdvisorFee { get; set; }

        public bool ApplyPIGS { get; set; }

        public int Profile { get; set; }

        public float CurrentYearContributions { get; set; }

        #endregion
    }
}
