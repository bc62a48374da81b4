/*
 * Builds the per-product portfolio sections of the investment analysis report from the quote XML,
 * and supplies the value and visibility callbacks those sections use. ShowPortfolioInfo walks each
 * product selection and reads the matching product's settings, messages and fund splits. It loads
 * each fund into a FundsUtilityCore and stores totals and flags in the context's Parameters
 * dictionary. The other methods read those Parameters back, so they expect contexts that
 * ShowPortfolioInfo produced. The visibility methods return a list holding the context or an empty
 * list, and the text methods return strings built from the stored values.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Misc;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using ReportingCore = EvvaRex.SalesGear.Reporting.Core;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    { 
        /// <summary>
        /// Returns one typed context per product selection that has an investment objective profile
        /// or one of the three guaranteed product codes, and whose ShowInReport flag is exactly
        /// "True". Selections that fail either test are dropped, so the list can be empty.
        /// </summary>
        public IList<TypedReportingContext<FundsUtilityCore>> ShowPortfolioInfo(BaseReportingContext context)
        {
            IList<TypedReportingContext<FundsUtilityCore>> portfolioContexts = new List<TypedReportingContext<FundsUtilityCore>>();
            // The incoming context supplies only the list of product selections. All product,
            // client and fund details below are looked up in XMLRootContext, matched by
            // ProductUniqueID or ClientID.
            var xmlContext = context as XmlReportingContext;

            var productSelectionsNode = ReportingCore.ReportUtils.GetNodes(xmlContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection");
            while (productSelectionsNode.MoveNext())
            {
                // The ContractID, ProductCode, ProductUniqueID and SellType paths are read
                // relative to the current selection node. Each is taken from its
                // ProductOptions/ProductOption child.
                var productSelectionsNodeInfo = productSelectionsNode.Current;
                var contractId = ReportingCore.ReportUtils.GetXMLStringValue(productSelectionsNodeInfo, "ProductOptions/ProductOption/ContractID");
                string productCode = ReportingCore.ReportUtils.GetXMLStringValue(productSelectionsNodeInfo, "ProductOptions/ProductOption/ProductCode");
                string productUniqueId = ReportingCore.ReportUtils.GetXMLStringValue(productSelectionsNodeInfo, "ProductOptions/ProductOption/ProductUniqueID");
                string sellType = ReportingCore.ReportUtils.GetXMLStringValue(productSelectionsNodeInfo, "ProductOptions/ProductOption/SellType");
                // Need and Goal come from the document root, not from the selection, so every
                // portfolio in the result carries the same Goal value.
                var need = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Need");
                var goal = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Goal");
                string productName = GetGalaxyEliteProductName(productCode, sellType);
                string learnerName = string.Empty;
                // An empty ClientID leaves learnerName empty. Otherwise the client's FirstNames
                // and Surname are joined with a single space.
                string sanInsuredPerson = ReportingCore.ReportUtils.GetXMLStringValue(productSelectionsNodeInfo, "ClientID");
                if (sanInsuredPerson != "")
                {
                    var firstNames = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Clients/Client[ClientID=" + sanInsuredPerson + "]/FirstNames");
                    var surname = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Clients/Client[ClientID=" + sanInsuredPerson + "]/Surname");
                    learnerName = string.Format("{0} {1}", firstNames, surname);

                }
                int? contractIdVal = XMLRootContext.XPath.GetXMLIntValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/FundsProductID");

                // Missing numeric or boolean settings fall back through the null-coalescing
                // defaults: the risk profile and period become 0, and the flags become false. The
                // Show* display values stay raw strings and are passed to the report unchanged.
                int riskProfile = XMLRootContext.XPath.GetXMLIntValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/RiskProfiler/Profile") ?? 0;
                bool advancedBuilder = XMLRootContext.XPath.GetXMLBoolValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/RiskProfiler/AdvancedBuilder") ?? false;
                bool showAssetAllocation = XMLRootContext.XPath.GetXMLBoolValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/RiskProfiler/ShowAssetAllocations") ?? false;
                // ShowInReport is kept as text. Further down, only the exact, case-sensitive
                // string "True" adds the context to the result.
                string displayPDF = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowInReport");
                int period = XMLRootContext.XPath.GetXMLIntValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/Period") ?? 0;
                bool showTop20 = XMLRootContext.XPath.GetXMLBoolValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowTop20") ?? false;
                string compView = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/CompView");
                string displaySAMon = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowSAMoney");
                string displaySAFixed = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowSAFixed");
                string displaySAEquity = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowSAEquity");
                string displaySAProperty = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowSAProperty");
                string displayForEquity = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowForeignEquity");
                string displayForAA = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowForeignAAFI");
                string displayCPI = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowCPI");
                string displayPortfolio = XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/ShowPortfolio");
                int cpiPlusValue = XMLRootContext.XPath.GetXMLIntValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/CPISelected") ?? 0;

                decimal iMLEquity = 0;
                decimal iMLProperty = 0;
                decimal iMLOffshore = 0;

                // The three IML mandate values are read only when the product has a Funds node,
                // and stay 0 otherwise. decimal.Parse throws on text that is not a number.
                if (XMLRootContext.XPath.NodeExist("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/Funds"))
                {
                    iMLEquity = decimal.Parse(XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/Funds/Mandates/IMLEquity", "0"));
                    iMLProperty = decimal.Parse(XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/Funds/Mandates/IMLProperty", "0"));
                    iMLOffshore = decimal.Parse(XMLRootContext.XPath.GetXMLStringValue("/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/Funds/Mandates/IMLOffshore", "0"));
                }

                var messageNotEnoughReturns = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/MessageNotEnoughReturns");
                var messageNoReturns = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/MessageNoReturns");
                var messageExcludeFromPortfolio = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/MessageExcludeFromPortfolioTool");
                var messageNoSecurities = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/MessageNoSecurities");
                var messageLessThan20 = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/MessageLessThan20");
                var messageNotUnitTrust = ReportingCore.ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/MessageNotUnitTrustFund");

                string premiumType = "";

                // Any HavePremiumType other than BusinessConstants.SINGLE, including an empty or
                // missing value, is treated as REGULAR.
                string havePremiumType = ReportingCore.ReportUtils.GetXMLStringValue(productSelectionsNodeInfo, "HavePremiumType");
                if (havePremiumType == BusinessConstants.SINGLE)
                {
                    premiumType = BusinessConstants.SINGLE;
                }
                else
                {
                    premiumType = BusinessConstants.REGULAR;
                }

                // The stored Period code is mapped to the value handed to GetFundsUtility: 1 gives
                // 4, 2 gives 12, and anything else, including the default 0, gives 20.
                int actualPeriod = 0;
                if (period == 1)
                {
                    actualPeriod = 4;
                }
                else if (period == 2)
                {
                    actualPeriod = 12;
                }
                else
                {
                    actualPeriod = 20;
                }

                // The funds core is created before any fund is added. The totals computed later
                // read its FundSelection, PortfolioSectors and Top20PortfolioSecurities only after
                // every fund has been added.
                FundsUtilityCore fundsUtilityCore = GetFundsUtility(riskProfile, contractId, showAssetAllocation, actualPeriod, cpiPlusValue);
                // The XPath predicate Split > 0 skips funds with a zero or negative split before
                // they reach the core.
                var funds = ReportingCore.ReportUtils.GetNodes(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + productUniqueId + "']/Funds/Fund[Split > 0]");
                while (funds.MoveNext())
                {
                    var fundNode = funds.Current;
                    // A Split value that cannot be read becomes 0 through the ?? fallback. The
                    // double value is converted to decimal.
                    decimal split = (decimal)(ReportingCore.ReportUtils.GetXMLDoubleValue(fundNode, "Split") ?? 0);
                    string fundCode = ReportingCore.ReportUtils.GetXMLStringValue(fundNode, "FundInfo/FundCode");
                    // The repository is resolved from the container for each fund. The fund row is
                    // then found by matching its ILBDCode column against the FundCode read from
                    // the XML.
                    var repCoreFundInfoSearch = IocContainer.Resolve<IRepository<CoreFundInfo, int>>();
                    var repCoreFundInfo = repCoreFundInfoSearch.GetUniqueByQuery("From CoreFundInfo Where ILBDCode = :ILBDCode", fundCode);
                    // The split is stored in the XML as a percentage and handed to the core as a
                    // fraction. For example, a Split of 25 is added as 0.25.
                    fundsUtilityCore.AddFund(repCoreFundInfo, split / 100);
                }

                TypedReportingContext<FundsUtilityCore> portfolioContext = new TypedReportingContext<FundsUtilityCore>(fundsUtilityCore, context);

                // A product with no investment objective profile is still reported when its code
                // is FLEXINV_ED_GUAR, FLEXINV_ED_ELEVATOR_ or FOCUSINV_ED_GUA. Any other product
                // without a profile is skipped entirely.
                if (portfolioContext.Entity.InvestmentObjectiveProfile != null || productCode == "FLEXINV_ED_GUAR" || productCode == "FLEXINV_ED_ELEVATOR_" || productCode == "FOCUSINV_ED_GUA")
                {
                    portfolioContext.Parameters["ProductCode"] = productCode;
                    portfolioContext.Parameters["SellType"] = sellType;
                    portfolioContext.Parameters["ProductName"] = productName;
                    portfolioContext.Parameters["PremiumType"] = premiumType;
                    portfolioContext.Parameters["InvestmentGoal"] = goal;
                    // TotalTop20 starts at 0, so the key exists even when there are no Top20
                    // securities or no selected funds.
                    portfolioContext.Parameters["TotalTop20"] = 0.ToDecimal();
                    portfolioContext.Parameters["IsAdvancedBuilder"] = advancedBuilder;

                    // isOptimal, isEldaLix and isGuar are always written here. The visibility
                    // methods below unbox them as bool, so they rely on these keys being set.
                    var isOptimal = productCode == "OPTIINV";
                    var isEldaLix = productCode == "TELRIVIO" || productCode == "TELRIVIO_";

                    portfolioContext.Parameters["isOptimal"] = isOptimal;
                    portfolioContext.Parameters["isEldaLix"] = isEldaLix;

                    // A guaranteed product code alone is not enough to set isGuar. The class-level
                    // guarSpecified flag must also be true.
                    bool isGuar = ((productCode == "FLEXINV_ED_GUAR" || productCode == "FOCUSINV_ED_GUA" || productCode == "FLEXINV_ED_ELEVATOR_") && guarSpecified);

                    portfolioContext.Parameters["isGuar"] = isGuar;

                    // TotalSectorSplit is set only when PortfolioSectors is not null. Otherwise
                    // the key is left unset in Parameters.
                    decimal TotalSectorPerc = 0;
                    if (fundsUtilityCore.PortfolioSectors != null)
                    {
                        foreach (var sector in fundsUtilityCore.PortfolioSectors)
                        {
                            TotalSectorPerc += sector.SectorSplit;
                        }
                        portfolioContext.Parameters["TotalSectorSplit"] = TotalSectorPerc;
                    }

                    decimal totalSplits = 0;
                    decimal totalSAMoney = 0;
                    decimal totalSAFixed = 0;
                    decimal totalSAEquity = 0;
                    decimal totalSAProperty = 0;
                    decimal totalForeignEquity = 0;
                    decimal totalForeignAA = 0;

                    double oneYearResult = 0, threeYearResult = 0, fiveYearResult = 0;
                    double Year1Total = 0, Year3Total = 0, Year5Total = 0;

                    // Each fund's split and asset-class percentages are summed across
                    // FundSelection. For example, splits of 0.6 and 0.4 give a TotalSplit of 1.0.
                    foreach (var item in fundsUtilityCore.FundSelection)
                    {
                        totalSplits += item.Split;
                        totalSAMoney += item.SAMoneyMarketPercent;
                        totalSAFixed += item.SAFixedInterestPercent;
                        totalSAEquity += item.SAEquityPercent;
                        totalSAProperty += item.SAPropertyPercent;
                        totalForeignEquity += item.ForeignEquityPercent;
                        totalForeignAA += item.ForeignAAFIPercent;

                        // A return is added to its year total only when its text form is not
                        // "N/A", so the totals count only the funds that report that period.
                        if (item.FundOneYearReturn.ToString() != "N/A")
                        {
                            oneYearResult = (double)item.FundOneYearReturn;
                            Year1Total += oneYearResult;
                        }

                        if (item.FundThreeYearReturn.ToString() != "N/A")
                        {
                            threeYearResult = (double)item.FundThreeYearReturn;
                            Year3Total += threeYearResult;
                        }
                        if (item.FundFiveYearReturn.ToString() != "N/A")
                        {
                            fiveYearResult = (double)item.FundFiveYearReturn;
                            Year5Total += fiveYearResult;
                        }

                        // The Top20 sum does not depend on the current fund. Each pass recomputes
                        // it from the same collection, so the stored value is the sum of all Top20
                        // Perc values whenever at least one fund is selected.
                        decimal top20total = 0;
                        if (fundsUtilityCore.Top20PortfolioSecurities != null)
                        {
                            foreach (var s in fundsUtilityCore.Top20PortfolioSecurities)
                            {
                                top20total += s.Perc;
                            }
                            portfolioContext.Parameters["TotalTop20"] = top20total;
                        }
                    }
                    portfolioContext.Parameters["TotalSplit"] = totalSplits;
                    portfolioContext.Parameters["TotalSAMoney"] = totalSAMoney;
                    portfolioContext.Parameters["TotalSAFixed"] = totalSAFixed;
                    portfolioContext.Parameters["TotalSAEquity"] = totalSAEquity;
                    portfolioContext.Parameters["TotalSAProperty"] = totalSAProperty;
                    portfolioContext.Parameters["TotalForeignEquity"] = totalForeignEquity;
                    portfolioContext.Parameters["TotalForeignAA"] = totalForeignAA;
                    portfolioContext.Parameters["Year1Total"] = Year1Total;
                    portfolioContext.Parameters["Year3Total"] = Year3Total;
                    portfolioContext.Parameters["Year5Total"] = Year5Total;
                    // ActualPeriod holds the mapped value (4, 12 or 20), while Years keeps the raw
                    // Period code that SelectedYears later translates.
                    portfolioContext.Parameters["ActualPeriod"] = actualPeriod;
                    portfolioContext.Parameters["Years"] = period;
                    portfolioContext.Parameters["EducationLearnerName"] = learnerName;
                    portfolioContext.Parameters["DisplayCompView"] = compView;
                    portfolioContext.Parameters["DisplaySAMon"] = displaySAMon;
                    portfolioContext.Parameters["DisplaySAFixed"] = displaySAFixed;
                    portfolioContext.Parameters["DisplaySAEquity"] = displaySAEquity;
                    portfolioContext.Parameters["DisplaySAProperty"] = displaySAProperty;
                    portfolioContext.Parameters["DisplayForEquity"] = displayForEquity;
                    portfolioContext.Parameters["DisplayForAA"] = displayForAA;
                    portfolioContext.Parameters["DisplayCPI"] = displayCPI;
                    portfolioContext.Parameters["DisplayPortfolio"] = displayPortfolio;
                    portfolioContext.Parameters["CPIPlusValue"] = cpiPlusValue;
                    portfolioContext.Parameters["ShowTop20Items"] = showTop20;

                    portfolioContext.Parameters["IMLEquity"] = iMLEquity;
                    portfolioContext.Parameters["IMLProperty"] = iMLProperty;
                    portfolioContext.Parameters["IMLOffshore"] = iMLOffshore;

                    portfolioContext.Parameters["MessageNotEnoughReturns"] = messageNotEnoughReturns;
                    portfolioContext.Parameters["MessageNoReturns"] = messageNoReturns;
                    portfolioContext.Parameters["MessageExcludeFromPortfolio"] = messageExcludeFromPortfolio;
                    portfolioContext.Parameters["MessageNoSecurities"] = messageNoSecurities;
                    portfolioContext.Parameters["MessageLessThan20Securities"] = messageLessThan20;
                    portfolioContext.Parameters["MessageUnitTrustFund"] = messageNotUnitTrust;



                    // Parameters are filled in before this check, so a product whose ShowInReport
                    // is not "True" is built in full and then discarded.
                    if (displayPDF == "True")
                    {
                        portfolioContexts.Add(portfolioContext);
                    }






                }
            }

            return portfolioContexts;
        }

        /// <summary>
        /// Builds the profile label. Guaranteed products get the BalancedGrowth resource, Optimal
        /// and TelRivio codes get the text from GetProfileDescription, and all other products get
        /// the profile name. The WithProtection suffix is added only for single-premium contexts
        /// when BalancedGrowthWithProtection is "True".
        /// </summary>
        public string PortfolioProfileDescription(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var withProtection = String.Empty;
            var premiumType = (string)context.Parameters["PremiumType"];
            var productCode = (string)context.Parameters["ProductCode"];
           
            
            // Both values are compared as exact strings: PremiumType must be "Single" and the
            // class-level BalancedGrowthWithProtection must be "True". Any other pair leaves the
            // suffix empty.
            if (premiumType == "Single" && BalancedGrowthWithProtection == "True")
            {
                withProtection = Reporting.IAT.ReportResources.WithProtection;
            }
            else
            {
                withProtection = "";
            }
            if ((bool)context.Parameters["isGuar"])
            {
                return Reporting.IAT.ReportResources.BalancedGrowth + withProtection;
            }
            else if (productCode == "OPTIINV" || productCode == "TELRIVIO" || productCode == "TELRIVIO_")
            {
                // For these codes the description comes from GetProfileDescription, keyed by the
                // profile Id as text, and the protection suffix is not added.
                return GetProfileDescription(context.Entity.InvestmentObjectiveProfile.Id.ToString(), "False", "True");
            }
            else
            {
                // The fallback branch reads InvestmentObjectiveProfile.Name directly, so it
                // expects the entity to carry a profile.
                return context.Entity.InvestmentObjectiveProfile.Name + withProtection;
            }
        }

        /// <summary>
        /// Returns the product name stored by ShowPortfolioInfo. The as-cast yields null if the key
        /// holds a value that is not a string.
        /// </summary>
        public string ProductName(TypedReportingContext<FundsUtilityCore> context, string fmtString)
        {
            return context.Parameters["ProductName"] as string;
        }

        /// <summary>
        /// Translates the stored Period code into a year count for display. For example, 2 becomes
        /// "3" and 3 becomes "5", while any other value, such as 1 or the default 0, is returned
        /// unchanged.
        /// </summary>
        public string SelectedYears(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var years = (int)context.Parameters["Years"];
            if (years == 2)
            {
                years = years + 1;
            }
            else if (years == 3)
            {
                years = years + 2;
            }
            return years.ToString();
        }

        /// <summary>
        /// Returns the context only when PremiumType is exactly "Regular", and an empty list
        /// otherwise, so the section appears for regular-premium contexts alone.
        /// </summary>
        public IList<BaseReportingContext> RegularHeading(BaseReportingContext context)
        {
            List<BaseReportingContext> reportingContexts = new List<BaseReportingContext>();
            var premiumType = (string)context.Parameters["PremiumType"];
            if (premiumType == "Regular")
            {
                reportingContexts.Add(context);
            }
            return reportingContexts;
        }

        /// <summary>
        /// Returns the context only when PremiumType is exactly "Single", which matches the value
        /// ShowPortfolioInfo stores for BusinessConstants.SINGLE selections. Any other value
        /// returns an empty list.
        /// </summary>
        public IList<BaseReportingContext> LumpSumHeading(BaseReportingContext context)
        {
            List<BaseReportingContext> reportingContexts = new List<BaseReportingContext>();
            var premiumType = (string)context.Parameters["PremiumType"];
            if (premiumType == "Single")
            {
                reportingContexts.Add(context);
            }
            return reportingContexts;
        }

        /// <summary>
        /// The InvestmentGoal is the root Goal text stored by ShowPortfolioInfo. The context is
        /// returned only when that text equals "7", and an empty list otherwise.
        /// </summary>
        public IList<BaseReportingContext> EducationHeading(BaseReportingContext context)
        {
            List<BaseReportingContext> reportingContexts = new List<BaseReportingContext>();
            var investmentGoal = (string)context.Parameters["InvestmentGoal"];
            if (investmentGoal == "7")
            {
                reportingContexts.Add(context);
            }
            return reportingContexts;
        }

        /// <summary>
        /// Returns the learner name stored by ShowPortfolioInfo. It is empty when the selection had
        /// no ClientID.
        /// </summary>
        public string PILearnerName(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            var learnerName = context.Parameters["EducationLearnerName"] as string;
            return learnerName;
        }

        /// <summary>
        /// Guaranteed, Optimal and EldaLix products never show this profile section. The checks
        /// come before the profile access, which would throw for a guaranteed product that has no
        /// profile.
        /// </summary>
        public IList<BaseReportingContext> HighIncomeCapitalSecurityProfile(TypedReportingContext<FundsUtilityCore> context)
        {
            List<BaseReportingContext> reportingContexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isGuar"])
            {
                return reportingContexts;
            }
            if ((bool)context.Parameters["isOptimal"])
            {
                return reportingContexts;
            }
            if ((bool)context.Parameters["isEldaLix"])
            {
                return reportingContexts;
            }

            if (context.Entity.InvestmentObjectiveProfile.Id == 1)
            {
                reportingContexts.Add(context);
            }
            return reportingContexts;
        }

        /// <summary>
        /// Applies the same three exclusions as HighIncomeCapitalSecurityProfile in the same order,
        /// but selects contexts whose profile Id is 2. The order matters because the profile is
        /// read only after the guaranteed, Optimal and EldaLix checks.
        /// </summary>
        public IList<BaseReportingContext> RealIncomeCapitalPresProfile(TypedReportingContext<FundsUtilityCore> context)
        {

            List<BaseReportingContext> reportingContexts = new List<BaseReportingContext>();

            if ((bool)context.Parameters["isGuar"])
            {
                return reportingContexts;
            }
            if ((bool)context.Parameters["isOptimal"])
            {
                return reportingContexts;
            }
            if ((bool)context.Parameters["isEldaLix"])
            {
                return reportingContexts;
            }

            if (context.Entity.InvestmentObjectiveProfile.Id == 2)
            {
                reportingContexts.Add(context);
            }
            return reportingContexts;
        }
    }
}
