/*
 * Supplies the investment analysis report with rationale sections and their labels, read from the
 * quote XML through XPath. List methods select Rationale children of the current node by
 * RationaleID, clone each hit and wrap it in a new XmlReportingContext linked to the calling
 * context. The report then repeats a section once per rationale, in document order. String methods
 * read names and descriptions from that rationale node and use the Afrikaans fields only when the
 * thread culture is exactly af-ZA. Profile and product labels climb two levels to ProductOptions
 * and look the product up from the document root held in XMLRootContext.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Xml.XPath;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Core;
using Unity;
using System.Threading;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        #region Profile Rationales

        /// <summary>
        /// Outputs the risk profile rationale label 
        /// (i.e. either Investment Strategy or Investment Objective Profile)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string ProfileRationaleLabel(XmlReportingContext context, string formatStr)
        {
            // Two levels up from the current node, only the first ProductOption's id is read; when
            // there is none, the default is an empty string.
            string productId = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/ProductUniqueID", "");
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']", productId);
            // The search starts at the root context, not the current node, so it finds the product
            // anywhere under /Quote/Contracts.
            XPathNodeIterator productOptionNodeIterator = ReportUtils.GetNodes(XMLRootContext.XPath, xpath);
            // Only the first product with that UniqueID is used; any later duplicates are ignored.
            if (productOptionNodeIterator.MoveNext() == true)
            {
                string productCode = ReportUtils.GetXMLStringValue(productOptionNodeIterator.Current, "@ProductCode", "");
                // An exact, case-sensitive match on one of three codes gives the strategy label.
                // Every other code, and a product that is not found, gives the objective profile
                // label.
                if (productCode == "OPTIINV" || productCode == "TELRIVIO" || productCode == "TELRIVIO_")
                {
                    return ReportResources.InvestmentStrategyRationale;
                }
                else
                {
                    return ReportResources.InvestmentObjectiveProfileRationale;
                }
            }
            else
            {
                return ReportResources.InvestmentObjectiveProfileRationale;
            }
        }

        /// <summary>
        /// Outputs the risk profile rationale name 
        /// (i.e. either Investment Strategy or Investment Objective Profile)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string ProfileRationaleName(XmlReportingContext context, string formatStr)
        {
            string productId = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/ProductUniqueID", "");
            string xpath = string.Format("/Quote/Contracts/Contract/Products/Product[UniqueID='{0}']", productId);
            XPathNodeIterator productOptionNodeIterator = ReportUtils.GetNodes(XMLRootContext.XPath, xpath);
            if (productOptionNodeIterator.MoveNext() == true)
            {
                string productCode = ReportUtils.GetXMLStringValue(productOptionNodeIterator.Current, "@ProductCode", "");
                XPathExpression expr = productOptionNodeIterator.Current.Compile(@"RiskProfiler");
                XPathNodeIterator riskProfiler = productOptionNodeIterator.Current.Select(expr);
                // Set before MoveNext, and true only for this product code when the product has no
                // RiskProfiler child. A product with this code that does have a RiskProfiler is
                // described from it like any other.
                bool forcesElevator = (productCode == "FLEXINV_ED_ELEVATOR" && riskProfiler.Count == 0);

                if (riskProfiler.MoveNext() == true)
                {
                    // The first RiskProfiler child is described, and the clone keeps the new
                    // context on that node.
                    return InvestmentProfileDescription(new XmlReportingContext(riskProfiler.Current.Clone(), context), formatStr);
                }
                else if (forcesElevator)
                {
                    //return Elevator Profile 4 Name for FlexInv Education plan
                    return GetProfileDescription("4", "True", "False");
                }
            }
            // Reached when the product is not found, or when it has no RiskProfiler and is not the
            // elevator education code; the name is then empty.
            return string.Empty;
        }

        #endregion

        #region Premium Protection

        /// <summary>
        /// Outputs the premium protection class
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> PremiumProtectionRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Picks only the two premium protection ids. Each matching node becomes its own
            // section, so both can appear for one product.
            string xpath = @"Rationales/Rationale[@RationaleID='DIPP' or @RationaleID='DEPP']";
            XPathExpression expr = context.XPath.Compile(xpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                // iterator.Current is the iterator's own navigator and moves with the next
                // MoveNext. Without the clone, every context would end up on the last node.
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        /// <summary>
        /// Outputs the premium protection type
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string PremiumProtectionRationaleName(XmlReportingContext context, string formatStr)
        {
            string rationaleId = ReportUtils.GetXMLStringValue(context.XPath, "@RationaleID", "");
            // DIPP gives the disability label; any other id, DEPP included, gives the death label.
            if(rationaleId == "DIPP")
                return string.Format("{0}: {1}", ReportResources.PremiumProtectionBenefit, ReportResources.Disability);

            return string.Format("{0}: {1}", ReportResources.PremiumProtectionBenefit, ReportResources.Death);
        }

        #endregion

        #region Fund Rationales

        /// <summary>
        /// Outputs the rational class for funds that have a split greater than zero
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> FundRationales(XmlReportingContext context)
        {
            // Fund splits are summed on the product node, while the rationales come from the
            // current node.
            XPathNavigator productNavigator = GetProductNodeFromSelectionNode(context.XPath);
            // sum() adds the Split of every Fund entry with the code; for example, two entries of
            // 30 and 20 give 50.
            string xpath = @"sum(Funds/Fund[FundCode='{0}']/Split)";
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            string rationalDupXpath = @"Rationales/Rationale[@RationaleID='Fund' or @RationaleID='NoMatchFund' or @RationaleID='NoMatchFundMaxXtra' or @RationaleID='StrategyFundMatch' or @RationaleID='StrategyFundNotMatch']";
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
             // Covers five fund-related ids. Two rationales for the same fund code are both kept,
             // each tested against the same summed split.
             while (iterator.MoveNext())
             {
                 string fundCode = ReportUtils.GetXMLStringValue(iterator.Current.Clone(), "FundCode", "");
                 string fundSplitStr = ReportUtils.GetXMLStringValue(productNavigator, string.Format(xpath, fundCode), "");
                 double fundSplit = 0;
                 // A non-numeric result leaves the split at 0, so the rationale is dropped.
                 if(ReportUtils.IsNumber(fundSplitStr) == true)
                     fundSplit = double.Parse(fundSplitStr);
                 // A total of zero or less drops the rationale; only funds with some split produce
                 // a section.
                 if (fundSplit > 0)
                 {
                     contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
                 }
             }
            return contextList;
        }

        /// <summary>
        /// Outputs the fund name for a fund rationale
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FundRationaleName(XmlReportingContext context, string formatStr)
        {
            // The rationale's FundCode selects the Fund entry on the product node, and its
            // FundInfo supplies the name.
            XPathNavigator productNavigator = GetProductNodeFromRationaleNode(context);
            string fundCode = ReportUtils.GetXMLStringValue(context.XPath, "FundCode", "");
            string fundInfoXPath = string.Format(@"Funds/Fund[FundCode='{0}']/FundInfo", fundCode);
            // Only the exact name af-ZA switches language. When the Afrikaans name is missing, the
            // result is an empty string, not the English name.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                return ReportUtils.GetXMLStringValue(productNavigator, string.Format("{0}/FundName_AFR", fundInfoXPath), "");
            }
            return ReportUtils.GetXMLStringValue(productNavigator, string.Format("{0}/FundName", fundInfoXPath), "");
        }

        #endregion

        #region Portfolio Asset Allocation Rationales

        /// <summary>
        /// Outputs the rational class for asset allocation
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> PortfolioAssetAllocationRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // The seven ids are joined with or. Matches come back in document order, not in the
            // order they are listed here.
            string rationalDupXpath = string.Format(
                @"Rationales/Rationale[{0} or {1} or {2} or {3} or {4} or {5} or {6}]",
                @"@RationaleID='ElitePortMatch'",
                @"@RationaleID='ElitePortNoMatch'",
                @"@RationaleID='NonElitePortMatch'",
                @"@RationaleID='NonElitePortNoMatch'",
                @"@RationaleID='EliteSolution'",
                @"@RationaleID='NotAssetAllocationElite'",
                @"@RationaleID='NotAssetAllocationNonElite'");
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        /// <summary>
        /// Outputs the rational name for asset allocation
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        #region Portfolio Asset Allocation Rationale Name

        public string PortfolioAssetAllocationRationaleName(XmlReportingContext context, string formatStr)
        {
            // Follows the same culture rule as FundRationaleName, reading directly from the
            // rationale node.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                return ReportUtils.GetXMLStringValue(context.XPath, "Name_Afr", "");
            }
            return ReportUtils.GetXMLStringValue(context.XPath, "Name", "");
        }

        #endregion


        #region OM Invest Rationales

        /// <summary>
        /// Outputs the rational class for OM Invest
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> EldaLixRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Every id needs both a placeholder and an argument. string.Format ignores an extra
            // argument and throws when a placeholder has no argument.
            string rationalDupXpath = string.Format(
                    @"Rationales/Rationale[{0} or {1} or {2} or {3} or {4} or {5} or {6} or {7} or {8} or {9} or {10} or {11} or {12} or {13} or {14} or {15} or {16} or {17} or {18}]",
                    @"@RationaleID='Prod_EldaLixLife'",
                    @"@RationaleID='Prod_EldaLixLife_PreRet'",
                    @"@RationaleID='Prod_EldaLixLisp'",
                    @"@RationaleID='Prod_EldaLixLispOverflow'",
                    @"@RationaleID='Pmt_EldaLixLife'",
                    @"@RationaleID='Pmt_EldaLixLisp'",
                    @"@RationaleID='Tax_EldaLixLife'",
                    @"@RationaleID='Tax_EldaLixLife_PreRet'",
                    @"@RationaleID='Tax_EldaLixLisp'",
                    @"@RationaleID='Tax_EldaLixLisp_PreRet'",
                    @"@RationaleID='InvStrategy_EldaLixLife'",
                    @"@RationaleID='InvStrategy_EldaLixLisp'",
                    @"@RationaleID='MaximumReturnLife'",
                    @"@RationaleID='MaximumReturnLisp'",
                    @"@RationaleID='StrategyFundMatchLife'",
                    @"@RationaleID='StrategyFundNotMatchLife'",
                    @"@RationaleID='StrategyFundMatchLisp'",
                    @"@RationaleID='StrategyFundNotMatchLisp'",
                    @"@RationaleID='Tax_EldaLixLife_Transf'");
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        /// <summary>
        /// Outputs the rational name for OM Invest
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        #region OM Invest Rationale Name

        public string EldaLixRationaleName(XmlReportingContext context, string formatStr)
        {
            // Outside af-ZA the English Name is returned, even when Name_Afr is present.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                return ReportUtils.GetXMLStringValue(context.XPath, "Name_Afr", "");
            }
            return ReportUtils.GetXMLStringValue(context.XPath, "Name", "");
        }

        #endregion

        #region OM Invest Rationale Description

        public string EldaLixRationaleDescription(XmlReportingContext context, string formatStr)
        {
            // Outside af-ZA the stored Description is returned unchanged; inside it, the text is
            // built from resources by RationaleID.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                string rationaleId = ReportUtils.GetXMLStringValue(context.XPath, "@RationaleID", "");
                string reportString = string.Empty;
                string productType = string.Empty;
                //Declare productType for Life
                if (rationaleId == "Prod_EldaLixLife" || rationaleId == "Prod_EldaLixLife_PreRet" || rationaleId == "Pmt_EldaLixLife" || rationaleId == "Tax_EldaLixLife" || rationaleId == "Tax_EldaLixLife_PreRet" || rationaleId == "MaximumReturnLife" || rationaleId== "Tax_EldaLixLife_Transf")
                {
                    productType = ReportResources.TaxFreeProductName;
                }
                //Declare productType for Lisp
                if (rationaleId == "Prod_EldaLixLispOverflow" || rationaleId == "Prod_EldaLixLisp" || rationaleId == "Pmt_EldaLixLisp" || rationaleId == "Tax_EldaLixLisp" || rationaleId == "Tax_EldaLixLisp_PreRet" || rationaleId == "MaximumReturnLisp")
                {
                    productType = ReportResources.FlexibleProductName;
                }
                //Add premium to Main Product Rationales
                if (rationaleId == "Prod_EldaLixLife" || rationaleId == "Prod_EldaLixLispOverflow" || rationaleId == "Prod_EldaLixLife_PreRet" || rationaleId == "Prod_EldaLixLisp")
                {
                    string rationalPremia = ProductRationalePremium(context, formatStr);
                    reportString = productType + rationalPremia;
                }
                //No Premium added to Payment Rationales
                else if (rationaleId == "Pmt_EldaLixLife" || rationaleId == "Pmt_EldaLixLisp")
                {
                    reportString = productType;
                }
                //No Premium added to Tax Rationales
                else if (rationaleId == "Tax_EldaLixLife" || rationaleId == "Tax_EldaLixLife_PreRet" || rationaleId == "Tax_EldaLixLisp" || rationaleId == "Tax_EldaLixLisp_PreRet" || rationaleId == "Tax_EldaLixLife_Transf")
                {
                    reportString = productType;
                }
                //Give correct Optimal Profile rationale description for Strategy products
                else if (rationaleId == "InvStrategy_EldaLixLife" || rationaleId == "InvStrategy_EldaLixLisp")
                {
                    // The profile is chosen by an exact match on the English Description; any
                    // other text leaves the result empty.
                    string profileName = ReportUtils.GetXMLStringValue(context.XPath, "Description", "");
                    if (profileName == "Enhanced Income")
                    {
                        reportString = ReportResources.OptimalProfile1;
                    }
                    if (profileName == "Inflation plus 2-3%")
                    {
                        reportString = ReportResources.OptimalProfile2;
                    }
                    if (profileName == "Inflation plus 3-4%")
                    {
                        reportString = ReportResources.OptimalProfile3;
                    }
                    if (profileName == "Inflation plus 4-5%")
                    {
                        reportString = ReportResources.OptimalProfile4;
                    }
                    if (profileName == "Inflation plus 5-7%")
                    {
                        reportString = ReportResources.OptimalProfile5;
                    }
                    if (profileName == "Maximum Return")
                    {
                        reportString = ReportResources.OptimalProfile6;
                    }
                }
                //Give Product Name for Maximum Return Strategy products
                else if (rationaleId == "MaximumReturnLife" || rationaleId == "MaximumReturnLisp")
                {
                    reportString = productType;
                }
                //Give Fund Name for Strategy Funds
                else if (rationaleId == "StrategyFundMatchLife" || rationaleId == "StrategyFundNotMatchLife" || rationaleId == "StrategyFundMatchLisp" || rationaleId == "StrategyFundNotMatchLisp")
                {
                    // Runs inside the af-ZA branch, so FundRationaleName returns the Afrikaans
                    // fund name.
                    reportString = FundRationaleName(context, formatStr);
                }

                // Ids outside every branch return an empty string in Afrikaans.
                return reportString;
            }
            else
            {
                return ReportUtils.GetXMLStringValue(context.XPath, "Description", "");             
            }
        }

        #endregion

        #endregion

        #endregion

        #region Liquidity Rationales

        #region Liquidity Rationale Name

        public string LiquidityRationaleName(XmlReportingContext context, string formatStr)
        {
            // Follows the same culture rule as the other rationale names: Name_Afr only for af-ZA,
            // otherwise Name.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                return ReportUtils.GetXMLStringValue(context.XPath, "Name_Afr", "");
            }
            return ReportUtils.GetXMLStringValue(context.XPath, "Name", "");
        }

        #endregion

        /// <summary>
        /// Outputs the rational class for liquidity
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> LiquidityRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Matches a single id, so there are normally no sections or one, but every matching
            // node still gets its own context.
            string rationalDupXpath = @"Rationales/Rationale[@RationaleID='FCashLiquidity']";
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        #endregion

        #region Product Type

        /// <summary>
        /// Outputs the name of the product.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="formatStr"></param>
        /// <returns></returns>
        public string XtraProdName(XmlReportingContext context, string formatStr)
        {
            // The code comes from the first ProductOption two levels up; a missing code gives an
            // empty string.
            string productCode = ReportUtils.GetXMLStringValue(context.XPath, "../../ProductOptions/ProductOption/ProductCode", "");
            string productType = "";
            // Unlisted codes leave productType empty, but the rest of the name is still formatted
            // after it.
            switch (productCode)
            {
                case "FLEXINV_ELEVATOR_":
                case "FLEXINV_ELEVATOR":
                case "FLEXINV_RA_ELEVATOR": productType = ReportResources.FlexibleInvestmentPlan; break;

                case "FLEXINV_ED_ELEVATOR_":
                case "FLEXINV_ED_ELEVATOR": productType = ReportResources.FlexibleInvestmentPlanEducation; break;
            }
            // For example, FLEXINV_RA_ELEVATOR gives the FlexibleInvestmentPlan text, then
            // once-off, then life and pure investment in brackets, then (Xtra).
            return string.Format("{0} ({1}) ({2}: {3}) (Xtra)", productType, ReportResources.OnceOff, ReportResources.Life, ReportResources.PureInvestment);
        }

        #endregion

        #region Protected Portfolio Rationales

        /// <summary>
        /// Outputs the rational class for protected portfolio
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> ProtectedPortfolioRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Matches one id; each matching node becomes its own section, like the lists above.
            string rationalDupXpath = @"Rationales/Rationale[@RationaleID='ProtectedPortfolio']";
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        #endregion

        #region F-Cash Product Rationales

        /// <summary>
        /// Outputs the rational class for F-Cash product
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> FCashProductRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Matches one id; each matching node becomes its own section.
            string rationalDupXpath = @"Rationales/Rationale[@RationaleID='FCashProduct']";
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        #endregion

        #region F-Cash Tax Rationales

        /// <summary>
        /// Outputs the rational class for F-Cash tax
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> FCashTaxRationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contextList = new List<XmlReportingContext>();
            // Matches one id; each matching node becomes its own section.
            string rationalDupXpath = @"Rationales/Rationale[@RationaleID='FCashTax']";
            XPathExpression expr = context.XPath.Compile(rationalDupXpath);
            XPathNodeIterator iterator = context.XPath.Select(expr);
            while (iterator.MoveNext())
            {
                contextList.Add((new XmlReportingContext(iterator.Current.Clone(), context)));
            }
            return contextList;
        }

        #endregion

        #region F-Cash Rationales Name
        /// <summary>
        /// Outputs the rational name for F-Cash Product
        /// If Locale is set to Afrikaans， it will output the Name_Afr node value.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FCashProductRationaleName(XmlReportingContext context, string formatStr)
        {
            // Exact af-ZA only; a missing Name_Afr gives an empty string, not the English name.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                return ReportUtils.GetXMLStringValue(context.XPath, "Name_Afr", "");
            }
            return ReportUtils.GetXMLStringValue(context.XPath, "Name", "");
        }
        /// <summary>
        /// Outputs the rational name for F-Cash Tax
        /// If Locale is set to Afrikaans， it will output the Name_Afr node value.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public string FCashTaxRationaleName(XmlReportingContext context, string formatStr)
        {
            // Uses the same rule as FCashProductRationaleName, applied to the tax rationale node.
            if (Thread.CurrentThread.CurrentCulture.Name == "af-ZA")
            {
                return ReportUtils.GetXMLStringValue(context.XPath, "Name_Afr", "");
            }
            return ReportUtils.GetXMLStringValue(context.XPath, "Name", "");
        }
        #endregion
        
        #region Private Methods

        /// <summary>
        /// Retrieve the populated fundsutility object.
        /// </summary>
        /// <param name="riskRating">Risk profile of the product</param>
        /// <param name="contractID">quote contract id</param>
        /// <param name="showAllocations">flag indicating whether or not to show asset allocations</param>
        /// <param name="TimePeriod">selected time period in chart settings</param>
        /// <param name="CPISelected">seleced inflation value in chart settings</param>
        /// <returns>populated fundsutility object.</returns>
        private FundsUtilityCore GetFundsUtility(int riskRating, string contractID, bool showAllocations, int TimePeriod, int CPISelected)
        {
            // The object is resolved from IocContainer and then set up from the arguments below.
            FundsUtilityCore fundUtility = IocContainer.Resolve<FundsUtilityCore>();

            fundUtility.CPIPlus = CPISelected;
            // Contract ids 6 and 7 turn off both the grid and the allocations; the allocations
            // also need showAllocations.
            fundUtility.ShowTop20Grid = (contractID != "6" && contractID != "7"); // not for fcash
            fundUtility.ShowRecommendedAssetAllocations = (showAllocations && (contractID != "6" && contractID != "7")); //  not for fcash

            // Populate the investment objective profile
            fundUtility.InvestmentObjectiveProfile = InvestmentObjectiveProfiles.Items.FirstOrDefault(prof => prof.Id == riskRating);

            // Time period in years. Based on parameter to this report
            if (TimePeriod == 4)
                fundUtility.Period = AssetReturnPeriods.OneYear;
            if (TimePeriod == 12)
                fundUtility.Period = AssetReturnPeriods.ThreeYear;
            if (TimePeriod == 20)
                fundUtility.Period = AssetReturnPeriods.FiveYear;

            return fundUtility;
        }
        #endregion
    }
}
