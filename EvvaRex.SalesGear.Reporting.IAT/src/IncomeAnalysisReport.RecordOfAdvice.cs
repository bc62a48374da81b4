/*
 * Supplies the record-of-advice parts of the income analysis report as two kinds of callbacks over
 * an advice quote held as XML. Methods returning a list act as section or row selectors. An empty
 * list hides the section, and a list holding the incoming context shows it once. A list of new
 * contexts, each on a cloned navigator placed on one matched node, repeats a row once per node.
 * Methods returning a string fill a field, reading either the document root through XMLRootContext
 * or the node the current row context sits on. Row fields such as TrueFalse_YesNo, NotDeduct and
 * SumDebtItemAmount read relative paths or parameters that only the matching selectors here
 * provide.
 */
using EvvaRex.SalesGear.Reporting.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Linq;
using System.Text;
using System.Resources;

namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase 
    {
        /// <summary>
        /// <para>Purpose: Determine Lump sum from CompulsoryCapital available greater than 0</para>
        /// <para>Condition: CashLumpSum is greater than Income tax due at Retirement</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> Level4Condition(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();

            // Both values fall back to 0 when the node is missing, so an absent lump sum never
            // passes the test below.
            double CashLumpSum = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum") ?? 0;
            double Level4 = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level4") ?? 0;

            // Uses greater-or-equal, so a lump sum equal to Level4 still shows the section. For
            // example, CashLumpSum 300000 with Level4 300000 passes, while CashLumpSum 0 fails on
            // the first test even when Level4 is also 0.
            if (CashLumpSum > 0 && CashLumpSum >= Level4)
            {
                // Returning the caller's own context, not a new one, keeps the section's fields
                // reading from the same node as the caller.
                result.Add(context);
            }
                    
            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine Lump sum from CompulsoryCapital available greater than 0</para>
        /// </summary>
        /// <param name="context"></param>
        public string LumpSumRemainder(XmlReportingContext context, string formatStr)
        {
            
            // Subtracts Level3, not Level4, and missing values count as 0. So 500000 - 200000
            // gives 300000, and a Level3 above the lump sum yields a negative figure.
            double CashLumpSum = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsoryCapital/AvailableCapital/PRCapitalItem/CashLumpSum") ?? 0;
            double Level3 = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/PRTaxCalc/Level3") ?? 0;

            // Formatting goes through double.ToString, so formatStr and the current culture decide
            // separators and decimals.
            return (CashLumpSum - Level3).ToString(formatStr);


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> RecordofAdvice_TaxAtRetirement(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Reads from the document root, not the passed context, so the result is the same
            // wherever this section sits; an empty result hides the section.
            string retirementName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "//Advice/AdviceRecord/ProductSelector/AdviceRecords/NitAdviceRecord[AdviceName = 'TaxAtRetirement']/Comment","");

            if (retirementName != "")
            {
                result.Add(context);
            }

            return result ;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public string TaxAtRetirement(XmlReportingContext context, string formatStr)
        {
            // Although it uses the row context, the path is absolute, so it resolves from that
            // document's root and returns the comment the selector above tested.
            string taxatretirement = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/AdviceRecords/NitAdviceRecord[AdviceName = 'TaxAtRetirement']/Comment", "");
      
            return taxatretirement;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> CapitalAvailable_Voluntary(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string capitalitem = "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/AvailableCapital/VICapitalItem[(Amount > 0) and (IncludeInNet = 'True')]";
            XPathExpression rowbudget = context.XPath.Compile(capitalitem);

            XPathNodeIterator depBudgetItem = context.XPath.Select(rowbudget);
            // Only the first match is used, so the section appears at most once, with its context
            // on that first included positive item rather than on the caller's node.
            if (depBudgetItem.MoveNext())
            {
                // Clone is needed because the iterator's Current navigator moves on each MoveNext;
                // the clone keeps the child context fixed on this node.
                XmlReportingContext ctx = new XmlReportingContext(depBudgetItem.Current.Clone(), context);
                result.Add(ctx);
            }

            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> No_CapitalAvailable_Voluntary(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();

            // Sums every included amount, not only positive ones, so this is not a strict opposite
            // of CapitalAvailable_Voluntary. Included amounts of 100 and -150 total -50, so both
            // sections show.
            double VoluntaryAvailableRow = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/AvailableCapital/VICapitalItem[IncludeInNet = 'True']/Amount)") ?? 0;
            if (VoluntaryAvailableRow <= 0)
            {
                result.Add(context);
            }

            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> MatchedAvailableCapitalRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Unlike CapitalAvailable_Voluntary, this ignores IncludeInNet, so items left out of
            // the net total still get a row; TrueFalse_YesNo then shows whether each was included.
            string availablecapitalitem = "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/AvailableCapital/VICapitalItem[Amount > 0]";
            XPathExpression availableitem = context.XPath.Compile(availablecapitalitem);

            XPathNodeIterator availableBudgetItem = context.XPath.Select(availableitem);
            // One child context per matching item, in document order.
            while (availableBudgetItem.MoveNext())
            {
                XmlReportingContext ctx = new XmlReportingContext(availableBudgetItem.Current.Clone(), context);
                result.Add(ctx);
            }

            return result;


        }


        /// <summary>
        /// Turns an allocation description into display text. With fmtString "root" it reads the
        /// first TypeAllocation description in the document; any other value reads the Description
        /// child of the current row node. Descriptions starting with the future capital prefix keep
        /// their suffix after the localized prefix. "Living Annuity" picks one of two resource
        /// texts, and any other description is looked up by a key built from it.
        /// </summary>
        public string DescriptionLookup(XmlReportingContext context, string fmtString)
        {
            string sname = string.Empty;

            if (fmtString == "root")
            {
                string description = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/TypeAllocations/TypeAllocation/Description", "");
                // Builds the lookup key by turning spaces, brackets, hyphens and slashes into
                // underscores, so "Term Deposit (Fixed)" becomes "Term_Deposit__Fixed_"; the key
                // is used only at the final lookup.
                sname = description.Replace(' ', '_').Replace('(', '_').Replace(')', '_').Replace('-', '_').Replace('/', '_');

                // Only the leading phrase is localized, so "Future Capital Item 2" becomes the
                // resource text followed by " 2".
                if (description.StartsWith("Future Capital Item"))
                {
                    return description.Replace("Future Capital Item", ReportResources.Future_Capital_Item);
                }

                if (description == "Living Annuity")
                {
                    // In XPath 1.0 a comparison against a node set is true if any node matches.
                    // The two halves may therefore be met by different allocations and options
                    // anywhere in the quote.
                    string isLAP = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, 
                        "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/CapitalAllocations//CapitalAllocation/@AllocationType = 'InvestmentFunded' and /Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode = 'ISP01'"
                        , "");

                    if (isLAP == "True")
                    {
                        return ReportResources.LivingAnnuityWithGuaranteedIncome;
                    }

                    return ReportResources.LivingAnnuity;
                }

            }
            else
            {
                // Relative path, so the context must sit on a node with a Description child.
                string description = ReportUtils.GetXMLStringValue(context.XPath, "Description", "");
                sname = description.Replace(' ', '_').Replace('(', '_').Replace(')', '_').Replace('-', '_').Replace('/', '_');

                if (description.StartsWith("Future Capital Item"))
                {
                    return description.Replace("Future Capital Item", ReportResources.Future_Capital_Item);
                }

                if (description == "Living Annuity")
                {
                    // The // paths search the whole document, not just the current row, so every
                    // row described as "Living Annuity" gets the same answer.
                    string isLAP = ReportUtils.GetXMLStringValue(context.XPath,
                        "//CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'ISP01'"
                        , "");

                    if (isLAP == "True")
                    {
                        return ReportResources.LivingAnnuityWithGuaranteedIncome;
                    }

                    return ReportResources.LivingAnnuity;
                }
            }

            // Reached only for descriptions that neither special case handled.
            return resMgr.GetString(sname);
        }

        /// <summary>
        /// Maps the IncludeInNet flag of the current row node to localized Yes or No. Any other
        /// text, including a missing flag, gives an empty string.
        /// </summary>
        public string TrueFalse_YesNo(XmlReportingContext context, string formatStr)
        {
            string Value = ReportUtils.GetXMLStringValue(context.XPath, "IncludeInNet", "");

            string ResReturn = string.Empty;
            switch (Value)
            {
                case "True": ResReturn = ReportResources.Yes; break;
                case "False": ResReturn = ReportResources.No; break;
                default: ResReturn = ""; break;
            }

            return ResReturn;
        }

        public string VICapitalItemTotalAmount(XmlReportingContext context, string formatStr)
        {
            // Totals included voluntary capital amounts across the whole document; the absolute
            // path makes the row position irrelevant. It covers the same item set that
            // No_CapitalAvailable_Voluntary sums.
            string Value = ReportUtils.GetXMLStringValue(context.XPath, "sum(/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/AvailableCapital/VICapitalItem[IncludeInNet = 'True']/Amount)", formatStr);

            return Value;
        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> RecordofAdvice_EmergencyFunds(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Shows the section only when an EmergencyFunds advice record has a non-empty comment;
            // the // path searches the whole document from the given context.
            string emergencyFundsName = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/AdviceRecords/NitAdviceRecord[AdviceName = 'EmergencyFunds']/Comment", "");

            if (emergencyFundsName != "")
            {
                result.Add(context);
            }

            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine if there are DebtItems to be deducted</para>
        /// <para>Condition: Amount is greater than 0 and Deduct is true</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> DebitItemDeductionFromCapital(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
         
            // Debt sections apply only when goal is "5" or "6"; any other value returns an empty
            // list.
            if (goal == "5" || goal == "6")
            {
                string debitDeduction = "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/Debt/DebtItem[Amount>0 and Deduct='True']";
                XPathExpression deduct = context.XPath.Compile(debitDeduction);

                XPathNodeIterator deductBudgetItem = context.XPath.Select(deduct);
                // Yields up to two group contexts in a fixed order. The first is on the first
                // deducted debt item and the second on the first non-deducted one, each added only
                // if such a positive item exists.
                if (deductBudgetItem.MoveNext())
                {
                    XmlReportingContext ctx = new XmlReportingContext(deductBudgetItem.Current.Clone(), context);
                    // Stores an empty prefix for the deducted group, which NotDeduct later emits
                    // into the group text.
                    ctx.Parameters["NotDeduct"] = "";
                    result.Add(ctx);
                }

                string debitNotDeduct = "/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/Debt/DebtItem[Amount>0 and Deduct='False']";
                XPathExpression notdeduct = context.XPath.Compile(debitNotDeduct);

                XPathNodeIterator notdeductBudgetItem = context.XPath.Select(notdeduct);
                if (notdeductBudgetItem.MoveNext())
                {
                    XmlReportingContext ctx = new XmlReportingContext(notdeductBudgetItem.Current.Clone(), context);
                    // The non-deducted group gets the localized "Not" text plus a trailing space,
                    // so the negation reads in front of the following words.
                    ctx.Parameters["NotDeduct"] = ReportResources.Not + " ";
                    result.Add(ctx);
                }
            }
            return result;
        }

        public string NotDeduct(XmlReportingContext context, string fmtStr)
        {
            // Meaningful only on a context created by DebitItemDeductionFromCapital, which is the
            // only code here that sets this key.
            return context.Parameters["NotDeduct"] as string;
        }

        public IList<XmlReportingContext> MatchedDebitItemRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Reads Deduct from the group node, so rows are regrouped by that flag. With A 1000
            // True, B 500 True and C 200 False, the first group lists A and B and the second lists
            // C.
            string isDeduct = ReportUtils.GetXMLStringValue(context.XPath, "Deduct", "");
            string expr = string.Format("/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/Debt/DebtItem[Amount > 0 and Deduct = '{0}']", isDeduct);
            // Selection runs against the root context, but the new row contexts are parented to
            // the group context.
            XPathExpression rowdebit = XMLRootContext.XPath.Compile(expr);

            XPathNodeIterator depdebitItem = XMLRootContext.XPath.Select(rowdebit);
            while (depdebitItem.MoveNext())
            {
                XmlReportingContext ctx = new XmlReportingContext(depdebitItem.Current.Clone(), context);
                result.Add(ctx);
            }

            return result;
        }

        public string SumDebtItemAmount(XmlReportingContext context, string formatstr)
        {
            string isDeduct = ReportUtils.GetXMLStringValue(context.XPath, "Deduct", "");
            // Uses the same grouping as MatchedDebitItemRow; for the example there, the first
            // group totals 1500 and the second 200.
            string totaldeduct = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, string.Format("sum(/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryCapital/Debt/DebtItem[Amount>0 and Deduct = '{0}']/Amount)", isDeduct), formatstr);

            return totaldeduct;
        }

        public IList<XmlReportingContext> FutureCapitalItem_Amnt0(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // XPath sum over an empty node set is 0, so a quote with no future capital items
            // counts the same as items that total zero.
            string FutureCapitalItems = ReportUtils.GetXMLStringValue(context.XPath, "sum(//FutureCapital/FutureCapitalItem/Amount)", "");

            // This and FutureSourcesofCapitalIncludedInAnalysis run the same sum with opposite
            // tests on the text "0", so for a given context exactly one of them shows its section.
            if (FutureCapitalItems == "0")
            {
                result.Add(context);
            }
            return result;
        }

        public IList<XmlReportingContext> FutureSourcesofCapitalIncludedInAnalysis(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string FutureCapitalItems = ReportUtils.GetXMLStringValue(context.XPath, "sum(//FutureCapital/FutureCapitalItem/Amount)", "");

            if (FutureCapitalItems != "0")
            {
                result.Add(context);
            }
            return result;
        }

        public IList<XmlReportingContext> MatchFutureCapitalRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Every future capital item gets a row, including zero amounts, unlike the row
            // selectors that filter on Amount > 0.
            string futurecapitalitems = "//AdviceRecord/ProductSelector/VoluntaryCapital/FutureCapital/FutureCapitalItem";
            XPathExpression futurerows = context.XPath.Compile(futurecapitalitems);

            XPathNodeIterator futureCapitalItems = context.XPath.Select(futurerows);
            while (futureCapitalItems.MoveNext())
            {
                XmlReportingContext ctx = new XmlReportingContext(futureCapitalItems.Current.Clone(), context);
                result.Add(ctx);
            }

            return result;
        }

        /// <summary>
        /// <para>Purpose: Determine if display IncomeRequiredAfterTax</para>
        /// <para>Condition: when UseSimpleExpenses = true then show IncomeRequiredAfterTax</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> IncomeRequiredAfterTax(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string useSimpleExpenses = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Budget/UseSimpleExpenses", "");

            // Exact text match: if UseSimpleExpenses is missing or holds anything other than
            // "True" or "False", neither this nor IncomeRequiredExpenses shows.
            if (useSimpleExpenses == "True")
            {
                result.Add(context);
            }

            return result;

        }


        /// <summary>
        /// <para>Purpose: Determine if display IncomeRequiredExpenses</para>
        /// <para>Condition: when UseSimpleExpenses = false then show IncomeRequiredExpenses</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> IncomeRequiredExpenses(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            string useSimpleExpenses = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/Budget/UseSimpleExpenses", "");

            if (useSimpleExpenses == "False")
            {
                result.Add(context);
            }

            return result;

        }


        /// <summary>
        /// <para>Purpose: Determine necessary fields for Budget row from IncomeRequiredExpensesDetails (0) and (1)</para>
        /// <para>Condition: when UseSimpleExpenses = false</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> IncomeRequiredExpensesDetailsRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Rows for detailed expense items with a positive amount, found anywhere in the
            // document.
            string depBudgetItems = "//Advice/AdviceRecord/ProductSelector/Budget/DetailedExpenses/TermBudgetItem[Amount > 0]";
            XPathExpression row = context.XPath.Compile(depBudgetItems);

            XPathNodeIterator depBudgetItem = context.XPath.Select(row);
            while (depBudgetItem.MoveNext())
            {
                XmlReportingContext ctx = new XmlReportingContext(depBudgetItem.Current.Clone(), context);
                result.Add(ctx);
            }

            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> RecordofAdvice_MedicalScheme(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Shows the section when a MedicalAid advice record carries a non-empty comment.
            string medicalSchemeName = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/AdviceRecords/NitAdviceRecord[AdviceName = 'MedicalAid']/Comment", "");

            if (medicalSchemeName != "")
            {
                result.Add(context);
            }

            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> RecordofAdvice_Debt(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Shows the section when a SettleDebt advice record carries a non-empty comment.
            string debtName = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/AdviceRecords/NitAdviceRecord[AdviceName = 'SettleDebt']/Comment", "");

            if (debtName != "")
            {
                result.Add(context);
            }

            return result;


        }


        /// <summary>
        /// <para>Purpose: Determine if AdviceName</para>
        /// </summary>
        /// <param name="context"></param>
        public IList<XmlReportingContext> RecordofAdvice_ShortTerm(XmlReportingContext context)
        {
            List<XmlReportingContext> result = new List<XmlReportingContext>();
            // Shows the section when a ShortTerm advice record carries a non-empty comment.
            string shortTermName = ReportUtils.GetXMLStringValue(context.XPath, "//Advice/AdviceRecord/ProductSelector/AdviceRecords/NitAdviceRecord[AdviceName = 'ShortTerm']/Comment", "");

            if (shortTermName != "")
            {
                result.Add(context);
            }

            return result;


        }


        public IList<XmlReportingContext> CurrentTotalIncomeAndTotalTaxableIncome(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Shows only when both totals are zero. If either node is missing, its comparison is
            // false in XPath 1.0 and the section stays hidden.
            string budGetIncome = ReportUtils.GetXMLStringValue(context.XPath, "//AdviceRecord/ProductSelector/Budget/TotalIncome = 0 and //AdviceRecord/ProductSelector/Budget/TotalTaxableIncome = 0", "");

            if (budGetIncome == "True")
            {
                result.Add(context);
            }

            return result;


        }


        public IList<XmlReportingContext> CurrentTotalMonthlyIncomeTrue(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Shows for simple income with a positive total. CurrentTotalMonthlyIncomeFalse tests
            // the same total with UseSimpleIncome 'False', so at most one shows when each node
            // occurs once.
            string totalMonthlyIncome = ReportUtils.GetXMLStringValue(context.XPath, "//Budget/UseSimpleIncome = 'True' and //Budget/TotalIncome > 0", "");

            if (totalMonthlyIncome == "True")
            {
                result.Add(context);
            }

            return result;
        }

        public IList<XmlReportingContext> CurrentTotalMonthlyIncomeFalse(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // When TotalIncome is 0 or missing, both this and the simple-income check return
            // empty, which leaves the both-zero section above as the shown one.
            string totalMonthly = ReportUtils.GetXMLStringValue(context.XPath, "//Budget/UseSimpleIncome = 'False' and //Budget/TotalIncome > 0", "");

            if (totalMonthly == "True")
            {
                result.Add(context);
            }

            return result;
        }

        public IList<XmlReportingContext> CurrentTotalMonthlyIncomeFalseRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            // Rows for detailed income items with a positive amount, found anywhere in the
            // document.
            string depBudgetItems = "//AdviceRecord/ProductSelector/Budget/DetailedIncome/TermBudgetItem[Amount > 0]";
            XPathExpression row = context.XPath.Compile(depBudgetItems);

            XPathNodeIterator depBudgetItem = context.XPath.Select(row);
            while (depBudgetItem.MoveNext())
            {
                XmlReportingContext ctx = new XmlReportingContext(depBudgetItem.Current.Clone(), context);
                result.Add(ctx);
            }

            return result;


        }

        public string IncomeFromRetirements_ProductType(XmlReportingContext context, string formatstr)
        {
            // InvestmentFunded resolves to one of two living annuity texts by the same product
            // check used in DescriptionLookup; any other annuity type string is used directly as
            // the resource key.
            string sanname = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/CompulsorySelection/AnnuityType", "");

            if (sanname == "InvestmentFunded")
            {
                string isLAP = ReportUtils.GetXMLStringValue(XMLRootContext.XPath,
                    "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/CapitalAllocations//CapitalAllocation/@AllocationType = 'InvestmentFunded' and /Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption/ProductCode = 'ISP01'"
                    , "");

                if (isLAP == "True")
                {
                    return ReportResources.LivingAnnuityWithGuaranteedIncome;
                }

                return ReportResources.LivingAnnuity;
            }
            
            return resMgr.GetString(sanname);
        }

        public string Income_From_Retirement_ProdSelected(XmlReportingContext context, string formatStr)
        {
            string sanname = string.Empty;
            string prodselected = string.Empty;
            // Tests whether any of three allocation cases exists. Each case is then checked on its
            // own below, to choose a suffix in a fixed priority.
            string allocationselected = ReportUtils.GetXMLStringValue(context.XPath, "(//CapitalAllocation/@AllocationType = 'IncomeForLife')" +
                                                                                        " or (//CapitalAllocation/@AllocationType='InvestmentFunded' and //ProductCode = 'ANNUITY')" +
                                                                                        " or (//CapitalAllocation/@AllocationType = 'IncomeForLifeCPO')"
                                                                        , "");


            if (allocationselected == "True")
            {
                string isIncomeForLife = ReportUtils.GetXMLStringValue(context.XPath, "//CapitalAllocation/@AllocationType = 'IncomeForLife'", "");
                string isInvFunded = ReportUtils.GetXMLStringValue(context.XPath, "//CapitalAllocation/@AllocationType='InvestmentFunded' and //ProductCode = 'ANNUITY'", "");
                string isCPO = ReportUtils.GetXMLStringValue(context.XPath, "//CapitalAllocation/@AllocationType = 'IncomeForLifeCPO'", "");

                // Priority is IncomeForLife, then investment-funded with ANNUITY, then
                // IncomeForLifeCPO; only the first true one sets the suffix.
                if (isIncomeForLife == "True")
                {
                    sanname = ReportResources.Income_for_Life;
                }
                else if (isInvFunded == "True")
                {
                    sanname = ReportResources.Investment_Funded_Income;
                }
                else if (isCPO == "True")
                {
                    sanname = ReportResources.IncomeForLifeCPO;
                }

                // Reads the name of the contract whose ContractID is 6. A name "X" with the
                // IncomeForLife suffix gives "X, " followed by that resource text.
                string pname = ReportUtils.GetXMLStringValue(context.XPath, "//Contract[@ContractID=6]/Name", "");
                if (sanname != string.Empty)
                {
                    prodselected = string.Format("{0}, {1}", pname, sanname);
                }
                else
                {
                    prodselected = pname;
                }
            }

            // These three checks run whatever the branch above decided, and each replaces
            // prodselected outright. When several codes are present, the last matching one (ISP01)
            // wins; if nothing matches, an empty string is returned.
            string bIsPSAProd = ReportUtils.GetXMLStringValue(context.XPath, "//CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'GALULAN'", "");
            if (bIsPSAProd == "True")
            {
                prodselected = ReportResources.GalaxyUnderwrittenLifeAnnuity;
            }

            string bsIsIFRETINCPORT = ReportUtils.GetXMLStringValue(context.XPath, "//CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'IFRETINCPORT'", "");
            if (bsIsIFRETINCPORT == "True")
            {
                prodselected = ReportResources.InvestmentFrontiersRetiementIncomePortfolio;
            }

            string bsIsISP01 = ReportUtils.GetXMLStringValue(context.XPath, "//CapitalAllocation/@AllocationType = 'InvestmentFunded' and //ProductCode = 'ISP01'", "");
            if (bsIsISP01 == "True")
            {
                prodselected = ReportResources.Fairbairn_Capital_Retirement_Income_Safety_Plan;
            }

            return prodselected;
        }

        public IList<XmlReportingContext> SourceOfMoneyPostRet(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            
            // Purpose: If the Context isn't PostRetirement, don't use matching element

            if (productType == ProductType.PostRetirement)
            {
                result.Add(context);
            }

            return result;
        }

        public IList<XmlReportingContext> Pension_ProvidentSource(XmlReportingContext context)
        {
            IList<XmlReportingContext> result = new List<XmlReportingContext>();
            
            // When PensionRequirementActive is false the section is hidden, whatever the XML
            // holds.
            if (this.PensionRequirementActive)
            {
                // Purpose: Get PensionRequirement
                string pensionRequirementNodes = "//Advice/AdviceRecord/ProductSelector/PensionRequirement";
                XPathExpression pensionRequirement = context.XPath.Compile(pensionRequirementNodes);

                XPathNodeIterator pension = context.XPath.Select(pensionRequirement);

                // Only the first PensionRequirement node is used, so the section appears at most
                // once, with its context on that node.
                if (pension.MoveNext())
                {
                    XmlReportingContext pensionSource = new XmlReportingContext(pension.Current.Clone(), context);
                    result.Add(pensionSource);
                }

            }
          
            return result;
        }
    }

   



   
}
