/*
 * Runs the risk-advice report and the income and investment analysis reports straight from quote
 * XML, with no work item behind them. Each test first fills the lookup tables the report reads
 * (rationales, options and benefit names) and plants them in the report class's private static
 * field by reflection. It then checks the RTF for values derived from the XML and those tables.
 * The IAT tests go through ReportSelector, which is given the XML and picks the report.
 */
using System.Reflection;
using EvvaRex.SalesGear.Reporting.IAT;
using EvvaRex.SalesGear.Reporting.RAT;
using Unity;
using Xunit;

namespace XmlReports.Tests
{
    // 049 and 032: the XML-driven reports, run through FrontOfficeReport on their embedded templates. Their
    // lookup DataSets come from Access databases over OleDb, which Mono lacks: the tests hand the reports the
    // filled DataSet in place of the database.
    public class XmlReportTests
    {
        private const string Culture = "en-ZA";

        [Fact]
        public void RiskAdviceRecordShowsNeedsRationalesAndChangedRecommendation()
        {
            PackagesDataSet packages = new PackagesDataSet();
            // Cover group 1 ties both benefit names to one group. RationaleOrd 10 and 11 belong to
            // that group, while 20 belongs to none.
            packages.CoverGroup.Rows.Add(1, "Life cover", "Lewensdekking");
            packages.BenefitName.Rows.Add("LIFE", 1, "Whole life cover", "Heellewensdekking");
            packages.BenefitName.Rows.Add("SPOUSE", 1, "Spouse's life cover", "Gade se lewensdekking");
            packages.Rationale.Rows.Add(10, 1);
            packages.Rationale.Rows.Add(11, 1);
            packages.Rationale.Rows.Add(20, null);
            // Option 10 carries the long description the report is expected to print. Option 20
            // has only a name, which is expected as the reason for the selected premium-pattern
            // rationale.
            packages.RationaleOption.Rows.Add(10, 1, "Home", "Huis", "Your family keeps its home.", "Jou gesin hou sy huis.");
            packages.RationaleOption.Rows.Add(20, 1, "Premiums you can afford now", "Premies wat jy nou kan bekostig", null, null);
            // The field is static, so these tables stay in place for every later Report in the
            // same process.
            typeof(Report).GetField("dsPackages", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, packages);

            // The assertions rest on these figures. ShortFall 1000000 against CoverRequired 600000
            // should give the "less than your need" note. 600000 being under MaxCoverAvailable
            // 5000000 should keep the exceeds-maximum note out. The two monthly totals add up to
            // 350 + 120.5 = 470.50.
            string xml = @"<Quote><QuoteDate>2026-03-01</QuoteDate><QuoteRefNo>RAT-77</QuoteRefNo>
  <Preparer><FirstNames>Anna</FirstNames><Surname>Botha</Surname><Channel>AFD</Channel><FAISNo>F123</FAISNo>
    <BrokerDetails><BrokerType>Broker</BrokerType><BrokerageName>Botha Brokers</BrokerageName></BrokerDetails></Preparer>
  <Clients><Client><ClientID>1</ClientID><TitleID>0</TitleID><FirstNames>Johan</FirstNames><Surname>Smit</Surname><DOB>1970-05-04</DOB></Client>
    <Client><ClientID>2</ClientID><TitleID>1</TitleID><FirstNames>Elsa</FirstNames><Surname>Smit</Surname><DOB>1972-08-09</DOB></Client></Clients>
  <Contracts><Contract><ContractingParties><ContractingParty><ClientID>1</ClientID></ContractingParty></ContractingParties><Products>
    <Product ProductCode='LIFE'><UniqueID>P1</UniqueID><IsProduct>True</IsProduct><ProductName>Life Plan</ProductName>
      <LifeCovereds><LifeCovered><ClientID>1</ClientID></LifeCovered></LifeCovereds><Cover><Amount>600000</Amount></Cover></Product>
    <Product ProductCode='SPOUSE'><UniqueID>P2</UniqueID><LifeCovereds><LifeCovered><ClientID>2</ClientID></LifeCovered></LifeCovereds>
      <Cover><Amount>250000</Amount></Cover></Product></Products></Contract></Contracts>
  <Advice><AdviceRecord><Package>
    <RiskAdviceDefaults><GuarTerm>VeryImportant</GuarTerm><PremiumPattern>Level</PremiumPattern><CoverPattern>ZARUSD</CoverPattern></RiskAdviceDefaults>
    <PackageClients><RiskAdviceClient><Recommendations>
      <Recommendation RecommendationCode='ADVICE_DEATH'><ShortFall>1000000</ShortFall><CoverRequired>600000</CoverRequired>
        <MaxCoverAvailable>5000000</MaxCoverAvailable><ProductID>P1</ProductID><RecommendationItem>LIFE</RecommendationItem><CAPI>Level</CAPI>
        <CoreRecommendation><RecommendationItem>LIFE</RecommendationItem><CAPI>5Perc</CAPI></CoreRecommendation></Recommendation>
    </Recommendations></RiskAdviceClient></PackageClients>
    <Rationales>
      <Rationale RationaleID='Prod_LIFE'><RationaleOrd>10</RationaleOrd><ProductID>P1</ProductID><Other>Protect the bond</Other></Rationale>
      <Rationale RationaleID='Prod_SPOUSE'><RationaleOrd>11</RationaleOrd><ProductID>P2</ProductID></Rationale>
      <Rationale RationaleID='CAPI_LIFE'><RationaleOrd>20</RationaleOrd><ProductID>P1</ProductID><Selected>1</Selected></Rationale>
    </Rationales>
    <Total><Grand><MonthlyPrimaryBenefits>350</MonthlyPrimaryBenefits><MonthlyOtherBenefits>120.5</MonthlyOtherBenefits></Grand></Total>
    <IncAggCalculation><ExistingCover><DeathCover>200000</DeathCover></ExistingCover></IncAggCalculation>
  </Package></AdviceRecord></Advice></Quote>";

            // Report takes the XML and the culture directly; no container build-up happens before
            // RunReport.
            string rtf = new Report(xml, Culture).RunReport();

            Assert.Contains("Prepared for: Mr Johan Smit", rtf);
            // Client 1 is both the contracting party and the life covered of the LIFE product. It
            // is expected as "Prepared for" and, in capitals, as the life covered.
            Assert.Contains("Life covered: MR JOHAN SMIT", rtf);
            Assert.Contains("Your agent", rtf);
            Assert.Contains("FAIS number: F123", rtf);
            Assert.Contains("Cover pattern: track the rand/US dollar exchange rate", rtf);
            Assert.Contains("Life cover need: 1 000 000.00", rtf);
            Assert.Contains("Life cover considered: 600 000.00", rtf);
            Assert.Contains(@"{\pict", rtf);
            Assert.Contains("The cover chosen is less than your need", rtf);
            Assert.Contains("Existing life cover: 200 000.00", rtf);
            Assert.Contains("Benefit: Whole life cover", rtf);
            Assert.Contains("Your family keeps its home.", rtf);
            Assert.Contains("Other reasons: Protect the bond", rtf);
            // The SPOUSE product covers client 2, so it is expected as the other benefit, with
            // that client's own details.
            Assert.Contains("Other benefit: Spouse's life cover", rtf);
            Assert.Contains("Life covered: Mrs Elsa Smit, born 09/08/1972", rtf);
            Assert.Contains("Cover: 250 000.00", rtf);
            Assert.Contains("Total premium: 470.50 a month", rtf);
            Assert.Contains("Premium pattern for Whole life cover", rtf);
            // The core recommendation's CAPI, 5Perc, is expected as the preference, and the
            // recommendation's own CAPI, Level, as the choice made.
            Assert.Contains("Preference: Increase by 5% a year", rtf);
            Assert.Contains("Choice made: Level", rtf);
            Assert.Contains("Reason: Premiums you can afford now", rtf);
            Assert.DoesNotContain("The cover chosen exceeds the maximum", rtf);
        }

        /// <summary>
        /// Plants the NIT tables in IATBase's static field, then lets ReportSelector choose and run
        /// the report. The selector gets a new, empty Unity container before SelectReport.
        /// </summary>
        private static string RunIat(string xml)
        {
            NITDataSet nit = new NITDataSet();
            // The %s in the rationale text is filled from the escalation rate, so EscRate Percent5
            // is expected to read "5%".
            nit.Rationale.Rows.Add(12, "Your income increases by %s a year.", "Jou inkomste styg met %s per jaar.");
            nit.RationaleOption.Rows.Add(12, 1, "Security", "Sekuriteit");
            typeof(IATBase).GetField("dsNIT", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, nit);
            ReportSelector selector = new ReportSelector(xml, Culture);
            selector.IocContainer = new UnityContainer();
            return selector.SelectReport().RunReport();
        }

        /// <summary>
        /// Shared opening of each quote: the date, the preparer and one client. The tests place it
        /// right after &lt;Quote&gt; and may alter it by string replacement.
        /// </summary>
        private const string IatParties = @"<QuoteDate>2026-03-01</QuoteDate>
  <Preparer><FirstNames>Anna</FirstNames><Surname>Botha</Surname><Code>123456</Code></Preparer>
  <Clients><Client><ClientID>1</ClientID><TitleText>Mr</TitleText><Initials>J</Initials><Surname>Smit</Surname><DOB>1960-05-04</DOB></Client></Clients>";

        [Fact]
        public void IncomeAnalysisShowsClientAndRationaleWithTheEscalationRate()
        {
            string rtf = RunIat("<Quote>" + IatParties + @"<Advice><AdviceRecord><Goal>6</Goal><Need>5</Need>
    <AdviceClients><AdviceClient><ClientID>1</ClientID></AdviceClient></AdviceClients>
    <ProductSelector><CompulsoryCapital><PreviousTaxFree>0</PreviousTaxFree><DisallowLumpSum>0</DisallowLumpSum></CompulsoryCapital>
      <PensionRequirement><EscRate>Percent5</EscRate><Frequency>Monthly</Frequency></PensionRequirement>
      <ProductSelections><ProductSelection><HasRationales>True</HasRationales>
        <Rationales><Rationale><RationaleOrd>12</RationaleOrd><Selected>1</Selected></Rationale></Rationales></ProductSelection></ProductSelections>
    </ProductSelector></AdviceRecord></Advice></Quote>");

            Assert.Contains("INCOME ANALYSIS", rtf);
            Assert.Contains("Client Name: Mr J Smit", rtf);
            Assert.Contains("Client DOB: 04/05/1960", rtf);
            Assert.Contains("Preparer Name: Anna Botha", rtf);
            Assert.Contains("Frequency Short Name: p/m", rtf);
            Assert.Contains("Rationale Option: Security", rtf);
            Assert.Contains("Rationale Description: Your income increases by 5% a year.", rtf);
            Assert.Contains("When Post Retirement", rtf);
            // The analysis header note is left out of the post-retirement analysis.
            Assert.DoesNotContain("Analysis Header Note", rtf);
        }

        [Fact]
        public void IncomeAnalysisShowsThePreviousTaxFreeNoteForAnAmountWithCents()
        {
            // The quote holds no disallowed lump sum, so its note stays out.
            string rtf = RunIat("<Quote>" + IatParties + @"<Advice><AdviceRecord><Goal>6</Goal><Need>5</Need>
    <AdviceClients><AdviceClient><ClientID>1</ClientID></AdviceClient></AdviceClients>
    <ProductSelector><CompulsoryCapital><PreviousTaxFree>1500.50</PreviousTaxFree></CompulsoryCapital></ProductSelector>
  </AdviceRecord></Advice></Quote>");

            // The amount 1500.50 carries cents, and the note is still expected.
            Assert.Contains("Previous Tax Free Text", rtf);
            Assert.DoesNotContain("Disallow Lump Sum Text", rtf);
        }

        [Fact]
        public void InvestmentAnalysisShowsClientGoalAndTaxableIncome()
        {
            // Replace swaps "Mr … J" for "Mrs … E", so the client reads as Mrs E Smit; the Goal
            // and Need values also differ from the income tests.
            string rtf = RunIat("<Quote>" + IatParties.Replace("Mr</TitleText><Initials>J", "Mrs</TitleText><Initials>E") + @"<Advice><AdviceRecord><Goal>1</Goal><Need>1</Need>
    <AdviceClients><AdviceClient><ClientID>1</ClientID></AdviceClient></AdviceClients>
    <ProductSelector><GrossIncome>500000</GrossIncome><GrossRetIncome>100000</GrossRetIncome><NonRADeductions>20000</NonRADeductions></ProductSelector>
  </AdviceRecord></Advice></Quote>");

            Assert.Contains("INVESTMENT ANALYSIS", rtf);
            Assert.Contains("Client Name: Mrs E Smit", rtf);
            Assert.Contains("Get NIT Product: Voluntary savings other goal", rtf);
            Assert.Contains("Analysis Header Note", rtf);
            // The expected taxable income is 500000 − 100000 − 20000 = 380000: GrossIncome less
            // GrossRetIncome and NonRADeductions.
            Assert.Contains("Taxable Non Retirement Fund Income: 380000", rtf);
        }
    }
}
