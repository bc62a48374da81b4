/*
 * Works out which annuity-assumption sections and rows an income analysis report shows, reading
 * the request XML and per-fund flags and rates held on the instance. Selector methods return a
 * list of XmlReportingContext: an empty list leaves the section out, and each entry becomes one
 * rendered row. Row builders create child contexts on the root XPath and store values in
 * Parameters under keys such as "EscalationSource", "EscalationRate", "Life", "JSource",
 * "Reduction" and "Source". The accessor methods read those keys back, so each accessor is meant
 * for rows made by its matching builder. Fund pairs are handled one way throughout: when the
 * pension and RA values agree, one combined row names both funds; otherwise each fund gets its own
 * row.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Reporting.Common;
using System.Data.SqlClient;


namespace EvvaRex.SalesGear.Reporting.IAT
{
    public partial class IncomeAnalysisReport : IATBase
    {
        /// <summary>
        /// Evaluates one boolean XPath. Comparing a node-set with a string is true if any node
        /// matches, so a single positive-allocation pension or RA entry of either income-for-life
        /// type is enough. The check only passes when the result comes back as the exact text True.
        /// On a match the incoming context is returned unchanged as the only entry.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryAnnuity_Assumptions_IncomeForLife(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            string result = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLife' or //RARequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLife' or //PensionRequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLifeCPO' or //RARequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLifeCPO'");

            if (result == "True")
            {
                subList.Add(context);
            }

            return subList;
        }

        /// <summary>
        /// Same test as the selector above, but it matches only the plain IncomeForLife allocation
        /// type in either fund.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryAnnuity_Assump_IFL(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            string result = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLife' or //RARequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLife'");

            if (result == "True")
            {
                subList.Add(context);
            }

            return subList;
        }
        /// <summary>
        /// Matches only the IncomeForLifeCPO allocation type, in either the pension or the RA
        /// requirement.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryAnnuity_Assump_IFL_CPB(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            string result = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLifeCPO' or //RARequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLifeCPO'");

            if (result == "True")
            {
                subList.Add(context);
            }

            return subList;
        }         

        /// <summary>
        /// Needs one type in each fund. For example, a pension IncomeForLife allocation of 60 with
        /// an RA IncomeForLifeCPO allocation of 40 makes the first query True. If both funds use
        /// the same type, neither query matches and the list stays empty.
        /// </summary>
        public IList<XmlReportingContext> CompulsoryAnnuity_Assump_IFL_CPB_Combo(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            string result = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLife' and //RARequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLifeCPO' ");
            string result2 = ReportUtils.GetXMLStringValue(context.XPath, "//PensionRequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLifeCPO' and //RARequirement/TypeAllocations/TypeAllocation[Allocation>0]/@AllocationType='IncomeForLife' ");

            // Either fund pairing is enough, and the context is added once even when both queries
            // return True.
            if (result == "True" || result2== "True")
            {
                subList.Add(context);
            }
            
            return subList;
        }

        /// <summary>
        /// Returns the pension escalation rate text held on the instance, as it is.
        /// </summary>
        public string Escalation_Pension(XmlReportingContext context, string formatStr)
        {
            return EscalationRate_Pension;
        }


        /// <summary>
        /// Returns the RA escalation rate text held on the instance, as it is.
        /// </summary>
        public string Escalation_RA(XmlReportingContext context, string formatStr)
        {
            return EscalationRate_RA;
        }

        /// <summary>
        /// Reads the rate placed on a row by the escalation builders below. The as cast yields null
        /// for a value that is not a string.
        /// </summary>
        public string EscalationRate(XmlReportingContext context, string formatStr)
        {
            return context.Parameters["EscalationRate"] as string;
        }

        /// <summary>
        /// Reads the fund label placed on a row by the escalation builders, that is, the formatted
        /// single-source or both-sources text.
        /// </summary>
        public string EscalationSource(XmlReportingContext context, string formatStr)
        {
            return context.Parameters["EscalationSource"] as string;
        }

        public IList<XmlReportingContext> Escalation_Both_Fixed_Not_Equal(XmlReportingContext context)
        {


            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // Covers exactly the case that Escalation_Fixed_Single_Or_Equal leaves empty: both
            // requirements active, both fixed, with different rates. The rates are compared as
            // strings, so 5 and 5.00 count as different.
            if (RARequirementActive && PensionRequirementActive && Escalation_Pension_Fixed && Escalation_RA_Fixed && EscalationRate_Pension != EscalationRate_RA)
            {
                subList.Add(context);
                return subList;
            }
            return subList;
        }

        public IList<XmlReportingContext> Escalation_Bonus(XmlReportingContext context)
        {

            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // When both funds have bonus escalation, one combined row is emitted carrying the
            // pension rate, and the early return stops per-fund rows. Unlike the fixed selector,
            // these flags are not combined with the requirement-active flags.
            if (Escalation_Pension_Bonus && Escalation_RA_Bonus)
            {
                
                // Each row gets its own context on the root XPath, so every row carries its own
                // parameter values.
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                // BothSources takes two placeholders, the pension label and then the RA label.
                // SingleSource below takes one.
                string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                newContext.Parameters.Add("EscalationSource", str);
                newContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(newContext);
                return subList;
            }

            // Reached only when at most one fund has bonus escalation, so this block and the RA
            // block add zero or one row between them.
            if (Escalation_Pension_Bonus)
            {
                XmlReportingContext pfContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                pfContext.Parameters.Add("EscalationSource", str);
                pfContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(pfContext);
            }

            if (Escalation_RA_Bonus)
            {
                XmlReportingContext raContext = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                raContext.Parameters.Add("EscalationSource", str);
                raContext.Parameters.Add("EscalationRate", EscalationRate_RA);
                subList.Add(raContext);
                
            }

            return subList;
        }
        public IList<XmlReportingContext> Escalation_Level(XmlReportingContext context)
        {


            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // Follows the same pattern as the bonus selector: both level gives one combined row
            // with the pension rate, otherwise one row for each fund that is level.
            if (Escalation_Pension_Level && Escalation_RA_Level)
            {
                
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                newContext.Parameters.Add("EscalationSource", str);
                newContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(newContext);
                return subList;
            }

            if (Escalation_Pension_Level)
            {
                XmlReportingContext pfContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                pfContext.Parameters.Add("EscalationSource", str);
                pfContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(pfContext);
            }

            if (Escalation_RA_Level)
            {
                XmlReportingContext raContext = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                raContext.Parameters.Add("EscalationSource", str);
                raContext.Parameters.Add("EscalationRate", EscalationRate_RA);
                subList.Add(raContext);
                
            }

            return subList;
        }
        public IList<XmlReportingContext> Escalation_Linked(XmlReportingContext context)
        {

            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // Follows the same pattern for linked escalation, again without checking whether
            // either requirement is active.
            if (Escalation_Pension_Linked && Escalation_RA_Linked)
            {
                
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                newContext.Parameters.Add("EscalationSource", str);
                newContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(newContext);
                return subList;
            }

            if (Escalation_Pension_Linked)
            {
                XmlReportingContext pfContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                pfContext.Parameters.Add("EscalationSource", str);
                pfContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(pfContext);
            }

            if (Escalation_RA_Linked)
            {
                XmlReportingContext raContext = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                raContext.Parameters.Add("EscalationSource", str);
                raContext.Parameters.Add("EscalationRate", EscalationRate_RA);
                subList.Add(raContext);
                
            }

            return subList;
        }
        

        public IList<XmlReportingContext> Escalation_Fixed_Single_Or_Equal(XmlReportingContext context)
        {

            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // Both funds active and fixed is settled here: equal rates give one combined row,
            // unequal rates give no rows at all.
            if (RARequirementActive && PensionRequirementActive && Escalation_Pension_Fixed && Escalation_RA_Fixed)
            {
                // The rate texts are compared as strings, so equal values written in different
                // ways are treated as unequal.
                if (EscalationRate_Pension == EscalationRate_RA)
                {
                    //Use Pension Escalation
                    XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                    string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                    newContext.Parameters.Add("EscalationSource", str);
                    newContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                    subList.Add(newContext);
                    return subList;
                }
              
                 
                // Left empty so the fixed rates are not shown twice, since
                // Escalation_Both_Fixed_Not_Equal handles unequal fixed rates.
                return subList; //Do Not Print

            }

            // Both this block and the RA block can only be true when the combined condition above
            // is true, and that case has already returned. So at most one single-fund row is
            // produced here.
            if (PensionRequirementActive && Escalation_Pension_Fixed)
            {
                XmlReportingContext pfContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                pfContext.Parameters.Add("EscalationSource", str);
                pfContext.Parameters.Add("EscalationRate", EscalationRate_Pension);
                subList.Add(pfContext);
            }

            if (RARequirementActive && Escalation_RA_Fixed)
            {
                XmlReportingContext raContext = new XmlReportingContext(base.XMLRootContext.XPath, context);
                string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                raContext.Parameters.Add("EscalationSource", str);
                raContext.Parameters.Add("EscalationRate", EscalationRate_RA);
                subList.Add(raContext);
                
            }

            return subList;
        }

        public IList<XmlReportingContext> JSBenSecondLife(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // Emits the context once if either fund uses a joint annuity.
            if (Pension_Joint || RA_Joint)
            {
                subList.Add(context);
            }

            return subList;
        }

        /// <summary>
        /// Builds up to four rows. For example, both funds joint, first-life reductions 0 and 0,
        /// second-life 50 and 40: this gives a combined first-life row, then a pension second-life
        /// row of 50, then an RA second-life row of 40. Combined rows come first, so the rows are
        /// not ordered by life.
        /// </summary>
        public IList<XmlReportingContext> JS_Reductions(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // A shared first-life reduction for two joint funds becomes one row naming both funds,
            // and the per-fund blocks below skip it.
            if (Pension_Joint && RA_Joint && FirstLifeReduction_Pension == FirstLifeReduction_RA)
            {
                //Print Single Row
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                newContext.Parameters.Add("Life", ReportResources.First);
                newContext.Parameters.Add("JSource", str);
                newContext.Parameters.Add("Reduction", this.FirstLifeReduction_Pension);
                subList.Add(newContext);
               
            }
            

            // This is checked separately from the first-life test, so one life can be combined
            // while the other is split.
            if (Pension_Joint && RA_Joint && SecondLifeReduction_Pension == SecondLifeReduction_RA)
            {
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                newContext.Parameters.Add("Life", ReportResources.Second);
                newContext.Parameters.Add("JSource", str);
                newContext.Parameters.Add("Reduction", this.SecondLifeReduction_Pension);
                subList.Add(newContext);
            }
            

            //Show Pension Rows
            if (Pension_Joint)
            {
                // A pension row is shown when its value differs from the RA value or when RA is
                // not joint. The RA_Joint test makes sure a single joint fund is still shown even
                // if the RA field happens to hold an equal value.
                if (FirstLifeReduction_Pension != FirstLifeReduction_RA || RA_Joint == false)
                {
                    XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                    string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                    newContext.Parameters.Add("Life", ReportResources.First);
                    newContext.Parameters.Add("JSource", str);
                    newContext.Parameters.Add("Reduction", this.FirstLifeReduction_Pension);
                    subList.Add(newContext);
                }

                // Uses the same rule for the second life, mirroring the combined second-life test
                // above so each value appears exactly once.
                if (SecondLifeReduction_Pension != SecondLifeReduction_RA || RA_Joint == false)
                {
                    XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                    string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                    newContext.Parameters.Add("Life", ReportResources.Second);
                    newContext.Parameters.Add("JSource", str);
                    newContext.Parameters.Add("Reduction", this.SecondLifeReduction_Pension);
                    subList.Add(newContext);
                }
            }

            //Show RA Rows
            if (RA_Joint)
            {
                // Mirrors the pension rule with the roles swapped: an RA row appears unless a
                // combined row already shows an equal value.
                if (FirstLifeReduction_Pension != FirstLifeReduction_RA || Pension_Joint == false)
                {
                    XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                    string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                    newContext.Parameters.Add("Life", ReportResources.First);
                    newContext.Parameters.Add("JSource", str);
                    newContext.Parameters.Add("Reduction", this.FirstLifeReduction_RA);
                    subList.Add(newContext);
                }

                // Skips the RA second-life row only when a combined second-life row was emitted
                // above.
                if (SecondLifeReduction_Pension != SecondLifeReduction_RA || Pension_Joint == false)
                {
                    XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                    string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                    newContext.Parameters.Add("Life", ReportResources.Second);
                    newContext.Parameters.Add("JSource", str);
                    newContext.Parameters.Add("Reduction", this.SecondLifeReduction_RA);
                    subList.Add(newContext);
                }
            }

            return subList;
        }

        /// <summary>
        /// Reads the First or Second label set by JS_Reductions.
        /// </summary>
        public string JSLifeCovered(XmlReportingContext context, string formatStr)
        {
            return context.Parameters["Life"] as string;
        }


        /// <summary>
        /// Reads the fund-source text set by JS_Reductions.
        /// </summary>
        public string JSSource(XmlReportingContext context, string formatStr)
        {
            return context.Parameters["JSource"] as string;
        }

        public string JSReduction(XmlReportingContext context, string formatStr)
        {
            // The unboxing cast needs the stored Reduction to be a double. The value is then
            // divided by 100 so a percent format can render it: a stored 50 becomes 0.5, which a
            // percent format shows as 50 percent.
            double rate = (double)context.Parameters["Reduction"]/100;
            return rate.ToString(formatStr);
        }


        /// <summary>
        /// The else-if chain produces at most one row. For example, with both funds active, pension
        /// joint and RA not joint, the first two branches fail and only an RA row appears. With no
        /// active non-joint fund, the list is empty.
        /// </summary>
        public IList<XmlReportingContext> Single_Life_Benefit(XmlReportingContext context)
        {
            IList<XmlReportingContext> subList = new List<XmlReportingContext>();

            // A combined row appears only when both funds are active and neither is joint.
            if (PensionRequirementActive && RARequirementActive && Pension_Joint == false && RA_Joint == false)
            {
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.BothSources, ReportResources.PensionFund, ReportResources.RAFund);
                newContext.Parameters.Add("Source", str);
                subList.Add(newContext);
            }
            else if (PensionRequirementActive && Pension_Joint == false)
            {
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.SingleSource, ReportResources.PensionFund);
                newContext.Parameters.Add("Source", str);
                subList.Add(newContext);
            }
            else if (RARequirementActive && RA_Joint == false)
            {
                XmlReportingContext newContext = new XmlReportingContext(base.XMLRootContext.XPath, context);

                string str = string.Format(ReportResources.SingleSource, ReportResources.RAFund);
                newContext.Parameters.Add("Source", str);
                subList.Add(newContext);
            }

            return subList;
        }

        /// <summary>
        /// Reads the fund label set by Single_Life_Benefit.
        /// </summary>
        public string SingleBenefitSource(XmlReportingContext context, string formatStr)
        {
             return context.Parameters["Source"] as string;
        }

    }
}
