/*
 * Supplies the data callbacks for the income-illustration parts of the income analysis report,
 * reading the quote XML through XPath. Methods returning a list of contexts act as section
 * selectors: they return nothing, the caller's own context, or one new child context per matching
 * node, so a condition is expressed as a zero- or one-entry list. String methods format a single
 * value for the current context. Some queries run against the passed context and others against
 * the whole document via XMLRootContext. MarginalTaxRate and Proposed_Investment_Structure store
 * parameters on the contexts they return, and AverageTaxRateEntered, MarginalTaxRateEntered and
 * ProposedSource read those parameters back, so they only work on contexts that came from those
 * selectors.
 */
namespace EvvaRex.SalesGear.Reporting.IAT
{
	using System.Collections.Generic;
	using System.Xml.XPath;

	using EvvaRex.SalesGear.Reporting.Core;
	using System.Data;

	public partial class IncomeAnalysisReport : IATBase
	{
		/// <summary>
		/// Returns a context for each selected voluntary investment product option.
		/// </summary>
		public IList<XmlReportingContext> VoluntaryInvestmentProducts_Selected(XmlReportingContext context)
		{
			// The query is absolute, so every voluntary product option in the quote is returned
			// wherever the passed context points. Each match gets its own child context, in
			// document order.
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string xpathExpr =
				@"/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[ProductSelectionType='VoluntaryProductSelection']/ProductOptions/ProductOption";
			XPathExpression xpath = context.XPath.Compile(xpathExpr);
			XPathNodeIterator nodes = context.XPath.Select(xpath);
			while (nodes.MoveNext())
			{
				// Clone is needed because the iterator's Current navigator is moved by the next
				// MoveNext; without it every child context would follow the iterator instead of
				// keeping its own node.
				XmlReportingContext newContext = new XmlReportingContext(nodes.Current.Clone(), context);
				retVal.Add(newContext);
			}
			return retVal;
		}

		/// <summary>
		/// Returns the product description including sell type - used in the header
		/// of rows inthe product income totals table
		/// </summary>
		public string VoluntaryInvestmentProducts_ProductFullName(XmlReportingContext context,
			string formatStr)
		{
			// Both lookups are relative to the product option node and fall back to an empty
			// string. For example, product code "P1" with sell type "S" gives the resource key
			// "P1_S". formatStr is not used.
			string productCode = ReportUtils.GetXMLStringValue(context.XPath, @"ProductCode", "");
			string sellType = ReportUtils.GetXMLStringValue(context.XPath, @"SellType", "");

			string resValue = resMgr.GetString(string.Format("{0}_{1}", productCode, sellType));
			return resValue;
		}

		/// <summary>
		/// Returns 'graph' if all three are graph, 'tables' if all three are tables; otherwise blank
		/// </summary>
		public string VoluntaryInvestmentProducts_IncomeIllustrations_DisplayOption(
			XmlReportingContext context, string formatStr)
		{
			// Each expression is a boolean XPath test, and the code below counts a result of the
			// string "True" as a match. Because of the // paths, the three options are found
			// anywhere in the document, not only under the context node.
			string graph = ReportUtils.GetXMLStringValue(context.XPath,
				@"//ProductSelector/InflationReportOption = 'Graph' and //ProductSelector/MarketReturnReportOption = 'Graph' and //ProductSelector/LongevityReportOption = 'Graph'", "");

			string tables = ReportUtils.GetXMLStringValue(context.XPath,
				@"//ProductSelector/InflationReportOption = 'Tables' and //ProductSelector/MarketReturnReportOption = 'Tables' and //ProductSelector/LongevityReportOption = 'Tables'", "");

			//IF at least on setting is a graph or a table the graph and table section should be displayed
			string option = ReportUtils.GetXMLStringValue(context.XPath,
				@"(//ProductSelector/InflationReportOption = 'Graph' and //ProductSelector/MarketReturnReportOption = 'Tables' and //ProductSelector/LongevityReportOption = 'Graph') or (//ProductSelector/InflationReportOption = 'Graph' and //ProductSelector/MarketReturnReportOption = 'Tables' and //ProductSelector/LongevityReportOption = 'Tables') or (//ProductSelector/InflationReportOption = 'Tables' and //ProductSelector/MarketReturnReportOption = 'Tables' and //ProductSelector/LongevityReportOption = 'Graph') or (//ProductSelector/InflationReportOption = 'Tables' and //ProductSelector/MarketReturnReportOption = 'Graph' and //ProductSelector/LongevityReportOption = 'Tables') or (//ProductSelector/InflationReportOption = 'Tables' and //ProductSelector/MarketReturnReportOption = 'Graph' and //ProductSelector/LongevityReportOption = 'Graph') or (//ProductSelector/InflationReportOption = 'Graph' and //ProductSelector/MarketReturnReportOption = 'Graph' and //ProductSelector/LongevityReportOption = 'Tables')", "");

			// The order of the checks matters. All-Graph and all-Tables are tested first. The six
			// combinations in option are exactly the remaining Graph/Tables mixes, so Inflation
			// Graph, MarketReturn Tables and Longevity Graph yields GraphsAndTables. If any of the
			// three settings is neither Graph nor Tables, nothing matches and the result is empty.
			string retVal = string.Empty;
			if (graph == "True")
			{
				retVal = ReportResources.Graph;
			}
			else if (tables == "True")
			{
				retVal = ReportResources.Tables;
			}
			else if (option == "True")
			{
				retVal = ReportResources.GraphsAndTables;
			}
			return retVal;
		}

		//Source of Money
		public IList<XmlReportingContext> VoluntaryInvestmentProducts_SourceOfMoney_Row(
			XmlReportingContext context)
		{
			// The // search runs from the document root, so one child context is returned for
			// every TypeAllocation under any VoluntaryRequirement in the quote, whatever node the
			// passed context is on.
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
			string xpathExpr =
				@"//VoluntaryRequirement/TypeAllocations/TypeAllocation";
			XPathExpression xpath = context.XPath.Compile(xpathExpr);
			XPathNodeIterator nodes = context.XPath.Select(xpath);
			while (nodes.MoveNext())
			{
				XmlReportingContext newContext = new XmlReportingContext(nodes.Current.Clone(), context);
				retVal.Add(newContext);
			}
			return retVal;
		}

		//Contract ID section
		public IList<XmlReportingContext> Annuity_Codes(
XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            // contractID is searched from the passed context, while prodID is always read from the
            // root context, looking at the selection whose UniqueID is 2.
            string contractID = ReportUtils.GetXMLStringValue(context.XPath, @"//ProductOptions/ProductOption/ContractID", "");
            string prodID = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, @"//ProductSelector/ProductSelections/ProductSelection[UniqueID = 2]/ProductOptions/ProductOption/ProductCode", "");
			// The context is returned when either branch holds. The first is a PostRetirement
			// quote that is neither Galaxy nor IF and whose selection with UniqueID 2 does not
			// carry product code "ISP01". The second is a VoluntaryIncome quote whose contract ID
			// is not "20002". Otherwise the list is empty.
			if (
                ((productType == ProductType.PostRetirement) && ((!IsGalaxy) && (!IsIF)) && (prodID != "ISP01"))
				||
                ((productType == ProductType.VoluntaryIncome) && (contractID != "20002"))
				)
			{
				retVal.Add(context);
			}
			return retVal;
		}

		//Active product section
		public IList<XmlReportingContext> Annuity_Codes_Max(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            // A single matching display text on any compulsory or voluntary selection is enough to
            // return the context.
            string maxBenefits = ReportUtils.GetXMLStringValue(context.XPath, @"//CompulsorySelection/DisplayText = 'Income for Life' or //CompulsorySelection/DisplayText = 'Income for Life with Capital Preservation' or //CompulsorySelection/DisplayText = 'Investment Funded Income' or //CompulsorySelection/DisplayText = 'Combination of Income for Life and Investment Funded Income' or //CompulsorySelection/DisplayText = 'Living Annuity' or //VoluntarySelection/DisplayText = 'Income for Life' or //VoluntarySelection/DisplayText = 'Income for Term'", "");
			if (maxBenefits == "True")
			{
				retVal.Add(context);
			}
			return retVal;
		}

		//Active Fairbairn
		public IList<XmlReportingContext> Annuity_Codes_Fairbairn(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            // Both parts must hold: a voluntary selection showing 'Income Plan' and a product
            // option with the 'Income Specified' description.
            string fairbairn = ReportUtils.GetXMLStringValue(context.XPath, @"//VoluntarySelection/DisplayText = 'Income Plan' and //ProductOptions/ProductOption/Description = 'Investment Frontiers Income Portfolio - Income Specified'", "");
			if (fairbairn == "True")
			{
				retVal.Add(context);
			}
			return retVal;
		}


		//Active IF
		public IList<XmlReportingContext> Annuity_Codes_IF(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            // Same test as Annuity_Codes_Fairbairn, keyed on the 'Capital Guaranteed' description
            // instead.
            string fairbairn = ReportUtils.GetXMLStringValue(context.XPath, @"//VoluntarySelection/DisplayText = 'Income Plan' and //ProductOptions/ProductOption/Description = 'Investment Frontiers Income Portfolio - Capital Guaranteed'", "");
			if (fairbairn == "True")
			{
				retVal.Add(context);
			}
			return retVal;
		}

		public IList<XmlReportingContext> MarginalTaxRate(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

        	// A missing average tax rate is treated as 0.
        	double average = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, @"/Quote/Advice/AdviceRecord/ProductSelector/Budget/AverageTaxRate") ?? 0;
        	double marginal = 0;

        	// Only the first active requirement, checked in the order pension, RA, voluntary,
        	// supplies the marginal rate. If none is active, marginal stays 0.
        	if (PensionRequirementActive)
        	{
        		marginal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, @"/Quote/Advice/AdviceRecord/ProductSelector/PensionRequirement/MarginalTaxRate") ?? 0;
        	}
			else if (RARequirementActive)
			{
				marginal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, @"/Quote/Advice/AdviceRecord/ProductSelector/RARequirement/MarginalTaxRate") ?? 0;
				}
			else if (VolIncRequirementActive)
        	{
        		marginal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, @"/Quote/Advice/AdviceRecord/ProductSelector/VoluntaryRequirement/MarginalTaxRate") ?? 0;
        	}

			// The context is returned only when the rates differ. For example, average 18 and
			// marginal 26 stores both values and returns the context, while equal rates, or both
			// missing (0 and 0), give an empty list. The parameters are added to the passed
			// context object itself.
			if (marginal != average)
			{
                new XmlReportingContext(context);
                context.Parameters.Add("AverageRate", average);
				context.Parameters.Add("MarginalRate", marginal);

				retVal.Add(context);
			}
			return retVal;
		}

		public string AverageTaxRateEntered(XmlReportingContext context, string formatStr)
		{
			// The AverageRate value is only there on a context returned by MarginalTaxRate. The
			// stored number is divided by 100, so 18 becomes 0.18 before formatStr is applied.
			return ((double)context.Parameters["AverageRate"] / 100).ToString(formatStr);
			}

		public string MarginalTaxRateEntered(XmlReportingContext context, string formatStr)
		{
			// Reads the MarginalRate value that MarginalTaxRate stored. For example, 26 becomes
			// 0.26 before formatting.
			return ((double)context.Parameters["MarginalRate"] / 100).ToString(formatStr);
		}

		public IList<XmlReportingContext> PrintGraph(XmlReportingContext context)
		{
			List<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// This is an exact string comparison, so any other value, including a missing option,
			// gives an empty list. NotPrintGraph mirrors this with "Tables", so for any other
			// value both return empty.
			string result = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, @"/Quote/Advice/AdviceRecord/ProductSelector/ProjectionReportOption", "");
			if (result == "Graph")
			{
				retVal.Add(context);
	}
			return retVal;
		}

		public IList<XmlReportingContext> NotPrintGraph(XmlReportingContext context)
		{
			List<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string result = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, @"/Quote/Advice/AdviceRecord/ProductSelector/ProjectionReportOption", "");
			if (result == "Tables")
			{
				retVal.Add(context);
	}
			return retVal;
		}

		// "/Quote/Advice/AdviceRecord/ProductSelector[InflationReportOption='Graph']"
		public IList<XmlReportingContext> Inc_and_Cap_Chart(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Unlike PrintGraph, this returns a new context on the ProductSelector node, so fields
			// inside the section are read relative to ProductSelector. Only the first match is
			// used, which yields at most one entry.
			string xpath = @"/Quote/Advice/AdviceRecord/ProductSelector[InflationReportOption='Graph']";
			XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
			}
			return retVal;
		}

		// "/Quote/Advice/AdviceRecord/ProductSelector[InflationReportOption='Tables']"
		public IList<XmlReportingContext> Inc_and_Cap_Table(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// Counterpart of Inc_and_Cap_Chart that matches the 'Tables' inflation option instead.
			string xpath = @"/Quote/Advice/AdviceRecord/ProductSelector[InflationReportOption='Tables']";
			XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
			}
			return retVal;
		}

		//Graph legend methods

		public IList<XmlReportingContext> InflationLegend(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// What matters is whether at least one listed product exists in any contract. The
			// first match becomes the legend's context.
			string xpath = @"/Quote/Contracts/Contract/Products/Product[@ProductCode='IFINCPORTSPEC' or @ProductCode='IFINCPORTGUAR' or @ProductCode='ANNUITY'  or @ProductCode='CPO_ANN' or @ProductCode='INV02_' or @ProductCode = 'GALULAN' or @ProductCode = 'IFRETINCPORT']";
			XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> MarketReturnLegend(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// The same product list is used by LifeSpanLegend, so the two legends appear together
			// or not at all.
			string xpath = @"/Quote/Contracts/Contract/Products/Product[@ProductCode='ANNUITY' or @ProductCode='CPO_ANN' or @ProductCode = 'GALULAN' or @ProductCode = 'IFRETINCPORT']";
			XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> LifeSpanLegend(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			string xpath = @"/Quote/Contracts/Contract/Products/Product[@ProductCode='ANNUITY' or @ProductCode='CPO_ANN' or @ProductCode = 'GALULAN' or @ProductCode = 'IFRETINCPORT']";
			XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
			}

			return retVal;
		}

		public IList<XmlReportingContext> DrawdownLegend(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();

			// The first step wins and returns early: an ANNUITY product with any base annuity not
			// of type IncomeForLife. A BaseAnnuity without an AnnuityType attribute does not
			// satisfy the != test. At most one context is returned.
			string xpath = @"/Quote/Contracts/Contract/Products/Product[@ProductCode='ANNUITY']/Annuities/BaseAnnuity[@AnnuityType != 'IncomeForLife']";
			XPathNodeIterator nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
				return retVal;
			}

			// Fallback, tried only when no qualifying annuity was found.
			xpath = @"/Quote/Contracts/Contract/Products/Product[@ProductCode='INV02_' or @ProductCode = 'GALULAN' or @ProductCode = 'IFRETINCPORT']";
			nodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, xpath);
			if (nodes.MoveNext())
			{
				retVal.Add(new XmlReportingContext(nodes.Current.Clone(), context));
			}

			return retVal;
		}

		//Method for retrieving Graph Values
		public string ProjectionInflation(XmlReportingContext context, string formatStr)
		{
			// All four projection values are read from the HighInflation scenario. When
			// GetXMLDoubleValue returns no value, an empty string is returned instead of a
			// formatted number. context is not used.
			string xpath = @"/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation/WhatIfInflation";
			double? retVal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, xpath);
			if (retVal.HasValue)
			{
				return retVal.Value.ToString(formatStr);
			}
			return string.Empty;
		}

		public string ProjectionMarketReturn(XmlReportingContext context, string formatStr)
		{
			string xpath = @"/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation/WhatIfMarketReturn";
			double? retVal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, xpath);
			if (retVal.HasValue)
			{
				return retVal.Value.ToString(formatStr);
			}
			return string.Empty;
		}

		public string ProjectionLifeSpan(XmlReportingContext context, string formatStr)
		{
			string xpath = @"/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation/WhatIfLifeSpan";
			double? retVal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, xpath);
			if (retVal.HasValue)
			{
				return retVal.Value.ToString(formatStr);
			}
			return string.Empty;
		}

		public string ProjectionDrawdown(XmlReportingContext context, string formatStr)
		{
			// InitialIncome supplies the drawdown figure, with the same empty-string fallback.
			string xpath = @"/Quote/Advice/AdviceRecord/ProductSelector/ProjectionScenarios/HighInflation/InitialIncome";
			double? retVal = ReportUtils.GetXMLDoubleValue(XMLRootContext.XPath, xpath);
			if (retVal.HasValue)
			{
				return retVal.Value.ToString(formatStr);
			}
			return string.Empty;
		}

		//MS-51: Income Illust Bonus
		public IList<XmlReportingContext> Income_Illust_Bonus(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            // Either the pension or the RA escalation rate set to 'Bonus' returns the context.
            string bonus = ReportUtils.GetXMLStringValue(context.XPath, @"//PensionRequirement/EscRate = 'Bonus' or //RARequirement/EscRate ='Bonus'", "");
            if (bonus == "True")
			{
				retVal.Add(context);
			}
			return retVal;
		}

		//MS-67: Income Illust IFI
		public IList<XmlReportingContext> Income_Illust_IFI(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            // A compulsory selection with annuity type 'Combined' or 'Investment Funded Income'
            // returns the context.
            string ifi = ReportUtils.GetXMLStringValue(context.XPath, @"//CompulsorySelection/AnnuityType= 'Combined' or //CompulsorySelection/AnnuityType = 'Investment Funded Income'", "");
            if (ifi == "True")
			{
				retVal.Add(context);
			}
			return retVal;
		}


        private XmlReportingContext GetProductContextFromSelection(XmlReportingContext parentContext)
		{
			//Get the contract id, sell type and product code
			string contractId = ReportUtils.GetXMLStringValue(parentContext.XPath, @"ProductOptions/ProductOption/ContractID", "");
			string productCode = ReportUtils.GetXMLStringValue(parentContext.XPath, @"ProductOptions/ProductOption/ProductCode", "");
			string sellType = ReportUtils.GetXMLStringValue(parentContext.XPath, @"ProductOptions/ProductOption/SellType", "");

			//Compile and execute the product finding xpath
			string xpathesp = string.Format(@"/Quote/Contracts/Contract[@ContractID='{0}']/Products/Product[(@ProductCode='{1}') and (@SellType='{2}')]", contractId, productCode, sellType);

			XPathExpression xpath = XMLRootContext.XPath.Compile(xpathesp);
			XPathNodeIterator nodes = XMLRootContext.XPath.Select(xpath);
			if (nodes.MoveNext())
			{
                // Only the first matching product is used, and its context is parented to the
                // selection context rather than the root.
                XmlReportingContext retVal = new XmlReportingContext(nodes.Current.Clone(), parentContext);
				return retVal;
			}
			return null;
		}

		public IList<XmlReportingContext> UseAssetAllocationsText(XmlReportingContext context)
		{
			List<XmlReportingContext> retVal = new List<XmlReportingContext>();
			// The path is relative, so the context must sit on a node with a RiskProfiler child,
			// as the product contexts returned by Proposed_Investment_Structure do.
			string showAssetAllocations = ReportUtils.GetXMLStringValue(context.XPath, @"RiskProfiler/ShowAssetAllocations = 'True'", "");
			if (showAssetAllocations == "True")
				retVal.Add(context);
			return retVal;
		}

		public IList<XmlReportingContext> DontUseAssetAllocationsText(XmlReportingContext context)
		{
			List<XmlReportingContext> retVal = new List<XmlReportingContext>();
			// The expression tests for 'False', so the context comes back only when the flag is
			// explicitly False. A missing flag makes both this method and UseAssetAllocationsText
			// return empty.
			string showAssetAllocations = ReportUtils.GetXMLStringValue(context.XPath, @"RiskProfiler/ShowAssetAllocations = 'False'", "");
			if (showAssetAllocations == "True")
				retVal.Add(context);
			return retVal;
		}

		public IList<XmlReportingContext> UseAssetAllocationsTable(XmlReportingContext context)
		{
			List<XmlReportingContext> retVal = new List<XmlReportingContext>();
			// Same test as UseAssetAllocationsText.
			string showAssetAllocations = ReportUtils.GetXMLStringValue(context.XPath, @"RiskProfiler/ShowAssetAllocations = 'True'", "");
			if (showAssetAllocations == "True")
				retVal.Add(context);
			return retVal;
		}

		public IList<XmlReportingContext> Proposed_Investment_Structure(XmlReportingContext context)
		{
			IList<XmlReportingContext> retVal = new List<XmlReportingContext>();
            //the parent items
			string selectionXPathExpr =
				   @"/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[not(ProductSelectionType)]";
			XPathExpression xpath = this.XMLRootContext.XPath.Compile(selectionXPathExpr);
			XPathNodeIterator nodes = this.XMLRootContext.XPath.Select(xpath);
            while (nodes.MoveNext())
            {
                XmlReportingContext selectedProductContext = new XmlReportingContext(nodes.Current.Clone(), context);
                XmlReportingContext productContext = GetProductContextFromSelection(selectedProductContext);

                if (productContext != null)
                {
                    string sellType = ReportUtils.GetXMLStringValue(productContext.XPath, "@SellType", "");

					// Only the three listed sell types get a SourceDescription. Any other sell
					// type gets none, which ProposedSource reports as empty.
					switch (sellType)
					{
						case "GN18PENSION":
							productContext.Parameters.Add("SourceDescription", ReportResources.PensionSrc);
							break;
						case "GN18PROVIDENT":
							productContext.Parameters.Add("SourceDescription", ReportResources.ProvidentSrc);
							break;
						case "GN18RA":
							productContext.Parameters.Add("SourceDescription", ReportResources.RASrc);
							break;
						default:
							break;
					}

					XPathNodeIterator assetAllocationCtx = ReportUtils.GetNodes(productContext.XPath, "RiskProfiler");
					if (assetAllocationCtx.MoveNext())
					{
						// IsVoluntary records which pass added the product, so later readers can
						// tell the two groups apart.
						productContext.Parameters.Add("IsVoluntary", false);
						retVal.Add(productContext);
					}
                }

            }

            //Voluntary Products
            selectionXPathExpr =
                   @"/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[ProductSelectionType='VoluntaryProductSelection']";
            // Selections whose ProductSelectionType has any other value are picked up by neither
            // pass.
            xpath = this.XMLRootContext.XPath.Compile(selectionXPathExpr);
            nodes = this.XMLRootContext.XPath.Select(xpath);
            while (nodes.MoveNext())
            {
                XmlReportingContext selectedProductContext = new XmlReportingContext(nodes.Current.Clone(), context);
                XmlReportingContext productContext = GetProductContextFromSelection(selectedProductContext);

                if (productContext != null)
                {
					XPathNodeIterator assetAllocationCtx = ReportUtils.GetNodes(productContext.XPath, "RiskProfiler");
					if (assetAllocationCtx.MoveNext())
					{
						// Voluntary products never get a SourceDescription.
						productContext.Parameters.Add("IsVoluntary", true);
						retVal.Add(productContext);
					}
				}
            }

			return retVal;
		}

		public string ProposedSource(XmlReportingContext context, string formatStr)
		{
			// Returns empty when no SourceDescription was stored, as for voluntary products. The
			// as cast yields null if the stored value is not a string.
			if (context.Parameters.ContainsKey("SourceDescription"))
				return context.Parameters["SourceDescription"] as string;
			else
				return string.Empty;
		}
	}
}
