/*
 * Builds small quote XML documents inline and runs each through one report class with the en-ZA
 * culture. It then checks the returned RTF text for expected lines and for sections that must stay
 * out. Each document carries only the elements its assertions rely on, so every asserted amount
 * can be traced back to the XML by hand. Two tests rerun the same report with the commission block
 * removed, to check that the commission fields print empty rather than failing.
 */
using System.Text.RegularExpressions;
using EvvaRex.SalesGear.Reporting.HealthSolutions;
using EvvaRex.SalesGear.Reporting.Ixbezo;
using Xunit;

namespace Reports.Tests
{
    // 010 and 033: the XML-driven reports, run through FrontOfficeReport on their embedded templates.
    public class XmlReportTests
    {
        /// <summary>
        /// Every report gets this culture, which sets the date order and digit grouping the
        /// assertions expect.
        /// </summary>
        private const string Culture = "en-ZA";

        [Fact]
        public void IxbezoFixedDepositQuoteShowsClientTermsAndRates()
        {
            // Single-quoted attributes keep the XML valid inside a verbatim string. One client is
            // linked to the contract through ClientID 1, and one fixed-deposit product carries the
            // term, minimum deposit, rate and payment frequency asserted below.
            string xml = @"<Quote><NonProduction>True</NonProduction><QuoteDate>2026-03-01</QuoteDate>
  <Preparer><FirstNames>Anna</FirstNames><Surname>Botha</Surname><Code>123456</Code><Channel>Broker</Channel></Preparer>
  <Clients><Client ClientType='Individual'><ClientID>1</ClientID><TitleID>0</TitleID><FirstNames>Johan</FirstNames><Surname>Smit</Surname>
    <DOB>1970-05-04</DOB><Gender>M</Gender><TaxStatus>Individual</TaxStatus></Client></Clients>
  <Contracts><Contract><ContractingParties><ContractingParty><ClientID>1</ClientID></ContractingParty></ContractingParties>
    <Products><Product ProductCode='FIX_DEP'><Term>12</Term><MinimumDeposit>25000</MinimumDeposit><NominalRate>7.5</NominalRate>
      <InterestFreq>Quarterly</InterestFreq></Product></Products></Contract></Contracts></Quote>";

            // RunReport returns the whole document as one string, so the assertions below are
            // substring checks on raw RTF, control words and escapes included.
            string rtf = new Report(xml, Culture).RunReport();

            // The output must be RTF from its very first character.
            Assert.StartsWith(@"{\rtf1", rtf);
            Assert.Contains("THIS IS NOT AN OFFICIAL QUOTE", rtf);
            Assert.Contains("IXBEZO FIXED DEPOSIT", rtf);
            // No title text is given, so the title printed before the name is derived from
            // TitleID.
            Assert.Contains("Name: Mr Johan Smit", rtf);
            // The date of birth is printed day first.
            Assert.Contains("Date of birth: 04/05/1970", rtf);
            Assert.Contains("Name: Anna Botha", rtf);
            Assert.Contains(@"Minimum investment: 25\u160?000.00", rtf);
            Assert.Contains("Selected term: 12 months", rtf);
            Assert.Contains("Interest payment frequency: Quarterly", rtf);
            // Only the integer part is matched, so the assert holds however many decimals the 7.5
            // rate is printed with.
            Assert.Contains("Nominal rate: 7", rtf);
            Assert.Contains("long-term fixed deposit", rtf);
            // Notice-deposit and Money24 sections stay out of a fixed-deposit quote.
            Assert.DoesNotContain("Notice period:", rtf);
        }

        [Fact]
        public void ComparisonShowsBenefitsAndTotalsPerQuotedPlan()
        {
            // The first product carries a full name and the benefits asserted below, and the
            // second carries an empty Active element. The premiums are chosen so that each total
            // can be checked by hand.
            string xml = @"<Quote><Clients><Client><ClientID>1</ClientID><TitleID>1</TitleID><FirstNames>Maria</FirstNames><Surname>Naidoo</Surname></Client></Clients>
  <Contracts><Contract><Products>
    <Product ProductCode='FEDMCORE'><ProductFullName>Maxima Core</ProductFullName><Members><Member><ClientID>1</ClientID>
      <Premium>1500</Premium><Savings><Amount>400</Amount></Savings><LJP><Premium>150</Premium></LJP>
      <MajorMedicalExpenses><MajorMedicalExpense><Limit>Unlimited</Limit></MajorMedicalExpense></MajorMedicalExpenses>
      <OutOfHospitalExtBenefit>12000</OutOfHospitalExtBenefit>
      <Dependants><Dependant><IncludeInQuote>True</IncludeInQuote><Premium>800</Premium></Dependant>
        <Dependant><IncludeInQuote>False</IncludeInQuote><Premium>700</Premium></Dependant></Dependants></Member></Members></Product>
    <Product ProductCode='BONESSENTIAL'><Active/><Members><Member><ClientID>1</ClientID><Premium>1200</Premium>
      <Savings><Amount>0</Amount></Savings><LJP><Premium>0</Premium></LJP></Member></Members></Product>
  </Products></Contract></Contracts></Quote>";

            string rtf = new Comparison(xml, Culture).RunReport();

            Assert.Contains("Mrs Maria Naidoo", rtf);
            Assert.Contains("Cover option chosen: Maxima Core", rtf);
            Assert.Contains(@"HOSPITAL PLANS", rtf);
            // The columns after the caption are separated by RTF \tab words, and the two columns
            // with no major medical limit print N/A.
            Assert.Contains(@"Major medical expenses: limit:\tab Unlimited\tab N/A\tab N/A", rtf);
            // The out-of-hospital amount is printed without cents, unlike the premiums.
            Assert.Contains(@"Out-of-hospital insured cover:\tab 12 000", rtf);
            // 2 300.00 is the member's 1 500 plus the 800 of the one dependant with IncludeInQuote
            // True; the excluded dependant's 700 is left out. 1 200.00 matches the second
            // product's member premium.
            Assert.Contains(@"Premium:\tab 2 300.00\tab 0.00\tab 1 200.00", rtf);
            // 2 850.00 is that 2 300 plus the 400 of Savings Amount and the 150 of LJP Premium.
            Assert.Contains(@"Total premium:\tab 2 850.00", rtf);
            Assert.DoesNotContain("SAVINGS PLANS", rtf);
        }

        [Fact]
        public void IndividualQuoteShowsFamilyPremiumsAndCommission()
        {
            // The main member has two included dependants, a spouse and a child. Their names and
            // titles come from the entries under DependantClients with matching ClientIDs, and the
            // child's title is given as TitleText instead of TitleID.
            string xml = @"<Quote><Preparer><FirstNames>Anna</FirstNames><Surname>Botha</Surname><Channel>Broker</Channel></Preparer>
  <Clients><Client><ClientID>1</ClientID><TitleID>0</TitleID><FirstNames>Sipho</FirstNames><Surname>Dlamini</Surname><Gender>M</Gender></Client></Clients>
  <Contracts><Contract><Products><Product ProductCode='FEDIND'><ILBDProductCode>FEDIND</ILBDProductCode>
    <Commissions><Commission><Percentage>3.5</Percentage><Amount>95.4</Amount></Commission></Commissions>
    <Members><Member><ClientID>1</ClientID><ALB>45</ALB><PlanType>FedMaximaCore</PlanType><Premium>2000</Premium>
      <Savings><Amount>300</Amount></Savings><LJP><LJPType>No</LJPType><WholeYears>3</WholeYears><Premium>100</Premium></LJP>
      <PrimaryCareBenefits><PrimaryCareBenefit><PrimaryCareType>GP visits</PrimaryCareType><Text>R4 500 a family</Text></PrimaryCareBenefit></PrimaryCareBenefits>
      <Dependants>
        <Dependant><ClientID>2</ClientID><IncludeInQuote>True</IncludeInQuote><DependantType>Adult</DependantType><IsSpouse>True</IsSpouse>
          <MonthlyIncome>12000</MonthlyIncome><ALB>43</ALB><Premium>1500</Premium><Savings><Amount>200</Amount></Savings><LJP><Premium>0</Premium></LJP></Dependant>
        <Dependant><ClientID>3</ClientID><IncludeInQuote>True</IncludeInQuote><DependantType>Child</DependantType>
          <ALB>10</ALB><Premium>500</Premium><Savings><Amount>0</Amount></Savings><LJP><Premium>0</Premium></LJP></Dependant></Dependants>
      <DependantClients>
        <Client><ClientID>2</ClientID><TitleID>1</TitleID><FirstNames>Thandi</FirstNames><Surname>Dlamini</Surname><Gender>F</Gender></Client>
        <Client><ClientID>3</ClientID><TitleText>Master</TitleText><FirstNames>Lwazi</FirstNames><Surname>Dlamini</Surname><Gender>M</Gender></Client>
      </DependantClients></Member></Members></Product></Products></Contract></Contracts></Quote>";

            string rtf = new Indiv(xml, Culture).RunReport();

            Assert.Contains("Fedhealth MEDICAL Scheme QUOTE", rtf);
            // M+ is the category expected for a main member with two included dependants.
            Assert.Contains("Membership category: M+", rtf);
            // The gender codes M and F print as Male and Female.
            Assert.Contains(@"Name: Mr Sipho Dlamini\tab Age: 45\tab Gender: Male", rtf);
            // Monthly income is given only for the spouse and prints with cents.
            Assert.Contains(@"Mrs Thandi Dlamini\tab Age: 43\tab Gender: Female\tab Spouse: Yes\tab Monthly income: 12 000.00", rtf);
            Assert.Contains(@"Master Lwazi Dlamini\tab Premium: 500.00", rtf);
            Assert.Contains("Option: Maxima Core", rtf);
            // The whole years and the penalty premium both come from the member's LJP element.
            Assert.Contains(@"Years: 3\tab Penalty premium: 100.00", rtf);
            // 4 600.00 is the member's 2 000 + 300 savings + 100 LJP, plus the spouse's 1 500 +
            // 200 savings, plus the child's 500.
            Assert.Contains("Grand total: 4 600.00", rtf);
            // Primary care benefits are numbered from 1, with the type and the text separated by
            // tabs.
            Assert.Contains(@"1.\tab GP visits\tab R4 500 a family", rtf);
            // The commission amount 95.4 prints with two decimals, in brackets.
            Assert.Contains("(95.40)", rtf);
            // With a spouse among the dependants, the no-spouse notice stays out.
            Assert.DoesNotContain("The quote includes no spouse.", rtf);

            // A quote without commission leaves the commission blank.
            rtf = new Indiv(xml.Replace("<Commissions><Commission><Percentage>3.5</Percentage><Amount>95.4</Amount></Commission></Commissions>", ""), Culture).RunReport();
            // The Replace must match the XML text exactly. If it matched nothing, the commission
            // would stay and this assert would fail. The brackets print with nothing between them.
            Assert.Contains("Commission:  ()", rtf);
        }

        [Fact]
        public void GapAndCashbackShowsMembersBenefitAndCommission()
        {
            // The preparer's Channel and IsEmerald drive the channel line. The gap product has two
            // yearly commissions and one partner dependant, and the cash back product gives its
            // daily benefit and yearly increase as coded values.
            string xml = @"<Quote><Preparer><FirstNames>Anna</FirstNames><Surname>Botha</Surname><Channel>PFA</Channel><IsEmerald>True</IsEmerald></Preparer>
  <Clients><Client><ClientID>1</ClientID><TitleID>5</TitleID><FirstNames>Pieter</FirstNames><Surname>Venter</Surname><Gender>M</Gender></Client></Clients>
  <Contracts><Contract><Products>
    <Product><ILBDProductCode>GAP</ILBDProductCode><Premium><Amount>210</Amount></Premium>
      <Commissions><Commission><CommName>HEALTHSOLUTION_YEAR_1</CommName><Amount>50</Amount></Commission>
        <Commission><CommName>HEALTHSOLUTION_YEAR_2</CommName><Amount>25.5</Amount></Commission></Commissions>
      <Members><Member><ClientID>1</ClientID><ALB>52</ALB>
        <Dependants><Dependant><ClientID>2</ClientID><IncludeInQuote>True</IncludeInQuote><RelationshipToMember>Partner</RelationshipToMember><ALB>50</ALB></Dependant></Dependants>
        <DependantClients><Client><ClientID>2</ClientID><TitleID>1</TitleID><FirstNames>Elsa</FirstNames><Surname>Venter</Surname><Gender>F</Gender></Client></DependantClients>
      </Member></Members></Product>
    <Product><ILBDProductCode>CASH</ILBDProductCode><DailyBenefit>4Hundred</DailyBenefit><AnnualDailyBenefitIncrease>CCI</AnnualDailyBenefitIncrease>
      <Premium><Amount>95.5</Amount></Premium></Product>
  </Products></Contract></Contracts></Quote>";

            string rtf = new GapAndCashback(xml, Culture).RunReport();

            // PFA with IsEmerald True prints as the adviser channel with the Emerald suffix.
            Assert.Contains("Channel: EvvaRex Personal Financial Adviser (Emerald)", rtf);
            // This report puts a full stop after the title, unlike the individual quote.
            Assert.Contains(@"Name: Dr. Pieter Venter\tab Age: 52", rtf);
            Assert.Contains(@"Mrs. Elsa Venter\tab Age: 50\tab Gender: Female", rtf);
            Assert.Contains("Gap cover premium: 210.00", rtf);
            Assert.Contains("Cash back cover premium: 95.50", rtf);
            // The coded daily benefit 4Hundred is printed as the amount 400.00.
            Assert.Contains("Daily benefit: 400.00", rtf);
            // The increase code CCI prints the compulsory wording, and the voluntary wording is
            // checked absent below.
            Assert.Contains("(compulsory cover increase)", rtf);
            // Commissions are told apart by CommName; the 25.5 for year 2 prints as 25.50.
            Assert.Contains("Year 2: 25.50", rtf);
            Assert.DoesNotContain("voluntary cover increase", rtf);

            // A quote without commission leaves the amounts blank.
            rtf = new GapAndCashback(Regex.Replace(xml, "<Commissions>.*?</Commissions>", "", RegexOptions.Singleline), Culture).RunReport();
            // RegexOptions.Singleline lets .*? run across the line breaks inside the Commissions
            // block, so the whole block goes. The year 2 label is then followed directly by the
            // paragraph mark.
            Assert.Contains(@"Year 2: \par", rtf);
        }
    }
}
