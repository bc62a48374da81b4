/*
 * Bundles the inputs of one fixed bond projection so they can be handed to FixedBondProjection as
 * a single object; GuaranteedProjections.ProjectFixedBondForWeek fills it from its own arguments.
 */
using System;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Calculators
{
    public class FixedBondParameters
    {
        public Bond BondCode { get; set; }
        public BondExtra BondCodeExtraRate { get; set; }
        public SellType ProductSellType { get; set; }
        public bool AdjustGrossRate { get; set; }
        public bool IsInstitution { get; set; }
        public InstitutionType InstitutionType { get; set; }
        public DateTime? AgreementDateOfEntry { get; set; }
        public decimal GrossInvestmentIntoBond { get; set; }
        public decimal PercentageSplitIntoBond { get; set; }
        public decimal UpfrontRemunerationPercentage { get; set; }
        public int Term { get; set; }
        /// <summary>
        /// ProjectFixedBondForWeek does not set this, so on that path it stays 0.
        /// </summary>
        public int ProjectionTerm { get; set; }
    }
}
