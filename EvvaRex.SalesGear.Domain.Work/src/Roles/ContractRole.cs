/*
 * Ties a party to a contract and measures its age from the contract's earliest product entry date.
 * Its age rule first runs the base check. Unless that check failed, it pushes the retirement ages
 * and illustrative terms of the contract's retirement products back into range. If the check
 * failed, it strips the party's roles from every product where product and contract roles must
 * match, and then removes itself from the contract.
 */
using System;
using System.Linq;

using Unity;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Domain.Work.Agreements;

namespace EvvaRex.SalesGear.Domain.Work.Roles
{
    [AllowParent]
    public class ContractRole : Role
    {
        /// <summary>
        /// Null when there is no parent contract, which makes ANB return -1 so the age checks pass.
        /// </summary>
        protected override DateTime? GetStartDate()
        {
            var contract = GetParent<Contract>();
            return (contract == null) ? null : contract.MinimumProductDateOfEntry();
        }

        public override void RuleRoleValidAge(object sender, Rule e)
        {
            base.RuleRoleValidAge(sender, e);
            if (Party == null) return;

            var contract = GetParent<Contract>();
            if (contract == null) return;

            //if age does not comply for Retirement product for all retirement products, move retirement age outside the allowed range.
            if (contract.Info.RetirementAgeRuleApplicable && e.Status != Status.BreakingError)
            {
                // Missing bounds become 0. With a contract minimum of 55, an age last birthday of
                // 60 and a maximum of 65, a product at 58 is below 60 and is set to 54, and one at
                // 70 is set to 66.
                var minAgeLast = CalcedMinRetirementAgeLast() ?? 0;
                var maxAgeLast = CalcedMaxRetirementAgeLast() ?? 0;
                foreach (var product in contract.Products.OfType<RetirementProduct>())
                {
                    if ((product.RetirementAge ?? 0) < minAgeLast)
                        product.RetirementAge = (contract.Info.MinRetirementAgeLast ?? 1) - 1;
                    if ((product.RetirementAge ?? 0) > maxAgeLast)
                        product.RetirementAge = (contract.Info.MaxRetirementAgeLast ?? 0) + 1;
                }
            }
            //if IllustrativeTerms is greater than term left to RetirementAgeLast
            if (contract.Info.ProductRoleEqualsContractRole && e.Status != Status.BreakingError)
            {
                foreach (RetirementProduct product in contract.Products.OfType<RetirementProduct>())
                {
                    foreach (RecurringAgreement agreement in product.Agreements.OfType<RecurringAgreement>())
                    {
                        if (agreement.Info.DefaultIllustrativeTerm != null)
                        {
                            // Clamps to the agreement's maximum term, or to the info minimum when
                            // no maximum is returned; a maximum of 12 and a term of 20 gives 12,
                            // while an unset term counts as 0 and is left alone.
                            int termRemainder = agreement.GetMaximumIllustrativeTerm() ?? agreement.Info.MinIllustrativeTerm;
                            if ((agreement.IllustrativeTerm ?? 0) > termRemainder)
                                agreement.IllustrativeTerm = termRemainder;
                        }
                    }
                }
            }
            //If ProductRole is Equal to ContractRole, the CPRole MUST match the Product Role
            if (e.Status != Status.BreakingError) return;

            if (contract.Info.ProductRoleEqualsContractRole)
            {
                foreach (Product product in contract.Products)
                {
                    // Materialised with ToList so that removing roles does not change the sequence
                    // being enumerated.
                    var strays = product.Roles.Where(r => r.Party == Party).ToList();
                    foreach (var stray in strays)
                    {
                        product.RemoveRole(stray);
                    }
                }
            }
            
            // Reached only on a breaking error, and runs whether or not product roles were
            // stripped.
            contract.RemoveRole(this);
        }
	}
}
