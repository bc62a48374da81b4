/*
 * Runs the sales calculators on agreements built in memory and checks the figures they return
 * against numbers worked by hand from the inputs, such as a 3% upfront fee leaving 97000 of 100000
 * invested. The private helpers build a fund, a remuneration list holding only the upfront fee,
 * and single or transfer investment parameters, all starting on the same date. The two
 * income-projection facts run inside InScratchFolder, which changes the process's working folder
 * to a fresh temporary folder and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.Interfaces;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using Xunit;

namespace Calculators.Tests
{
    // The calculators' own rules, worked without the calc limits database (the administration charges, which read
    // their scale from it, are left out of the projections here).
    public class CalculatorTests
    {
        /// <summary>
        /// A settable IRemuneration for building inputs; Upfront fills only Code and Percentage, so
        /// the other members keep their defaults, null and 0.
        /// </summary>
        private class Remuneration : IRemuneration
        {
            public RemunerationCode Code { get; set; }
            public decimal? Percentage { get; set; }
            public decimal? CalculatedPercentage { get; set; }
            public decimal MaximumPercent { get; set; }
        }

        private static readonly DateTime Start = new DateTime(2026, 1, 1);

        /// <summary>
        /// Split, asset management fee and guarantee rate are given as percentages, so a split of
        /// 100 puts the whole amount in one fund.
        /// </summary>
        private static CalcFund Fund(int id, decimal split, decimal assetManagementFee, decimal guaranteeRate)
        {
            return new CalcFund
            {
                CoreFundInfo = new CoreFundInfo { Id = id, AssetManagementFee = assetManagementFee },
                ContractFundInfo = new ContractFundInfo { GuaranteeRate = guaranteeRate },
                FundSplit = new FundSplit { Split = split }
            };
        }

        /// <summary>
        /// The fee is a percentage, so 3 charges 3% of the amount.
        /// </summary>
        private static IRemuneration[] Upfront(decimal percentage)
        {
            return new IRemuneration[] { new Remuneration { Code = RemunerationCodes.UpfrontRemunerationFee, Percentage = percentage } };
        }

        private static CalcAgreementDetails Single(decimal amount, decimal upfrontPercentage, params IFund[] funds)
        {
            return new CalcAgreementDetails
            {
                InputParameters = new InvestmentInputParameters(ProductCodes.SA_LISP_INV02_STANDALONE, "", amount, Start,
                    Upfront(upfrontPercentage), funds, new IFund[0], false, 40, 39, null)
            };
        }

        /// <summary>
        /// Used beside Single so that one set of agreements can show that upfront fees count
        /// transfers while the overall single investment amount leaves them out.
        /// </summary>
        private static CalcAgreementDetails Transfer(decimal amount, decimal upfrontPercentage)
        {
            return new CalcAgreementDetails
            {
                InputParameters = new TransferInvestmentInputParameters(ProductCodes.SA_LISP_INV02_STANDALONE, "", amount, 0, Start, Upfront(upfrontPercentage),
                    new IFund[] { Fund(1, 100, 0, 0) }, new IFund[0], false, 40, 39, null)
            };
        }

        [Fact]
        public void ProjectionTakesTheUpfrontFeeThenGrowsAndChargesAssetManagementMonthly()
        {
            // The 12 is a yearly growth rate in percent, AdminCharges is the expense type left
            // out, and 2 months are asked for.
            var months = Expenses.CalcExpensesAndNettInvestment(new[] { Single(100000, 3, Fund(1, 100, 1.2m, 0)) }, 12, EACExpenseTypes.AdminCharges, 2, null, 0, false);
            // This is the twelfth root of 1.12, about 1.009489, so twelve months of it compound to
            // 12% a year.
            double growth = Math.Pow(1.12, 1.0 / 12);

            // 3% of 100000 is taken before investing, which leaves 97000; the 6 is the number of
            // decimal places compared.
            Assert.Equal(97000, months[0].PaymentAfterCharges, 6);
            // Month 0 grows for one month and then removes a twelfth of the 1.2% yearly fee, that
            // is 0.1%: 97000 × 1.009489 × 0.999 ≈ 97822.5.
            Assert.Equal(97000 * growth * (1 - 0.012 / 12), months[0].NettInvestment, 6);
            // A single investment pays only in month 0, so later months only grow what is already
            // held.
            Assert.Equal(0, months[1].Payment);
            Assert.Equal(months[0].NettInvestment * growth * (1 - 0.012 / 12), months[1].NettInvestment, 6);
        }

        [Fact]
        public void ProjectionWithEveryChargeLeftOutOnlyGrows()
        {
            // Leaving out All charges drops the upfront fee and the asset management fee as well.
            var month = Expenses.CalcExpensesAndNettInvestment(new[] { Single(100000, 3, Fund(1, 100, 1.2m, 0)) }, 12, EACExpenseTypes.All, 1, null, 0, false)[0];

            // With no fee the whole 100000 is invested and grows for one month to about 100948.9.
            Assert.Equal(100000, month.PaymentAfterCharges, 6);
            Assert.Equal(100000 * Math.Pow(1.12, 1.0 / 12), month.NettInvestment, 6);
        }

        [Fact]
        public void RecurringPaymentsFallEveryPeriodAndIncreaseOnTheAnniversary()
        {
            // Quarterly payments of 1000 go into one fund with no fees, and the expected figures
            // show them rising by 10% after a year.
            var recurring = new CalcAgreementDetails
            {
                InputParameters = new ScheduledInvestmentInputParameters(ProductCodes.SA_LISP_INV02_STANDALONE, "", 1000, Start, Upfront(0),
                    new IFund[] { Fund(1, 100, 0, 0) }, new IFund[0], false, null, 10, Frequencies.Quarterly, null, 0, 40, 10, 39, null)
            };

            // With 0 growth and every charge left out, the net investment is just the running sum
            // of the payments; 16 months are asked for.
            var months = Expenses.CalcExpensesAndNettInvestment(new[] { recurring }, 0, EACExpenseTypes.All, 16, null, 0, false);

            // Payments fall in months 0, 3, 6 and 9 at 1000, and in months 12 and 15 at 1100 once
            // the first year is over.
            Assert.Equal(new double[] { 1000, 0, 0, 1000, 0, 0, 1000, 0, 0, 1000, 0, 0, 1100, 0, 0, 1100 }, months.Select(m => m.Payment).ToArray());
            // 4 × 1000 + 2 × 1100 = 6200, untouched by growth or charges.
            Assert.Equal(6200, months[15].NettInvestment, 6);
        }

        [Fact]
        public void CapitalChargeIsTheSplitWeightedGuaranteeRateLoadedByATenth()
        {
            // Fund 1 takes 60% at a 1% guarantee rate and fund 2 takes 40% at 2%.
            var agreements = new[] { Single(100000, 0, Fund(1, 60, 0, 1), Fund(2, 40, 0, 2)) };

            // 0.6 × 1 + 0.4 × 2 = 1.4%, which loaded by a tenth gives 1.54%, returned as the
            // fraction 0.0154.
            Assert.Equal(0.0154m, Expenses.CalcCapitalChargePercentage(agreements));
        }

        [Fact]
        public void UpfrontFeeChargesEachAgreementItsOwnRateOnItsOwnAmount()
        {
            var agreements = new[] { Transfer(50000, 1), Single(100000, 3, Fund(1, 100, 0, 0)) };

            // 1% of 50000 plus 3% of 100000 gives 500 + 3000 = 3500, whereas one blended rate of
            // 2% on 150000 would give 3000.
            Assert.Equal(3500m, new UpfrontRemuneration(FundGroups.All, agreements, ProductCodes.SA_LISP_INV02_STANDALONE).CalculateUpfrontRemuneration(1));
        }

        [Fact]
        public void OverallSingleInvestmentAmountLeavesTransfersOut()
        {
            var agreements = new[] { Transfer(50000, 1), Single(100000, 3, Fund(1, 100, 0, 0)) };

            // Only the single investment's 100000 counts; including the transfer would give
            // 150000.
            Assert.Equal(100000m, new GrossInvestmentAmount(agreements, FundGroups.All).CalculateOverallSingleInvestmentAmount());
        }

        [Fact]
        public void SlidingScaleChargesEachBandAtItsRateLessTheDiscount()
        {
            // The bands run from 0 to 100000 at 1.5% and from 100000 to 200000 at 1%.
            var bands = new List<Limit<decimal>> { new Limit<decimal>(0, 100000, 1.5m, 0), new Limit<decimal>(100000, 200000, 1m, 0) };

            // 150000 fills the first band, 1.5% of 100000 = 1500, and takes 50000 of the second,
            // 1% of 50000 = 500, for a total of 2000.
            Assert.Equal(2000m, ExpenseCharges.CalculateTotalCharge(150000, bands));
            // Taking 10% off gives 1800, whether the discount comes off each band's rate (1350 +
            // 450) or off the total.
            Assert.Equal(1800m, ExpenseCharges.CalculateTotalCharge(150000, bands, 10));
        }

        [Fact]
        public void RoundingIsHalfUpNearAndTruncatesDown()
        {
            // 1.005 at two places lies exactly halfway and is expected to go up to 1.01, where
            // round-half-to-even would give 1.00; RoundNear takes the places first and RoundDown
            // takes them second.
            Assert.Equal(1.01m, CalcRounding.RoundNear(2, 1.005m));
            // Truncation drops the third place without looking at it, so 1.239 becomes 1.23 rather
            // than 1.24.
            Assert.Equal(1.23m, CalcRounding.RoundDown(1.239m, 2));
        }

        [Fact]
        public void ClientTaxStatusFollowsTheInstitutionType()
        {
            // With the flag false and no institution type the status is IPF; with it true, a
            // corporate gives CPF and a tax-exempt institution gives UPF.
            Assert.Equal(ClientTaxStatus.IPF, General.GetClientTaxStatus(SellType.STANDALONE, false, null));
            Assert.Equal(ClientTaxStatus.CPF, General.GetClientTaxStatus(SellType.STANDALONE, true, InstitutionTypes.Items[InstitutionTypes.id_Corporate]));
            Assert.Equal(ClientTaxStatus.UPF, General.GetClientTaxStatus(SellType.STANDALONE, true, InstitutionTypes.Items[InstitutionTypes.id_TaxExemptInstitution]));
        }

        [Fact]
        public void BondNettInvestmentIsGrossLessTheUpfrontFee()
        {
            // The percentage comes first: 3% of 100000 is 3000, which leaves 97000.
            Assert.Equal(97000m, FixedBondProjection.CalcNettInvestmentAmount(3, 100000));
        }

        // A withdrawal with no frequency, or the not-applicable one (an annuity report's default when no withdrawal is
        // included), pays no income.
        [Fact]
        public void WithNoWithdrawalFrequencyTheSafeIncomeIsZero()
        {
            // 6% a year of 100000 is 6000, paid monthly as 500.
            Assert.Equal(500m, General.CalcFrequentialSafeIncomeAmount(100000, 6, Frequencies.Monthly));
            Assert.Equal(0m, General.CalcFrequentialSafeIncomeAmount(100000, 6, null));
            Assert.Equal(0m, General.CalcFrequentialSafeIncomeAmount(100000, 6, Frequencies.NA));
        }

        [Fact]
        public void ProjectionWithNoOrTheNotApplicableFrequencyPaysNoIncome()
        {
            InScratchFolder(() =>
            {
                foreach (var frequency in new[] { Frequencies.NA, null })
                {
                    var projections = Projections.CalcProjection(100000, 0, 0, 12, frequency, 0);

                    Assert.Equal(0m, projections.Sum(p => p.GrossIncomeAmount));
                    // Index 11 is the twelfth and last month; with no growth and nothing paid out,
                    // the capital is still 100000.
                    Assert.Equal(100000m, projections[11].ProjectedAmount);
                }
            });
        }

        // The income projection writes a test CSV under a fixed folder, relative to the working folder here; each case
        // runs in a folder of its own, removed afterwards.
        private static void InScratchFolder(Action test)
        {
            // Saved before the change so that the finally block can restore the working folder
            // even when the test fails.
            string previous = Environment.CurrentDirectory;
            // A random name under the temporary folder gives each run a folder of its own.
            string scratch = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(scratch);
            Environment.CurrentDirectory = scratch;
            try
            {
                test();
            }
            finally
            {
                Environment.CurrentDirectory = previous;
                // The working folder is restored first because Windows does not delete a folder
                // that is a process's current directory; the recursive delete also removes
                // whatever the projection wrote.
                Directory.Delete(scratch, true);
            }
        }

        [Fact]
        public void ProjectionIsReturnedWhenItsTestOutputFolderCannotBeCreated()
        {
            InScratchFolder(() =>
            {
                // A file stands where the folder would be created.
                string folder = Path.GetFullPath(@"C:\ToDelete\CalcTests\Projections");
                // Only the parent folders are created, so that a file can be written where the
                // projection folder would go.
                Directory.CreateDirectory(Path.GetDirectoryName(folder));
                // An empty file under the folder's name makes creating that folder fail.
                File.WriteAllText(folder, "");

                // Monthly income at 6% a year on 100000, with no growth.
                var projections = Projections.CalcProjection(100000, 0, 0, 12, Frequencies.Monthly, 6);

                Assert.Equal(12, projections.Count);
                // Twelve monthly payments of 500 leave 100000 − 6000 = 94000, so the projection is
                // still worked out when its folder cannot be made.
                Assert.Equal(94000m, projections[11].ProjectedAmount);
            });
        }

        [Fact]
        public void OpenArchitectureFeeGivenItsFundsIsTheirSplitWeightedFee()
        {
            // Each fund maps to its split in percent; the split and amount are also set on the
            // fund itself.
            var funds = new Dictionary<IFund, decimal>
            {
                { new CalcFund { ContractFundInfo = new ContractFundInfo { OpenArchitectureFee = 1m }, FundSplit = new FundSplit { Split = 60, Amount = 60000 } }, 60 },
                { new CalcFund { ContractFundInfo = new ContractFundInfo { OpenArchitectureFee = 0.5m }, FundSplit = new FundSplit { Split = 40, Amount = 40000 } }, 40 }
            };

            // 60% × 1 + 40% × 0.5 = 0.6 + 0.2 = 0.8.
            Assert.Equal(0.8m, new OpenArchitectureFee(FundGroups.All, funds, ProductCodes.SA_LISP_INV02_STANDALONE, "").OpenArchitectureFeePercentage);
        }
    }
}
