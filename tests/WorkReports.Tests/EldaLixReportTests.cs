using System;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using Unity;
using Xunit;

namespace WorkReports.Tests
{
    // 045: the EldaLix (TELRIVIO) tax-free investment quote, run as the report list runs it.
    public class EldaLixReportTests
    {
        [Fact]
        public void TaxFreeQuoteShowsTheClientTheInvestmentAndItsFundCharges()
        {
            using (var fixture = new WorkItemFixture())
            {
                fixture.AddBrand("TELRIVIO", "InvestmentProductInfo", "InvestmentProduct", ProductCodes.id_SA_LIFE_TELRIVIO, 36000m, 2m, 1.5m);
                var workItem = fixture.NewWorkItem(Titles.Ms, "Lerato", "Dube", Genders.Female);
                workItem.PrimaryIntermediary.SalesOffice.Channel = Channels.GetItem(Channels.id_PFA);
                var contract = workItem.Contracts[0];

                var report = (FrontOfficeReport)Activator.CreateInstance(Type.GetType("EvvaRex.SalesGear.Reporting.EldaLix.EldaLixCommonReport, EvvaRex.SalesGear.Reporting.EldaLix", true),
                    workItem, contract, "en-ZA", workItem.PrimaryIntermediary.SalesOffice.Territory);
                fixture.Container.BuildUp(report.GetType(), report);
                string rtf = report.RunReport();

                Assert.StartsWith(@"{\rtf1", rtf);
                Assert.Contains("Tax-Free Investment Plan", rtf);
                Assert.Contains("Member name: Ms L Dube", rtf);
                Assert.Contains("Member gender: Female", rtf);
                // Each date as the day alone, no time after it.
                Assert.Contains(@"Member dob: 14/03/1970\par", rtf);
                Assert.Matches(@"Quote date: \d\d/\d\d/\d{4}\\par", rtf);
                Assert.Matches(@"Commencement date: \d\d/\d\d/\d{4}\\par", rtf);
                Assert.Contains("Agreement type: Once-off", rtf);
                Assert.Contains("Investment amt: 36 000.00", rtf);
                // No as-and-when remuneration: nothing comes off the payment.
                Assert.Contains("Nett investment amt: 36 000.00", rtf);
                Assert.Contains("Fund name: Balanced Fund", rtf);
                // The methods give the fund's split, its asset management fee of 1.5%, the life admin charge of 0.800% and
                // the admin refund of 33% as fractions, the reduction in yield of 0.9999% as the percentage itself: each
                // reads as a percentage.
                Assert.Contains(@"Fund alloc perc: 100.00%\par", rtf);
                Assert.Contains(@"Amf perc: 1.50%\par", rtf);
                Assert.Contains(@"Net admin charge perc life: 0.80%\par", rtf);
                Assert.Contains(@"Refund admin perc: 33.00%\par", rtf);
                Assert.Contains(@"Riy with capital and guarantee fees: 1.00%\par", rtf);
                // The flexible plan's admin charge and instance go with its own funds: the tax-free plan's funds show neither.
                Assert.DoesNotContain("Admin charge perc:", rtf);
                Assert.DoesNotContain("Lisp product instance:", rtf);
                Assert.DoesNotContain("With contract no", rtf);
            }
        }
    }
}
