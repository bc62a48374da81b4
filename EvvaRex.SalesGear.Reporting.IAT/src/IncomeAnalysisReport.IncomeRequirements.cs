/*
 * Supplies the income requirement parts of the income analysis report as callbacks over the quote
 * XML. Methods returning IList<XmlReportingContext> either wrap each matching node as a child
 * context, giving one row per node, or return the incoming context once or not at all, so a list
 * of zero or one acts as a show-or-hide condition. Methods taking a format string return one text
 * value: a localised label, or a number that has been scaled and then formatted with that string.
 * XPath reads are made relative to the passed context or from XMLRootContext. Many decisions also
 * use the class's PensionRequirementActive, RARequirementActive, VolIncRequirementActive and goal
 * members, and resMgr for resource lookups.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Xml.XPath;
using System.Xml.Xsl;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.IAT;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Builds one row context for each TypeAllocation under the current node that is not an
        /// InvestmentTopUp allocation and has an Allocation above zero, in document order. The list
        /// is empty when nothing matches.
        /// </summary>
        public IList<XmlReportingContext> CompulsorySourceRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            // The path is relative, so it only sees TypeAllocations under whichever requirement
            // node the context points at. Zero allocations are filtered out here, so they never
            // produce a row.
            String xpathString = "TypeAllocations/TypeAllocation[@AllocationType != 'InvestmentTopUp' and Allocation > 0]";
            XPathExpression compulsorySourceRowXP = context.XPath.Compile(xpathString);
            XPathNodeIterator compulsorySourceRowNodeIter = context.XPath.Select(compulsorySourceRowXP);

            while (compulsorySourceRowNodeIter.MoveNext())
            {
                // Current is cloned because MoveNext can reposition the navigator that Current
                // returned. Without Clone, each row could end up pointing at a later node. Passing
                // context as the parent keeps the link to the outer context.
                XmlReportingContext compulsorySourceRow = new XmlReportingContext(compulsorySourceRowNodeIter.Current.Clone(), context);
                iteratorList.Add(compulsorySourceRow);
            }

            return iteratorList;
        }

        /// <summary>
        /// Chooses the heading for the pension or provident amount from the ProductCode under a
        /// GN18PENSION or GN18PROVIDENT selection. The codes GALULAN and IFRETINCPORT get the
        /// InvestmentAmount label, and every other value gets Consideration.
        /// </summary>
        public string PensionConsideration_label(XmlReportingContext context, string formatStr)
        {
            // Searches XMLRootContext rather than the context passed in, so the label is the same
            // wherever it is placed in the report.
            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "//ProductSelector/ProductSelections/ProductSelection[SellType = 'GN18PENSION' or SellType='GN18PROVIDENT']/ProductOptions/ProductOption/ProductCode", "");
            string productCode;
            if (sellType == "GALULAN" || sellType == "IFRETINCPORT")
            {
                productCode = ReportResources.InvestmentAmount;
            }
            else
            {
                productCode = ReportResources.Consideration;
            }
            return productCode;
        }

        /// <summary>
        /// Makes the same choice as PensionConsideration_label, but from the ProductCode under the
        /// GN18RA selection. The two headings can therefore differ when the pension and retirement
        /// annuity products differ.
        /// </summary>
        public string RAConsideration_label(XmlReportingContext context, string formatStr)
        {
            string sellType = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "//ProductSelector/ProductSelections/ProductSelection[SellType = 'GN18RA']/ProductOptions/ProductOption/ProductCode", "");
            string productCode;
            if (sellType == "GALULAN" || sellType == "IFRETINCPORT")
            {
                productCode = ReportResources.InvestmentAmount;
            }
            else
            {
                productCode = ReportResources.Consideration;
            }
            return productCode;
        }

        /// <summary>
        /// Looks up the abbreviated frequency text by appending Abbr to the Frequency value; for
        /// example, Monthly becomes the resource key MonthlyAbbr.
        /// </summary>
        public string CompulsoryFrequency(XmlReportingContext context, string formatStr)
        {
            string Frequency = ReportUtils.GetXMLStringValue(context.XPath, "Frequency", "");
            return resMgr.GetString(Frequency + "Abbr"); ;
        }

        /// <summary>
        /// Uses the Frequency value itself as the resource key, which gives the full wording rather
        /// than the abbreviation that CompulsoryFrequency returns.
        /// </summary>
        public string VoluntaryFrequency(XmlReportingContext context, string formatStr)
        {
            string Frequency = ReportUtils.GetXMLStringValue(context.XPath, "Frequency", "");
            return resMgr.GetString(Frequency);
        }

        /// <summary>
        /// Unlike CompulsorySourceRow, only the first InvestmentTopUp allocation with a positive
        /// Allocation becomes a row, so the list holds at most one context.
        /// </summary>
        public IList<XmlReportingContext> TopupRequirementRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            String xpathString = "TypeAllocations/TypeAllocation[@AllocationType='InvestmentTopUp' and Allocation > 0]";
            XPathExpression topupRequirementRowXP = context.XPath.Compile(xpathString);
            XPathNodeIterator topupRequirementRowNodeIter = context.XPath.Select(topupRequirementRowXP);

            if (topupRequirementRowNodeIter.MoveNext())
            {

                XmlReportingContext topupRequirementRow = new XmlReportingContext(topupRequirementRowNodeIter.Current.Clone(), context);
                iteratorList.Add(topupRequirementRow);
            }

            return iteratorList;
        }

        /// <summary>
        /// Returns the Description text of the allocation node that the row context points at, such
        /// as a row produced by TopupRequirementRow.
        /// </summary>
        public string TopUpTypeAllocation_Description(XmlReportingContext context, string formatStr)
        {
            string desc = ReportUtils.GetXMLStringValue(context.XPath, "Description", "");

            return desc;
        }

        /// <summary>
        /// Allocation holds a whole percentage and is divided by 100 before formatting; for
        /// example, 25 becomes 0.25. A missing Allocation is treated as 0.
        /// </summary>
        public string ReqSurvivalCoverPercent(XmlReportingContext context, string formatStr)
        {
            string val = ((ReportUtils.GetXMLDoubleValue(context.XPath, "Allocation") ?? 0) / 100).ToString(formatStr);

            return val;
        }

        /// <summary>
        /// Amount is passed through GetXMLStringValue without numeric parsing or rescaling, unlike
        /// the percentage in ReqSurvivalCoverPercent.
        /// </summary>
        public string ReqSurvivalTopupAmnt(XmlReportingContext context, string formatStr)
        {
            string val = ReportUtils.GetXMLStringValue(context.XPath, "Amount", formatStr);

            return val;
        }

        /// <summary>
        /// Gives a single row context for the retirement annuity requirement, but only while
        /// RARequirementActive is set. The list is empty when the flag is off or when no
        /// RARequirement node is found.
        /// </summary>
        public IList<XmlReportingContext> RetirementAnnuitySource(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();
            if (RARequirementActive)
            {
                // The leading // makes the search cover the whole document even though it is
                // compiled against the passed context. Only the first RARequirement found is used.
                String xpathString = "//Advice/AdviceRecord/ProductSelector/RARequirement";
                XPathExpression retirementAnnuitySourceXP = context.XPath.Compile(xpathString);
                XPathNodeIterator retirementAnnuitySourceNodeIter = context.XPath.Select(retirementAnnuitySourceXP);

                if (retirementAnnuitySourceNodeIter.MoveNext())
                {
                    XmlReportingContext retirementAnnuitySource = new XmlReportingContext(retirementAnnuitySourceNodeIter.Current.Clone(), context);
                    iteratorList.Add(retirementAnnuitySource);
                }
            }
            return iteratorList;
        }

        /// <summary>
        /// Adds the gross income of all pension and retirement annuity allocations into one figure.
        /// When both requirements have the same Frequency, the sums are added unchanged; otherwise,
        /// each side is first turned into a monthly amount. GrossIncomeTotalFrequency uses the same
        /// comparison to pick the matching label.
        /// </summary>
        public string GrossIncomeTotal(XmlReportingContext context, string formatStr)
        {
            // sum() over no nodes yields 0, and ?? 0 covers a null result, so a missing
            // requirement adds nothing to the total.
            double grossIncome = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/TypeAllocations/TypeAllocation/GrossIncome)") ?? 0;
            string grossIncomeFrequency = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/Frequency", "");
            double grossIncomeRA = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/TypeAllocations/TypeAllocation/GrossIncome)") ?? 0;
            string grossIncomeFrequencyRA = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/Frequency", "");

            // When the frequencies match, no conversion is needed; for example, two Monthly sums
            // of 4000 and 1500 give 5500.
            if (grossIncomeFrequencyRA == grossIncomeFrequency)
            {
                return (grossIncome + grossIncomeRA).ToString(formatStr);
            }
            else
            {
                // Each per-period amount is divided by the number of months in its period: Yearly
                // by 12, HalfYearly by 6 and Quarterly by 3. Any other value, such as Monthly, is
                // left unchanged and so is taken as already monthly.
                switch (grossIncomeFrequency)
                {
                    case "Yearly":
                        grossIncome /= 12;
                        break;
                    case "HalfYearly":
                        grossIncome /= 6;
                        break;
                    case "Quarterly":
                        grossIncome /= 3;
                        break;
                }

                // Applies the same conversion to the retirement annuity side. For example, pension
                // Yearly 120000 and RA Quarterly 3000 become 10000 and 1000, giving 11000, which
                // is shown against the monthly label.
                switch (grossIncomeFrequencyRA)
                {
                    case "Yearly":
                        grossIncomeRA /= 12;
                        break;
                    case "HalfYearly":
                        grossIncomeRA /= 6;
                        break;
                    case "Quarterly":
                        grossIncomeRA /= 3;
                        break;
                }
                return (grossIncome + grossIncomeRA).ToString(formatStr);
            }
        }

        /// <summary>
        /// Must stay in step with GrossIncomeTotal. It shows the shared frequency's abbreviation
        /// when both Frequency values match, and the monthly abbreviation when they differ, because
        /// in that case the total was converted to monthly.
        /// </summary>
        public string GrossIncomeTotalFrequency(XmlReportingContext context, string formatStr)
        {
            string grossIncomeFrequency = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/Frequency", "");
            string grossIncomeFrequencyRA = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/Frequency", "");

            if (grossIncomeFrequencyRA == grossIncomeFrequency)
            {
                // The resource key follows the Frequency plus Abbr pattern that
                // CompulsoryFrequency also uses.
                return resMgr.GetString(grossIncomeFrequencyRA + "Abbr");
            }
            else
            {
                return ReportResources.MonthlyAbbr;
            }
        }

        /// <summary>
        /// The marginal tax rate comes from the RARequirement while RARequirementActive is set, and
        /// from the PensionRequirement otherwise, so the RA rate wins when both are active. The
        /// stored whole percentage is divided by 100, so 36 becomes 0.36, and a missing rate gives
        /// 0.
        /// </summary>
        public string CompulsoryTaxRate(XmlReportingContext context, string formatStr)
        {
            if (RARequirementActive)
            {
                string xpathMarginalTaxRate = "//Advice/AdviceRecord/ProductSelector/RARequirement/MarginalTaxRate";
                double marginalTaxRate = (ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, xpathMarginalTaxRate) ?? 0) / 100;
                return marginalTaxRate.ToString(formatStr);
            }
            else
            {
                string xpathMarginalTaxRate = "//Advice/AdviceRecord/ProductSelector/PensionRequirement/MarginalTaxRate";
                double marginalTaxRate = (ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, xpathMarginalTaxRate) ?? 0) / 100;
                return marginalTaxRate.ToString(formatStr);
            }
        }

        /// <summary>
        /// Returns the context once when VolIncRequirementActive is set and an empty list
        /// otherwise, so content bound to it appears only for a voluntary income requirement.
        /// </summary>
        public IList<XmlReportingContext> VoluntaryReq_Marginal_TaxRate_Text(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            if (VolIncRequirementActive)
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// This condition holds only when goal equals "6" and the root document has at least one
        /// InvestmentFunded capital allocation in the CompulsorySelection. Only the existence of
        /// the match is used, not the node itself.
        /// </summary>
        public IList<XmlReportingContext> InvestmentFundedInc_Pension_Provident_RA(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            if (goal == "6")
            {
                string xpathInv = "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/CapitalAllocations/CapitalAllocation[@AllocationType = 'InvestmentFunded']";
                XPathNodeIterator invNodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xpathInv);
                if (invNodeIter.MoveNext())
                {
                    iteratorList.Add(context);
                }
            }

            return iteratorList;
        }

        /// <summary>
        /// Tests whether an InvestmentFunded compulsory capital allocation exists under a
        /// ProductSelector whose IsMax is 'True'.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Provident_RA_FundGrowth_Max(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string xpathInv = "//Advice/AdviceRecord/ProductSelector[IsMax='True']/CompulsorySelection/CapitalAllocations/CapitalAllocation[@AllocationType = 'InvestmentFunded']";
            XPathNodeIterator invNodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xpathInv);
            if (invNodeIter.MoveNext())
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        public IList<XmlReportingContext> InvFundedInc_Pension_Provident_RA_FundGrowth_NotMax(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            // Under XPath node-set rules, IsMax!='True' needs an IsMax element with some other
            // value. A ProductSelector without IsMax therefore satisfies neither this method nor
            // the Max variant.
            string xpathInv = "//Advice/AdviceRecord/ProductSelector[IsMax!='True']/CompulsorySelection/CapitalAllocations/CapitalAllocation[@AllocationType = 'InvestmentFunded']";
            XPathNodeIterator invNodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xpathInv);
            if (invNodeIter.MoveNext())
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// MarketReturn is stored as a whole percentage and FundManagementCharge as a fraction. The
        /// charge is therefore multiplied by 100 before it is subtracted, and the difference is
        /// divided by 100; for example, 10 and 0.015 give (10 - 1.5) / 100 = 0.085. Missing values
        /// count as 0.
        /// </summary>
        public string AssumedRateOfReturn(XmlReportingContext context, string formatStr)
        {
            double marketReturn = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/BaseScenario/MarketReturn") ?? 0;

            double fundManagementCharge = (ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/IncomeDefaults/FundManagementCharge") ?? 0) * 100;
            return ((marketReturn - fundManagementCharge) / 100).ToString(formatStr);
        }

        /// <summary>
        /// Holds when both the pension and RA requirements are active, their DrawDown values
        /// compare equal, and each has a positive InvestmentFunded allocation.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Provident_RA_DrawDownRate(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            // These XPath strings are boolean expressions, and their results are compared with the
            // text True below. Under node-set comparison, = is true if any pair of values matches,
            // and false if either DrawDown is missing.
            string DrawDownEqual = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown = //Advice/AdviceRecord/ProductSelector/RARequirement/DrawDown", "");
            string cInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation > 0", "");
            string vInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");

            if (PensionRequirementActive && RARequirementActive && DrawDownEqual == "True" && cInvestmentFunded == "True" && vInvestmentFunded == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Covers the pension-only case: the pension requirement is active, the RA requirement is
        /// not, and the pension side has a positive InvestmentFunded allocation. DrawDown equality
        /// plays no part in the decision.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Provident_DrawDownRate(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string DrawDownEqual = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown = //Advice/AdviceRecord/ProductSelector/RARequirement/DrawDown", "");
            string cInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation > 0", "");
            string vInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");

            if (PensionRequirementActive && !RARequirementActive && cInvestmentFunded == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Mirrors the pension-only case for a retirement annuity requirement alone that has a
        /// positive InvestmentFunded allocation.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_RA_DrawDownRate(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string DrawDownEqual = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown = //Advice/AdviceRecord/ProductSelector/RARequirement/DrawDown", "");
            string cInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation > 0", "");
            string vInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");

            if (RARequirementActive && !PensionRequirementActive && vInvestmentFunded == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Counterpart of InvFundedInc_Pension_Provident_RA_DrawDownRate for the case where both
        /// requirements are active and investment funded but their DrawDown values do not compare
        /// equal. This includes the case where a DrawDown is missing.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Provident_RA_DrawDownRateNotEqual(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string DrawDownEqual = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown = //Advice/AdviceRecord/ProductSelector/RARequirement/DrawDown", "");
            string cInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation > 0", "");
            string vInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");

            if (PensionRequirementActive && RARequirementActive && DrawDownEqual != "True" && cInvestmentFunded == "True" && vInvestmentFunded == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Decides with the same condition as
        /// InvFundedInc_Pension_Provident_RA_DrawDownRateNotEqual.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Provident_DrawDownRateNotEqual(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();
            string DrawDownEqual = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown = //Advice/AdviceRecord/ProductSelector/RARequirement/DrawDown", "");
            string cInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation > 0", "");
            string vInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");

            if (PensionRequirementActive && RARequirementActive && DrawDownEqual != "True" && cInvestmentFunded == "True" && vInvestmentFunded == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Holds when both requirements are active, their DrawDown values differ, the pension
        /// InvestmentFunded allocation is 0 and the RA allocation is positive.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_RA_DrawDownRateNotEqual(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            // XPath != over node-sets is true when some pair of values differs and false when
            // either DrawDown is missing. It is therefore not simply the negation of the = test
            // used in the other methods.
            string DrawDownNotEqual = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown != //Advice/AdviceRecord/ProductSelector/RARequirement/DrawDown", "");
            string cInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation = 0", "");
            string vInvestmentFunded = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");

            if (PensionRequirementActive && RARequirementActive && DrawDownNotEqual == "True" && cInvestmentFunded == "True" && vInvestmentFunded == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Decides only on the two active flags, without checking allocations or DrawDown.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Prov_DrawDownRatePensionOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            if (PensionRequirementActive && !RARequirementActive)
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Returns the context once only for the case where the RA requirement is active and the
        /// pension requirement is not.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_RA_DrawDownRateRAOnly(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            if (RARequirementActive && !PensionRequirementActive)
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Adds the context if any of the three strings comes back True. The pension string pairs a
        /// DrawDown filter of over 8 and under 13 with a positive pension InvestmentFunded
        /// allocation. The RA string does the same for the retirement annuity, and the third
        /// applies the range filter to VoluntaryRequirement.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Between_8_and_13(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            // The filter's bounds are exclusive, so a DrawDown of exactly 8 or 13 fails it.
            string PensionInRange = ReportUtils.GetXMLStringValue(context.XPath, "//AdviceRecord/ProductSelector/PensionRequirement[DrawDown > 8 and DrawDown < 13]/DrawDown > '' and " +
                "//AdviceRecord/ProductSelector/PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0 ", "");
            string RAInRange = ReportUtils.GetXMLStringValue(context.XPath, "//AdviceRecord/ProductSelector/RARequirement[DrawDown > 8 and DrawDown < 13 ]/DrawDown > '' and " +
                "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");
            string ProvidentInRange = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryRequirement[DrawDown > 8 and DrawDown < 13 ]/DrawDown > ''", "");
            if (PensionInRange == "True" || RAInRange == "True" || ProvidentInRange == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Needs a DrawDown above 12 together with an IllHealth value of 'True' on some
        /// ProductSelector, for either the pension or the RA requirement. Each side is paired with
        /// its own positive InvestmentFunded allocation.
        /// </summary>
        public IList<XmlReportingContext> InvFundedInc_Pension_Greater_than_12(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string PensionInRange = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/DrawDown > 12 and //ProductSelector/IllHealth = 'True'", "");
            string InvestmentFundedP = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[@AllocationType='InvestmentFunded']/Allocation > 0", "");
            string RAInRange = ReportUtils.GetXMLStringValue(context.XPath, "//AdviceRecord/ProductSelector/RARequirement/DrawDown > 12 and //ProductSelector/IllHealth = 'True'", "");
            string InvestmentFundedR = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/TypeAllocations/TypeAllocation[@AllocationType ='InvestmentFunded']/Allocation > 0", "");

            // In C#, && binds tighter than ||, so this reads as (pension drawdown and pension
            // funded) or (RA drawdown and RA funded). A pension drawdown match with only RA
            // funding therefore does not qualify.
            if (PensionInRange == "True" && InvestmentFundedP == "True" || RAInRange == "True" && InvestmentFundedR == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// True when the Survival section of either requirement has WantBenefit set to 'True'.
        /// </summary>
        public IList<XmlReportingContext> Investment_TopUp_Benefit(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string Benefit = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/Survival/WantBenefit = 'True' or //RARequirement/Survival/WantBenefit = 'True'", "");

            if (Benefit == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Requires both a Pension Fund or Provident Fund capital item with a positive FundValue
        /// and a pension Survival WantBenefit of 'True'. The RA requirement's benefit flag is not
        /// consulted.
        /// </summary>
        public IList<XmlReportingContext> PensionProvident_Source_TopUp(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string CapitalItemValue = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description='Pension Fund']/FundValue > 0 or " +
                "//CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description='Provident Fund']/FundValue > 0", "");

            string Benefit = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/Survival/WantBenefit = 'True'", "");

            if (CapitalItemValue == "True" && Benefit == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// A Growth value of 0 selects this section, and 1 selects
        /// PensionProvidentSourceGrowth_Inflation. Any other value, or a missing one, shows neither
        /// section.
        /// </summary>
        public IList<XmlReportingContext> PensionProvidentSourceGrowth_Nominal(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string PensionProvidentGrowth = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/Survival/Growth = 0", "");

            if (PensionProvidentGrowth == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Counterpart of PensionProvidentSourceGrowth_Nominal; it matches only when the pension
        /// Survival Growth equals 1.
        /// </summary>
        public IList<XmlReportingContext> PensionProvidentSourceGrowth_Inflation(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string PensionProvidentGrowth = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/Survival/Growth = 1", "");

            if (PensionProvidentGrowth == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Both conditions sit in one XPath expression: a Retirement Annuity capital item with a
        /// positive FundValue, and an RA Survival WantBenefit of 'True'.
        /// </summary>
        public IList<XmlReportingContext> RARequirement_Source_TopUp(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string CapitalItemValue = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsoryCapital/AvailableCapital/PRCapitalItem[@Description='Retirement Annuity']/FundValue > 0 and " +
                "//RARequirement/Survival/WantBenefit = 'True'", "");
            if (CapitalItemValue == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// RA counterpart of the pension growth test: Growth 0 selects this method, and 1 selects
        /// RARequirementSourceGrowth_Inflation.
        /// </summary>
        public IList<XmlReportingContext> RARequirementSourceGrowth_Nominal(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string RAGrowth = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/Survival/Growth = 0", "");

            if (RAGrowth == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }

        /// <summary>
        /// Together with RARequirementSourceGrowth_Nominal, returns an empty list when the RA
        /// Survival Growth is missing or is neither 0 nor 1.
        /// </summary>
        public IList<XmlReportingContext> RARequirementSourceGrowth_Inflation(XmlReportingContext context)
        {
            IList<XmlReportingContext> iteratorList = new List<XmlReportingContext>();

            string RAGrowth = ReportUtils.GetXMLStringValue(context.XPath, "//RARequirement/Survival/Growth = 1", "");

            if (RAGrowth == "True")
            {
                iteratorList.Add(context);
            }

            return iteratorList;
        }
    }
}
