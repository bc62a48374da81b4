/*
 * Supplies the EldaLix report with methods that take a reporting context and return either child
 * contexts or text to print. The When... methods scan the included agreements of an investment
 * product and return a list holding that same context once when a remuneration condition holds,
 * and an empty list otherwise. The list methods wrap included agreements, funds or projection
 * items in typed child contexts that keep the caller's context as parent. Illustration builds one
 * context carrying two calculated value series and a starting age, and IllustrativeValues reads
 * those three parameters back, so it needs a context built by Illustration. The Member... methods
 * and QuoteDate return text from the contracting party and from today's date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Calculators.Exposed_Classes;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reporting.Common;
using EvvaRex.SalesGear.Reporting.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;

namespace EvvaRex.SalesGear.Reporting.EldaLix
{
    public partial class EldaLixCommonReport : FrontOfficeReport<WorkItem>
    {
        /// <summary>
        /// Returns the product context once if any included agreement has a financial planning fee
        /// remuneration with a fee above zero and FPFPremiumOption set to true; otherwise returns
        /// an empty list.
        /// </summary>
        public IList<ReportingContext> WhenProductHasFPFOnPremium(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            bool done = false;
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included && ag.Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in ag.Remunerations)
                    {
                        // A null FPFPremiumOption counts as false here, so such a fee does not
                        // match this method but does match WhenProductHasFPFOnFund. Any fee above
                        // zero therefore matches exactly one of the two methods.
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.FinancialPlanningFee.Id 
                            && rem.FinancialPlanningFee > 0 
                            && (rem.FPFPremiumOption.HasValue? (bool)rem.FPFPremiumOption : false))
                        {
                            retVal.Add(context);
                            // The flag stops the outer agreement loop too, so the context is added
                            // at most once even when several agreements carry a matching fee.
                            done = true;
                            break;
                        }
                    }
                }
                if (done)
                    break; 
            }

            return retVal;
        }

        /// <summary>
        /// Mirror of WhenProductHasFPFOnPremium: it matches a financial planning fee above zero
        /// whose FPFPremiumOption is false or has no value.
        /// </summary>
        public IList<ReportingContext> WhenProductHasFPFOnFund(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            bool done = false;
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included && ag.Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in ag.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.FinancialPlanningFee.Id
                            && rem.FinancialPlanningFee > 0
                            && (rem.FPFPremiumOption.HasValue? ! (bool)rem.FPFPremiumOption : true))
                        {
                            retVal.Add(context);
                            done = true;
                            break;
                        }
                    }
                }
                if (done)
                    break;
            }

            return retVal;
        }


        // Only print AAW-warning
        public IList<ReportingContext> WhenProductHasAAWonly(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            bool aaw = false; bool asset = false; 
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included && ag.Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in ag.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id 
                            && rem.CalculatedPercentage > 0)
                        {
                            aaw = true;
                        }
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AssetRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            asset = true;
                        }
                    }
                }
            }
            // As-and-when remuneration present and no asset remuneration: add the context once.
            if (aaw && ! asset)
            {
                retVal.Add(context);
            }

            return retVal;
        }


        // Only print OngoingAdvisory-warning
        public IList<ReportingContext> WhenProductHasOngoingOnly(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            bool aaw = false; bool asset = false;
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included && ag.Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in ag.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            aaw = true;
                        }
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AssetRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            asset = true;
                        }
                    }
                }
            }
            if (!aaw)
            {
                if (asset)
                {
                    retVal.Add(context);
                }
            }

            return retVal;
        }

        // Only print both warnings
        public IList<ReportingContext> WhenProductHasBothAAWandOngoing(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            bool aaw = false; bool asset = false;
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included && ag.Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in ag.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            aaw = true;
                        }
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AssetRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            asset = true;
                        }
                    }
                }
            }
            if (aaw)
            {
                if (asset)
                {
                    retVal.Add(context);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Adds the context when at least one of the two remuneration kinds was found, so it
        /// matches exactly when one of the AAW-only, ongoing-only or both methods matches.
        /// </summary>
        public IList<ReportingContext> WhenProductHasEitherAAWorOngoing(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            bool aaw = false; bool asset = false;
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included && ag.Remunerations.Count > 0)
                {
                    foreach (Remuneration rem in ag.Remunerations)
                    {
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AsAndWhenRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            aaw = true;
                        }
                        if (rem.RemunerationAgreementInfo.Info.Code.Id == RemunerationCodes.AssetRemuneration.Id
                            && rem.CalculatedPercentage > 0)
                        {
                            asset = true;
                        }
                    }
                }
            }
            if (aaw || asset)
            {
                retVal.Add(context);
            }

            return retVal;
        }

        /// <summary>
        /// Collects the funds of all included agreements, keeping only the first fund seen for each
        /// distinct fund.Info.ToString() value, in agreement order then fund order. Each kept fund
        /// becomes a child context of the product context.
        /// </summary>
        public IList<ReportingContext> FundList_Lisp_NoDuplicates(TypedReportingContext<InvestmentProduct> context)
        {
            
            List<ReportingContext> retVal = new List<ReportingContext>();
            List<string> seenBefore = new List<string>(); 
            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included)
                {
                    foreach (Fund fund in ag.Funds)
                    {
                        // Equality is judged on the string form of Info, so two funds whose Info
                        // prints the same text count as one even if they are different objects.
                        if (! seenBefore.Contains(fund.Info.ToString()))
                        {
                            seenBefore.Add(fund.Info.ToString()); 
                            TypedReportingContext<Fund> result = new TypedReportingContext<Fund>(fund, context);
                            retVal.Add(result);
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Wraps each included agreement of the product, in its stored order, as a child context;
        /// agreements not marked Included are skipped.
        /// </summary>
        public IList<ReportingContext> AgreementList_Lisp(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            TypedReportingContext<Agreement> result;

            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included == true)
                {
                    result = new TypedReportingContext<Agreement>(ag, context);
                    retVal.Add(result);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Selects the same included agreements in the same order as AgreementList_Lisp.
        /// </summary>
        public IList<ReportingContext> AgreementList_All(TypedReportingContext<InvestmentProduct> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            TypedReportingContext<Agreement> result;

            foreach (Agreement ag in context.Entity.Agreements)
            {
                if (ag.Included)
                {
                    result = new TypedReportingContext<Agreement>(ag, context);
                    retVal.Add(result);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Delegates to GetFundsByType with the All check; the funds returned and their order come
        /// from that method.
        /// </summary>
        public IList<TypedReportingContext<Fund>> FundList_All(TypedReportingContext<Agreement> context)
        {
            return GetFundsByType(context, ReportFunctions.FundTypeCheck.All);
        }

        /// <summary>
        /// Wraps every fund of the supplied list, in list order, as a child context; no filtering
        /// happens here.
        /// </summary>
        public IList<ReportingContext> FundList_PerformanceFees(TypedReportingContext<IList<Fund>> context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            TypedReportingContext<Fund> result;
            foreach (Fund fund in context.Entity)
            {
                result = new TypedReportingContext<Fund>(fund, context);
                retVal.Add(result);
            }
            return retVal;
        }

        /// <summary>
        /// Builds one context holding the HighValues and LowValues series and the starting ANB,
        /// which IllustrativeValues later reads by these exact keys.
        /// </summary>
        public IList<ReportingContext> Illustration(ReportingContext context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();

            // Uses the first role of type ContractingParty; with none, role is null and ANB
            // becomes 0 below.
            var role = TELRIVIOProduct.Roles.Where(r => (r.Info.Type == Domain.Work.Roles.Info.RoleType.ContractingParty)).FirstOrDefault();
            //calculate earliest date of entry
            DateTime earliest = DateTime.MaxValue;
            // An included agreement with no DateOfEntry is treated as MaxValue, so it never lowers
            // the earliest date. If no included agreement has a date, earliest stays
            // DateTime.MaxValue and is still passed to AgeNextBirthday.
            foreach (Agreement ag in TELRIVIOProduct.Agreements.Where(agr => agr.Included == true))
            {
                if ((ag.DateOfEntry?? DateTime.MaxValue) < earliest)
                    earliest = ag.DateOfEntry?? DateTime.MaxValue;
            }
            // When there is no contracting party the age starts at 0. A contracting party that is
            // not a Person, such as an Institution, also starts at 0.
            Person rolePerson = role == null ? null : role.Party as Person;
            // ANB is the contracting person's AgeNextBirthday at the earliest entry date.
            int ANB = rolePerson == null ? 0 : rolePerson.AgeNextBirthday(earliest);
            //get calc values
            IList<InvestmentAndFees> HighValues = CalcWrapper.CalcIllustrativeValues(EntityRootContext.Entity.PrimaryIntermediary, TELRIVIOProduct, 10);
            IList<InvestmentAndFees> LowValues = CalcWrapper.CalcIllustrativeValues(EntityRootContext.Entity.PrimaryIntermediary, TELRIVIOProduct, 4);
            ReportingContext result = new ReportingContext(context);
            
            result.Parameters.Add("HighValues", HighValues);
            result.Parameters.Add("LowValues", LowValues);
            result.Parameters.Add("ANB", ANB);
            retVal.Add(result);

            return retVal;
        }

        /// <summary>
        /// Turns the monthly value series into one row per full year. The year count is
        /// HighValues.Count / 12 with integer division, so a trailing part year is dropped: 30
        /// entries give 2 rows, taken from indexes 11 and 23. LowValues is read at the same
        /// indexes, so it must hold at least as many full years as HighValues.
        /// </summary>
        public IList<ReportingContext> IllustrativeValues(ReportingContext context)
        {
            List<ReportingContext> retVal = new List<ReportingContext>();
            IList<InvestmentAndFees> HighValues = context.Parameters["HighValues"] as IList<InvestmentAndFees>;
            IList<InvestmentAndFees> LowValues = context.Parameters["LowValues"] as IList<InvestmentAndFees>;

            // Unboxing cast: the parameter must have been stored as an int, as Illustration does.
            int ANB = (int)context.Parameters["ANB"];

            
            // Each row reads the last entry of its twelve-month block, i*12-1, so year 1 uses
            // index 11.
            for (int i = 1, total = (HighValues.Count / 12); i <= total; i++)
            {
                ReportingContext result = new ReportingContext(context);
                result.Parameters.Add("Year", i);
                // Pre-increment gives the first row the stored age plus one: a stored ANB of 40
                // yields rows with 41, 42 and so on.
                result.Parameters.Add("ANB", ++ANB);
                result.Parameters.Add("HighNettInvestment", HighValues[i*12-1].NettInvestment);
                result.Parameters.Add("LowNettInvestment", LowValues[i*12-1].NettInvestment);
                retVal.Add(result);
            }
            


            return retVal;
        }

        /// <summary>
        /// Expects the context's ContextObject to be a list of ProjectionItem; if it is null or of
        /// another type, an empty list is returned and the section has no rows.
        /// </summary>
        public IList<TypedReportingContext<ProjectionItem>> ProjectedValues(ReportingContext context)
        {
            List<TypedReportingContext<ProjectionItem>> retVal = new List<TypedReportingContext<ProjectionItem>>();

            IList<ProjectionItem> list = context.ContextObject as IList<ProjectionItem>;
            if (list == null)
                return retVal;

            TypedReportingContext<ProjectionItem> ppContext;
            foreach (ProjectionItem pp in list)
            {
                ppContext = new TypedReportingContext<ProjectionItem>(pp, context);
                retVal.Add(ppContext);
            }

            return retVal;
        }

        /// <summary>
        /// Returns the contracting party's name: a Person gives FullNameByFirstName, any other
        /// party is read as an Institution's FullName. With no contracting party role the result is
        /// an empty string.
        /// </summary>
        public string MemberName(ReportingContext context, string formatStr)
        {
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null)
                {
                    return person.FullNameByFirstName;
                }
                else
                {
                    Institution institution = ContractingPartyRole.Party as Institution;
                    return institution.FullName;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Formats the contracting person's date of birth with formatStr, for example "dd/MM/yyyy".
        /// Returns an empty string when there is no contracting party role, the party is not a
        /// Person, or the date is not set.
        /// </summary>
        public string MemberDOB(ReportingContext context, string formatStr)
        {
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null)
                {
                    if (person.DateOfBirth != null)
                    {
                        return person.DateOfBirth.Value.ToString(formatStr);
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the Name of the contracting person's Gender, or an empty string when there is no
        /// contracting party role or the party is not a Person.
        /// </summary>
        public string MemberGender(ReportingContext context, string formatStr)
        {
            if (ContractingPartyRole != null)
            {
                Person person = ContractingPartyRole.Party as Person;
                if (person != null)
                {
                    return person.Gender.Name; 
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Uses the local date on the day the report runs, so the printed quote date changes with
        /// the run day, not with any stored value.
        /// </summary>
        public string QuoteDate(ReportingContext context, string formatStr)
        {
            return DateTime.Today.ToString(formatStr);
        }
    }
}
