/*
 * Copies a risk need's client preferences onto a newly recommended risk product and, where one
 * exists, its recurring premium agreement, with a separate static method for each product kind.
 * Each method casts the need to RiskNeed and the product to RiskProduct, then maps preference ids
 * to product values. Guaranteed term is set from an importance ranking, cover increase either by
 * id or from its Type, and premium increase by id. The methods share no state and can run in any
 * order. An id that matches no case leaves the product's value as it was, except premium increase,
 * which falls back to Level.
 */
using System;
using System.Linq;

using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Strategies
{
    public static class PreferenceStrategy
    {
        /// <summary>
        /// Death cover is the only kind here whose cover style follows the need: a WholeLife
        /// preference gives whole-life cover and anything else gives term. Its guaranteed terms are
        /// also the longest of these methods.
        /// </summary>
        public static void AssignPreferencesToDeathProduct(Need need, Product product)
        {
            RiskNeed rNeed = need as RiskNeed;

            RiskProduct rProduct = product as RiskProduct;
            rProduct.GetParent<GreenlightContract>();

            //Assign Reason for cover
            rProduct.ReasonForCover = rNeed.Info.ReasonForCover;

            //Assign CoverStyle
            if (rNeed.CoverStyle == Info.CoverStylePreferences.WholeLife)
                rProduct.CoverStyle = CoverStyles.WholeLife;
            else
                rProduct.CoverStyle = CoverStyles.Term;

            //Assign GuaranteedTerm
            if(rNeed.GuaranteedTerm.Id != null)
            switch (rNeed.GuaranteedTerm.Id)
            {
                // Maps the importance ranking to a guaranteed term: 15, 10 or 1. An unmatched id
                // leaves GuaranteedTerm unchanged.
                case "MostImportant":
                    rProduct.GuaranteedTerm = 15;
                    break;
                case "ModeratelyImportant":
                    rProduct.GuaranteedTerm = 10;
                    break;
                case "NotImportant":
                    rProduct.GuaranteedTerm = 1;
                    break;
            }

            //Assign CoverIncrease
            rProduct.CoverIncrease = rNeed.CoverIncrease.Type;

            //Assign PremiumIncrease
            var rAgreement = product.Agreements.FirstOrDefault(agr => agr is RecurringAgreement) as RecurringAgreement;
            var role =  product.Roles.FirstOrDefault(r => r.Info.Type == RoleType.MainMember); 
            
            // Premium increase and the conforming flag are set only when the product already has a
            // RecurringAgreement. Without one, both keep their earlier values. Any PremiumIncrease
            // id other than FivePercent or Progressive gives Level.
            if (rAgreement != null)
            {
                switch (rNeed.PremiumIncrease.Id)
                {
                    case "FivePercent":
                        rAgreement.PremiumIncrease = PremiumIncreases._5Perc;
                        break;
                    case "Progressive":
                        rAgreement.PremiumIncrease = PremiumIncreases.Progressive;
                        break;
                    default:
                        rAgreement.PremiumIncrease = PremiumIncreases.Level;
                        break;
                }

                if (need is BusinessRiskNeed)
                {
                    var businessNeed = need as BusinessRiskNeed;
                    // A business need with no conforming answer (null) is treated as
                    // non-conforming.
                    rProduct.ConformingPolicy = businessNeed.Conforming ?? false;                    
                }
                else
                    rProduct.ConformingPolicy = false;
            }
        }

        /// <summary>
        /// Disability cover is always term, with guaranteed terms of 10, 5 or 1. Unlike the death
        /// and income methods, it maps CoverIncrease by id instead of copying its Type, so an
        /// unknown or null id leaves the product's cover increase unchanged. It sets no reason for
        /// cover, premium increase or conforming flag.
        /// </summary>
        public static void AssignPreferencesToDisabilityProduct(Need need, Product product)
        {
            RiskNeed rNeed = need as RiskNeed;

            RiskProduct rProduct = product as RiskProduct;

            //Assign CoverStyle
            rProduct.CoverStyle = CoverStyles.Term;

            //Assign GuaranteedTerm
            if(rNeed.GuaranteedTerm.Id != null)
            switch (rNeed.GuaranteedTerm.Id)
            {
                case "MostImportant":
                    rProduct.GuaranteedTerm = 10;
                    break;
                case "ModeratelyImportant":
                    rProduct.GuaranteedTerm = 5;
                    break;
                case "NotImportant":
                    rProduct.GuaranteedTerm = 1;
                    break;
            }

            // Each recognised id selects the CoverIncreases member of the same meaning, for
            // example Percent5 gives Perc5 and ZARUSD gives ZARUSD.
            if (rNeed.CoverIncrease.Id != null)
                switch (rNeed.CoverIncrease.Id)
                {
                    case "CPI":
                        rProduct.CoverIncrease = CoverIncreases.CPI;
                        break;

                    case "ZARUSD":
                        rProduct.CoverIncrease = CoverIncreases.ZARUSD;
                        break;

                    case "ZARGBP":
                        rProduct.CoverIncrease = CoverIncreases.ZARGBP;
                        break;

                    case "Level":
                        rProduct.CoverIncrease = CoverIncreases.Level;
                        break;

                    case "Percent5":
                        rProduct.CoverIncrease = CoverIncreases.Perc5;
                        break;

                    case "Percent10":
                        rProduct.CoverIncrease = CoverIncreases.Perc10;
                        break;
                }
        }

        /// <summary>
        /// Income cover follows the same steps as death cover except that it is always term, uses
        /// guaranteed terms of 10, 5 or 1, and never touches ConformingPolicy.
        /// </summary>
        public static void AssignPreferencesToIncomeProduct(Need need, Product product)
        {
            RiskNeed rNeed = need as RiskNeed;

            RiskProduct rProduct = product as RiskProduct;
            var tt = rProduct.GetParent<GreenlightContract>();

            //Assign Reason for cover
            rProduct.ReasonForCover = rNeed.Info.ReasonForCover;

            //Assign CoverStyle
            rProduct.CoverStyle = CoverStyles.Term;

            //Assign GuaranteedTerm
            if (rNeed.GuaranteedTerm.Id != null)
                switch (rNeed.GuaranteedTerm.Id)
                {
                    case "MostImportant":
                        rProduct.GuaranteedTerm = 10;
                        break;
                    case "ModeratelyImportant":
                        rProduct.GuaranteedTerm = 5;
                        break;
                    case "NotImportant":
                        rProduct.GuaranteedTerm = 1;
                        break;
                }

            //Assign CoverIncrease
            rProduct.CoverIncrease = rNeed.CoverIncrease.Type;

            //Assign PremiumIncrease
            var rAgreement = product.Agreements.FirstOrDefault(agr => agr is RecurringAgreement) as RecurringAgreement;
            var role = product.Roles.FirstOrDefault(r => r.Info.Type == RoleType.MainMember);

            // Without a recurring agreement, the premium increase preference is not applied
            // anywhere.
            if (rAgreement != null)
            {
                switch (rNeed.PremiumIncrease.Id)
                {
                    case "FivePercent":
                        rAgreement.PremiumIncrease = PremiumIncreases._5Perc;
                        break;
                    case "Progressive":
                        rAgreement.PremiumIncrease = PremiumIncreases.Progressive;
                        break;
                    default:
                        rAgreement.PremiumIncrease = PremiumIncreases.Level;
                        break;
                }
            }
        }

        /// <summary>
        /// Future cover ignores the guaranteed-term and premium-increase preferences and takes only
        /// the cover increase type from the need. It is always term and always non-conforming.
        /// </summary>
        public static void AssignPreferencesToFutureCoverProduct(Need need, Product product)
        {

            RiskNeed rNeed = need as RiskNeed;
            RiskProduct rProduct = product as RiskProduct;

            //Assign CoverStyle
            rProduct.CoverStyle = CoverStyles.Term;

            rProduct.CoverIncrease = rNeed.CoverIncrease.Type;

            //Assign PremiumIncrease
            var rAgreement = product.Agreements.FirstOrDefault(agr => agr is RecurringAgreement) as RecurringAgreement;
            // Any recurring premium is fixed at Level, whatever the need asked for.
            if(rAgreement != null)
                rAgreement.PremiumIncrease = PremiumIncreases.Level;

            rProduct.ConformingPolicy = false;

            var role = product.Roles.FirstOrDefault(r => r.Info.Type == RoleType.MainMember);
        }

        /// <summary>
        /// Trauma cover uses the same guaranteed-term and cover-increase id mappings as disability.
        /// It also fixes any recurring premium at Level and always clears the conforming flag.
        /// </summary>
        public static void AssignPreferencesToTraumaProduct(Need need, Product product)
        {
            RiskNeed rNeed = need as RiskNeed;
            RiskProduct rProduct = product as RiskProduct;

            //Assign CoverStyle
            rProduct.CoverStyle = CoverStyles.Term;

            //Assign GuaranteedTerm
            if(rNeed.GuaranteedTerm.Id != null)
            switch (rNeed.GuaranteedTerm.Id)
            {
                case "MostImportant":
                    rProduct.GuaranteedTerm = 10;
                    break;
                case "ModeratelyImportant":
                    rProduct.GuaranteedTerm = 5;
                    break;
                case "NotImportant":
                    rProduct.GuaranteedTerm = 1;
                    break;
            }

            //Set the cessation age 70
            rProduct.CeaseAgeInput = 70;

            if (rNeed.CoverIncrease.Id != null)
                switch (rNeed.CoverIncrease.Id)
                {
                    case "CPI":
                        rProduct.CoverIncrease = CoverIncreases.CPI;
                        break;
                    case "ZARUSD":
                        rProduct.CoverIncrease = CoverIncreases.ZARUSD;
                        break;

                    case "ZARGBP":
                        rProduct.CoverIncrease = CoverIncreases.ZARGBP;
                        break;

                    case "Level":
                        rProduct.CoverIncrease = CoverIncreases.Level;
                        break;

                    case "Percent5":
                        rProduct.CoverIncrease = CoverIncreases.Perc5;
                        break;

                    case "Percent10":
                        rProduct.CoverIncrease = CoverIncreases.Perc10;
                        break;
                }

            //Assign PremiumIncrease
            var rAgreement = product.Agreements.FirstOrDefault(agr => agr is RecurringAgreement) as RecurringAgreement;
            // Trauma premiums stay level regardless of the need's PremiumIncrease preference.
            if (rAgreement != null)
                rAgreement.PremiumIncrease = PremiumIncreases.Level;

            rProduct.ConformingPolicy = false;

            var role = product.Roles.FirstOrDefault(r => r.Info.Type == RoleType.MainMember);
        }

    }

}
