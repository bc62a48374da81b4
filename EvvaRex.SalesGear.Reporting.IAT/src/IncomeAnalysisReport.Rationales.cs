/*
 * Supplies the income analysis report with rationale and product-feature content drawn from a
 * quote XML document. Repeating functions return lists of XmlReportingContext: some walk matching
 * ProductSelection or Client nodes and wrap a clone of each as a child context, while others test
 * a condition and return either the incoming context once or an empty list. Format functions
 * return strings: parameters already stored on a context, names found through resource lookups, or
 * an "X" mark for a chosen filter-statement answer. Child contexts built by Voluntary_Rationales
 * carry a "ProdName" parameter and sit on a ProductSelection node, which Voluntary_RationalesRow
 * needs for its relative Rationales/Rationale path. Most conditions use "//" paths, so they read
 * the whole document whatever node the context points at.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;

using EvvaRex.SalesGear.Reporting.IAT.Properties;
using EvvaRex.SalesGear.Reporting.Core;
using System.Resources;
#endregion Using Directives

namespace EvvaRex.SalesGear.Reporting.IAT
{
	public partial class IncomeAnalysisReport : IATBase
	{
        #region Formatting Functions
        /// <summary>
        /// Returns the "RationaleOption" value stored in the context's Parameters, or an empty
        /// string when the key is absent; a stored value that is not a string comes back as null
        /// because of the as cast.
        /// </summary>
        public string RationaleOption(XmlReportingContext context, string formatStr)
        {
            if (context.Parameters.ContainsKey("RationaleOption"))
            {
                return context.Parameters["RationaleOption"] as string;
            }
            return String.Empty;
        }

        /// <summary>
        /// Same lookup as RationaleOption but for the "RationaleDescription" parameter: an empty
        /// string when the key is missing, null when the stored value is not a string.
        /// </summary>
        public string RationaleDescription(XmlReportingContext context, string formatStr)
        {
            if (context.Parameters.ContainsKey("RationaleDescription"))
            {
                return context.Parameters["RationaleDescription"] as string;
            }
            return String.Empty;
        }
        #endregion

        #region Repeating Functions

        //Select the ProductSelection which has no productselectionType element, and sellType
        //of GN18RA
        public IList<XmlReportingContext> Compulsory_Rationales_RA(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // Matches selections that lack a ProductSelectionType child, have SellType GN18RA on
            // the selection itself and have HasRationales equal to True; every match yields one
            // child context, in document order.
            string xPath = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[not(ProductSelectionType) and (SellType='GN18RA') and (HasRationales = 'True')]";
            // Evaluated from the root context, so the absolute path gives the same matches
            // whatever node the incoming context sits on.
            XPathNodeIterator nodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xPath);
            while (nodeIter.MoveNext())
            {
                string productCode = ReportUtils.GetXMLStringValue(nodeIter.Current, "ProductOptions/ProductOption/ProductCode", "");
                string sellType = ReportUtils.GetXMLStringValue(nodeIter.Current, "ProductOptions/ProductOption/SellType", "");
                // The display name comes from the resource key ProductCode_SellType, with both
                // parts read from the nested ProductOption rather than the selection, e.g. code P1
                // with sell type GN18RA gives the key P1_GN18RA.
                string description = resMgr.GetString(String.Format("{0}_{1}", productCode, sellType));

                // Current may be the same navigator repositioned by the next MoveNext, so it is
                // cloned to pin each child to its own ProductSelection; the incoming context
                // becomes the parent.
                XmlReportingContext childContext = new XmlReportingContext(nodeIter.Current.Clone(), context);
                childContext.Parameters.Add("ProdName", description);
                contexts.Add(childContext);
            }
            return contexts;
        }

        //Select the ProductSelection which has no productselectionType element, and sellType
        //of GN18PENSION or GN18PROVIDENT - this repeats in the TABLE
        public IList<XmlReportingContext> Compulsory_Rationales_Pension(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // Same as Compulsory_Rationales_RA except that the selection's SellType may be
            // GN18PENSION or GN18PROVIDENT; both kinds come out in one list in document order.
            string xPath = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[not(ProductSelectionType) and ((SellType='GN18PENSION') or (SellType='GN18PROVIDENT')) and (HasRationales = 'True')]";
            XPathNodeIterator nodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xPath);
            while (nodeIter.MoveNext())
            {
                string productCode = ReportUtils.GetXMLStringValue(nodeIter.Current, "ProductOptions/ProductOption/ProductCode", "");
                string sellType = ReportUtils.GetXMLStringValue(nodeIter.Current, "ProductOptions/ProductOption/SellType", "");
                // The key is built as in Compulsory_Rationales_RA, so each pair of product code
                // and nested sell type needs its own resource entry.
                string description = resMgr.GetString(String.Format("{0}_{1}", productCode, sellType));

                XmlReportingContext childContext = new XmlReportingContext(nodeIter.Current.Clone(), context);
                childContext.Parameters.Add("ProdName", description);
                contexts.Add(childContext);
            }
            return contexts;
        }

        //Select the ProductSelection which has the productselectionType element and the element
        //has a value of VoluntaryProductSelection - this repeats in the TABLE
        public IList<XmlReportingContext> Voluntary_Rationales(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // No SellType or HasRationales filter applies here; any selection whose
            // ProductSelectionType text is VoluntaryProductSelection matches.
            string xPath = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[(ProductSelectionType = 'VoluntaryProductSelection')]";
            XPathNodeIterator nodeIter = ReportUtils.GetNodes(XMLRootContext.XPath, xPath);
            // Only the first matching selection becomes a child context, so the list holds at most
            // one item even when several voluntary selections exist.
            if (nodeIter.MoveNext())
            {
                string productCode = ReportUtils.GetXMLStringValue(nodeIter.Current, "ProductOptions/ProductOption/ProductCode", "");
                string sellType = ReportUtils.GetXMLStringValue(nodeIter.Current, "ProductOptions/ProductOption/SellType", "");
                string description = resMgr.GetString(String.Format("{0}_{1}", productCode, sellType));

                // The child sits on the ProductSelection node, which is where
                // Voluntary_RationalesRow starts its relative Rationales/Rationale search.
                XmlReportingContext childContext = new XmlReportingContext(nodeIter.Current.Clone(), context);
                childContext.Parameters.Add("ProdName", description);
                contexts.Add(childContext);
            }
            return contexts;
        }

        //If the includedVoluntary check box is checked
        public IList<XmlReportingContext> Voluntary_Rationales_IncludedInCompulsory(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // The XPath is a boolean comparison, so the check relies on its result coming back as
            // the text True; it holds if any IncludeVoluntary element anywhere in the document
            // equals True.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//IncludeVoluntary = 'True'", "");
            if (condition == "True")
            {
                // The incoming context itself is added rather than a child, so content inside
                // stays on the same node.
                contexts.Add(context);
            }
            return contexts;
        }

        //IF VoluntarySelection DisplayText = Income Plan then shown
        public IList<XmlReportingContext> Voluntary_Rationales_IntroductionIncomePlan(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // This is an existential comparison: one VoluntarySelection with DisplayText Income
            // Plan anywhere in the document is enough to show the block.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//VoluntarySelection/DisplayText = 'Income Plan'", "");
            if (condition == "True")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        //If UseInterest = NA or UseInterest = No
        public IList<XmlReportingContext> Voluntary_Rationales_IntroductionTaxWrapperNo(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // Reads the raw element text rather than a boolean, so only the exact strings NA and
            // No match; together with the Yes variant below, a value that is none of NA, No or Yes
            // turns both off.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/VoluntaryTaxWrapper/UseInterest", "");
            if (condition == "NA" || condition == "No")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        //If UseInterest=Yes
        public IList<XmlReportingContext> Voluntary_Rationales_IntroductionTaxWrapperYes(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // Mirror of the No variant: for a single UseInterest value of NA, No or Yes, exactly
            // one of the two returns the context.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/VoluntaryTaxWrapper/UseInterest = 'Yes'", "");
            if (condition == "True")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        //Table loop
        public IList<XmlReportingContext> Voluntary_RationalesRow(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // The path is relative to the context node, so the context must be on a
            // ProductSelection such as the one Voluntary_Rationales produces; from a node without
            // Rationales children it matches nothing.
            XPathExpression xpath = context.XPath.Compile("Rationales/Rationale");
            XPathNodeIterator nodeIter = context.XPath.Select(xpath);
            while (nodeIter.MoveNext())
            {
                // Produces one context per Rationale element, in document order, each built by
                // GetRationaleContext from the current node with the table context as parent.
                contexts.Add(GetRationaleContext(context, nodeIter.Current, null));
            }
            return contexts;
        }

        public IList<XmlReportingContext> Conclusion_IFI_Declaration(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // True if any DeclarationType under ProductSelector/Declarations equals IFI; other
            // declaration types alongside it do not block the block.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/Declarations/DeclarationType = 'IFI'", "");
            if (condition == "True")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public IList<XmlReportingContext> ClientAcknowledgement(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // Selects clients whose ClientID equals any AdviceClient ClientID (XPath node-set
            // equality), evaluated from the root context.
            XPathExpression xpath = XMLRootContext.XPath.Compile("/Quote/Clients/Client[ClientID=/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient/ClientID]");
            XPathNodeIterator nodeIter = XMLRootContext.XPath.Select(xpath);
            // Only the first such client becomes a child context, so a record with several advice
            // clients still gives one acknowledgement for the first matching client in document
            // order.
            if (nodeIter.MoveNext())
            {
                contexts.Add(new XmlReportingContext(nodeIter.Current.Clone(), context));
            }
            return contexts;
        }

        #endregion

        #region Custom format functions
        public string ClientNames(XmlReportingContext context, string formatStr)
        {
            StringBuilder buff = new StringBuilder();
            // Same client filter as ClientAcknowledgement, but here every matching client is
            // listed; the path is absolute, so it resolves from the document root of the incoming
            // context's navigator.
            string xpath = "/Quote/Clients/Client[ClientID=/Quote/Advice/AdviceRecord/AdviceClients/AdviceClient/ClientID]";
            XPathExpression xp = context.XPath.Compile(xpath);

            XPathNodeIterator nodeIter = context.XPath.Select(xp);
            while (nodeIter.MoveNext())
            {
                // TitleText is not printed directly; its value is used as a resource key and the
                // looked-up string is printed in its place.
                string titleText = resMgr.GetString(ReportUtils.GetXMLStringValue(nodeIter.Current, "TitleText", ""));
                
                    string initials = ReportUtils.GetXMLStringValue(nodeIter.Current, "Initials", "");
                    string surname = ReportUtils.GetXMLStringValue(nodeIter.Current, "Surname", "");
                    // The parts are joined by single spaces, so an empty initials value leaves a
                    // double space between title and surname.
                    string nameStr = String.Format("{0} {1} {2}", titleText, initials, surname);
                    // A separator goes before every name except the first, e.g. two clients give
                    // "T1 I1 S1, T2 I2 S2" and no clients give an empty string.
                    if (buff.Length > 0)
                    {
                        buff.Append(", ");
                    }
                    buff.Append(nameStr);
                
            }
            return buff.ToString();
        }
        #endregion

        #region FilterQuestions

        public IList<XmlReportingContext> CompulsoryProductFeatures_IFL_CPB(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='1']/Answer = 'Yes'", "");
            string condition1 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='2']/Answer = 'Yes'", "");
            // Shown only when filter questions 1 and 2 under CpoQuestions are both answered Yes;
            // CompulsoryProductFeatures_IFL_CPB_Introduction uses the same test.
            if ((condition == "True") && (condition1 == "True"))
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public IList<XmlReportingContext> FilterQuestions_Answers(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string block1 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='1']/Answer='Yes'", "");
            string block2 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='2']/Answer='No'", "");
            string block3 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='1']/Answer='No'", "");
            string block4 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='2']/Answer='Yes'", "");
         
            // Three pairs are accepted: Q1 Yes with Q2 No, Q1 No with Q2 Yes, and Q1 No with Q2
            // No. With single Yes or No answers this covers every case except both Yes, which is
            // the case CompulsoryProductFeatures_IFL_CPB takes, so exactly one of the two shows; a
            // missing or other answer leaves both empty.
            if (((block1 == "True") && (block2 == "True")) || ((block3 == "True") && (block4 == "True")) || ((block3 == "True") && (block2 == "True")))
            {
                contexts.Add(context);
            }
            return contexts;
        }

        /// <summary>
        /// The statement answers act as marks for a grid. For each StatementID from 1 to 5 there
        /// are four functions, returning X when that statement's Answer equals AMuchMore, AMore,
        /// BMore or BMuchMore respectively, and an empty string otherwise; e.g. Answer BMore for
        /// statement 3 gives X only from AnswerB3_SlightlyMore.
        /// </summary>
        public string AnswerA1_MuchMore(XmlReportingContext context, string fmtString)
        {
            // This is an exact, case-sensitive text match, so an Answer outside the four codes
            // marks no box for this statement.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='1']/Answer", "");
            string aMuchMore = String.Empty;
            if (condition == "AMuchMore")
            {
                aMuchMore = "X";
            }
            return aMuchMore;
        }

        /// <summary>
        /// Despite the SlightlyMore name, the code value tested here is AMore.
        /// </summary>
        public string AnswerA1_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            var sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='1']/Answer", "");
            if (condition == "AMore")
            {
                sliThanBetThanSliLess = "X";
            }      
            return sliThanBetThanSliLess;
        }



        /// <summary>
        /// Tests BMore for statement 1; all four statement 1 functions read the same Answer, so at
        /// most one of their marks is X.
        /// </summary>
        public string AnswerB1_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='1']/Answer", "");
            if (condition == "BMore")
            {
                sliThanBetThanSliLess = "X";
            } 
            return sliThanBetThanSliLess;
        }

        /// <summary>
        /// Tests BMuchMore, the last of the four statement 1 codes.
        /// </summary>
        public string AnswerB1_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='1']/Answer", "");
            if (condition == "BMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }

        /// <summary>
        /// Statement 2 set: the same four codes as statement 1, with only the StatementID predicate
        /// changed.
        /// </summary>
        public string AnswerA2_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='2']/Answer", "");
            if (condition == "AMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }

        public string AnswerA2_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='2']/Answer", "");
            if (condition == "AMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB2_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='2']/Answer", "");
            if (condition == "BMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }
        

        public string AnswerB2_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='2']/Answer", "");
            if (condition == "BMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }
        

        /// <summary>
        /// Statement 3 set, following the same AMuchMore, AMore, BMore, BMuchMore pattern.
        /// </summary>
        public string AnswerA3_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='3']/Answer", "");
            if (condition == "AMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }

        public string AnswerA3_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='3']/Answer", "");
            if (condition == "AMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB3_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='3']/Answer", "");
            if (condition == "BMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB3_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='3']/Answer", "");
            if (condition == "BMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }
        

        /// <summary>
        /// Statement 4 set, following the same four-code pattern.
        /// </summary>
        public string AnswerA4_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='4']/Answer", "");
            if (condition == "AMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }

        public string AnswerA4_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='4']/Answer", "");
            if (condition == "AMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB4_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='4']/Answer", "");
            if (condition == "BMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB4_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='4']/Answer", "");
            if (condition == "BMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }

        /// <summary>
        /// Statement 5 set, following the same four-code pattern.
        /// </summary>
        public string AnswerA5_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='5']/Answer", "");
            if (condition == "AMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }

        public string AnswerA5_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='5']/Answer", "");
            if (condition == "AMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB5_SlightlyMore(XmlReportingContext context, string fmtString)
        {
            string sliThanBetThanSliLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='5']/Answer", "");
            if (condition == "BMore")
            {
                sliThanBetThanSliLess = "X";
            }
            return sliThanBetThanSliLess;
        }

        public string AnswerB5_MuchMore(XmlReportingContext context, string fmtString)
        {
            string muchLess = string.Empty;
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/FilterStatements/FilterStatement[StatementID='5']/Answer", "");
            if (condition == "BMuchMore")
            {
                muchLess = "X";
            }
            return muchLess;
        }      
        #endregion
        #region CompulsoryProductFeatures_IFL_CPB_Introduction
        public IList<XmlReportingContext> CompulsoryProductFeatures_IFL_CPB_Introduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='1']/Answer = 'Yes'", "");
            string condition1 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='2']/Answer = 'Yes'", "");
            // Same test that Q1 and Q2 are both Yes as in CompulsoryProductFeatures_IFL_CPB, so
            // this introduction and those features appear together.
            if ((condition == "True") && (condition1 == "True"))
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public string IFL_CPB_Introduction_DisplayText(XmlReportingContext context, string fmtString)
        {
            // The AnnuityType text is used as a resource key, so the heading shows the resource
            // string for that code rather than the code itself.
            string disTxt = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/AnnuityType", "");
            if (disTxt != null)
            {
                return resMgr.GetString(disTxt);
            }
            return string.Empty;
        }
        #endregion
        #region CompulsoryProductFeatures_Other_Introduction
        public IList<XmlReportingContext> CompulsoryProductFeatures_Other_Introduction(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string block1 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='1']/Answer = 'Yes'", "");
            string block2 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='2']/Answer = 'No'", "");
            string block3 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='1']/Answer = 'No'", "");
            string block4 = ReportUtils.GetXMLStringValue(context.XPath, "//CpoQuestions/FilterQuestion[@QuestionID='2']/Answer = 'Yes'", "");
            // Same three-pair test as FilterQuestions_Answers, so with single Yes or No answers
            // this introduction never appears alongside the IFL_CPB one.
            if (((block1 == "True") && (block2 == "True")) || ((block3 == "True") && (block4 == "True")) || ((block3 == "True") && (block2 == "True")))
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public string Other_Introduction_DisplayText(XmlReportingContext context, string fmtString)
        {
            // Same AnnuityType resource lookup as IFL_CPB_Introduction_DisplayText.
            string disTxt = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/AnnuityType", "");
            if (disTxt != null)
            {
                return resMgr.GetString(disTxt);
            }
            return string.Empty;
        }
        #endregion

        #region Product type Retirement type - Product Features
        public string Product_type_Heading(XmlReportingContext context, string fmtString)
        {
            // Reads the product code of the selection whose UniqueID is 2; the comparison is
            // numeric, so the UniqueID text is converted to a number before matching.
            var featureType = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");
            // Known codes map to a ReportResources value, which is then used in turn as the resMgr
            // key; e.g. ANNUITY goes to ReportResources.MaxIncome and that string is looked up
            // again. Any other code is passed straight to resMgr as its own key.
            if (featureType == "GALULAN")
            {
                featureType = ReportResources.GalaxyUnderwrittenLifeAnnuity;
            }
            else if (featureType == "IFRETINCPORT")
            {
                featureType = ReportResources.InvestmentFrontiersRetiementIncomePortfolio;
            }
            else if(featureType == "ANNUITY")
            {
                featureType = ReportResources.MaxIncome;
            }

            return resMgr.GetString(featureType);
        }

        public IList<XmlReportingContext> Max_Income_Product_Features(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");
            // Shown when the product code of the UniqueID 2 selection is ANNUITY, the same code
            // that Product_type_Heading maps to MaxIncome.
            if (condition == "ANNUITY")
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public IList<XmlReportingContext> Galaxy_IF_Product_Features(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string condition = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");
            // Covers GALULAN, IFRETINCPORT and ISP01. The first two match Product_type_Heading's
            // mappings, while ISP01 is used there as a raw key. Unlike
            // Max_Income_Product_Features, this reads from the root context, though the returned
            // item is still the incoming context.
            if ((condition == "GALULAN") || (condition == "IFRETINCPORT") || (condition == "ISP01"))
            {
                contexts.Add(context);
            }
            return contexts;
        }
        #endregion

        #region CompulsoryProductFeatures_IFL_IFL_CPB
        public IList<XmlReportingContext> CompulsoryProductFeatures_IFL_IFL_CPB(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            string condition1 = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/DisplayText = 'Income for Life'", "");
            string condition2 = ReportUtils.GetXMLStringValue(context.XPath,"//CompulsorySelection/DisplayText = 'Income for Life with Capital Preservation'", "");
            string condition3 = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/DisplayText = 'Living Annuity'", "");
            // Three separate existential tests OR-ed together. A Living Annuity selection also
            // satisfies CompulsoryProductFeatures_IFI, so both blocks show for it.
            if ((condition1 == "True") || (condition2 == "True") || (condition3 == "True"))
            {
                contexts.Add(context);
            }
            return contexts;
        }

        public IList<XmlReportingContext> CompulsoryProductFeatures_IFI(XmlReportingContext context)
        {
            IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
            // A single XPath or-expression yields one boolean, so one True result covers either
            // display text.
            string condition = ReportUtils.GetXMLStringValue(context.XPath, "//CompulsorySelection/DisplayText = 'Investment Funded Income' or //CompulsorySelection/DisplayText = 'Living Annuity'", "");
            if (condition == "True")
            {
                contexts.Add(context);
            }
            return contexts;
        }
        #endregion
    }
    
       
            
  }
