/*
 * Supplies the income analysis report with condition, row-source, value and chart callbacks that
 * all read one quote XML document. The condition methods return either a one-element list holding
 * the given context or an empty list, decided by the shared goal string, a selected product code
 * or an XPath comparison. The row methods return one new context per matching scenario entry node.
 * The value methods read budget, drawdown and question data and turn it into formatted numbers or
 * resource text. The chart methods hand the first matching scenario entry to GetIncomeChartNew.
 * Many lookups go through base.XMLRootContext, so they ignore which context they are called with,
 * while the question, selection and projection checks read through the passed context.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using System.Collections.Generic;

using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Domain.FundsUtility;
using System.Linq;
using System.Linq.Expressions;
using EvvaRex.SalesGear.Core;
using System.Windows.Forms;
using EvvaRex.SalesGear.Domain.Work;

using Unity;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {

        /// <summary>
        /// Returns the given context in a one-element list only when goal is exactly the string
        /// "5", and an empty list otherwise, so nothing bound to this condition is emitted. The
        /// comparison is ordinal and case-sensitive, so " 5" or a null goal fails.
        /// </summary>
        public IList<XmlReportingContext> WhenVoluntaryIncome(XmlReportingContext context)
        {
            List<XmlReportingContext> returnList = new List<XmlReportingContext>();

            // goal is instance state shared by every method here and is not read from the XML in
            // this file, so its value at call time alone decides the result.
            if (goal == "5")
            {
                returnList.Add(context);
            }

            return returnList;

        }
        /// <summary>
        /// Same pattern as WhenVoluntaryIncome, but it passes only when goal is "6".
        /// </summary>
        public IList<XmlReportingContext> WhenPostRetirement(XmlReportingContext context)
        {
            List<XmlReportingContext> returnList = new List<XmlReportingContext>();

            if (goal == "6")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        /// <summary>
        /// Passes when goal is "5" or "6", so it holds whenever either WhenVoluntaryIncome or
        /// WhenPostRetirement holds.
        /// </summary>
        public IList<XmlReportingContext> WhenVolIncomeOrPostRetirement(XmlReportingContext context)
        {
            List<XmlReportingContext> returnList = new List<XmlReportingContext>();

            if (goal == "5" || goal == "6")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        /// <summary>
        /// Return only when "Living Annuity" or "Living Annuity with Guaranteed Income" was chosen for compulsory pension
        /// </summary>
        public IList<XmlReportingContext> WithLivingAnnuity(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();
            // The XPath is a boolean expression rather than a node path. A node-set compared with
            // a string is true when any CompulsorySelection DisplayText node equals that text, and
            // the helper's string result is then tested against "True". Because the path starts
            // with //, the whole document behind the context is searched, not only the nodes below
            // it.
            string testBool = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/DisplayText = 'Living Annuity' or //CompulsorySelection/DisplayText = 'Living Annuity with Guaranteed Income'", "");

            if (testBool == "True")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        public IList<XmlReportingContext> WithIFL_or_Combination_IFL_and_IFI(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();
            // Works like WithLivingAnnuity with two other display texts, which must match exactly,
            // including case and spacing. Any result other than "True" leaves the list empty.
            string testBool = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/DisplayText = 'Income for Life' or //CompulsorySelection/DisplayText = 'Combination of Income for Life and Investment Funded Income'", "");

            if (testBool == "True")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        public IList<XmlReportingContext> WhenRISP(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();
            // Reads the product code under the product selection whose UniqueID is 2 from the root
            // context. The passed context only decides what is returned, not what is tested.
            string testBool = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");

            if (testBool == "ISP01")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        /// <summary>
        /// Complement of WhenRISP: for any code value exactly one of the two adds the context. Any
        /// code other than exactly "ISP01", including whatever the helper gives for an absent node,
        /// lands here.
        /// </summary>
        public IList<XmlReportingContext> WhenNotRISP(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();
            string testBool = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");

            if (testBool != "ISP01")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        /// <summary>
        /// Reads the same node as WhenRISP and passes only for the code "GALULAN". A code matching
        /// neither literal fails both this and WhenRISP.
        /// </summary>
        public IList<XmlReportingContext> WhenFC_RIP(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();
            string testBool = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath, "//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");

            if (testBool == "GALULAN")
            {
                returnList.Add(context);
            }

            return returnList;
        }

        /// <summary>
        /// Condition wrapper around IsPostRetirementWithVoluntaryIncome, so it needs both goal "6"
        /// and IncludeVoluntary "True".
        /// </summary>
        public IList<XmlReportingContext> WhenPostRetirementWithVoluntary(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();

            if (IsPostRetirementWithVoluntaryIncome())
            {
                returnList.Add(context);
            }

            return returnList;
        }

        /// <summary>
        /// Row source that yields one new context per CompulsorySummaryScenarioEntry under
        /// SummaryScenario2OK, each created with the passed context as its parent. It returns an
        /// empty list when there are no matches. The leading // makes matches come from anywhere in
        /// the document.
        /// </summary>
        public IList<XmlReportingContext> Inc_and_Cap_Ok_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();

            string path = "//ProductSelector/SummaryScenario2OK/CompulsorySummaryScenarioEntry";

            XPathExpression first = context.XPath.Compile(path);

            XPathNodeIterator iterator = context.XPath.Select(first);
            while (iterator.MoveNext())
            {
                // Current moves as the iterator advances, so it is cloned to give each row its own
                // fixed navigator. Without the clone, the stored navigators would follow the
                // iterator.
                XmlReportingContext resultContext = new XmlReportingContext(iterator.Current.Clone(), context);
                returnList.Add(resultContext);
            }

            return returnList;
        }

        /// <summary>
        /// Same as Inc_and_Cap_Ok_Row, but it reads the SummaryScenario1Bad entries.
        /// </summary>
        public IList<XmlReportingContext> Inc_and_Cap_Bad_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();

            string path = "//ProductSelector/SummaryScenario1Bad/CompulsorySummaryScenarioEntry";
            XPathExpression first = context.XPath.Compile(path);
            XPathNodeIterator iterator = context.XPath.Select(first);
            while (iterator.MoveNext())
            {
                XmlReportingContext resultContext = new XmlReportingContext(iterator.Current.Clone(), context);
                returnList.Add(resultContext);
            }

            return returnList;
        }

        /// <summary>
        /// Same as Inc_and_Cap_Ok_Row, but it reads the SummaryScenario3Good entries.
        /// </summary>
        public IList<XmlReportingContext> Inc_and_Cap_Good_Row(XmlReportingContext context)
        {
            IList<XmlReportingContext> returnList = new List<XmlReportingContext>();

            string path = "//ProductSelector/SummaryScenario3Good/CompulsorySummaryScenarioEntry";
            XPathExpression first = context.XPath.Compile(path);
            XPathNodeIterator iterator = context.XPath.Select(first);
            while (iterator.MoveNext())
            {
                XmlReportingContext resultContext = new XmlReportingContext(iterator.Current.Clone(), context);
                returnList.Add(resultContext);
            }

            return returnList;

        }

        #region Helper Methods


        /// <summary>
        /// True only when the root document's IncludeVoluntary text is exactly "True" and goal is
        /// "6". Text such as "true" or "1" gives false.
        /// </summary>
        private bool IsPostRetirementWithVoluntaryIncome()

        {
            bool result = false;

            string includeVoluntary = ReportUtils.GetXMLStringValue(base.XMLRootContext.XPath,
                                                         "/Quote/Advice/AdviceRecord/ProductSelector/IncludeVoluntary", "");


            if (includeVoluntary == "True" && goal == "6")
            {
                return true;
            }

            return result;

        }

        /// <summary>
        /// Ignores context and formats the sum from GetTotalOtherIncome with the given format
        /// string.
        /// </summary>
        public string TotalOtherIncome(XmlReportingContext context, string forrnatStr)
        {
            return this.GetTotalOtherIncome().ToString(forrnatStr);
        }

        /// <summary>
        /// Adds TotalTaxCol and TotalNonTaxCol from the budget. A value the helper returns as null
        /// counts as 0, so a tax figure of 5000 with no non-tax node gives 5000.
        /// </summary>
        private double GetTotalOtherIncome()
        {
            double taxCol = 0;
            double nonTaxCol = 0;

            taxCol = ReportUtils.GetXMLDoubleValue(base.XMLRootContext.XPath,
                                                         "/Quote/Advice/AdviceRecord/ProductSelector/Budget/TotalTaxCol") ?? 0;

            nonTaxCol = ReportUtils.GetXMLDoubleValue(base.XMLRootContext.XPath,
                                                         "/Quote/Advice/AdviceRecord/ProductSelector/Budget/TotalNonTaxCol") ?? 0;

            return taxCol + nonTaxCol;

        }

        /// <summary>
        /// The net figure is TotalExpenses minus the other income from GetTotalOtherIncome. For
        /// example, expenses of 20000, taxable income of 5000 and non-taxable income of 3000 give
        /// 12000. Nothing clamps the result, so other income above expenses yields a negative
        /// number.
        /// </summary>
        public string NetRequiredIncome(XmlReportingContext context, string formatStr)
        {
            double totalExpenses = 0;
            double totalOtherIncome = 0;

            totalExpenses = ReportUtils.GetXMLDoubleValue(base.XMLRootContext.XPath,
                                                         "/Quote/Advice/AdviceRecord/ProductSelector/Budget/TotalExpenses") ?? 0;

            totalOtherIncome = this.GetTotalOtherIncome();

            return (totalExpenses - totalOtherIncome).ToString(formatStr);
        }

        /// <summary>
        /// Maps the IsIncome4Life answer to resource text. Only the exact string "Yes" gives
        /// ReportResources.Yes; anything else, including "yes" or an absent answer, gives No. The
        /// path is absolute, so only the context's document matters, not the node it points at.
        /// </summary>
        public string IncomeForLifeQuestionAnswer(XmlReportingContext context, string formatStr)
        {
            string isIncomeForLife = ReportUtils.GetXMLStringValue(context.XPath,
                                                        "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/ProductSelectQuestions/IsIncome4Life",
                                                        "");
            if (isIncomeForLife == "Yes")
                return ReportResources.Yes;
            else
                return ReportResources.No;

        }
        /// <summary>
        /// Same Yes/No mapping as IncomeForLifeQuestionAnswer, applied to the IsLivingAnnuity
        /// answer.
        /// </summary>
        public string LivingAnnuityQuestionAnswer(XmlReportingContext context, string formatStr)
        {
            string isInvestmentFundedIncome = ReportUtils.GetXMLStringValue(context.XPath,
                                                        "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/ProductSelectQuestions/IsLivingAnnuity",
                                                        "");

            if (isInvestmentFundedIncome == "Yes")
                return ReportResources.Yes;
            else
                return ReportResources.No;

        }

        /// <summary>
        /// Same Yes/No mapping, applied to the IsLivingAnnWithSafetyPlan answer.
        /// </summary>
        public string LivingAnnuityWithSafetyPlanQuestionAnswer(XmlReportingContext context, string formatStr)
        {
            string isAlZihakal = ReportUtils.GetXMLStringValue(context.XPath,
                                                        "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/ProductSelectQuestions/IsLivingAnnWithSafetyPlan",
                                                        "");

            if (isAlZihakal == "Yes")
                return ReportResources.Yes;
            else
                return ReportResources.No;
        }

        /// <summary>
        /// Same Yes/No mapping, applied to the IsLivingAnnAndInc4Life answer.
        /// </summary>
        public string LivingAnnuityAndIncForLifeQuestionAnswer(XmlReportingContext context, string formatStr)
        {
            string isLivingAndIncomeForLife = ReportUtils.GetXMLStringValue(context.XPath,
                                                        "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/ProductSelectQuestions/IsLivingAnnAndInc4Life",
                                                        "");
            if (isLivingAndIncomeForLife == "Yes")
                return ReportResources.Yes;
            else
                return ReportResources.No;
        }


        public string Test(XmlReportingContext context, string formatStr)
        {
            MessageBox.Show("Hello world.");
            return string.Empty;
        }

        /// <summary>
        /// Picks the two-rate text under the same rule as WhenPostRetirementWithVoluntary (goal "6"
        /// plus IncludeVoluntary "True"). Every other case gets the one-rate text, goal "5"
        /// included.
        /// </summary>
        public string OneOrTwoRatesText(XmlReportingContext context, string formatStr)
        {
            if (IsPostRetirementWithVoluntaryIncome())
                return ReportResources.TwoRateText;
            else
                return ReportResources.OneRateText;
        }

        /// <summary>
        /// Chooses resource text from goal and the IncludeVoluntary flag, with the checks run in
        /// order. A goal "6" whose flag is neither "True" nor "False" falls through to the empty
        /// string, as does any goal other than "5" or "6".
        /// </summary>
        public string CompulsoryAndOrVoluntary(XmlReportingContext context, string formatStr)
        {
            string includeVoluntary = ReportUtils.GetXMLStringValue(
                                                                    base.XMLRootContext.XPath,
                                                                    "/Quote/Advice/AdviceRecord/ProductSelector/IncludeVoluntary",
                                                         "");

            if(includeVoluntary == "True" && goal == "6")
                return ReportResources.CompulsoryAndVoluntary;

            if (includeVoluntary == "False" && goal == "6")
                return ReportResources.Compulsory;

            if (goal == "5")
                return ReportResources.Voluntary;

            return string.Empty;
        }
        /// <summary>
        /// Returns a drawdown percentage scaled to a fraction and formatted with formatStr. For
        /// goal "6", the first positive value wins in this order: PensionRequirement
        /// CalculatedDrawdown, PensionRequirement PenProvCalculatedDrawdown, RARequirement
        /// CalculatedDrawdown, then RARequirement PenProvCalculatedDrawdown.
        /// </summary>
        public string CalculatedDrawdownPerc(XmlReportingContext context, string formatStr)
        {
            double compValue;
            double volValue;
            double compPenValue;
            double volPenValue;

            if (goal == "6")
            {
                compValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/CalculatedDrawdown") ?? 0;

                compPenValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/PenProvCalculatedDrawdown") ?? 0;

                volValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/CalculatedDrawdown") ?? 0;

                volPenValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/PenProvCalculatedDrawdown") ?? 0;
                // Example: a CalculatedDrawdown of 0 and a PenProvCalculatedDrawdown of 5 give
                // 0.05, which a "P0" format shows as 5 %. Zero and negative values, and missing
                // ones read as 0, are skipped.
                if (compValue > 0)
                {
                    double result1 = compValue / 100;
                    return result1.ToString(formatStr);
                }

                if (compPenValue > 0)
                {
                    var result2 = compPenValue / 100;
                    return result2.ToString(formatStr);
                }

                if (volValue > 0)
                {
                    var result3 = volValue / 100;
                    return result3.ToString(formatStr);
                }

                // The last candidate is used without a positive check. When all four are 0, the
                // result is a formatted 0, never an empty string.
                var result4 = volPenValue / 100;
                return result4.ToString(formatStr);
            }


            // Goals other than "6" read only VoluntaryRequirement. CalculatedDrawdown is
            // preferred, and PenProvCalculatedDrawdown is used otherwise, even when it is 0.
            volValue = ReportUtils.GetXMLDoubleValue(
                                                                    base.XMLRootContext.XPath,
                                                                    "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryRequirement/CalculatedDrawdown") ?? 0;
            volPenValue = ReportUtils.GetXMLDoubleValue(
                                                                    base.XMLRootContext.XPath,
                                                                    "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryRequirement/PenProvCalculatedDrawdown") ?? 0;
            if (volValue > 0)
            {
                double res = volValue / 100;
                return res.ToString(formatStr);
            }

            return (volPenValue / 100).ToString(formatStr);

        }
        /// <summary>
        /// Unlike CalculatedDrawdownPerc, this returns an empty string rather than a formatted zero
        /// when no candidate is above zero. For goal "6", PensionRequirement is preferred over
        /// RARequirement for PenProvAnnualIncomePercent.
        /// </summary>
        public string AnnualIncomePerc(XmlReportingContext context, string formatStr)
        {
            string result = string.Empty;
            double compValue;
            double volValue;

            if (goal == "6")
            {
                double compPercValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/PenProvAnnualIncomePercent") ?? 0;

                double volPercValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/PenProvAnnualIncomePercent") ?? 0;
                // Example: 0 for PensionRequirement and 7.5 for RARequirement give 0.075,
                // formatted with formatStr.
                if (compPercValue > 0)
                {
                    var res = compPercValue / 100;
                    return res.ToString(formatStr);
                }

                if (volPercValue > 0)
                {
                    var res = volPercValue / 100;
                    return res.ToString(formatStr);
                }
            }
            else
            {
                // Other goals use VoluntaryRequirement CalculatedDrawdown, the same node
                // CalculatedDrawdownPerc checks first for these goals. A positive value therefore
                // prints the same figure from both methods when given the same format.
                volValue = ReportUtils.GetXMLDoubleValue(
                                                                        base.XMLRootContext.XPath,
                                                                        "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryRequirement/CalculatedDrawdown") ?? 0;

                if (volValue > 0)
                {
                    var res = volValue / 100;
                    return res.ToString(formatStr);
                }
            }

            return result;
        }

        public string Illust_TypeOption(XmlReportingContext context, string formatStr)
        {
            string returnValue = String.Empty;

            // Boolean XPath test of ProjectionReportOption against 'Graph'. Only the helper result
            // "True" picks the plural graphs text; any other result, including an absent node,
            // picks tables.
            string graphOption = ReportUtils.GetXMLStringValue(context.XPath,
                                                        "//ProductSelector/ProjectionReportOption = 'Graph'",
                                                        "");
            if (graphOption == "True")
            {
                returnValue = ReportResources.GraphsPlural;
            }
            else
            {
                returnValue = ReportResources.Tables;
            }
            return returnValue;
        }

        /// <summary>
        /// Singular counterpart of Illust_TypeOption: it uses the same test and returns the single
        /// graph or table text.
        /// </summary>
        public string Illust_TypeOption_Singular(XmlReportingContext context, string formatStr)
        {
            string returnValue = String.Empty;

            string graphOption = ReportUtils.GetXMLStringValue(context.XPath,
                                                        "//ProductSelector/ProjectionReportOption = 'Graph'",
                                                        "");
            if (graphOption == "True")
            {
                returnValue = ReportResources.Graph;
            }
            else
            {
                returnValue = ReportResources.Table;
            }
            return returnValue;
        }

        #endregion




        /// <summary>
        /// Takes only the first SummaryScenario2OK entry found anywhere below ProductSelector in
        /// the root document. It passes that entry, wrapped in a context whose parent is the given
        /// one, to GetIncomeChartNew along with the compulsory graph type and the path string.
        /// Further matches are ignored, and null is returned when there is no match.
        /// </summary>
        public ReportChart IncAndCapGraphCompOk(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario2OK/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Compulsory, path, false);

            return null;
        }
        /// <summary>
        /// Same as IncAndCapGraphCompOk, but it uses the SummaryScenario1Bad entry.
        /// </summary>
        public ReportChart IncAndCapGraphCompBad(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario1Bad/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Compulsory, path, false);

            return null;
        }
        /// <summary>
        /// Same as IncAndCapGraphCompOk, but it uses the SummaryScenario3Good entry. The three Good
        /// chart methods are the only ones that pass true as the last argument.
        /// </summary>
        public ReportChart IncAndCapGraphCompGood(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario3Good/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Compulsory, path, true);

            return null;
        }
        /// <summary>
        /// Reads the same CompulsorySummaryScenarioEntry under SummaryScenario2OK as
        /// IncAndCapGraphCompOk; only the GraphType.Voluntary argument differs.
        /// </summary>
        public ReportChart IncAndCapGraphVolOk(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario2OK/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Voluntary, path, false);

            return null;
        }
        /// <summary>
        /// Same entry as IncAndCapGraphCompBad, but passed with GraphType.Voluntary.
        /// </summary>
        public ReportChart IncAndCapGraphVolBad(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario1Bad/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Voluntary, path, false);

            return null;
        }
        /// <summary>
        /// Same entry as IncAndCapGraphCompGood, passed with GraphType.Voluntary and true as the
        /// last argument.
        /// </summary>
        public ReportChart IncAndCapGraphVolGood(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario3Good/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Voluntary, path, true);

            return null;
        }
        /// <summary>
        /// Same SummaryScenario2OK entry as the compulsory and voluntary variants, passed with
        /// GraphType.Combination.
        /// </summary>
        public ReportChart IncAndCapGraphCombinedOk(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario2OK/CompulsorySummaryScenarioEntry";


            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Combination, path, false);

            return null;
        }
        /// <summary>
        /// Same SummaryScenario1Bad entry, passed with GraphType.Combination.
        /// </summary>
        public ReportChart IncAndCapGraphCombinedBad(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario1Bad/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Combination, path, false);

            return null;
        }
        /// <summary>
        /// Same SummaryScenario3Good entry, passed with GraphType.Combination and true as the last
        /// argument.
        /// </summary>
        public ReportChart IncAndCapGraphCombinedGood(XmlReportingContext context)
        {
            const string path = "/Quote/Advice/AdviceRecord/ProductSelector//SummaryScenario3Good/CompulsorySummaryScenarioEntry";

            var iterator = ReportUtils.GetNodes(base.XMLRootContext.XPath, path);

            if (iterator.MoveNext())
                return GetIncomeChartNew(new XmlReportingContext(iterator.Current.Clone(), context), GraphType.Combination, path, true);

            return null;
        }
    }
}
