/*
 * Builds a quote through WorkItemFixture with one Max product, works out its charges, nett amount
 * and cost figures with CalcWrapper, then creates the report by type name, lets the container fill
 * its dependencies and checks the RTF against those figures. The expected figures come from the
 * same calculators the report uses, formatted as the report formats them. Three small tests cover
 * how ReportUtils reads an entity property without a value and XML date and number nodes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml.XPath;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Reporting.Core;
using Unity;
using Xunit;

namespace WorkReports.Tests
{
    // 001: the Max investment quote, created as the report list creates it (by its type name, built up by the container).
    public class MaxReportTests
    {
        /// <summary>
        /// A space groups thousands and a point marks decimals, so 100000m formatted with "N2"
        /// reads "100 000.00", as the report prints it.
        /// </summary>
        private static readonly NumberFormatInfo Report = new NumberFormatInfo { NumberGroupSeparator = " ", NumberDecimalSeparator = "." };

        [Fact]
        public void MaxQuoteShowsTheClientAndTheCalculatedInvestmentAndCosts()
        {
            using (var fixture = new WorkItemFixture())
            {
                // The lump sum of 100 000, the adviser fee of 3% and the fund management fee of
                // 1.5% set here are the figures the assertions below read back.
                fixture.AddBrand("MAX_SA", "InvestmentProductInfo", "InvestmentProduct", "SA_LIFE_FLEXINV_TRANSFER_GCF", 100000m, 3m, 1.5m);
                var workItem = fixture.NewWorkItem(Titles.Mr, "Thabo", "Nkosi", Genders.Male);
                var contract = workItem.Contracts[0];
                var product = (InvestmentProduct)contract.Products[0];
                var investment = CalcWrapper.CalcAgreementChargesAndNettInvestment(product.Agreements[0], null, 0);
                var costs = CalcWrapper.CalcReductionInYield(workItem.PrimaryIntermediary, contract, product, 6, false, true).EACResults[0].EACExpenseList;

                var report = (FrontOfficeReport)Activator.CreateInstance(Type.GetType("EvvaRex.SalesGear.Reporting.Max.InvReport, EvvaRex.SalesGear.Reporting.Max"),
                    workItem, contract, "en-ZA", workItem.PrimaryIntermediary.SalesOffice.Territory);
                // BuildUp fills the container's dependencies into the report after it is
                // constructed, so this must come before RunReport.
                fixture.Container.BuildUp(report.GetType(), report);
                string rtf = report.RunReport();

                Assert.StartsWith(@"{\rtf1", rtf);
                Assert.Contains(@"\b Max Flexible Investment\b0", rtf);
                Assert.Contains("Name: Mr T Nkosi", rtf);
                Assert.Contains("Gender: Male", rtf);
                Assert.Contains("Once-off: 100 000.00", rtf);
                Assert.Contains("Initial advice fee: " + ((decimal)investment.UpfrontCommission).ToString("N2", Report) + " (3.00%)", rtf);
                // Rounded to two places to match the two decimals the report shows.
                Assert.Contains("Nett investment: " + Math.Round(investment.InvestmentPlusGrowth, 2).ToString("N2", Report), rtf);
                Assert.Contains(@"Balanced Fund\tab 100.00%\tab AMF 1.50%", rtf);
                // The expense list holds the advice charge as a percentage, and the "0.00%" format
                // multiplies by 100, so it is divided first: 0.5 becomes 0.005 and prints as
                // 0.50%.
                Assert.Contains(@"Advice\tab " + (costs[EACExpenseTypes.AdviceCharges] / 100).ToString("0.00%", Report), rtf);
                // A South African quote without a transfer or debit order leaves those sections out.
                Assert.DoesNotContain("Transfer number:", rtf);
                Assert.DoesNotContain("Reduction in yield:", rtf);
            }
        }

        // A template's entity property that holds no value adds empty text.
        [Fact]
        public void EntityPropertyWithoutValueGivesEmptyText()
        {
            Assert.Equal("", ReportUtils.GetPropertyText(new Named(), "Name", null));
        }

        // A quote's date node that is missing or holds no date gives no date.
        [Fact]
        public void MissingOrUnreadableXmlDateGivesNoDate()
        {
            var client = new XPathDocument(new StringReader("<Client><DOB>unknown</DOB></Client>")).CreateNavigator();
            // The DOB node exists but holds no date, and IncomeStartDate is absent, so the two
            // calls cover both cases.
            Assert.Null(ReportUtils.GetXMLDateValue(client, "Client/DOB"));
            Assert.Null(ReportUtils.GetXMLDateValue(client, "Client/IncomeStartDate"));
        }

        // A quote's amount with cents reads as its whole part.
        [Fact]
        public void XmlNumberWithDecimalsReadsAsItsWholePart()
        {
            var member = new XPathDocument(new StringReader("<Member><Threshold>1500.50</Threshold></Member>")).CreateNavigator();
            Assert.Equal(1500, ReportUtils.GetXMLIntValue(member, "Member/Threshold"));
        }

        /// <summary>
        /// A minimal entity whose Name is left null, giving GetPropertyText a property with no
        /// value.
        /// </summary>
        private class Named : EvvaRex.SalesGear.Core.Entity<int>
        {
            public string Name { get; set; }
        }
    }
}
