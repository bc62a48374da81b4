/*
 * Holds the settings of a recurring payment agreement as plain settable properties, with no
 * validation and no defaults beyond the type defaults: an unset DateTime is DateTime.MinValue and
 * unset numbers are zero.
 */
using System;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Interop.Work
{
    public class RecurringAgreementInterop : IRecurringAgreementInterop
    {
        public bool Included { get;set;}

        public float Payment { get;set; }

        public DateTime DateOfEntry { get;set; }

        /// <summary>
        /// Stores the array reference exactly as assigned; null is accepted.
        /// </summary>
        public IFund[] SelectedFunds { get; set; }

        public float PremiumIncreaseRate { get; set;}

        public DateTime PremiumIncreaseDate { get; set;}

        public int PaymentFrequency { get; set;}

        public string PaymentMethod { get; set; }

        public int Profile { get; set; }

        public bool ApiIsCPI { get; set; }

        public bool ApiIsEDU { get; set; }

        public float UpfrontRemunerationFee { get; set; }

        public float AnnualRemunerationFee { get; set; }

        public float FinPlanningFee { get; set; }

        public bool FPFPaidFromPremium { get; set; }
    }
}
