/*
 * Static entry points for projecting guaranteed and fixed bond investments.
 * ProjectFixedBondForWeek and ProjectGalaxySmoothedFund wrap their arguments and hand them to
 * FixedBondProjection and GuaranteeProjection. The three fund projections share one pattern: work
 * out a term in months from the product and age, and get monthly InvestmentAndFees rows from
 * Expenses.CalcExpensesAndNettInvestment. Each then keeps a running balance and emits a yearly
 * ProjectionItem every fifth year and at the final whole year. They differ only in the guarantee
 * they pass and in which amounts the balance collects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Calculators.Interfaces;

namespace EvvaRex.SalesGear.Calculators
{
    public static class GuaranteedProjections
    {
        private const decimal cAnnualBalacancedGuarantee = 0.03M;
               
        /// <summary>
        /// ProjectionTerm is not set, so FixedBondProjection sees it as 0.
        /// </summary>
        public static IList<FixedBondProjectionItemForWeek> ProjectFixedBondForWeek(Bond bondCode, BondExtra bondCodeExtraRate
            , SellType productSellType, bool adjustGrossRate, bool isInstitution, InstitutionType institutionType, DateTime? agreementDateOfEntry
            , decimal grossInvestmentIntoBond, decimal percentageSplitIntoBond, decimal upfrontRemunerationPercentage, int term)
        {
            FixedBondParameters fixedBondParameters = new FixedBondParameters();
            fixedBondParameters.BondCode = bondCode;
            fixedBondParameters.BondCodeExtraRate = bondCodeExtraRate;
            fixedBondParameters.ProductSellType = productSellType;
            fixedBondParameters.AdjustGrossRate = adjustGrossRate;
            fixedBondParameters.IsInstitution = isInstitution;
            fixedBondParameters.InstitutionType = institutionType;
            fixedBondParameters.AgreementDateOfEntry = agreementDateOfEntry;
            fixedBondParameters.GrossInvestmentIntoBond = grossInvestmentIntoBond;
            fixedBondParameters.PercentageSplitIntoBond = percentageSplitIntoBond;
            fixedBondParameters.UpfrontRemunerationPercentage = upfrontRemunerationPercentage;
            fixedBondParameters.Term = term;

            FixedBondProjection projection = new FixedBondProjection(fixedBondParameters);

            IList<FixedBondProjectionItemForWeek> result = projection.PerformFixedBondProjectionForWeek();

            return result;
        }

        /// <summary>
        /// The thresholds and the two numbers are passed to GuaranteeProjection as they stand; the
        /// extra function given last maps every value to zero.
        /// </summary>
        public static IList<ProjectionItem> ProjectGalaxySmoothedFund(IAgreement singleAgreement, IRecurringAgreement recurringAgreement, IFund singleFund, IFund recurringFund, Func<IAgreement, IFund, decimal> nettAmount)
        {
            var projector = new GuaranteeProjection(15, 5, new[] 
                {
                    new Threshold(0, 1M),
                    new Threshold(3, 0.8M)
                });

            var other = new Func<decimal, decimal>(g => decimal.Zero);
            return projector.Generate(singleAgreement, recurringAgreement, singleFund, recurringFund, nettAmount, other);
        }

        /// <summary>
        /// The balance here is a plain sum of PaymentAfterCharges with no growth applied in this
        /// method, and a guarantee of 0 is passed to the expense calculation.
        /// </summary>
        public static IList<ProjectionItem> ProjectMaxSmoothedFund(IEnumerable<CalcAgreementDetails> agreements, int ageNextBirthday, decimal flexibleAUM)
        {
            IList<ProjectionItem> projections = new List<ProjectionItem>();
            // The term defaults to 180 months, and only the two product ids change it. For the
            // Namibian product with age next birthday 40, (70 - 40) * 12 = 360, capped to 300. For
            // the South African product at age 60, (80 - 60) * 12 = 240. Ages at or past 70 or 80
            // give a term of 0 or less.
            int term = 180;
            // Only the first agreement's parameters decide the term; with no agreements this is
            // null and the next line throws NullReferenceException.
            InvestmentInputParameters ip = agreements.Select(p=>p.InputParameters).FirstOrDefault();
            if (ip.ProductCode.Id == "NAM_LIFE_SELECTINV_TRANSFER_RA")
            {
                term = Math.Min(300, (70 - ageNextBirthday) * 12);
            }

            if (ip.ProductCode.Id == "SA_LIFE_FLEXINV_TRANSFER_RA")
            {
                term = Math.Min(300, (80 - ageNextBirthday) * 12);
            }

            // Whole years in the term; the term is always a multiple of 12 here, so counter * 12
            // equals the term.
            var counter = term / 12;

            EACExpenseTypes expenseType = EACExpenseTypes.AMFCharges;
            var investmentAndFeesList = Expenses.CalcExpensesAndNettInvestment(agreements, 0, expenseType, term, null, flexibleAUM, false);
            // j is the next five-year milestone and i the one-based month number of the current
            // row.
            int j = 5;
            int i = 1;
            decimal balance = 0.00M;
            
            foreach (InvestmentAndFees investmentAndFees in investmentAndFeesList)
            {
                balance += (decimal)investmentAndFees.PaymentAfterCharges;

                // Points fall at months 60, 120, 180 and so on, and at the last whole year. A term
                // of 264 months gives years 5, 10, 15, 20 and 22, while 180 gives one item at year
                // 15, not two. Which points appear depends on how many rows the expense
                // calculation actually returns.
                if (i == j * 12 || i == counter * 12)
                {
                    ProjectionItem item = new ProjectionItem(i / 12, balance);
                    projections.Add(item);
                    j += 5;
                }

                i++;
            }

            return projections;
        }

        public static IList<ProjectionItem> ProjectRollingGuaranteeFund(IEnumerable<CalcAgreementDetails> agreements, RepoRateSA repoRate, int ageNextBirthday, decimal flexibleAUM)
        {
            // Half of the first Encoded value of the repo rate is passed to the expense
            // calculation as the annual guarantee.
            decimal annualGuarantee = 0.5M * repoRate.Encoded[0];

            IList<ProjectionItem> projections = new List<ProjectionItem>();

            int term = 180;
            InvestmentInputParameters ip = agreements.Select(p => p.InputParameters).FirstOrDefault();
            if (ip.ProductCode.Id == "NAM_LIFE_SELECTINV_TRANSFER_RA")
            {
                term = Math.Min(300, (70 - ageNextBirthday) * 12);
            }

            if (ip.ProductCode.Id == "SA_LIFE_FLEXINV_TRANSFER_RA")
            {
                term = Math.Min(300, (80 - ageNextBirthday) * 12);
            }

            var counter = term / 12;

            EACExpenseTypes expenseType = EACExpenseTypes.AMFCharges;
            var investmentAndFeesList
                = Expenses.CalcExpensesAndNettInvestment(agreements, annualGuarantee, expenseType, term, null, flexibleAUM, false);
            int j = 5;
            int i = 1;
            decimal balance = 0.00M;

            foreach (InvestmentAndFees investmentAndFees in investmentAndFeesList)
            {
                // This balance collects the nett investment after all fees rather than the payment
                // after charges.
                balance += (decimal)investmentAndFees.NettInvestment;

                if (i == j * 12 || i == counter * 12)
                {
                    ProjectionItem item = new ProjectionItem(i / 12, balance);
                    projections.Add(item);
                    j += 5;
                }

                i++;
            }
            return projections;
        }

        public static IList<ProjectionItem> ProjectBalancedGuaranteeFund(IEnumerable<CalcAgreementDetails> agreements, int ageNextBirthday, decimal flexibleAUM)
        {
            // The monthly rate compounds to 3% a year: 1.03^(1/12) - 1 is about 0.0024663.
            double monthlyGuarInterestRate = Math.Pow((1.03), Convert.ToDouble(1d / 12d)) - 1d;
            IList<ProjectionItem> projections = new List<ProjectionItem>();
            int term = 180;
            InvestmentInputParameters ip = agreements.Select(p => p.InputParameters).FirstOrDefault();
            if (ip.ProductCode.Id == "NAM_LIFE_SELECTINV_TRANSFER_RA")
            {
                term = Math.Min(300, (70 - ageNextBirthday) * 12);
            }

            if (ip.ProductCode.Id == "SA_LIFE_FLEXINV_TRANSFER_RA")
            {
                term = Math.Min(300, (80 - ageNextBirthday) * 12);
            }

            var counter = term / 12;

            EACExpenseTypes expenseType = EACExpenseTypes.AMFCharges;
            var investmentAndFeesList = Expenses.CalcExpensesAndNettInvestment(agreements, 0, expenseType, term, null, flexibleAUM, false);
            int j = 5;
            int i = 1;
            decimal balance = 0.00M;

            foreach (InvestmentAndFees investmentAndFees in investmentAndFeesList)
            {
                // Each month's contribution is added before growth, so it earns that month's
                // interest. Example: 1000 after charges less a unit trust fee of 10 gives 990,
                // which grows to about 992.44.
                balance += (decimal)investmentAndFees.PaymentAfterCharges - (decimal)investmentAndFees.UnitTrustFee;
                balance *= (1 + ((Decimal)monthlyGuarInterestRate));

                if (i == j * 12 || i == counter * 12)
                {
                    ProjectionItem item = new ProjectionItem(i / 12, balance);
                    projections.Add(item);
                    j += 5;
                }

                i++;
            }
            return projections;
        }

        /// <summary>
        /// Returns the extra rate only when the gross rate is to be adjusted; otherwise it returns
        /// 0 without reading bondCodeExtraRate.
        /// </summary>
        public static decimal GetFixedBondSpecialRate(BondExtra bondCodeExtraRate, bool adjustGrossRate)
        {
            return (adjustGrossRate) ? bondCodeExtraRate.Rate : 0.00M;
        }
    }
}
