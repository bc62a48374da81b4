/*
 * Produces an investment-analysis report from quote XML. InitializeReport reads advice,
 * product-selector and contract values into fields and derives productType from the need, goal and
 * source-of-money codes. The public predicate methods read those fields, so they give meaningful
 * answers only after InitializeReport has run. Each predicate returns a list holding the given
 * context when its condition holds and an empty list otherwise, so a caller that iterates the
 * result handles that context once or not at all. GetGalaxyEliteProductName maps product codes,
 * plus a sell type for one code, to localized display names held in ReportResources.
 */
#region Namespaces

using System;
using System.Data;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using System.Xml.XPath;

#endregion

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class InvestmentAnalysisReport : IATBase
    {
        /// <summary>
        /// Assigned from ReportResources.ResourceManager in both constructors.
        /// </summary>
        private System.Resources.ResourceManager resMgr;
        private readonly string InvesmentPlanningGoal = "8";
        /// <summary>
        /// Backed by the goal field, which InitializeReport also fills. productType is derived only
        /// once, inside InitializeReport, so setting Goal afterwards does not reclassify the
        /// product.
        /// </summary>
        public string Goal
        {
            get { return this.goal; }
            set { this.goal = value; }
        }
        /// <summary>
        /// Backed by the need field, which InitializeReport fills. As with Goal, a later set does
        /// not re-derive productType.
        /// </summary>
        public string Need
        {
            get { return this.need; }
            set { this.need = value; }
        }
        
        /// <summary>
        /// Number of AdviceClient nodes under the advice record, or 0 when the count query yields
        /// null.
        /// </summary>
        private int numberOfClients;
        /// <summary>
        /// Preparer channel text, or an empty string when the node is absent.
        /// </summary>
        private string channel;
        /// <summary>
        /// Built only by the XmlReportingContext constructor, from four raw ProductSelector
        /// strings. CalcUseRA reads its TaxableIncome, TaxEfficiencyRate and
        /// TotalCurrentApprovedContributions.
        /// </summary>
        private readonly InvestmentAnalysisCalculator calculator;

        #region Report genrator html/xml

        /// <summary>
        /// Passes the raw xml and culture to the base class and sets only the resource manager. The
        /// calculator field is left unassigned on this path.
        /// </summary>
        public InvestmentAnalysisReport(string xml, string Culture)
            : base(xml, Culture)
        {
            resMgr = ReportResources.ResourceManager;
        }

        #endregion Report Generator- xml
        #region XML-based report

        //Xml-based

        public InvestmentAnalysisReport(XmlReportingContext context, string Culture)
            : base(context, Culture)
        {
            resMgr = ReportResources.ResourceManager;
            // Each value is passed as the raw node text, with an empty string when the node is
            // missing. The calculator is readonly, so these four inputs are fixed for the life of
            // the report.
            calculator = new InvestmentAnalysisCalculator
            {
                TaxableIncomeStr = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/TaxableIncome", ""),
                EmployerContributionStr = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/EmployerContributions", ""),
                EmployeeContributionStr = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/EmployeeContributions", ""),
                CurrentContributionStr = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CurrentContribution", "")
            };
        }
        #endregion  XML-based report

        /// <summary>
        /// Runs the base initialization first, then reads every quote value that the predicates
        /// depend on. This must run before any predicate or GetGalaxyEliteProductName caller relies
        /// on productType, productCode, hasRegular or hasSingle.
        /// </summary>
        protected override void InitializeReport()
        {
            base.InitializeReport();

            // Each read below falls back to an empty string when its node is absent. The
            // predicates and the classification therefore compare against "" rather than null.
            channel = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Channel", "");
            goal = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Goal", "");
            need = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Need", "");
            SourceOfMoney = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/SourceOfMoney", "");
            productName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Name", "");
            // productCode is taken from the contract's Product attribute, not from the
            // ProductSelector. The Galaxy, wrapped-plan and TELRIVIO predicates compare this value
            // against fixed codes.
            productCode = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/@ProductCode", "");
            hasRegular = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/HaveRegular", "");
            // HaveRegular wins whenever it has any text. ScheduledSelected is read only when
            // HaveRegular is empty, and if both are empty hasRegular stays "", which the Galaxy
            // predicates treat as a distinct case.
            if (hasRegular == string.Empty)
            {
                hasRegular = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ScheduledSelected", "");
            }
            // Same fallback as for hasRegular: SingleSelected is read only when HaveSingle is
            // empty.
            hasSingle = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/HaveSingle", "");
            if (hasSingle == string.Empty)
            {
                hasSingle = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/SingleSelected", "");
            }

            // Classification is by exact string match on need and goal. For example, need "1" with
            // goal "1" gives SourceofMoney when SourceOfMoney is "32", and VoluntarySavings for
            // any other value, including "".
            if (need == "1" && goal == "1")
            {
                if (SourceOfMoney == "32")
                {
                    productType = ProductType.SourceofMoney;
                }
                else
                {
                    productType = ProductType.VoluntarySavings;
                }
            }
            else
            {
                // need "2" with goal "3" gives PreRetirementVoluntary only when SourceOfMoney is
                // exactly "1". Every other value, including an empty one, gives
                // PreRetirementCompulsory.
                if (need == "2" && goal == "3")
                {
                    if (SourceOfMoney == "1")
                    {
                        productType = ProductType.PreRetirementVoluntary;
                    }
                    else
                    {
                        productType = ProductType.PreRetirementCompulsory;
                    }
                }
                else
                {
                    // need "6" or "7" enters this branch regardless of goal. A goal other than "8"
                    // or "9" (say need "6", goal "2") assigns nothing, and the Education test in
                    // the else branch is not reached.
                    if ((need == "6") || (need == "7"))
                    {
                        if ((goal == "8") || (goal == "9"))
                        {
                            productType = ProductType.GalaxyElite;
                        }
                    }
                    else
                    {
                        // Reached only when none of the earlier need/goal pairs matched. Any
                        // combination besides need "1" with goal "7" leaves productType unassigned
                        // by this method.
                        if ((need == "1") && (goal == "7"))
                        {
                            productType = ProductType.Education;
                        }
                    }
                }
            }
            // The XPath count() returns a number rather than a node. The null-coalescing fallback
            // keeps numberOfClients at 0 when the helper yields no value.
            numberOfClients = ReportUtils.GetXMLIntValue(XMLRootContext.XPath, "count(/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient)") ?? 0;
        }

        /// <summary>
        /// Returns true only when UseRA is exactly "True" (case-sensitive) and the approved
        /// contributions do not exceed the smaller of rate × income and 350000. For example, rate
        /// 0.275 and income 1,000,000 give a limit of 275,000. Income 2,000,000 would give 550,000,
        /// so the limit becomes 350000.
        /// </summary>
        private bool CalcUseRA()
        {
            string UseRA = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/UseRA", "");
            return UseRA == "True" && calculator.TotalCurrentApprovedContributions <= Math.Min(calculator.TaxEfficiencyRate * calculator.TaxableIncome, 350000);
        }

        /// <summary>
        /// Need to replace any breaking spaces with no breaking spaces
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string UseNonBreakingSpaces(string source)
        {
            // Replaces every U+0020 space with U+00A0, so a renderer will not wrap text at those
            // points. Tabs, newlines and other whitespace are left unchanged.
            return source.Replace(' ', '\u00A0');
        }

        /// <summary>
        /// Returns the display name of a product for the given product code and sell type
        /// </summary>
        /// <param name="ProductCode"></param>
        /// <param name="SellType"></param>
        /// <returns></returns>
        public string GetGalaxyEliteProductName(string ProductCode, string SellType)
        {
            // Matching is exact and case-sensitive, and any unlisted code returns an empty string
            // rather than throwing. SellType is consulted only for "INVESTOR".
            string result;

            switch (ProductCode)
            {
                // Codes with a trailing underscore are distinct keys. For example, "RAP02" and
                // "RAP02_" map to different resources, and "INV02_" and "INV02_1" are separate
                // cases.
                case "INV02":
                    result = ReportResources.GalaxyInvestmentPlan;  //"Galaxy Investment Plan - single payments";
                    break;
                case "PRP02":
                    result = ReportResources.GalaxyPensionPreservationFund;  //Galaxy Pension Preservation Fund
                    break;
                case "PRV02":
                    result = ReportResources.GalaxyProvidentPreservationFund;  //Galaxy Provident Preservation Fund
                    break;
                case "RAP02":
                    result = ReportResources.GalaxyRetirementAnnuityLumpSum;  //Galaxy Retirement Annuity - lump sums (Old RA)
                    break;
                case "RAP02_":
                    result = ReportResources.GalaxyRetirementAnnuityRecurring;  //Galaxy Retirement Annuity - recurring (New RA)
                    break;
                case "INC01_":
                    result = ReportResources.GalaxyIncomePlan;  //Galaxy Income Plan
                    break;
                case "INV02_":
                    result = ReportResources.GalaxyInvestmentPlan;
                    break;
                case "INV02_1":
                    result = ReportResources.GalaxyInvestmentPlanRecurring;
                    break;
                case "LIP01":
                    result = ReportResources.WrappedInvestmentPlanSingle;
                    break;
                case "LIP01_":
                    result = ReportResources.WrappedInvestmentPlanScheduled;
                    break;
                case "INVESTOR":
                    // Only the four listed sell types produce a name. For example, ("INVESTOR",
                    // "RA") yields InvestmentFrontiersRetirementCapital, while ("INVESTOR", "ra")
                    // or a null SellType yields an empty string.
                    switch (SellType)
                    {
                        case "PRESPEN": result = ReportResources.InvestmentFrontiersCapitalPreservationPension;
                            break;
                        case "PRESPRO": result = ReportResources.InvestmentFrontiersCapitalPreservationProvident;
                            break;
                        case "STANDALONE": result = ReportResources.InvestmentFrontiersCapitalPortfolio;
                            break;
                        case "RA": result = ReportResources.InvestmentFrontiersRetirementCapital;
                            break;
                        default: result = string.Empty;
                            break;
                    }
                    break;
                case "IFRETINCPORT": result = ReportResources.InvestmentFrontiersRetirementIncome;
                    break;
                case "IFINCPORTSPEC": result = ReportResources.InvestmentFrontiersIncomeSpecifiedIncome;
                    break;
                case "IFINCPORTGUAR": result = ReportResources.InvestmentFrontiersIncomeCapitalGuaranteed;
                    break;

                case "GALULAN": result = ReportResources.GalaxyUnderwrittenLifeAnnuity;
                    break;
                case "ANNUITY": result = ReportResources.MaxIncome;
                    break;
                case "CPO_ANN": result = ReportResources.Income_for_Life_with_Capital_Preservation;
                    break;
                case "FLEXINV": result = ReportResources.FlexibleInvestmentPlan;
                    break;
                case "FOCUSINV": result = ReportResources.FocussedInvestmentPlan;
                    break;
                case "OPTIINV": result = ReportResources.OptimalInvestmentPlan;
                    break;
                case "FLEXINV_ED": result = ReportResources.FlexibleInvestmentPlanEducation;
                    break;
                case "FOCUSINV_ED": result = ReportResources.FocussedInvestmentPlanEducation;
                    break;
                // The guaranteed education variants reuse the same resources as their plain codes,
                // so their display names cannot be told apart.
                case "FOCUSINV_ED_GUA": result = ReportResources.FocussedInvestmentPlanEducation;
                    break;
                case "FLEXINV_ED_GUAR": result = ReportResources.FlexibleInvestmentPlanEducation;
                    break;
                // The underscore-suffixed elevator education code maps to the Xtra resource. The
                // unsuffixed "FLEXINV_ED_ELEVATOR" below maps to the plain education name.
                case "FLEXINV_ED_ELEVATOR_": result = ReportResources.FlexibleInvestmentPlanEducationXtra;
                    break;
                case "FLEXINV_ED_ELEVATOR": result = ReportResources.FlexibleInvestmentPlanEducation;
                    break;
                // These three codes fall through to one shared result.
                case "FLEXINV_ELEVATOR_":
                case "FLEXINV_ELEVATOR":
                case "FLEXINV_RA_ELEVATOR": result = ReportResources.FlexibleInvestmentPlan;
                    break;
                default: result = string.Empty;
                    break;
            }

            return result;            
        }


        /// <summary>
        /// /
        /// returns a list containing the context if it is either preretirement voluntary or compulsory
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> PreRetirementProducts(XmlReportingContext context)
        {
            // Complements NotPreRetirementProducts: for any productType, exactly one of the two
            // returns the context.
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            if (productType == ProductType.PreRetirementVoluntary || productType == ProductType.PreRetirementCompulsory)
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if it is neither preretirement voluntary nor compulsory
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> NotPreRetirementProducts(XmlReportingContext context)
        {
            // Accepts every productType except the two pre-retirement values, including a value
            // that InitializeReport did not assign.
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            if (productType != ProductType.PreRetirementVoluntary && productType != ProductType.PreRetirementCompulsory)
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if elite dash has single or scheduled option selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyEliteSingleOrScheduled(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // && binds tighter than ||, so the test reads as (GalaxyElite and both flags empty) or
            // (GalaxyElite and either flag "True"). Example: hasSingle "" with hasRegular "True"
            // is included, while "False"/"False" gives an empty list.
            if ((productType == ProductType.GalaxyElite && hasRegular == "" && hasSingle == "") ||
                (productType == ProductType.GalaxyElite) && (hasSingle == "True" || hasRegular == "True"))
                resultList.Add(context);
            return resultList;
        }
 
        /// <summary>
        /// returns a list containing the context if elite dash has only single option selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyEliteSingleOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // When the flags are not both empty, hasRegular must be exactly "False". hasSingle
            // "True" with hasRegular "" is therefore excluded, even though GalaxyEliteSingle would
            // include it.
            if ((productType == ProductType.GalaxyElite && hasRegular == "" && hasSingle == "") ||
                (productType == ProductType.GalaxyElite) && (hasSingle == "True" && hasRegular == "False"))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if elite dash has selected single option
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyEliteSingle(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Includes the context whenever hasSingle is "True", whatever hasRegular holds, and
            // also when both flags are empty.
            if ((productType == ProductType.GalaxyElite && hasRegular == "" && hasSingle == "") ||
                (productType == ProductType.GalaxyElite) && (hasSingle == "True"))
                resultList.Add(context);
            return resultList;
        }
        
        /// <summary>
        /// returns a list containing the context if elite dash has selected scheduled option
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyEliteScheduled(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Unlike the single variants, there is no both-empty default here. A GalaxyElite quote
            // with no flags is included by GalaxyEliteSingle but not by this method.
            if ((productType == ProductType.GalaxyElite) && (hasRegular == "True"))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if elite dash has only scheduled option selected
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyEliteScheduledOnly(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // hasSingle must be exactly "False". An empty hasSingle alongside hasRegular "True" is
            // included by GalaxyEliteScheduled but not by this method.
            if ((productType == ProductType.GalaxyElite) && hasSingle == "False" && (hasRegular == "True"))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if elite dash has selected combined option
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyEliteCombined(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Requires both flags to be "True". This is the overlap of GalaxyEliteSingle and
            // GalaxyEliteScheduled, apart from the both-empty case, which Single accepts and
            // Combined does not.
            if ((productType == ProductType.GalaxyElite) && (hasSingle == "True") && (hasRegular == "True"))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if elite dash has selected Galaxy/Wrapped Investment plan
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyWrappedInvestmentPlan(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();

            // Applies only to VoluntarySavings. An LIP01 product classified as SourceofMoney is
            // excluded even though its code matches.
            if ((productType == ProductType.VoluntarySavings) &&((productCode == "LIP01") || (productCode == "LIP01_")))
                resultList.Add(context);
            
            return resultList;
        }
        /// <summary>
        /// returns a list containing the context if the product is not PreRetirement
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> VoluntarySavingsOrGalaxyOrEducation(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();

            // Lists the four accepted types explicitly. Any other productType is excluded here,
            // whereas NotPreRetirementProducts accepts everything except the two pre-retirement
            // values.
            if (productType == ProductType.GalaxyElite || productType == ProductType.VoluntarySavings || productType == ProductType.Education || productType == ProductType.SourceofMoney)
                resultList.Add(context);

            return resultList;
        }
        /// <summary>
        /// returns a list containing the context if the product is a Galaxy underwritten life annuity or retirement income portfolio
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyULAorIncomePortfolio(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Both codes also require GalaxyElite. GalaxyULA and IFRetirementIncome each test one
            // of these codes, so together they accept exactly what this method accepts.
            if (productType == ProductType.GalaxyElite && ( productCode=="GALULAN" || productCode=="IFRETINCPORT"))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if the product is a Galaxy underwritten life annuity
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> GalaxyULA(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Same check as GalaxyULAorIncomePortfolio, restricted to "GALULAN".
            if (productType == ProductType.GalaxyElite && productCode == "GALULAN")
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> IFRetirementIncome(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Same check as GalaxyULAorIncomePortfolio, restricted to "IFRETINCPORT".
            if (productType == ProductType.GalaxyElite && productCode == "IFRETINCPORT")
                resultList.Add(context);
            return resultList;
        }
        /// <summary>
        /// returns a list containing the context if the product Om invest and is voluntary movings or pre-rtirement
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> EldaLixVolSavAndPreRet(XmlReportingContext context)
        {
            // PreRetirementVoluntary qualifies but PreRetirementCompulsory does not. A compulsory
            // pre-retirement quote with a TELRIVIO code therefore goes to the Not variant.
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // This is true only when both the product type and the TELRIVIO code match.
            if ((productType == ProductType.VoluntarySavings || productType == ProductType.PreRetirementVoluntary || productType == ProductType.SourceofMoney) && (productCode == "TELRIVIO" || productCode == "TELRIVIO_"))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if it is not a voluntary saving or precrement
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> NotEldaLixVolSavAndPreRet(XmlReportingContext context)
        {
            // Example: PreRetirementCompulsory with "TELRIVIO" satisfies the first clause, so it
            // is included here. VoluntarySavings with "TELRIVIO_" fails both clauses and is
            // excluded.
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // This is the exact negation of EldaLixVolSavAndPreRet, so exactly one of the two
            // sections is chosen. Any change to one condition must be mirrored in the other.
            if (((productType != ProductType.VoluntarySavings && productType != ProductType.PreRetirementVoluntary && productType != ProductType.SourceofMoney) || (productCode != "TELRIVIO" && productCode != "TELRIVIO_")))
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// Returns a list containing the context if the product is not Galaxy Elite
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> NotGalaxyElite(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Complements every Galaxy predicate above, since each of those first requires
            // GalaxyElite.
            if (productType != ProductType.GalaxyElite)
                resultList.Add(context);
            return resultList;
        }
        

        /// <summary>
        /// returns a list containing the context if a bank product option is present
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> ProductSelectionBank(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // The path is relative, so it is resolved beneath the node that context.XPath is
            // positioned on, not across the whole quote. MoveNext is true on the first match, so
            // one match or several both yield a single entry.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='BANK']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        /// <summary>
        /// returns a list containing the context if a focussed investment product option is present
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public IList<XmlReportingContext> ProductSelectionFocussedInv(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Same relative-path pattern as ProductSelectionBank, for the "FOCUSINV" option code.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='FOCUSINV']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }
        
        public IList<XmlReportingContext> ProductSelectionOptimalInv(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Same relative-path pattern as ProductSelectionBank, for the "OPTIINV" option code.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='OPTIINV']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFlexInv(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Same relative-path pattern as ProductSelectionBank. The match on "FLEXINV" is exact,
            // so elevator or education variants do not satisfy it.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='FLEXINV']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionEitherElevatorFlexInv(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // These paths are absolute, so they resolve from the document root whichever node the
            // context navigator is on. They test the contract's Product attributes, not the
            // ProductOption elements.
            XPathExpression FlexInvelevatorExpr = XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='FLEXINV_ELEVATOR']");
            XPathExpression FlexEdElevatorExpr = XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='FLEXINV_ED_ELEVATOR']");
            XPathExpression FlexRaElevatorExpr = XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='FLEXINV_RA_ELEVATOR']");
                        
            XPathNodeIterator Flexiter = context.XPath.Select(FlexInvelevatorExpr);
            XPathNodeIterator FlexEdiiter = context.XPath.Select(FlexEdElevatorExpr);
            XPathNodeIterator FlexRaiiter = context.XPath.Select(FlexRaElevatorExpr);
            
            // || short-circuits, so once an earlier iterator finds a match, the later ones are
            // never advanced. The result is a single entry whenever any of the three codes is
            // present.
            if (Flexiter.MoveNext() || FlexEdiiter.MoveNext() || FlexRaiiter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFlexInv_Elevator(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Absolute contract path, checked for "FLEXINV_ELEVATOR" alone. It is one of the three
            // codes that ProductSelectionEitherElevatorFlexInv accepts.
            XPathExpression expr = XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='FLEXINV_ELEVATOR']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }


        public IList<XmlReportingContext> ProductSelectionFlexInvEducation_Elevator(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // The path is relative, so it resolves from context's current node even though the
            // expression is compiled through XMLRootContext.
            XPathExpression expr = XMLRootContext.XPath.Compile("ProductOptions/ProductOption[ProductCode='FLEXINV_ED_ELEVATOR']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFlexInvEducationGuarantee_Elevator(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // The trailing underscore makes this a different option code from the one in
            // ProductSelectionFlexInvEducation_Elevator. GetGalaxyEliteProductName maps it to the
            // Xtra education name.
            XPathExpression expr = XMLRootContext.XPath.Compile("ProductOptions/ProductOption[ProductCode='FLEXINV_ED_ELEVATOR_']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFlexInvSchedEducationGuarantee(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Both parts must hold on the same Product element: the ProductCode attribute, and an
            // InvestmentType child whose text is exactly "Scheduled". Both comparisons are
            // case-sensitive.
            XPathExpression expr = XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='FLEXINV_ED_GUAR' and InvestmentType='Scheduled']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFlexInvRA_Elevator(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Absolute contract path, checked for "FLEXINV_RA_ELEVATOR" alone. It is also one of
            // the codes accepted by ProductSelectionEitherElevatorFlexInv.
            XPathExpression expr = XMLRootContext.XPath.Compile("/Quote/Contracts/Contract/Products/Product[@ProductCode='FLEXINV_RA_ELEVATOR']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }


        public IList<XmlReportingContext> ProductSelectionFocusInvEducation(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Relative ProductOption lookup like ProductSelectionBank. "FOCUSINV_ED" does not
            // match the guaranteed "FOCUSINV_ED_GUA" option.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='FOCUSINV_ED']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }


        public IList<XmlReportingContext> ProductSelectionFlexInvEducation(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Relative ProductOption lookup like ProductSelectionBank, matching "FLEXINV_ED"
            // exactly.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='FLEXINV_ED']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFocusInvEducationGuarantee(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // The code is "FOCUSINV_ED_GUA", spelled the same way as the matching case in
            // GetGalaxyEliteProductName.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='FOCUSINV_ED_GUA']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionFlexInvEducationGuarantee(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Any FLEXINV_ED_GUAR option matches, whatever its investment type.
            // ProductSelectionFlexInvSchedEducationGuarantee, by contrast, also requires
            // "Scheduled" on the contract product.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='FLEXINV_ED_GUAR']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }

        public IList<XmlReportingContext> ProductSelectionGalaxyRARecurring(XmlReportingContext context)
        {
            List<XmlReportingContext> resultList = new List<XmlReportingContext>();
            // Matches only the underscore-suffixed "RAP02_" option. A plain "RAP02" option does
            // not satisfy it.
            XPathExpression expr = context.XPath.Compile("ProductOptions/ProductOption[ProductCode='RAP02_']");
            XPathNodeIterator iter = context.XPath.Select(expr);
            if (iter.MoveNext())
                resultList.Add(context);
            return resultList;
        }
    }
}
