/*
 * Gives the same weighted fee and monthly amount as AssetManagementFee and adds no members. Both
 * constructors pass straight to the base, which computes the percentage during construction.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Calculators
{
    public class GalaxyAssetManagementFee : AssetManagementFee
    {
        public GalaxyAssetManagementFee(FundGroups fundGroup, IEnumerable<CalcAgreementDetails> listOfAgreements) : base(fundGroup, listOfAgreements)
        {
        }

        public GalaxyAssetManagementFee(FundGroups fundGroup, IDictionary<IFund, decimal> applicableFunds) : base(fundGroup, applicableFunds)
        {
        }
    }
}
