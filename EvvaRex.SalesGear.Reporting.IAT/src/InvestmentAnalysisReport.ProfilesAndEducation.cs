/*
 * Turns the profile and education data in a quote's XML into report text and into section filters
 * for the investment analysis report. Value methods take an XmlReportingContext and a format
 * string and return display text, mostly by mapping numeric codes read by XPath onto
 * ReportResources strings. Filter methods return a list that holds the incoming context once or is
 * empty, so a caller can show or skip a section; the budget item method instead yields one new
 * context per qualifying node. Several methods rely on class members set up elsewhere:
 * productType, XMLRootContext (used to search from the document root) and resMgr (used for the
 * Description plus "Education" lookups).
 */
using System;
using System.Data;
using System.Xml.XPath;
using System.Resources;
using System.Collections.Generic;
using EvvaRex.SalesGear.Reporting.Core;
using System.Text;
using System.Collections.Specialized;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.FrontOffice.Reporting.IAT;

namespace EvvaRex.SalesGear.Reporting.IAT
{
	public partial class InvestmentAnalysisReport : IATBase
	{
		#region RiskProfile

		/// <summary>
		/// Builds an XPath from the question number and reads that question's Option, with "" when
		/// it is missing. The nested switches map the option onto a resource text. For example,
		/// Question 2 with Option "3" gives ReportResources.MoreThanHalf. Any other question
		/// number, or an option outside the listed codes, falls through to String.Empty.
		/// </summary>
		string GetRiskProfileAnswer(XmlReportingContext context, int Question)
		{
			string xPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']/Option", Question);
			string Answer = ReportUtils.GetXMLStringValue(context.XPath, xPath, "");
			switch(Question)
			{
				case 1:
					switch(Answer)
					{
						case "1": return ReportResources.LessThan5Years; 
						case "2": return ReportResources.Between5and9years; 
						case "3": return ReportResources.TenYearsOrMore; 
						default : break;
					}
					break;
				case 2:
					switch(Answer)
					{
						case "1": return ReportResources.aSmallAmount; 
						case "2": return ReportResources.LessThanHalf; 
						case "3": return ReportResources.MoreThanHalf; 
						case "4": return ReportResources.aLargeAmount; 
						default : break;
					}
					break;
				case 3:
					switch(Answer)
					{
						case "1": return ReportResources.CapitalProtection; 
						case "2": return ReportResources.StableInvestmentGrowth; 
						case "3": return ReportResources.ReasonableCapitalGrowth; 
						case "4": return ReportResources.MaximumCapitalGrowth; 
						default : break;
					}
					break;
				case 4:
					switch(Answer)
					{
						case "1": return ReportResources.InvProfileQuestion4Option1; 
						case "2": return ReportResources.InvProfileQuestion4Option2; 
						case "3": return ReportResources.InvProfileQuestion4Option3; 
						case "4": return ReportResources.InvProfileQuestion4Option4; 
						default : break;
					}
					break;
			}
			return String.Empty;
		}

		/// <summary>
		/// Each RiskProfileAnswerN wrapper fixes the question number, so a report field can name
		/// one method per question.
		/// </summary>
		public string RiskProfileAnswer1(XmlReportingContext context, string formatStr)
		{
			return GetRiskProfileAnswer(context, 1);
		}
		
		public string RiskProfileAnswer2(XmlReportingContext context, string formatStr)
		{
			return GetRiskProfileAnswer(context, 2);
		}
		
		public string RiskProfileAnswer3(XmlReportingContext context, string formatStr)
		{
			return GetRiskProfileAnswer(context, 3);
		}

		public string RiskProfileAnswer4(XmlReportingContext context, string formatStr)
		{
			return GetRiskProfileAnswer(context, 4);
		}

		/// <summary>
		/// Maps the Profile code 1 to 5 onto the five risk labels, from Conservative to Aggressive.
		/// Any other code comes back unchanged, for example "7" gives "7", and a missing Profile
		/// gives "".
		/// </summary>
		public string RiskProfileDescription(XmlReportingContext context , string formatStr)
		{
			string ProfileType  = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			switch(ProfileType)
			{
				case "1": return ReportResources.Conservative;
				case "2": return ReportResources.ModeratelyConservative;
				case "3": return ReportResources.Moderate;
				case "4": return ReportResources.ModeratelyAggressive;
				case "5": return ReportResources.Aggressive;
			}
			return ProfileType;
		}
		#endregion

		#region InvestmentProfile
		/// <summary>
		/// Works out two flags and passes them with the Profile code to GetProfileDescription. The
		/// result is also kept in InvestmentProfileDescriptionResult. For a Single premium, unless
		/// formatStr is "st", the second flag is the XML PortfolioProtection value (default
		/// "False"). The third flag is "True" only for the two codes tested in the inner if.
		/// Otherwise both the second and third arguments are fixed strings. For example, a
		/// recurring premium with code "OPTIINV" gives ("False","True"), while the same code with a
		/// Single premium goes down the first branch and gets "False" as its third argument.
		/// </summary>
		public string InvestmentProfileDescription(XmlReportingContext context , string formatStr)
		{
			// ProductCode is an attribute on the parent of the current node, so this context must
			// sit one level below the product element.
			string prodCode = ReportUtils.GetXMLStringValue (context.XPath, "../@ProductCode", "");
			
			// The shared field is cleared before any branch runs. If GetProfileDescription throws,
			// the field is left empty and does not keep an earlier context's text.
			InvestmentProfileDescriptionResult = string.Empty;
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			string premType = ReportUtils.GetXMLStringValue(context.XPath , "PremiumType" , "");

			if(premType == "Single" && formatStr != "st")
			{
				string portpro = ReportUtils.GetXMLStringValue(context.XPath , "PortfolioProtection" , "False");
				//The Matrix Protection Version of the report have the portpro hardcoded to "True"
				if(prodCode == "TELRIVIO" || prodCode == "TELRIVIO_")
				{
					InvestmentProfileDescriptionResult = GetProfileDescription(profile , portpro , "True");
				}
				else
				{
					InvestmentProfileDescriptionResult = GetProfileDescription(profile , portpro , "False");
				}
			}
			else if (prodCode == "OPTIINV" || prodCode == "TELRIVIO" || prodCode == "TELRIVIO_")
			{
				InvestmentProfileDescriptionResult = GetProfileDescription(profile , "False" , "True");
			}
			else
			{
				InvestmentProfileDescriptionResult = GetProfileDescription(profile , "False" , "False");				
			}
			return InvestmentProfileDescriptionResult;
		}

        /// <summary>
        /// Unlike the XML methods, this one reads the profile name straight from the typed entity
        /// and does no code mapping.
        /// </summary>
        public string InvestmentProfileDescription2(TypedReportingContext<FundsUtilityCore> context, string formatStr)
        {
            return context.Entity.InvestmentObjectiveProfile.Name;
        }

		/// <summary>
		/// Picks the indefinite article to put before the profile wording. The three product codes
		/// that InvestmentProfileDescription treats specially get ReportResources.An, and every
		/// other code, including a missing one, gets LetterAText.
		/// </summary>
		public string Profile_AnOrA(XmlReportingContext context , string formatStr)
		{
			string prodCode = ReportUtils.GetXMLStringValue (context.XPath, "../@ProductCode", "");

			if (prodCode == "OPTIINV" || prodCode == "TELRIVIO" || prodCode == "TELRIVIO_")
			{
				return ReportResources.An;
			}
			return ReportResources.LetterAText;
		}

		/// <summary>
		/// Each profile filter below reads Profile and returns the context only when it equals one
		/// code, so a caller gets zero or one item. Codes 1 to 5 are matched both by this
		/// risk-named set and by the later inflation-named set, and code 6 is matched only by
		/// MaximumReturnProfile.
		/// </summary>
		public IList<XmlReportingContext> ConservativeProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "1")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> ModerateConservativeProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "2")
			{
				contexts.Add(context);
			}
			return contexts;
		}
		public IList<XmlReportingContext> ModerateProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "3")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		// 3 profiles for moderated aggressive
		// No Protection, With protection, All
		public IList<XmlReportingContext> ModerateAggressiveProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "4")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		/// <summary>
		/// Checks only PortfolioProtection and ignores Profile, so on its own it passes a context
		/// whatever its profile code. Only the exact text "True" matches.
		/// </summary>
		public IList<XmlReportingContext> ModerateAggressiveProfileWithProtection(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();

			string portfolioProtection = ReportUtils.GetXMLStringValue(context.XPath, "PortfolioProtection" , "False");
			if(portfolioProtection == "True")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		/// <summary>
		/// A missing PortfolioProtection defaults to "False" and so lands here. A value that is
		/// neither "True" nor "False" matches neither this filter nor the one above.
		/// </summary>
		public IList<XmlReportingContext> ModerateAggressiveProfileWithoutProtection(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string portfolioProtection = ReportUtils.GetXMLStringValue(context.XPath, "PortfolioProtection" , "False");
			if(portfolioProtection == "False")
			{
				contexts.Add(context);
			}
			return contexts;
		}
		
		public IList<XmlReportingContext> AggressiveProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "5")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		/// <summary>
		/// Uses the same code test as ConservativeProfile. Which of the two a report uses is up to
		/// the caller.
		/// </summary>
		public IList<XmlReportingContext> EnhancedIncomeProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "1")
			{
				contexts.Add(context);
			}
			return contexts;
		}
		
		public IList<XmlReportingContext> InflationPlusTwoThreeProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "2")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> InflationPlusThreeFourProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "3")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> InflationPlusFourFiveProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "4")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> InflationPlusFiveSevenProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "5")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> MaximumReturnProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string profile = ReportUtils.GetXMLStringValue(context.XPath, "Profile" , "");
			if(profile == "6")
			{
				contexts.Add(context);
			}
			return contexts;
		}


		#endregion

		#region IMG Specific methods
		/// <summary>
		/// Looks up, from the document root, the ProductOption whose ProductUniqueID equals the
		/// UniqueID beside the current node. If that option exists and either the product type is
		/// GalaxyElite or its NewFundSelector is "True", the label is Objective; in every other
		/// case, including no matching option, it is Risk. A formatStr of "U" upper-cases whichever
		/// label is chosen.
		/// </summary>
		public string RiskOrInvestmentProfile(XmlReportingContext context , string formatStr)
		{
			//checks if it is an investment profile or just a normal risk profile
			//this check if this product selection requires a new fund selector and if so then print Investment profile
			string UniqueID = ReportUtils.GetXMLStringValue(context.XPath, "../UniqueID", "");
			const string xQuoteProdSelections = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ProductUniqueID='{0}']";
			XPathExpression NewDouble = XMLRootContext.XPath.Compile(string.Format(xQuoteProdSelections, UniqueID));
			XPathNodeIterator iNodes7 = XMLRootContext.XPath.Select(NewDouble);
			// Only the first matching ProductOption is looked at. Later matches are ignored.
			if(iNodes7.MoveNext()) 
			{
				string NewFundSelector = ReportUtils.GetXMLStringValue(iNodes7.Current, "NewFundSelector" , "");
				if(productType == ProductType.GalaxyElite || NewFundSelector == "True")
				{
                    if (formatStr == "U")
                        return ReportResources.Objective.ToUpper();
                    else
                        return ReportResources.Objective;
				}
			}
            
            if (formatStr == "U")
                return ReportResources.Risk.ToUpper();

            return ReportResources.Risk;
        }

		/// <summary>
		/// Returns the context when a matching ProductOption exists and its NewFundSelector is
		/// anything but "True", including missing. A GalaxyElite product type always gives an empty
		/// list. When no option matches, the list is also empty, even though
		/// RiskOrInvestmentProfile would print Risk in that case.
		/// </summary>
		public IList<XmlReportingContext> RiskProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			//this check if this product selection requires a new fund selector and it so than do not print Risk profile
			string UniqueID = ReportUtils.GetXMLStringValue(context.XPath, "../UniqueID", "");
			const string xQuoteProdSelections = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ProductUniqueID='{0}']";
			XPathExpression NewDouble = XMLRootContext.XPath.Compile(string.Format(xQuoteProdSelections, UniqueID));
			XPathNodeIterator iNodes7 = XMLRootContext.XPath.Select(NewDouble);
			if(iNodes7.MoveNext()) 
			{
				string NewFundSelector = ReportUtils.GetXMLStringValue(iNodes7.Current, "NewFundSelector" , "");
				if(productType == ProductType.GalaxyElite)
				{
					return contexts;
				}
				if(NewFundSelector != "True")
				{
					contexts.Add(context);
				}
			}
			return contexts;
		}

		/// <summary>
		/// Its condition is the opposite of RiskProfile's when a matching ProductOption exists, so
		/// at most one of the two sections is produced. When no option matches, neither is.
		/// </summary>
		public IList<XmlReportingContext> InvestmentProfile(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			//this check if this product selection requires a new fund selector and it so than do print Investement profile
			string UniqueID = ReportUtils.GetXMLStringValue(context.XPath, "../UniqueID", "");
			const string xQuoteProdSelections = "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ProductUniqueID='{0}']";
			XPathExpression NewDouble = XMLRootContext.XPath.Compile(string.Format(xQuoteProdSelections, UniqueID));
			XPathNodeIterator iNodes7 = XMLRootContext.XPath.Select(NewDouble);
			if(iNodes7.MoveNext()) 
			{
				string NewFundSelector = ReportUtils.GetXMLStringValue(iNodes7.Current, "NewFundSelector" , "");
				if(productType == ProductType.GalaxyElite || NewFundSelector == "True")
				{
					contexts.Add(context);
				}
			}
			return contexts;
		}

		/// <summary>
		/// Moves the context down to the ProfileQuestion whose QuestionID is "3", so that the
		/// ProfileOption filters below can read its Option directly.
		/// </summary>
		public IList<XmlReportingContext> ProfileQuestion3(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			string xPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']", "3");
			XPathExpression NewDouble = context.XPath.Compile(xPath);
			XPathNodeIterator iNodesRisk = context.XPath.Select(NewDouble);
			if (iNodesRisk.MoveNext())
			{
				// The iterator's Current navigator is cloned, so the new context keeps its own
				// position however the iterator moves later. The original context is passed in as
				// the parent.
				contexts.Add(new XmlReportingContext(iNodesRisk.Current.Clone(), context));
			}
			return contexts;
		}

		/// <summary>
		/// Each ProfileOptionN expects a ProfileQuestion context, such as one from
		/// ProfileQuestion3, and passes it through only when Option equals N.
		/// </summary>
		public IList<XmlReportingContext> ProfileOption1(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string Option = ReportUtils.GetXMLStringValue(context.XPath, "Option" , "");
			if(Option == "1")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> ProfileOption2(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string Option = ReportUtils.GetXMLStringValue(context.XPath, "Option" , "");
			if(Option == "2")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> ProfileOption3(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string Option = ReportUtils.GetXMLStringValue(context.XPath, "Option" , "");
			if(Option == "3")
			{
				contexts.Add(context);
			}
			return contexts;
		}

		public IList<XmlReportingContext> ProfileOption4(XmlReportingContext context)
		{
			IList<XmlReportingContext> contexts = new List<XmlReportingContext>();
			
			string Option = ReportUtils.GetXMLStringValue(context.XPath, "Option" , "");

			if(Option == "4")
			{
				contexts.Add(context);
			}

			return contexts;
		}

		/// <summary>
		/// Gives the same mapping as question 4 in GetRiskProfileAnswer.
		/// </summary>
		public string InvestmentProfileAnswer4(XmlReportingContext context, string formatStr)
		{
			string xPath = string.Format("Questions/ProfileQuestion[QuestionID='{0}']/Option", "4");
			string Answer = ReportUtils.GetXMLStringValue(context.XPath, xPath, "");

			switch(Answer)
			{
				case "1": return ReportResources.InvProfileQuestion4Option1; 
				case "2": return ReportResources.InvProfileQuestion4Option2; 
				case "3": return ReportResources.InvProfileQuestion4Option3; 
				case "4": return ReportResources.InvProfileQuestion4Option4;
			}

			return string.Empty;
		}
		#endregion

		#region Education Specific methods
		/// <summary>
		/// Passes the context only when the report's productType is Education. It behaves the same
		/// as Education below.
		/// </summary>
		public IList<XmlReportingContext> EducationSavingsGoalSummary(XmlReportingContext context)
		{
			IList<XmlReportingContext> NewContext = new List<XmlReportingContext>();
			if (productType == ProductType.Education)
			{
				NewContext.Add(context);
			}
			return NewContext;
		}

		public IList<XmlReportingContext> Education(XmlReportingContext context)
		{
			IList<XmlReportingContext> NewContext = new List<XmlReportingContext>();
			if (productType == ProductType.Education)
			{
				NewContext.Add(context);
			}
			return NewContext;
		}

		/// <summary>
		/// This is the complement of Education, so exactly one of the two yields the context.
		/// </summary>
		public IList<XmlReportingContext> NotEducation(XmlReportingContext context)
		{
			IList<XmlReportingContext> NewContext = new List<XmlReportingContext>();
			if (productType != ProductType.Education)
			{
				NewContext.Add(context);
			}
			return NewContext;
		}

		/// <summary>
		/// Builds one child context for each SavingsBudgetItem with a positive Amount. A missing
		/// Amount counts as 0 and is skipped.
		/// </summary>
		public IList<XmlReportingContext> EducationBudgetItem(XmlReportingContext context)
		{
			IList<XmlReportingContext> NewContext = new List<XmlReportingContext>();
			
			XPathNodeIterator iNodes = ReportUtils.GetNodes(context.XPath, "Requirement/Budget/SavingsBudgetItem");
			
			while(iNodes.MoveNext())
			{
				double Amount = ReportUtils.GetXMLDoubleValue(iNodes.Current, "Amount") ?? 0;
				XmlReportingContext EduBudget;
				if (Amount > 0)
				{
					EduBudget = new XmlReportingContext(iNodes.Current.Clone(), context);
					// The parent's ContextObject is carried over, so methods that read it from a
					// budget item context, such as a ClientData cast, see the same object.
					EduBudget.ContextObject = context.ContextObject;
					NewContext.Add(EduBudget);
				}
			}
			
			return NewContext;
		}

		/// <summary>
		/// Builds a resource key from the Description, for example "Primary" gives
		/// "PrimaryEducation". When the lookup returns null, the raw Description is shown instead.
		/// </summary>
		public string EducationDescription(XmlReportingContext context, string fmtString)
		{
			string Description = ReportUtils.GetXMLStringValue(context.XPath, "Description", "");
			string key = string.Format("{0}Education",Description);
			string ResultDescription = resMgr.GetString(key);
			if (ResultDescription == null)
			{
				return Description;
			}
			else
			{
				return ResultDescription;
			}
		}

		public string EducationYears(XmlReportingContext context, string fmtString)
		{
			// A missing Term becomes 0, which fmtString still formats and shows.
			int Term = ReportUtils.GetXMLIntValue(context.XPath, "Term") ?? 0;
			return Term.ToString(fmtString);
		}

		/// <summary>
		/// Turns a year number into 1 January of that year, so a date pattern can format it. For
		/// example, Start 2030 parses "2030/1/1", and with fmtString "yyyy" that gives "2030". A
		/// missing Start, zero or a negative year gives an empty string.
		/// </summary>
		public string EducationStartYear(XmlReportingContext context, string fmtString)
		{
			int Year = ReportUtils.GetXMLIntValue(context.XPath, "Start") ?? 0;
			if (Year > 0)
			{
				DateTime Date = DateTime.Parse(string.Format("{0:0000}/1/1",Year));
				return Date.ToString(fmtString);
			}
			else
				return string.Empty;
		}

		public string EducationYearlyCost(XmlReportingContext context, string fmtString)
		{
			double Amount = ReportUtils.GetXMLDoubleValue(context.XPath, "Amount") ?? 0;
			return Amount.ToString(fmtString);
		}

		public string EducationTotalCost(XmlReportingContext context, string fmtString)
		{
			double NeedAmount = ReportUtils.GetXMLDoubleValue(context.XPath, "NeedAmount") ?? 0;
			return NeedAmount.ToString(fmtString);
		}

		public string EducationPremium(XmlReportingContext context, string fmtString)
		{
			double CalcIOPPremium = ReportUtils.GetXMLDoubleValue(context.XPath, "CalcIOPPremium") ?? 0;
			return CalcIOPPremium.ToString(fmtString);
		}

		/// <summary>
		/// The XPath sum() covers every SavingsBudgetItem, including those that EducationBudgetItem
		/// leaves out for having no positive Amount. An empty set sums to 0.
		/// </summary>
		public string TotalEducationNeed(XmlReportingContext context, string fmtString)
		{
			double NeedAmount = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(Requirement/Budget/SavingsBudgetItem/NeedAmount)") ?? 0;
			return NeedAmount.ToString(fmtString);
		}

		/// <summary>
		/// Sums CalcIOPPremium across all budget items in the same way as TotalEducationNeed.
		/// </summary>
		public string TotalEducationPremium(XmlReportingContext context, string fmtString)
		{
			double CalcIOPPremium = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(Requirement/Budget/SavingsBudgetItem/CalcIOPPremium)") ?? 0;
			return CalcIOPPremium.ToString(fmtString);
		}

		//"4 years for Pre-school, 4 years for Primary, 4 years for High school and 7 years for Tertiary Education";
		public string EducationYearsDescription(XmlReportingContext context, string fmtString)
		{
			// Makes two passes. The first collects the description and ActualTerm of each item
			// with a positive Amount, in document order. The second joins them into one phrase.
			XPathNodeIterator iNodes = ReportUtils.GetNodes(context.XPath, "Requirement/Budget/SavingsBudgetItem");

			StringBuilder yearStringBuilder = new StringBuilder();
			StringCollection Descriptions = new StringCollection();
			StringCollection Years = new StringCollection();
			
			while (iNodes.MoveNext())
			{
				double Amount = ReportUtils.GetXMLDoubleValue(iNodes.Current, "Amount") ?? 0;

				if (Amount > 0)
				{
					int TermInYears = ReportUtils.GetXMLIntValue(iNodes.Current, "ActualTerm") ?? 0;
					string Description = ReportUtils.GetXMLStringValue(iNodes.Current, "Description", "");
					Descriptions.Add(Description);
					Years.Add(TermInYears.ToString(fmtString));
				}
			}
			
			// Separators depend on position. The first entry gets none, middle entries get ", ",
			// and the last gets the And resource wrapped in spaces. For example, terms 4, 4 and 7
			// give "4 {Years} {For} A, 4 {Years} {For} B {And} 7 {Years} {For} C". With a single
			// item there is no separator, and with no items the result is "".
			for(int i =0; i<Descriptions.Count; i++)
			{
				if (yearStringBuilder.Length > 0)
				{
					if (i < Descriptions.Count - 1)
						yearStringBuilder.Append(", ");
					else
						yearStringBuilder.AppendFormat(" {0} ", ReportResources.And);
				}
				// Each description goes through the same "Education" suffix lookup as
				// EducationDescription, falling back to the raw text.
				string key = string.Format("{0}Education",Descriptions[i]);
				string ResultDescription = resMgr.GetString(key);
				if (ResultDescription == null)
				{
					ResultDescription = Descriptions[i];
				}
				yearStringBuilder.AppendFormat("{0} {1} {2} {3}", Years[i], ReportResources.Years, ReportResources.For, ResultDescription);
			}

			// The whole phrase is lower-cased, including the resource words and descriptions, so
			// it can sit in the middle of a sentence.
			return yearStringBuilder.ToString().ToLower();
		}

		/// <summary>
		/// Needs all three conditions: a ClientData ContextObject, the Education product type and a
		/// non-zero GoalAmount. A context whose ContextObject is not ClientData never passes.
		/// </summary>
		public IList<XmlReportingContext> EducationGoalNotZero(XmlReportingContext context)
		{
			IList<XmlReportingContext> NewContext = new List<XmlReportingContext>();
			ClientData Data = context.ContextObject as ClientData;
			if (Data != null && (productType == ProductType.Education) && Data.GoalAmount != 0)
			{
				NewContext.Add(context);
			}
			return NewContext;
		}

		/// <summary>
		/// Passes only when there is a single amount and no IOPPremium. Missing values count as 0,
		/// so with no SingleAmount the context never passes. This method does not check
		/// productType.
		/// </summary>
		public IList<XmlReportingContext> EducationGoalNotZeroSingleOnly(XmlReportingContext context)
		{
			IList<XmlReportingContext> NewContext = new List<XmlReportingContext>();

			double SingleAmount = ReportUtils.GetXMLDoubleValue(context.XPath, "SingleAmount") ?? 0;
			double Premium = ReportUtils.GetXMLDoubleValue(context.XPath, "IOPPremium") ?? 0;

			if (SingleAmount != 0 && Premium == 0)
			{
				NewContext.Add(context);
			}
			return NewContext;
		}
		#endregion
	}
}
