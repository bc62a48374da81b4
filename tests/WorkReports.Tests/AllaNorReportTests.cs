/*
 * Builds one investment work item through the fixture and computes the expected fee and yield
 * figures directly with CalcWrapper. It then runs the preservation report and checks its RTF text
 * for the member, the fees and the yield. The report is built up by the container before
 * RunReport, which supplies its injected dependencies.
 */
using System.Globalization;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Reporting.AllaNor;
using Unity;
using Xunit;

namespace WorkReports.Tests
{
    // 034: the AllaNor preservation plan quote (a unit trust retirement product), built up by the container.
    public class AllaNorReportTests
    {
        /// <summary>
        /// Matches the report's number layout: 250000m formatted with "N2" gives "250 000.00", with
        /// a space grouping thousands and a point before the decimals.
        /// </summary>
        private static readonly NumberFormatInfo Report = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalSeparator = "." };

        [Fact]
        public void PreservationQuoteShowsTheMemberAndTheCalculatedFeesAndYield()
        {
            using (var fixture = new WorkItemFixture())
            {
                fixture.AddBrand("UT_QUOTE_SA", "InvestmentProductInfo", "RetirementProduct", "SA_LISP_UT_PRESPEN", 250000m, 1.5m, 1.2m);
                var workItem = fixture.NewWorkItem(Titles.Ms, "Lerato", "Dube", Genders.Female);
                var contract = workItem.Contracts[0];
                var product = (InvestmentProduct)contract.Products[0];
                var initialFee = CalcWrapper.UpfrontRemunerationFeeAmount(product.Agreements[0], product);
                var yield = CalcWrapper.CalcReturnInYield(workItem.PrimaryIntermediary, contract, product, contract.Info.HighProjectionRate,
                    fixture.Container.Resolve<Bond>(), fixture.Container.Resolve<BondExtra>(), contract.Roles[0].Party);

                var report = new PreservationReport(workItem, contract, "en-ZA", workItem.PrimaryIntermediary.SalesOffice.Territory);
                fixture.Container.BuildUp(report);
                string rtf = report.RunReport();

                Assert.Contains("Preservation Pension Plan", rtf);
                Assert.Contains("The member preserves pension fund benefits.", rtf);
                Assert.DoesNotContain("provident fund", rtf);
                Assert.Contains("Name: Ms L Dube", rtf);
                Assert.Contains("Investment amount: 250 000.00", rtf);
                // A preservation plan names its fees adviser fees and annual service fee.
                Assert.Contains("Initial Adviser fees: " + initialFee.ToString("N2", Report) + " (1.50%)", rtf);
                // The nett amount is the investment less the initial fee computed above, so a
                // change in either one moves this line.
                Assert.Contains("Nett investment: " + (250000m - initialFee).ToString("N2", Report), rtf);
                Assert.Contains("Balanced Fund: Annual service fee 1.20%", rtf);
                // The yield is held as a percentage. Dividing by 100 suits the "0.00%" format,
                // which multiplies by 100 again, so 1.85 becomes 0.0185 and prints as "1.85%".
                Assert.Contains("Reduction in yield: " + (yield.TotalReturnInYieldExcludingSafetyFee.Value / 100).ToString("0.00%", Report), rtf);
            }
        }
    }
}
