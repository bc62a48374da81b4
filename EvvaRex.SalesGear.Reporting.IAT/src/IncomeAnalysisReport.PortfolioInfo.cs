/*
 * Builds one typed reporting context per product selection in a quote document. Each context wraps
 * a funds utility loaded with that product's funds, plus a parameter dictionary for the portfolio
 * report. Selections come from the caller's context, while product settings, fund lists and
 * message texts are looked up in the root XML context by the selection's UniqueID and SellType.
 * Only when ShowInReport is True is a funds utility built, filled from the fund repository and
 * summarised into parameters. A selection whose utility has no investment objective profile adds
 * nothing, so the list can be shorter than the selections, or empty.
 */
#region Using Directives

using System.Collections.Generic;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Reporting.Core;

#endregion


namespace EvvaRex.SalesGear.Reporting.IAT
{
	public partial class IncomeAnalysisReport: IATBase
	{
		/// <summary>
		/// Returns the contexts in document order of the ProductSelection nodes that pass both the
		/// ShowInReport check and the investment objective profile check.
		/// </summary>
		public IList<TypedReportingContext<FundsUtilityCore>>
			ShowPortfolioInfo(BaseReportingContext context)
		{
			var items = new List<TypedReportingContext<FundsUtilityCore>>();

			// The selection nodes are read from the passed context, but every later lookup by
			// UniqueID and SellType goes through XMLRootContext instead.
			var xmlContext = context as XmlReportingContext;

			var productNodes = ReportUtils.GetNodes(xmlContext.XPath, "/Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection");

			while (productNodes.MoveNext())
			{
				var xPath = productNodes.Current;

				// These paths are relative to the current ProductSelection node; a missing node
				// yields the empty-string default rather than null. The ContractID value is later
				// passed to GetFundsUtility as the fund setting argument.
				var attribFundSettingId = ReportUtils.GetXMLStringValue(xPath, "ProductOptions/ProductOption/ContractID", "");
				var attribProductCode = ReportUtils.GetXMLStringValue(xPath, "ProductOptions/ProductOption/ProductCode", "");
				var attribProductSelectionType = ReportUtils.GetXMLStringValue(xPath, "ProductSelectionType", "");
				var attribProductUniqueID = ReportUtils.GetXMLStringValue(xPath, "ProductOptions/ProductOption/ProductUniqueID", "");
				// SellType and ProductUniqueID together form the key for every Product lookup
				// below, so an empty value here makes those predicates match only products with an
				// empty key.
				var attribSellType= ReportUtils.GetXMLStringValue(xPath, "ProductOptions/ProductOption/SellType", "");
				var attribCapitalType = ReportUtils.GetXMLStringValue(xPath, "CapitalAllocations/CapitalAllocation/CapitalType", "");

				var quoteNeed = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Need", "");
				var quoteGoal = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Advice/AdviceRecord/Goal", "");

				var fundSettingId = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[@SellType='" + attribSellType + "']/FundsProductID");

				if (fundSettingId.HasValue)
				{
					var fsId = fundSettingId.GetValueOrDefault();
				}

				var riskProfileNo = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[@SellType='" + attribSellType + "']/RiskProfiler/Profile");
				// A missing or non-integer profile falls back to 0 before it reaches
				// GetFundsUtility.
				var riskProfile = riskProfileNo.HasValue ? riskProfileNo.GetValueOrDefault() : 0;

				var isAdvancedBuilder = ReportUtils.GetXMLBoolValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/RiskProfiler/AdvancedBuilder");
				var isAdvancedBuild = isAdvancedBuilder.HasValue ? isAdvancedBuilder.GetValueOrDefault() : false;

				var hasFunds = ReportUtils.GetXMLBoolValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/RiskProfiler/ShowAssetAllocations");
				var hasFundNodes = hasFunds.HasValue ? hasFunds.GetValueOrDefault() : false;

				var showInReport = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowInReport", "");

				var period = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/Period");
				// A missing Period gives 0 years, which the period mapping below treats the same
				// as any value other than 1 or 2.
				var years = period.HasValue ? period.GetValueOrDefault() : 0;

				var showtop20 = ReportUtils.GetXMLBoolValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowTop20");
				var showTop20Items = showtop20.HasValue ? showtop20.GetValueOrDefault() : false;

				var compView = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/CompView", "");
				var saMoney = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowSAMoney", "");
				var saFixed = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowSAFixed", "");
				var saEquity = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowSAEquity", "");
				var saProperty = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowSAProperty", "");
				var fEquity = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowForeignEquity", "");
				var fAA = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowForeignAAFI", "");
				var displayCpi = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowCPI", "");
				var displayPortfolio = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/ShowPortfolio", "");

				var cpiSelected = ReportUtils.GetXMLIntValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/CPISelected");

				// A missing CPISelected gives 0; the same value goes both to GetFundsUtility and
				// to the CPIPlusValue parameter.
				var cpiValue = cpiSelected.HasValue ? cpiSelected.GetValueOrDefault() : 0;

				var imlEquity = new decimal(0);
				var imlProperty = new decimal(0);
				var imlOffshore = new decimal(0);
				// Unlike the other settings, the mandate lookups match on UniqueID alone. When the
				// Funds node is absent all three stay 0.
				if(ReportUtils.NodeExist(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "']/Funds"))
				{
					// A missing mandate node parses the default "0". Text that decimal.Parse
					// cannot read under the current culture throws, which ends the whole method
					// rather than only this selection.
					imlEquity = decimal.Parse(ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "']/Funds/Mandates/IMLEquity", "0"));
					imlProperty = decimal.Parse(ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "']/Funds/Mandates/IMLProperty", "0"));
					imlOffshore = decimal.Parse(ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "']/Funds/Mandates/IMLOffshore", "0"));
				}
				

				var messageNotEnoughReturns = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/MessageNotEnoughReturns", "");
				var messageNoReturns = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/MessageNoReturns", "");
				var messageExcludeFromPortfolio = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/MessageExcludeFromPortfolioTool", "");
				var messageNoSecurities = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/MessageNoSecurities", "");
				var messageLessThan20 = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/MessageLessThan20", "");
				var messageNotUnitTrustFund = ReportUtils.GetXMLStringValue(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/MessageNotUnitTrustFund", "");

				// The comparison is exact and case-sensitive, so "true" or " True" leaves the
				// selection out of the report.
				if (showInReport == "True")
				{
					// Read relative to the selection node and only for reported products; it feeds
					// the PremiumType parameter.
					var premiumType = ReportUtils.GetXMLStringValue(xPath, "HavePremiumType", "");

					// Maps the product's year count to the period handed to the funds utility and
					// reported as ActualPeriod. For example, 1 year gives 4, 2 years give 12, and
					// 0, 3 or more years all give 20.
					var period1 = 0;
					if (years == 1)
					{
						period1 = 4;
					}
					else if (years == 2)
					{
						period1 = 12;
					}
					else
					{
						period1 = 20;
					}

					// The utility is created before any funds are added; AddFund below fills it
					// one fund at a time with its split.
					var fundsUtil = GetFundsUtility(riskProfile, attribFundSettingId, hasFundNodes, period1, cpiValue);

					// Funds are matched by UniqueID and SellType, as the settings above are.
					// Only funds with a Split above zero are loaded.
					var fundNodes = ReportUtils.GetNodes(this.XMLRootContext.XPath, "/Quote/Contracts/Contract/Products/Product[UniqueID='" + attribProductUniqueID + "' and @SellType='" + attribSellType + "']/Funds/Fund[Split > 0]");

					while (fundNodes.MoveNext())
					{
						var xPathFunds = fundNodes.Current;

						var split = ReportUtils.GetXMLDoubleValue(xPathFunds, "Split");
						// Split is read as a double and converted to decimal; a missing value
						// cannot occur here because the node filter already requires Split > 0.
						var fundSplit = (decimal)(split.HasValue ? split.GetValueOrDefault() : 0);
						var ilbdCode = ReportUtils.GetXMLStringValue(xPathFunds, "FundInfo/FundCode", "");

						// The repository is resolved from the container once per fund, inside the
						// loop.
						var coreFundInfoRepos = this.IocContainer.Resolve<IRepository<CoreFundInfo, int>>();

						// Each fund is found by its FundCode in the ILBDCode column, so a fund
						// code missing from the XML queries with an empty string.
						var coreFundInfo = coreFundInfoRepos.GetUniqueByQuery("From CoreFundInfo Where ILBDCode = :ILBDCode", ilbdCode);

						// Splits are stored as percentages in the XML and passed as fractions; a
						// Split of 25 is added as 0.25.
						fundsUtil.AddFund(coreFundInfo, fundSplit / 100);
					}

					// The new context keeps the caller's context as its parent alongside the
					// filled funds utility.
					var ctx = new TypedReportingContext<FundsUtilityCore>(fundsUtil, context);

					// Products whose utility has no investment objective profile are skipped
					// entirely, even though ShowInReport was True.
					if (!(ctx.Entity.InvestmentObjectiveProfile == null))
					{
						

						ctx.Parameters["ProductCode"] = attribProductCode;
						ctx.Parameters["SellType"] = attribSellType;
						ctx.Parameters["PremiumType"] = premiumType;
						ctx.Parameters["InvestmentGoal"] = quoteGoal;
						// Starts at 0 so the parameter exists even when there is no fund selection
						// or no top-20 list to sum.
						ctx.Parameters["TotalTop20"] = new decimal(0);
						ctx.Parameters["IsAdvancedBuilder"] = isAdvancedBuild;
						// IsVoluntary carries the raw ProductSelectionType string, which is also
						// stored again under ProductSelectionType further down.
						ctx.Parameters["IsVoluntary"] = attribProductSelectionType;

						//check sectors split
						var totalSplit = new decimal(0);
						// TotalSectorSplit is only set when sectors exist, so a report reading it
						// must cope with the key being absent.
						if (fundsUtil.PortfolioSectors != null)
						{
							foreach (var portfolioSector in fundsUtil.PortfolioSectors)
							{
								totalSplit = totalSplit + portfolioSector.SectorSplit;
							}

							ctx.Parameters["TotalSectorSplit"] = totalSplit;
						}

						//Fund allocation Summary
						var totalSplitPerc = new decimal(0);
						var totalSAMoney = new decimal(0);
						var totalSAFixed = new decimal(0);
						var totalSAEquity = new decimal(0);
						var totalSAProperty = new decimal(0);
						var totalForeignEquity = new decimal(0);
						var totalForeignAA = new decimal(0);


						double oneYear = 0.0;
						double threeYear = 0.0;
						double fiveYear = 0.0;


						var year1TotalReturn = 0.0;
						var year3TotalReturn = 0.0;
						var year5TotalReturn = 0.0;

						// One pass over the fund selection sums each allocation column and the 1,
						// 3 and 5 year returns. With no selection every total stays 0 and is still
						// written out below.
						if (fundsUtil.FundSelection != null)
						{
							foreach (var fundDisplay in fundsUtil.FundSelection)
							{
								totalSplitPerc = totalSplitPerc + fundDisplay.Split;
								totalSAMoney = totalSAMoney + fundDisplay.SAMoneyMarketPercent;
								totalSAFixed = totalSAFixed + fundDisplay.SAFixedInterestPercent;
								totalSAEquity = totalSAEquity + fundDisplay.SAEquityPercent;
								totalSAProperty = totalSAProperty + fundDisplay.SAPropertyPercent;
								totalForeignEquity = totalForeignEquity + fundDisplay.ForeignEquityPercent;
								totalForeignAA = totalForeignAA + fundDisplay.ForeignAAFIPercent;

								// A return whose text form is "N/A" is left out of the total, not
								// counted as zero. For example, one-year returns of 5, N/A and 7
								// give a Year1Total of 12.
								if (fundDisplay.FundOneYearReturn.ToString() != "N/A")
								{
									oneYear = (double)fundDisplay.FundOneYearReturn;
									year1TotalReturn = year1TotalReturn + oneYear;
								}

								if (fundDisplay.FundThreeYearReturn.ToString() != "N/A")
								{
									threeYear = (double)fundDisplay.FundThreeYearReturn;
									year3TotalReturn = year3TotalReturn + threeYear;
								}

								if (fundDisplay.FundFiveYearReturn.ToString() != "N/A")
								{
									fiveYear = (double)fundDisplay.FundFiveYearReturn;
									year5TotalReturn = year5TotalReturn + fiveYear;
								}

								//Check top20 split
								decimal TotalTop20 = new decimal(0);
								// This sum depends only on the utility's top-20 list, not on the
								// current fund, so each pass rewrites the same TotalTop20 value.
								// With an empty fund selection it is never reached and the value
								// stays 0.
								if (fundsUtil.Top20PortfolioSecurities != null)
								{
									foreach (var top20PortfolioSecurity in fundsUtil.Top20PortfolioSecurities)
									{
										TotalTop20 = TotalTop20 + top20PortfolioSecurity.Perc;
									}

									//pass totals to parameters
									ctx.Parameters["TotalTop20"] = TotalTop20;
								}
							}
						}

						// These totals are written whether or not FundSelection was null.
						// TotalSplit is the sum of each selected fund's Split as the utility
						// reports it.
						ctx.Parameters["TotalSplit"] = totalSplitPerc;
						ctx.Parameters["TotalSAMoney"] = totalSAMoney;
						ctx.Parameters["TotalSAFixed"] = totalSAFixed;
						ctx.Parameters["TotalSAEquity"] = totalSAEquity;
						ctx.Parameters["TotalSAProperty"] = totalSAProperty;
						ctx.Parameters["TotalForeignEquity"] = totalForeignEquity;
						ctx.Parameters["TotalForeignAA"] = totalForeignAA;

						ctx.Parameters["Year1Total"] = year1TotalReturn;
						ctx.Parameters["Year3Total"] = year3TotalReturn;
						ctx.Parameters["Year5Total"] = year5TotalReturn;

						//End of Fund allocation Summary
						ctx.Parameters["ActualPeriod"] = period1;

						// Years is the raw Period from the XML, while ActualPeriod is the mapped
						// value. For example, Years 2 goes with ActualPeriod 12.
						ctx.Parameters["Years"] = years;
						// The capital type comes from the selection's CapitalAllocation, read
						// relative to the selection node.
						ctx.Parameters["SourceOfMoney"] = attribCapitalType;
						ctx.Parameters["ProductSelectionType"] = attribProductSelectionType;
						ctx.Parameters["Goal"] = quoteGoal;
						// The Display flags are passed on as the raw strings from the product
						// node, not converted to booleans, with an empty string when a flag is
						// missing.
						ctx.Parameters["DisplayCompView"] = compView;
						ctx.Parameters["DisplaySAMon"] = saMoney;
						ctx.Parameters["DisplaySAFixed"] = saFixed;
						ctx.Parameters["DisplaySAEquity"] = saEquity;
						ctx.Parameters["DisplaySAProperty"] = saProperty;
						ctx.Parameters["DisplayForEquity"] = fEquity;
						ctx.Parameters["DisplayForAA"] = fAA;
						ctx.Parameters["DisplayCPI"] = displayCpi;
						ctx.Parameters["DisplayPortfolio"] = displayPortfolio;

						ctx.Parameters["CPIPlusValue"] = cpiValue;
						ctx.Parameters["ShowTop20Items"] = showTop20Items;

						ctx.Parameters["IMLEquity"] = imlEquity;
						ctx.Parameters["IMLProperty"] = imlProperty;
						ctx.Parameters["IMLOffshore"] = imlOffshore;

						// Message texts come from the product node unchanged; a missing message is
						// passed as an empty string.
						ctx.Parameters["MessageNotEnoughReturns"] = messageNotEnoughReturns;
						ctx.Parameters["MessageNoReturns"] = messageNoReturns;
						ctx.Parameters["MessageExcludeFromPortfolio"] = messageExcludeFromPortfolio;
						ctx.Parameters["MessageNoSecurities"] = messageNoSecurities;
						ctx.Parameters["MessageLessThan20Securities"] = messageLessThan20;
						ctx.Parameters["MessageUnitTrustFund"] = messageNotUnitTrustFund;

						items.Add(ctx);
					}
				}
			}

			// The list holds only contexts that passed both the ShowInReport and investment
			// objective profile checks; when none pass it is returned empty.
			return items;
		}
	}
}
