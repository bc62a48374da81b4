using System;
using System.Globalization;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using Unity;
using Xunit;

namespace WorkReports.Tests
{
    // 053: the Galaxy quotes (FCash, investment/RA/preservation and living annuity), run as the report list runs them.
    public class GalaxyReportTests
    {
        private static readonly NumberFormatInfo RtfNumbers = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalSeparator = "." };

        // Each report's own rates and dates too: F Cash's trail remuneration fee (0.1%), the bond guarantee's date and the
        // client's marginal tax rate (45%).
        [Theory]
        [InlineData("FCashReport", "SA_LISP_ICA01_STANDALONE", "FCash Money Market Account", @"F cash trail remuneration fee: 0\.10%\\par")]
        [InlineData("InvRAPFReport", "SA_LISP_INV02_STANDALONE", "Investment Plan", @"Date requirement met: \d\d/\d\d/\d{4}\\par")]
        [InlineData("ULAReport", "SA_LISP_ULA01_ANNUITY", "Retirement Income Plan", @"Tax rate: 45\.00%\\par")]
        public void GalaxyQuoteShowsTheClientAndTheNettInvestment(string reportClass, string productCode, string productName, string shown)
        {
            using (var fixture = new WorkItemFixture())
            {
                fixture.AddBrand("GALAXY", "InvestmentProductInfo", "InvestmentProduct", productCode, 250000m, 3m, 1.25m);
                var workItem = fixture.NewWorkItem(Titles.Mr, "Thabo", "Nkosi", Genders.Male);
                var contract = workItem.Contracts[0];
                var product = contract.Products[0];
                var single = (Agreement)product.Agreements[0];
                // The program always has a channel and a phase-in (the fixture's reference rows set neither): invested at once.
                workItem.PrimaryIntermediary.SalesOffice.Channel = Channels.GetItem(Channels.id_PFA);
                single.PhaseIn = PhaseIns.Direct;
                decimal nett = General.CalcNettInvestmentAmount(single.Payment.Value,
                    CalcWrapper.CalcUpfrontAdminFeeAmountSingle(workItem.PrimaryIntermediary, contract, product),
                    CalcWrapper.UpfrontRemunerationFeeAmount(single, product));

                var report = (FrontOfficeReport)Activator.CreateInstance(Type.GetType("EvvaRex.SalesGear.Reporting.Galaxy." + reportClass + ", EvvaRex.SalesGear.Reporting.Galaxy", true),
                    workItem, contract, "en-ZA", workItem.PrimaryIntermediary.SalesOffice.Territory);
                fixture.Container.BuildUp(report.GetType(), report);
                string rtf = report.RunReport();

                Assert.StartsWith(@"{\rtf1", rtf);
                Assert.Contains("Product name: " + productName, rtf);
                Assert.Contains("Member name: Mr T Nkosi", rtf);
                Assert.Contains("Member gender: Male", rtf);
                Assert.Contains("Gross invest amt: 250 000.00", rtf);
                Assert.Contains("Nett investment amt sp: " + nett.ToString("N2", RtfNumbers), rtf);
                Assert.Contains("Fund names: Balanced Fund", rtf);
                // Rates as percentages (the adviser fee of 3%, the fund's management fee of 1.25%, its whole split), the
                // transaction date without a time.
                Assert.Contains(@"Upfront remuneration perc sp: 3.00%\par", rtf);
                Assert.Contains(@"Amf perc: 1.25%\par", rtf);
                Assert.Contains(@"Fund alloc perc sp: 100.00%\par", rtf);
                Assert.Contains(@"Transaction date sp: " + single.DateOfEntry.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) + @"\par", rtf);
                Assert.Matches(shown, rtf);
                // The lump sum's asset allocation as a pie chart.
                Assert.Contains(@"{\pict", rtf);
                // No recurring premium and no contract number: their sections stay out.
                Assert.DoesNotContain("When recurring premium", rtf);
                Assert.DoesNotContain("Contract num value", rtf);
            }
        }
    }
}
