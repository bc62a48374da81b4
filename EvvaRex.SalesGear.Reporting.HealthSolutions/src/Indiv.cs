/*
 * Builds the text and repeated sections of an individual medical-scheme quote report from a quote
 * XML document. Methods that return IList<XmlReportingContext> act in two ways. Most act as gates
 * that return nothing or a single entry depending on whether a node or preparer condition matches.
 * Others return one entry per matched node, each with a navigator cloned at that node. Methods
 * taking a context and a format string read values relative to the context node or to the shared
 * root navigator XMLRootContext, and return display text, often from ReportResources. Some list
 * methods store values in each new context's Parameters ("IsSpouse", "Income", "Seq"), so the
 * field methods that read them only work on contexts produced by AdultDependants,
 * AdultDependantClients or AnnCoverTableBody.
 */
using System;
using System.Collections.Generic;
using System.Text;
using EvvaRex.SalesGear.Reporting.Core;
using System.Resources;

namespace EvvaRex.SalesGear.Reporting.HealthSolutions
{
	/// <summary>
	/// Report definition built on FrontOfficeReport; it is created from the quote XML and a culture
	/// string, both passed straight to the base class.
	/// </summary>
	public class Indiv : FrontOfficeReport
	{
		/// <summary>
		/// Resource manager taken from ReportResources when the report is constructed; the methods
		/// in this class read resource strings through ReportResources properties instead.
		/// </summary>
		private ResourceManager resMgr;

		/// <summary>
		/// Hands the XML and culture to the base constructor first, so XMLRootContext and
		/// IsAfrikaans come from there before resMgr is set.
		/// </summary>
		public Indiv(string xml, string Culture) : base(xml, Culture)
		{
			resMgr = ReportResources.ResourceManager;
		}

		/// <summary>
		/// Gate for the Oxygen section: returns one context at the first Product whose ProductCode
		/// attribute is OXYIND, or an empty list if none exists. Unlike the Fedhealth and Bonitas
		/// gates, it does not filter on the Active child, and it checks the attribute rather than
		/// the ILBDProductCode element.
		/// </summary>
		public IList<XmlReportingContext> WhenOxygenSelected(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product[@ProductCode='OXYIND']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				// Clone is needed because the iterator repositions its Current navigator on each
				// MoveNext; the clone pins the new context to this node. The incoming context is
				// passed as the parent.
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> WhenFedhealthSelected(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// not(Active) keeps only Product elements with no Active child element, and the scheme
			// is identified by the ILBDProductCode element.
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active) and (ILBDProductCode='FEDIND')]";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> WhenBonitasSelected(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// The path is absolute, so it is evaluated against the shared root navigator rather
			// than the caller's node, and it returns the same result from any context.
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active) and (ILBDProductCode='BONIND')]";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> WhenBonitasOrFedhealthSelected(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Matches when either scheme is present, but only the first matching product becomes
			// the returned context.
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active) and ((ILBDProductCode='BONIND') or (ILBDProductCode='FEDIND'))]";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> WhenBonitasStandardCoverSelected(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Unlike the scheme gates, this returns a Member node: the first member of an inactive
			// Bonitas product whose PlanType is BonPrimary or BonStandard.
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active) and (ILBDProductCode='BONIND')]/Members/Member[PlanType='BonPrimary' or PlanType='BonStandard']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Gate that returns the caller's own context, unchanged, when /Quote/NonProduction reads
		/// exactly "True"; any other value, including a missing node (read as ""), gives an empty
		/// list.
		/// </summary>
		public IList<XmlReportingContext> NotOfficialQuote(XmlReportingContext context)
		{
			string idNo = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/NonProduction", "");
			List<XmlReportingContext> retVal = new List<XmlReportingContext>();

			if (idNo == "True")
			{
				retVal.Add(context);
			}

			return retVal;
		}

		/// <summary>
		/// Maps the ILBDProductCode of the inactive product to a display scheme name, for example
		/// FEDIND to "Fedhealth"; unrecognised codes give "UNKNOWN".
		/// </summary>
		public string SchemeName(XmlReportingContext context, string formatStr)
		{
			string schemeCode = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/ILBDProductCode", formatStr);

			switch (schemeCode)
			{
				case "OXYIND":
					return "Oxygen";
				case "FEDIND":
					return "Fedhealth";
				case "BONIND":
					return "Bonitas";
			}
			return "UNKNOWN";
		}

		/// <summary>
		/// Chooses the word used for the scheme: FEDIND uses the Scheme resource and BONIND uses
		/// the Fund resource. Every other code, including OXYIND, falls to the default text.
		/// </summary>
		public string SchemeType(XmlReportingContext context, string formatStr)
		{
			string schemeCode = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/ILBDProductCode", "");

			switch (schemeCode)
			{
				case "FEDIND":
					return ReportResources.Scheme;
				case "BONIND":
					return ReportResources.Fund;
				default:
					return "UNKNOWN SCHEME TYPE";
			}
		}

		/// <summary>
		/// Turns a numeric title ID into a localised title. The strings "0" to "6" pick resource
		/// titles, for example "5" gives ttl_Dr. Any other ID, including an empty one, returns the
		/// free-text titleText as it is. So an ID of "9" with text "Adv" yields "Adv".
		/// </summary>
		private string GetTitleText(string titleID, string titleText)
		{
			string title = "";
			switch (titleID)
			{
				case "0":
					title = ReportResources.ttl_Mr;
					break;
				case "1":
					title = ReportResources.ttl_Mrs;
					break;
				case "2":
					title = ReportResources.ttl_Miss;
					break;
				case "3":
					title = ReportResources.ttl_Ms;
					break;
				case "4":
					title = ReportResources.ttl_Prof;
					break;
				case "5":
					title = ReportResources.ttl_Dr;
					break;
				case "6":
					title = ReportResources.ttl_Rev;
					break;
				default:
					title = titleText;
					break;
			}
			return title;
		}

		/// <summary>
		/// Joins the preparer's first names and surname with one space, read from the root; if both
		/// are missing the result is a single space.
		/// </summary>
		public string AdviserName(XmlReportingContext context, string formatStr)
		{
			string fName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/FirstNames", "");
			string lName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Surname", "");
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("{0} {1}", fName, lName);
			return sb.ToString();
		}

		/// <summary>
		/// Translates the preparer channel code into a resource label. Only the PFA and PFDirect
		/// labels get the " (Emerald)" suffix, so Channel PFA with IsEmerald True gives the PFA
		/// text followed by " (Emerald)", while Broker with IsEmerald True gives the plain Broker
		/// text.
		/// </summary>
		public string ChannelName(XmlReportingContext context, string formatStr)
		{
			string Emerald = "";
			// IsEmerald is read through the caller's navigator, but the path is absolute, so it
			// reads the same Preparer node as the channel lookup below.
			string isEmerald = ReportUtils.GetXMLStringValue(context.XPath, "/Quote/Preparer/IsEmerald", "");
			if (isEmerald == "True")
				Emerald = " (Emerald)";

			string channelName = ReportUtils.GetXMLStringValue(XMLRootContext.XPath, "/Quote/Preparer/Channel", "");
			switch (channelName)
			{
				case "Broker":
					return ReportResources.Broker;
				case "PFA":
					return ReportResources.PFA + Emerald;
				case "PFDirect":
					return ReportResources.PFDirect + Emerald;
				case "PWM":
					return ReportResources.PWM;
				case "GSAdviser":
					return ReportResources.GSAdviser;
				case "GSBroker":
					return ReportResources.GSBroker;
				case "AFD":
					return ReportResources.AFD;
				case "GDS":
				// Both GDS channel codes share the one GDS label.
				case "GDSBroker":
					return ReportResources.GDS;
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Returns one context per Client whose ClientID equals the ClientID of any Member in any
		/// product. An XPath comparison with a node-set is true if any node matches, so each client
		/// appears once however many memberships it has.
		/// </summary>
		public IList<XmlReportingContext> MemberDetail(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Clients/Client[ClientID=/Quote/Contracts/Contract/Products/Product/Members/Member/ClientID]";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}
			return retVal;
		}

		/// <summary>
		/// Formats "title first-names surname" from the current client node, with the title
		/// resolved by GetTitleText. Empty parts still keep their separating spaces, so a missing
		/// title gives a leading space.
		/// </summary>
		public string MemberName(XmlReportingContext context, string formatStr)
		{
			StringBuilder sb = new StringBuilder();
			string title = ReportUtils.GetXMLStringValue(context.XPath, "TitleText", "");
			string titleId = ReportUtils.GetXMLStringValue(context.XPath, "TitleID", "");
			string titleText = GetTitleText(titleId, title);
			string fName = ReportUtils.GetXMLStringValue(context.XPath, "FirstNames", "");
			string lName = ReportUtils.GetXMLStringValue(context.XPath, "Surname", "");
			sb.AppendFormat("{0} {1} {2}", titleText, fName, lName);
			return sb.ToString();
		}

		/// <summary>
		/// Expects a Client node as context: it takes that client's ClientID, finds the first
		/// Member in any product with the same ID, and returns its ALB text. It returns an empty
		/// string when no member matches.
		/// </summary>
		public string MemberAge(XmlReportingContext context, string fmtString)
		{
			StringBuilder sb = new StringBuilder();
			string clientId = ReportUtils.GetXMLStringValue(context.XPath, "ClientID", "");
			// The ID is inserted unquoted, so the predicate compares ClientID with the value as an
			// XPath expression; for numeric IDs this is a number comparison.
			string query = string.Format("/Quote/Contracts/Contract/Products/Product/Members/Member[ClientID={0}]", clientId);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(query);
			if (iterator.MoveNext())
			{
				string dob = ReportUtils.GetXMLStringValue(iterator.Current, "ALB", "");
				sb.Append(dob);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Like MemberAge but searches dependants, and only under the first Product, so a dependant
		/// listed only under a later product gives an empty string.
		/// </summary>
		public string DepAge(XmlReportingContext context, string fmtString)
		{
			StringBuilder sb = new StringBuilder();

			string clientId = ReportUtils.GetXMLStringValue(context.XPath, "ClientID", "");
			string query = string.Format("/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[ClientID={0}]", clientId);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(query);
			if (iterator.MoveNext())
			{
				string alb = ReportUtils.GetXMLStringValue(iterator.Current, "ALB", "");
				sb.Append(alb);
			}
			return sb.ToString();
		}

		public string Gender(XmlReportingContext context, string fmtString)
		{
			string idNo = ReportUtils.GetXMLStringValue(context.XPath, "Gender", "");
			switch (idNo)
			{
				case "M":
					return ReportResources.Male;
				case "F":
					return ReportResources.Female;
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Reads the "Income" parameter that AdultDependantClients stores; a missing value or one
		/// that is not a boxed double becomes 0 before formatting, so a null income with format
		/// "N2" shows 0.00.
		/// </summary>
		public string SpouseMonthlyIncome(XmlReportingContext context, string fmt)
		{
			double? dep_income = context.Parameters["Income"] as double?;
			return ((double) (dep_income ?? 0.0)).ToString(fmt);
		}

		/// <summary>
		/// Gate that is non-empty when any product, active or not, has an included adult dependant;
		/// the single returned context sits at the first such Dependant node.
		/// </summary>
		public IList<XmlReportingContext> WithAdultDependants(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Returns one context per included adult dependant of the inactive products. Each one
		/// carries its IsSpouse flag as a parameter for the IsSpouse field method.
		/// </summary>
		public IList<XmlReportingContext> AdultDependants(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				bool? isSpouse = ReportUtils.GetXMLBoolValue(iterator.Current, "IsSpouse");
				XmlReportingContext newC = new XmlReportingContext(iterator.Current.Clone(), context);
				newC.Parameters.Add("IsSpouse", isSpouse);
				retVal.Add(newC);
			}
			return retVal;
		}

		/// <summary>
		/// Returns one context per included adult dependant of the first Product. The context sits
		/// on that dependant's client record rather than the Dependant node, and carries the
		/// IsSpouse and Income parameters read from the Dependant.
		/// </summary>
		public IList<XmlReportingContext> AdultDependantClients(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				bool? isSpouse = ReportUtils.GetXMLBoolValue(iterator.Current, "IsSpouse");
				double? income = ReportUtils.GetXMLDoubleValue(iterator.Current, "MonthlyIncome");
				string clientId = ReportUtils.GetXMLStringValue(iterator.Current, "ClientID", "");
				// From a Dependant node, ../.. climbs through Dependants to the owning Member,
				// whose DependantClients holds the client record with the same ClientID.
				query = string.Format("../../DependantClients/Client[ClientID={0}]", clientId);
				System.Xml.XPath.XPathNodeIterator iterator2 = iterator.Current.Select(query);
				// Dependants without a matching client record are skipped, so the result can be
				// shorter than the number of included adult dependants.
				if (iterator2.MoveNext())
				{
					XmlReportingContext newC = new XmlReportingContext(iterator2.Current.Clone(), context);
					newC.Parameters.Add("IsSpouse", isSpouse);
					newC.Parameters.Add("Income", income);
					retVal.Add(newC);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Shows the Yes resource only when the "IsSpouse" parameter is true. False or null gives
		/// an empty string, so the column is blank rather than "No".
		/// </summary>
		public string IsSpouse(XmlReportingContext context, string fmtString)
		{
			bool? isSpouse = (bool?)context.Parameters["IsSpouse"];
			if (isSpouse ?? false)
				return ReportResources.Yes;
			return string.Empty;
		}

		/// <summary>
		/// Formats a name in the same way as MemberName, directly from the current node's title,
		/// first names and surname.
		/// </summary>
		public string Dependant(XmlReportingContext context, string formatStr)
		{
			StringBuilder sb = new StringBuilder();
			string title = ReportUtils.GetXMLStringValue(context.XPath, "TitleText", "");
			string titleId = ReportUtils.GetXMLStringValue(context.XPath, "TitleID", "");
			string titleText = GetTitleText(titleId, title);
			string fName = ReportUtils.GetXMLStringValue(context.XPath, "FirstNames", "");
			string lName = ReportUtils.GetXMLStringValue(context.XPath, "Surname", "");
			sb.AppendFormat("{0} {1} {2}", titleText, fName, lName);
			return sb.ToString();
		}

		/// <summary>
		/// Takes the ClientID from the current node and looks up the first DependantClients client
		/// with that ID under any member of any product. It formats that client's full name, or
		/// returns an empty string if none matches.
		/// </summary>
		public string DependantName(XmlReportingContext context, string formatStr)
		{
			StringBuilder sb = new StringBuilder();
			string clientId = ReportUtils.GetXMLStringValue(context.XPath, "ClientID", "");
			string query = string.Format("/Quote/Contracts/Contract/Products/Product/Members/Member/DependantClients/Client[ClientID={0}]", clientId);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(query);
			if (iterator.MoveNext())
			{
				string title = ReportUtils.GetXMLStringValue(iterator.Current, "TitleText", "");
				string titleId = ReportUtils.GetXMLStringValue(iterator.Current, "TitleID", "");
				string titleText = GetTitleText(titleId, title);
				string fName = ReportUtils.GetXMLStringValue(iterator.Current, "FirstNames", "");
				string lName = ReportUtils.GetXMLStringValue(iterator.Current, "Surname", "");
				sb.AppendFormat("{0} {1} {2}", titleText, fName, lName);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Gate for child-dependant sections: non-empty when any product has an included child
		/// dependant, positioned at the first such Dependant.
		/// </summary>
		public IList<XmlReportingContext> WithChildDependants(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}
			return retVal;
		}

		/// <summary>
		/// Returns one context per included child dependant of the inactive products, each
		/// positioned on its Dependant node.
		/// </summary>
		public IList<XmlReportingContext> ChildDependants(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}
			return retVal;
		}

		/// <summary>
		/// Selects, under the first Product only, the client records whose ClientID matches an
		/// included child Dependant of the same member. The relative ../../Dependants path is
		/// evaluated from each Client node, so the match stays within one member.
		/// </summary>
		public IList<XmlReportingContext> ChildDependantClients(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Contracts/Contract/Products/Product[1]/Members/Member/DependantClients/Client[ClientID=../../Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']/ClientID]";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}
			return retVal;
		}

		/// <summary>
		/// Returns a context at the first member of an inactive product, or nothing; OptionName,
		/// Penalty and the GT methods read values relative to such a Member node.
		/// </summary>
		public IList<XmlReportingContext> Option(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Maps a member's PlanType code to its display name. Several codes can share one name, for
		/// example FedHospital and BonHospital both give "Hospital". Codes not listed give
		/// "UNKNOWN".
		/// </summary>
		public string OptionName(XmlReportingContext context, string fmtString)
		{
			string planTypeCode = ReportUtils.GetXMLStringValue(context.XPath, "PlanType", "");
			switch (planTypeCode)
			{
				case "FedMaximaEntryZone":
					return "Maxima EntryZone";
				case "FedMaximaExec":
					return "Maxima Exec";
				case "FedMaximaStandard":
					return "Maxima Standard";
				case "FedMaximaPlus":
					return "Maxima Plus";
				case "FedMaximaBasis":
					return "Maxima Basis";
				case "FedMaximaCore":
					return "Maxima Core";
				case "FedBlueDoor":
					return "Blue Door";
				case "FedHospital":
					return "Hospital";
				case "BonCap":
					return "BonCap";
				case "BonSave":
					return "BonSave";
				case "BonClassic":
					return "BonClassic";
				case "BonPrimary":
					return "Primary";
				case "BonComprehensive":
					return "BonComprehensive";
				case "BonHospital":
					return "Hospital";
				case "80PercentPlan":
					return "80% Plan";
				case "EssentialNetwork":
					return "Essential CareCross";
				case "BonEssential":
					return "BonEssential";
				case "ProgressiveNetwork":
					return "Progressive ONECARE";
				case "CorePlus":
					return "Core Plus";
				case "BonStandard":
					return "Standard";
				case "StandardPlus":
					return "Standard Plus";
				case "ElitePlus":
					return "Elite Plus";
				case "PremiumPlus":
					return "Premium Plus";
				case "FedMaximaStandardNet":
					return "Maxima Standard Net";
				case "FedMaximaSaver":
					return "Maxima Saver";
				case "FedMaximaEntrySaver":
					return "Maxima EntrySaver";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Adds the member's LJP premium to the sum of LJP premiums of its included dependants. For
		/// example 120 plus dependants of 30 and 50 gives 200. In XPath a sum over no nodes is 0,
		/// but a missing LJP/Premium on the member converts to NaN.
		/// </summary>
		public string Penalty(XmlReportingContext context, string fmt)
		{
			string query = "LJP/Premium+sum(Dependants/Dependant[IncludeInQuote='True']/LJP/Premium)";
			double? povalue = ReportUtils.GetXMLDoubleValue(context.XPath, query);
			return ((double) (povalue ?? 0.0)).ToString(fmt);
		}

		/// <summary>
		/// Shows Yes or No resources for LJPType "Yes" or "No", blank for "NA", and "UNKNOWN" for
		/// anything else, including a missing value.
		/// </summary>
		public string LJPExempt(XmlReportingContext context, string fmtString)
		{
			string ljpType = ReportUtils.GetXMLStringValue(context.XPath, "LJP/LJPType", "");
			switch (ljpType)
			{
				case "Yes":
					return ReportResources.Yes;
				case "No":
					return ReportResources.No;
				case "NA":
					return "";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// For LJPType "No" the WholeYears text is returned unformatted. "Yes" shows the NA
		/// resource, "NA" shows blank, and other values show "UNKNOWN".
		/// </summary>
		public string LJPYears(XmlReportingContext context, string fmtString)
		{
			string ljpType = ReportUtils.GetXMLStringValue(context.XPath, "LJP/LJPType", "");
			string wholeYears = ReportUtils.GetXMLStringValue(context.XPath, "LJP/WholeYears", "");
			switch (ljpType)
			{
				case "Yes":
					return ReportResources.NA;
				case "No":
					return wholeYears.ToString();
				case "NA":
					return "";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Shows the current node's Premium only when exactly one included child dependant exists
		/// across all products and the premium is above zero. A null count fails the == 1 test, so
		/// it gives an empty string.
		/// </summary>
		public string TotalChildPrem(XmlReportingContext context, string fmtString)
		{
			int? childCount = ReportUtils.GetXMLIntValue(context.XPath, "count(/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child'])");
			if (childCount == 1)
			{
				double? dPrem = ReportUtils.GetXMLDoubleValue(context.XPath, "Premium");
				double? value = dPrem;
				if ((value ?? 0.0) > 0.0)
				{
					return dPrem.Value.ToString(fmtString);
				}
			}
			return string.Empty;
		}

		public string SumChildPrem(XmlReportingContext context, string fmtString)
		{
			// Counts included child dependants under the first Product only.
			int? childCount = ReportUtils.GetXMLIntValue(context.XPath, "count(/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child'])");
			// Lifted comparison: a null count makes childCount < 2 false, so a null count
			// continues to the premium check, just like a count of two or more.
			if (childCount < 2)
				return "";

			double? dPrem = ReportUtils.GetXMLDoubleValue(context.XPath, "Premium");
			double? value = dPrem;
			if ((value ?? 0.0) > 0.0)
			{
				return dPrem.Value.ToString(fmtString);
			}
			return "";
		}

		public string OneChildPrem(XmlReportingContext context, string fmtString)
		{
			int? childCount = ReportUtils.GetXMLIntValue(context.XPath, "count(/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child'])");
			// The negation inverts the lifted test: this returns early for two or more children
			// and also for a null count. It only shows a premium for a count of 0 or 1.
			if (!(childCount < 2))
				return "";

			double? dPrem = ReportUtils.GetXMLDoubleValue(context.XPath, "Premium");
			double? value = dPrem;
			if ((value ?? 0.0) > 0.0)
			{
				return dPrem.Value.ToString(fmtString);
			}
			return "";
		}

		public string ChildPrem(XmlReportingContext context, string fmtString)
		{
			int? childCount = ReportUtils.GetXMLIntValue(context.XPath, "count(/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child'])");
			// A null count compares as false, so the premium is shown only when at least one
			// included child exists and the premium is positive.
			if (childCount > 0)
			{
				double? dPrem = ReportUtils.GetXMLDoubleValue(context.XPath, "Premium");
				double? value = dPrem;
				if ((value ?? 0.0) > 0.0)
				{
					return dPrem.Value.ToString(fmtString);
				}
				return "";
			}
			return "";
		}

		/// <summary>
		/// Reads the first commission percentage under any product and divides it by 100, so 7.5
		/// becomes 0.075; a percent format such as "P1" then shows it as 7.5 %. A missing value
		/// gives an empty string.
		/// </summary>
		public string CommPerc(XmlReportingContext context, string fmtString)
		{
			double? percentage = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/Commissions/Commission/Percentage");
			double? perc;
			if (percentage == null)
			{
				double? nullable = null;
				perc = nullable;
			}
			else
			{
				perc = new double?(percentage.GetValueOrDefault() / 100);
			}
			return perc.HasValue ? perc.Value.ToString(fmtString) : string.Empty;
		}

		public string CommAmount(XmlReportingContext context, string fmtString)
		{
			// Formats the first commission amount under any product, or returns empty text when
			// none can be read.
			double? amount = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product/Commissions/Commission/Amount");
			return amount.HasValue ? amount.Value.ToString(fmtString) : string.Empty;
		}

		/// <summary>
		/// Chooses by LJPType like LJPYears. For "No" it formats LJP/Premium, for "Yes" it shows
		/// the NA resource, and for "NA" it shows blank.
		/// </summary>
		public string LJPPremium(XmlReportingContext context, string fmtString)
		{
			string ljpType = ReportUtils.GetXMLStringValue(context.XPath, "LJP/LJPType", "");
			double? prem = ReportUtils.GetXMLDoubleValue(context.XPath, "LJP/Premium");
			switch (ljpType)
			{
				case "Yes":
					return ReportResources.NA;
				case "No":
					return prem.Value.ToString(fmtString);
				case "NA":
					return "";
				default:
					return "UNKNOWN";
			}
		}

		/// <summary>
		/// Returns a context at the first member of an inactive product, or an empty list when
		/// there is none.
		/// </summary>
		public IList<XmlReportingContext> WithoutWellnessPlus(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Looks up the client whose ClientID matches the current node and formats "title
		/// first-names surname"; //Quote allows a Quote element at any depth. It returns an empty
		/// string when no client matches.
		/// </summary>
		public string MainMemberName(XmlReportingContext context, string formatStr)
		{
			string clientId = ReportUtils.GetXMLStringValue(context.XPath, "ClientID", "");
			string query = string.Format("//Quote/Clients/Client[ClientID={0}]", clientId);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(query);
			if (iterator.MoveNext())
			{
				StringBuilder sb = new StringBuilder();
				string title = ReportUtils.GetXMLStringValue(iterator.Current, "TitleText", "");
				string titleId = ReportUtils.GetXMLStringValue(iterator.Current, "TitleID", "");
				string titleText = GetTitleText(titleId, title);
				string fName = ReportUtils.GetXMLStringValue(iterator.Current, "FirstNames", "");
				string lName = ReportUtils.GetXMLStringValue(iterator.Current, "Surname", "");
				sb.AppendFormat("{0} {1} {2}", titleText, fName, lName);
				return sb.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns one context per included adult Dependant of the inactive products without adding
		/// parameters; AdultDependantName then resolves each one's client record.
		/// </summary>
		public IList<XmlReportingContext> AdultDependantValues(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				XmlReportingContext newCon = new XmlReportingContext(iterator.Current.Clone(), context);
				retVal.Add(newCon);
			}

			return retVal;
		}

		/// <summary>
		/// Takes the ClientID of the current Dependant and looks up the first matching
		/// DependantClients client under any member of any product. It formats that client's name,
		/// or returns an empty string.
		/// </summary>
		public string AdultDependantName(XmlReportingContext context, string formatStr)
		{
			string clientId = ReportUtils.GetXMLStringValue(context.XPath, "ClientID", "");
			string query = string.Format("/Quote/Contracts/Contract/Products/Product/Members/Member/DependantClients/Client[ClientID={0}]", clientId);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(query);
			if (iterator.MoveNext())
			{
				StringBuilder sb = new StringBuilder();
				string title = ReportUtils.GetXMLStringValue(iterator.Current, "TitleText", "");
				string titleId = ReportUtils.GetXMLStringValue(iterator.Current, "TitleID", "");
				string titleText = GetTitleText(titleId, title);
				string fName = ReportUtils.GetXMLStringValue(iterator.Current, "FirstNames", "");
				string lName = ReportUtils.GetXMLStringValue(iterator.Current, "Surname", "");
				sb.AppendFormat("{0} {1} {2}", titleText, fName, lName);
				return sb.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Child counterpart of AdultDependantValues: one context per included child Dependant of
		/// the inactive products.
		/// </summary>
		public IList<XmlReportingContext> ChildDependantValues(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']";
			System.Xml.XPath.XPathExpression expr = XMLRootContext.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(expr);
			while (iterator.MoveNext())
			{
				XmlReportingContext newCon = new XmlReportingContext(iterator.Current.Clone(), context);
				retVal.Add(newCon);
			}

			return retVal;
		}

		/// <summary>
		/// Same lookup and formatting as AdultDependantName, meant for the child dependant
		/// contexts.
		/// </summary>
		public string ChildDependantName(XmlReportingContext context, string formatStr)
		{
			string clientId = ReportUtils.GetXMLStringValue(context.XPath, "ClientID", "");
			string query = string.Format("/Quote/Contracts/Contract/Products/Product/Members/Member/DependantClients/Client[ClientID={0}]", clientId);
			System.Xml.XPath.XPathNodeIterator iterator = XMLRootContext.XPath.Select(query);
			if (iterator.MoveNext())
			{
				StringBuilder sb = new StringBuilder();
				string title = ReportUtils.GetXMLStringValue(iterator.Current, "TitleText", "");
				string titleId = ReportUtils.GetXMLStringValue(iterator.Current, "TitleID", "");
				string titleText = GetTitleText(titleId, title);
				string fName = ReportUtils.GetXMLStringValue(iterator.Current, "FirstNames", "");
				string lName = ReportUtils.GetXMLStringValue(iterator.Current, "Surname", "");
				sb.AppendFormat("{0} {1} {2}", titleText, fName, lName);
				return sb.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Gate that is non-empty when any member of an inactive product has one of the listed plan
		/// types, positioned at the first such member.
		/// </summary>
		public IList<XmlReportingContext> WithSavings(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member[PlanType='Standard' or PlanType='StandardPlus' or PlanType='ElitePlus' or PlanType='PremiumPlus' or PlanType='FedMaximaStandard' or PlanType='FedMaximaPlus' or PlanType='FedMaximaCore' or PlanType='FedMaximaExec' or PlanType='FedMaximaStandardNet' or PlanType='BonSave' or PlanType='BonClassic' or PlanType='BonComprehensive' or PlanType='FedMaximaSaver' or PlanType='FedMaximaEntrySaver']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> WithoutSavings(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// A Member with no PlanType element matches neither this query nor the one in
			// WithSavings, because != against an empty node-set is false in XPath.
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member[PlanType!='Standard' and PlanType!='StandardPlus' and PlanType!='ElitePlus' and PlanType!='PremiumPlus' and PlanType!='FedMaximaStandard' and PlanType!='FedMaximaPlus' and PlanType!='FedMaximaCore' and PlanType!='FedMaximaExec' and PlanType!='FedMaximaStandardNet' and PlanType!='BonSave' and PlanType!='BonClassic' and PlanType!='BonComprehensive' and PlanType!='FedMaximaSaver' and PlanType!='FedMaximaEntrySaver']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Sums the savings amounts of the member's included child dependants and shows the total
		/// when it is positive. If the total is zero but at least one included child exists, it
		/// shows the NA resource. With no children it shows blank.
		/// </summary>
		public string ChildDepSavings(XmlReportingContext context, string fmt)
		{
			double? sav = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']/Savings/Amount)");

			int? childDep = ReportUtils.GetXMLIntValue(context.XPath, "count(Dependants/Dependant[IncludeInQuote='True' and DependantType='Child'])");
			if ((sav ?? 0.0) > 0.0)
			{
				return sav.Value.ToString(fmt);
			}
			else if (childDep > 0)
			{
				return ReportResources.NA;
			}
			return "";
		}

		/// <summary>
		/// Adult counterpart of ChildDepSavings. For example, two included adults whose savings are
		/// 0 give the NA resource, and no included adults give an empty string.
		/// </summary>
		public string AdultDepSavings(XmlReportingContext context, string fmt)
		{
			double? sav = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']/Savings/Amount)");
			int? adultDep = ReportUtils.GetXMLIntValue(context.XPath, "count(Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult'])");

			if ((sav ?? 0.0) > 0.0)
			{
				return sav.Value.ToString(fmt);
			}
			else if (adultDep > 0)
			{
				return ReportResources.NA;
			}
			return "";
		}

		/// <summary>
		/// Adds the member's own savings amount and premium, for example 150 + 1200 = 1350. An
		/// unreadable result is shown as 0.
		/// </summary>
		public string MemberGT(XmlReportingContext context, string formatStr)
		{
			double gt;
			double? prem = ReportUtils.GetXMLDoubleValue(context.XPath, "Savings/Amount + Premium");
			gt = prem ?? 0.0;
			return gt.ToString(formatStr);
		}

		/// <summary>
		/// Sums premiums and savings of the member's included adult dependants. For example,
		/// premiums 800 and savings 100 give 900.
		/// </summary>
		public string AdultGT(XmlReportingContext context, string formatStr)
		{
			double gt;
			double? prem = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']/Premium)+sum(Dependants/Dependant[IncludeInQuote='True' and DependantType='Adult']/Savings/Amount)");
			gt = prem ?? 0.0;
			return gt.ToString(formatStr);
		}

		/// <summary>
		/// Same total as AdultGT, for included child dependants.
		/// </summary>
		public string ChildGT(XmlReportingContext context, string formatStr)
		{
			double gt;
			double? prem = ReportUtils.GetXMLDoubleValue(context.XPath, "sum(Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']/Premium)+sum(Dependants/Dependant[IncludeInQuote='True' and DependantType='Child']/Savings/Amount)");
			gt = prem ?? 0.0;
			return gt.ToString(formatStr);
		}

		/// <summary>
		/// Same expression as Penalty, but an unreadable result is formatted as 0 here too.
		/// </summary>
		public string LJPGT(XmlReportingContext context, string formatStr)
		{
			double gt;
			double? prem = ReportUtils.GetXMLDoubleValue(context.XPath, "LJP/Premium + sum(Dependants/Dependant[IncludeInQuote='True']/LJP/Premium)");
			gt = prem ?? 0.0;
			return gt.ToString(formatStr);
		}

		/// <summary>
		/// Grand total for the member: premiums, then savings, then LJP premiums, each for the
		/// member plus its included dependants. For example (1000 + 800) + (100 + 50) + (0 + 0) =
		/// 1950. A missing member-level Savings/Amount or LJP/Premium turns the XPath result into
		/// NaN.
		/// </summary>
		public string GT(XmlReportingContext context, string formatStr)
		{
			double gt;
			double? prem = ReportUtils.GetXMLDoubleValue(context.XPath, " (Premium + sum(Dependants/Dependant[IncludeInQuote='True']/Premium))+(Savings/Amount + sum(Dependants/Dependant[IncludeInQuote='True']/Savings/Amount))+(LJP/Premium + sum(Dependants/Dependant[IncludeInQuote='True']/LJP/Premium)) ");
			gt = prem ?? 0.0;
			return gt.ToString(formatStr);
		}

		public IList<XmlReportingContext> WithSpouse(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Gate that is non-empty when any included dependant in any product is flagged as a
			// spouse.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and IsSpouse='True']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> WithOutSpouse(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Uses the same spouse query as WithSpouse, with the outcome reversed.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member/Dependants/Dependant[IncludeInQuote='True' and IsSpouse='True']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				return retVal;
			}

			retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));

			return retVal;
		}

		public IList<XmlReportingContext> HigherIncomeNotes(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Gate for members on the 80PercentPlan, Essential or EssentialNetwork plan types in
			// any product.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member[PlanType='80PercentPlan' or PlanType='Essential' or PlanType='EssentialNetwork']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Builds a membership category code starting with "M". Included dependants are counted
		/// under the first Product and capped at 2. Oxygen appends "+" and that count, while
		/// Fedhealth or Bonitas append just "+". For example, three dependants on Oxygen give
		/// "M+2", and no dependants always give "M".
		/// </summary>
		public string MembershipCategory(XmlReportingContext context, string fmt)
		{
			StringBuilder retVal = new StringBuilder();
			retVal.Append("M");
			string query = "count(/Quote/Contracts/Contract/Products/Product[1]/Members/Member/Dependants/Dependant[IncludeInQuote='True'])";
			// A null count is treated as 0, and Math.Min caps the count so larger families still
			// show at most "+2".
			int Dependants = System.Math.Min(ReportUtils.GetXMLIntValue(XMLRootContext.XPath, query) ?? 0, 2);
			if (Dependants > 0)
			{
				query = "/Quote/Contracts/Contract/Products/Product[@ProductCode='OXYIND']";
				bool bOxy = false;
				System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
				System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
				if (iterator.MoveNext())
				{
					bOxy = true;
				}
				query = "/Quote/Contracts/Contract/Products/Product[@ProductCode='BONIND']";
				bool bBon = false;
				expr = context.XPath.Compile(query);
				iterator = context.XPath.Select(expr);
				if (iterator.MoveNext())
				{
					bBon = true;
				}
				query = "/Quote/Contracts/Contract/Products/Product[@ProductCode='FEDIND']";
				bool bFed = false;
				expr = context.XPath.Compile(query);
				iterator = context.XPath.Select(expr);
				if (iterator.MoveNext())
				{
					bFed = true;
				}

				// Oxygen takes priority over the other schemes, so a quote containing both Oxygen
				// and Fedhealth products shows the numeric form.
				if (bOxy)
				{
					retVal.AppendFormat("+{0}", Dependants);
				}
				else if (bFed)
				{
					retVal.AppendFormat("+");
				}
				else if (bBon)
				{
					retVal.AppendFormat("+");
				}

			}
			return retVal.ToString();
		}

		public IList<XmlReportingContext> WithUnlimitedCoverBenefits(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// The asterisk is part of the compared text, not a wildcard: XPath = needs an exact
			// string match with "Unlimited*" or its Afrikaans form.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member/PrimaryCareBenefits/PrimaryCareBenefit[Text='Unlimited*' or Text='Onbeperk*']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> AddExclusionsEssential(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Gate for members on the Essential or EssentialNetwork plan types in any product.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member[PlanType='Essential' or PlanType='EssentialNetwork']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> EightyPercSpecific(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Gate for members on the 80PercentPlan plan type in any product.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member[PlanType='80PercentPlan']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> CorePlusSpecific(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Gate for members on the CorePlus plan type in any product.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member[PlanType='CorePlus']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> PrimaryCareBenefit(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Matches members on the 80PercentPlan or CorePlus plan types in any product.
			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member[PlanType='80PercentPlan' or PlanType='CorePlus']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				return retVal;
			}

			retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));

			return retVal;
		}

		/// <summary>
		/// Returns one context per primary care benefit of the inactive products, numbering them in
		/// document order in the "Seq" parameter.
		/// </summary>
		public IList<XmlReportingContext> AnnCoverTableBody(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string query = "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/PrimaryCareBenefits/PrimaryCareBenefit";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			int incr = 0;
			while (iterator.MoveNext())
			{
				// The copy constructor keeps the parent's other settings; the navigator is then
				// replaced with a clone at the benefit node.
				XmlReportingContext newCon = new XmlReportingContext(context);
				newCon.XPath = iterator.Current.Clone();
				// Pre-increment makes numbering start at 1, so three benefits get Seq 1, 2 and 3,
				// which BenefitInc shows as "1.", "2." and "3.".
				newCon.Parameters["Seq"] = ++incr;
				retVal.Add(newCon);
			}
			return retVal;
		}

		public string BenefitInc(XmlReportingContext context, string fmt)
		{
			// Depends on the "Seq" parameter set by AnnCoverTableBody and appends a full stop to
			// it.
			return string.Format("{0}.", context.Parameters["Seq"]);
		}

		public string BenefitCategories(XmlReportingContext context, string fmt)
		{
			// IsAfrikaans comes from the base report and selects the _AFR variant of the benefit
			// category field.
			if (IsAfrikaans)
			{
				return ReportUtils.GetXMLStringValue(context.XPath, "PrimaryCareType_AFR", "");
			}
			else
			{
				return ReportUtils.GetXMLStringValue(context.XPath, "PrimaryCareType", "");
			}
		}

		/// <summary>
		/// Reads the benefit text in the report's language, from Text_AFR or Text depending on
		/// IsAfrikaans.
		/// </summary>
		public string AnnualBenefitAmount(XmlReportingContext context, string fmt)
		{
			if (IsAfrikaans)
			{
				return ReportUtils.GetXMLStringValue(context.XPath, "Text_AFR", "");
			}
			else
			{
				return ReportUtils.GetXMLStringValue(context.XPath, "Text", "");
			}
		}

		/// <summary>
		/// Reads the in-network benefit of the first inactive product's member as an integer. A
		/// null, zero or negative value fails fee &gt; 0 and shows the NA resource.
		/// </summary>
		public string AnnualisedINNetworkBenefit(XmlReportingContext context, string fmtString)
		{
			int? fee = ReportUtils.GetXMLIntValue(context.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/NetworkGPBens/NetworkGPBen/INNetworkBenefit");
			if (fee > 0)
			{
				return fee.Value.ToString(fmtString);
			}
			else
			{
				return ReportResources.NA;
			}
		}

		/// <summary>
		/// Out-of-network counterpart of AnnualisedINNetworkBenefit, with the same rule that only
		/// positive values are formatted.
		/// </summary>
		public string AnnualisedOUTNetworkBenefit(XmlReportingContext context, string fmtString)
		{
			int? fee = ReportUtils.GetXMLIntValue(context.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/NetworkGPBens/NetworkGPBen/OUTNetworkBenefit");
			if (fee > 0)
			{
				return fee.Value.ToString(fmtString);
			}
			else
			{
				return ReportResources.NA;
			}
		}

		/// <summary>
		/// Formats the out-of-hospital extended benefit when positive, otherwise the NA resource.
		/// </summary>
		public string AnnualisedInsuredCover(XmlReportingContext context, string fmtString)
		{
			int? fee = ReportUtils.GetXMLIntValue(context.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/OutOfHospitalExtBenefit");
			if (fee > 0)
			{
				return fee.Value.ToString(fmtString);
			}
			else
			{
				return ReportResources.NA;
			}
		}

		/// <summary>
		/// Formats the member threshold when positive; a zero threshold shows the NA resource just
		/// like a missing one.
		/// </summary>
		public string ThresholdLevel(XmlReportingContext context, string fmtString)
		{
			int? fee = ReportUtils.GetXMLIntValue(context.XPath, "/Quote/Contracts/Contract/Products/Product[not(Active)]/Members/Member/Threshold");
			if (fee > 0)
			{
				return fee.Value.ToString(fmtString);
			}
			else
			{
				return ReportResources.NA;
			}
		}

		/// <summary>
		/// Gate for members on the BonComprehensive plan type in any product.
		/// </summary>
		public IList<XmlReportingContext> BonitasComprehensive(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Contracts/Contract/Products/Product/Members/Member[PlanType='BonComprehensive']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(new XmlReportingContext(iterator.Current.Clone(), context));
			}

			return retVal;
		}

		/// <summary>
		/// Gate that returns the caller's context, not a node, when the preparer is on a GDS
		/// channel or is flagged Emerald.
		/// </summary>
		public IList<XmlReportingContext> ComplianceNote(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Preparer[Channel='GDS' or Channel='GDSBroker' or IsEmerald='True']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(context);
			}

			return retVal;
		}

		/// <summary>
		/// Applies the same preparer condition as ComplianceNote, for a different section.
		/// </summary>
		public IList<XmlReportingContext> ContactingOM(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Preparer[Channel='GDS' or Channel='GDSBroker' or IsEmerald='True']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(context);
			}

			return retVal;
		}

		/// <summary>
		/// Gate on the GDS and GDSBroker channels only; the Emerald flag plays no part here.
		/// </summary>
		public IList<XmlReportingContext> GDSOnly(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Preparer[Channel='GDS' or Channel='GDSBroker']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(context);
			}

			return retVal;
		}

		/// <summary>
		/// Gate on the Emerald flag only, whatever the channel.
		/// </summary>
		public IList<XmlReportingContext> EmeraldOnly(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Preparer[IsEmerald='True']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(context);
			}

			return retVal;
		}

		/// <summary>
		/// Gate for non-GDS channels. A Preparer with no Channel element does not match, because !=
		/// against an empty node-set is false in XPath.
		/// </summary>
		public IList<XmlReportingContext> NonGDSNotes(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Preparer[Channel!='GDS' and Channel!='GDSBroker']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(context);
			}

			return retVal;
		}

		/// <summary>
		/// Uses the same GDS-only condition as GDSOnly and returns the caller's context when it
		/// holds.
		/// </summary>
		public IList<XmlReportingContext> GDSPhone(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string query = "/Quote/Preparer[Channel='GDS' or Channel='GDSBroker']";
			System.Xml.XPath.XPathExpression expr = context.XPath.Compile(query);
			System.Xml.XPath.XPathNodeIterator iterator = context.XPath.Select(expr);
			if (iterator.MoveNext())
			{
				retVal.Add(context);
			}
			return retVal;
		}
	}
}
