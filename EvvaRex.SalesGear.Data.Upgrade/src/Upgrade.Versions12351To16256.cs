/*
 * Upgrade steps that rewrite fund codes inside quote XML stored on work items and turn off the
 * CanLoad flag on selected records. Each fund-code step queries loadable work items by category
 * and parses their Data string into an XmlDocument. It then walks the Products, Product, Funds,
 * Fund and FundInfo elements and overwrites both FundCode elements of any fund whose trimmed
 * FundName matches a known name. It serializes the document back and saves it through the
 * repository. Version_12351 runs three of these steps in a fixed order. Version_16256 only lowers
 * CanLoad on IAT_SA work items.
 */
using System;
using System.Xml;
using log4net;
using Unity;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
	public partial class Upgrade : ICommandLine
	{
		/// <summary>
		/// Rewrites the FundCode of a fixed list of fund names in IAT_SA, MAXINV_SA and IF_SA
		/// quotes. Only the text of matching FundCode elements changes; the rest of each quote's
		/// XML is written back as it was loaded.
		/// </summary>
		private static void UpdateILBDCodeForAugustFundChanges(Repository<BaseWorkItem, Guid> repo)
		{
			// The three category tests are ORed through NHibernate's criterion operators. The
			// CanLoad and "class" restrictions narrow the result to loadable rows whose mapped
			// class is WorkItem itself, not a subclass.
			var workItems = repo.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"])
				|| Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"])
				|| Restrictions.Eq("Category", CategoryInfos.Items["IF_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof (WorkItem))
			);

			foreach (var wi in workItems)
			{
				var quoteXml = wi.Data.AsString;
				var dom = new XmlDocument();
				// A null resolver stops LoadXml from fetching any external DTD or entity the
				// stored XML refers to.
				dom.XmlResolver = null;
				// LoadXml throws on an empty string, so work items with no stored data are skipped
				// and never saved.
				if (string.IsNullOrEmpty(quoteXml))
					continue;
				dom.LoadXml(quoteXml);

				// SelectSingleNode returns only the first match in document order, so only the
				// first Contract's Products element is visited. Funds under any later Contract
				// keep their old codes.
				var products = dom.SelectSingleNode("//Quote/Contracts/Contract/Products");
				if (products != null)
				{
					// ChildNodes can include whitespace, text and comment nodes, which is why each
					// child's Name is checked before it is treated as a Product.
					foreach (XmlNode node in products.ChildNodes)
					{
						if (node.Name == "Product")
						{
							var funds = node.SelectSingleNode("Funds");
							if (funds != null)
							{
								// Enumerating an XmlNode walks its child nodes, so the Name test
								// below filters out anything that is not a Fund element.
								foreach (XmlNode fundNode in funds)
								{
									if (fundNode.Name == "Fund")
									{
										var fundInfoNode = fundNode.SelectSingleNode("FundInfo");
										if (fundInfoNode != null)
										{
											var fundNameNode = fundInfoNode.SelectSingleNode("FundName");
											if (fundNameNode != null)
											{
												// The ifs are independent rather than else-if, and
												// each compares the trimmed name with ordinal,
												// case-sensitive equality. For example, "  Cadiz
												// Equity Ladder Fund " matches after trimming and
												// gets FC001254. Every match assumes both FundInfo
												// and Fund have a FundCode child; SelectSingleNode
												// returns null for a missing one and the assignment
												// then throws.
												if (fundNameNode.InnerText.Trim() == "Prudential Enhanced Income Fund A Class")
												{
													// The code is written twice, once in FundInfo and
													// once directly under Fund, so both copies stay
													// equal.
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001242";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001242";
												}
												if (fundNameNode.InnerText.Trim() == "Coronation Latitude (ZAR) Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001244";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001244";
												}
												if (fundNameNode.InnerText.Trim() == "Prescient Balanced Quant Plus Fund Class A1")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001246";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001246";
												}
												if (fundNameNode.InnerText.Trim() == "Prescient Global Income Feeder fund A1")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001247";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001247";
												}
												if (fundNameNode.InnerText.Trim() == "Prescient Equity Active Quant Fund Class A1")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001248";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001248";
												}
												if (fundNameNode.InnerText.Trim() == "Ankh Prudential Fund of Funds")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001249";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001249";
												}
												if (fundNameNode.InnerText.Trim() == "Ankh Stable Fund of Funds")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001250";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001250";
												}
												if (fundNameNode.InnerText.Trim() == "Discovery Flexible Property Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001251";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001251";
												}
												if (fundNameNode.InnerText.Trim() == "Discovery Balanced Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001252";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001252";
												}
												if (fundNameNode.InnerText.Trim() == "Dicsovery Equity Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001253";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001253";
												}
												if (fundNameNode.InnerText.Trim() == "Cadiz Equity Ladder Fund")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001254";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001254";
												}
												if (fundNameNode.InnerText.Trim() == "GTC Capital Plus Fund Of Funds Class B")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "GCT_CAPLS_B";
													fundNode.SelectSingleNode("FundCode").InnerText = "GCT_CAPLS_B";
												}
												if (fundNameNode.InnerText.Trim() == "GTC Fixed Income Fund Class B")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "GTC_FIX_INC_B";
													fundNode.SelectSingleNode("FundCode").InnerText = "GTC_FIX_INC_B";
												}
												if (fundNameNode.InnerText.Trim() == "GTC Wealth Accumulator Fund of Funds B Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "GTC_WLTH_ACC_B";
													fundNode.SelectSingleNode("FundCode").InnerText = "GTC_WLTH_ACC_B";
												}
												if (fundNameNode.InnerText.Trim() == "Coronation Optimal Income Fund")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001264";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001264";
												}
												if (fundNameNode.InnerText.Trim() == "Catalyst Global Real Estate Feeder Fund")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001265";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001265";
												}
												if (fundNameNode.InnerText.Trim() == "ABSA Absolute Fund")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001266";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001266";
												}
												if (fundNameNode.InnerText.Trim() == "EvvaRex US Dollar Feeder Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001267";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001267";
												}
												if (fundNameNode.InnerText.Trim() == "Bastion Moderate Fund N Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001269";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001269";
												}
												if (fundNameNode.InnerText.Trim() == "Bastion Worldwide Flexible Fund of Funds N Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001270";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001270";
												}
												if (fundNameNode.InnerText.Trim() == "Prudential Enhanced Income Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "FC001242";
													fundNode.SelectSingleNode("FundCode").InnerText = "FC001242";
												}
											}
										}
										// Serialization and saving happen once for each Fund
										// element visited, whether or not its name matched. A
										// quote with three Fund nodes is therefore saved three
										// times with the same growing set of edits. A quote with
										// no Fund nodes is never saved.
										wi.Data.AsString = dom.OuterXml;
										repo.Save(wi, false);
									}
								}
							}
						}
					}
				}
			}
		}

		private static void UpdateFundAgreementStatusForFunds(Repository<BaseWorkItem, Guid> repo)
		{
			var workItems = repo.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem))
			);
		}

		// Ticket 12339 - Closure of funds.
		private static void RemoveFundNodeForClosedFund(Repository<BaseWorkItem, Guid> repo, WorkItem quote, XmlDocument dom)
		{
			var funds = dom.SelectNodes("//IRP");
		}

		/// <summary>
		/// Upgrade entry for this version. The two fund-code steps run before the health quotes are
		/// made read-only, and the method returns true once all three calls come back without
		/// throwing.
		/// </summary>
		protected bool Version_12351()
		{
			// The repository comes from the Unity container held by the Upgrade class, and all
			// three steps share this one instance.
			var repository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			UpdateILBDCodeForVersoAndQuantumFunds(repository);
			UpdateILBDCodeForFundDuplicates(repository);
			MakeHealthSolutionsReadOnly(repository);
			return true;
		}

		/// <summary>
		/// This will load all the legacy health quotes and lower the CanLoad Flag.
		/// It will allow us to disable the loading of legacy health quotes.
		/// </summary>
		/// <param name="repository">BaseWorkItem repository</param>
		private void MakeHealthSolutionsReadOnly(Repository<BaseWorkItem, Guid> repository)
		{
			// Selects loadable LegacySubmission records in either health category. Setting CanLoad
			// to false on each of them keeps a later run of this query from returning the same
			// records.
			var submissions = repository.GetByCriteria<LegacySubmission>(
				Restrictions.Eq("Category", CategoryInfos.Items["HEALTH_SA"])
				|| Restrictions.Eq("Category", CategoryInfos.Items["HEALTH_COMP_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(LegacySubmission))
				);
			foreach (var submission in submissions)
			{
				submission.CanLoad = false;
				// Each submission is saved on its own inside the loop, so a failure partway leaves
				// the earlier submissions already flagged.
				repository.Save(submission, true);
			}
		}

		/// <summary>
		/// Rewrites codes for the Verso and Quantum funds in the same three categories and with the
		/// same traversal as the other fund-code steps. The extra condition is that the quote
		/// contains one of five product codes.
		/// </summary>
		private static void UpdateILBDCodeForVersoAndQuantumFunds(Repository<BaseWorkItem, Guid> repo)
		{
			var workItems = repo.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"])
				|| Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"])
				|| Restrictions.Eq("Category", CategoryInfos.Items["IF_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem))
			);

			foreach (var wi in workItems)
			{
				var quoteXml = wi.Data.AsString;
				var dom = new XmlDocument();
				dom.XmlResolver = null;
				if (string.IsNullOrEmpty(quoteXml))
					continue;
				dom.LoadXml(quoteXml);

				var products = dom.SelectSingleNode("//Quote/Contracts/Contract/Products");
				if (products != null)
				{
					foreach (XmlNode node in products.ChildNodes)
					{
						if (node.Name == "Product")
						{
							// These XPath queries start from the document root, not from the
							// current Product. If any Product anywhere in the quote has one of
							// these ProductCode attributes, the funds of every Product in the
							// first Products element are processed. For example, a quote holding
							// INVESTOR and another product code updates funds under both.
							if (dom.SelectSingleNode("//Product[@ProductCode=\"INVESTOR\"]") != null
								|| dom.SelectSingleNode("//Product[@ProductCode=\"IFRETINCPORT\"]") != null
								|| dom.SelectSingleNode("//Product[@ProductCode=\"IFINCPORTSPEC\"]") != null
								|| dom.SelectSingleNode("//Product[@ProductCode=\"IFINCPORTGUAR\"]") != null
								|| dom.SelectSingleNode("//Product[@ProductCode=\"FOCUSINV\"]") != null)
							{
								// From here the logic matches the other fund-code steps: a missing
								// Funds, FundInfo or FundName element skips that level silently.
								var funds = node.SelectSingleNode("Funds");
								if (funds != null)
									{
										foreach (XmlNode fundNode in funds)
										{
											if (fundNode.Name == "Fund")
											{
												var fundInfoNode = fundNode.SelectSingleNode("FundInfo");
												if (fundInfoNode != null)
												{
													var fundNameNode = fundInfoNode.SelectSingleNode("FundName");
													if (fundNameNode != null)
													{
														if (fundNameNode.InnerText.Trim() == "Verso Multi-Manager Managed Equity Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "VERSO_MNGEQ_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "VERSO_MNGEQ_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Verso Multi-Manager Income Planner Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "VERSO_INCPL_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "VERSO_INCPL_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Verso Multi-Manager Balanced Growth Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "VERSO_BALGR_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "VERSO_BALGR_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Verso Multi-Manager Secure Growth Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "VERSO_SECGR_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "VERSO_SECGR_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Quantum Balanced Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "QUANT_BAL_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "QUANT_BAL_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Quantum Capital Plus Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "QUANT_CAP_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "QUANT_CAP_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Quantum Conservative Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "QUANT_CONS_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "QUANT_CONS_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Quantum Core Income Fund")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "QUANT_CORE_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "QUANT_CORE_FOF";
														}
														if (fundNameNode.InnerText.Trim() == "Quantum Worldwide Flexible Fund of Funds")
														{
															fundInfoNode.SelectSingleNode("FundCode").InnerText = "QUANT_WWFLX_FOF";
															fundNode.SelectSingleNode("FundCode").InnerText = "QUANT_WWFLX_FOF";
														}
													}
												}
											}
											// As in the other steps, the whole document is
											// reserialized and saved once per Fund element, not
											// once per quote.
											wi.Data.AsString = dom.OuterXml;
											repo.Save(wi, false);
										}
									}
								}
							}
					}
				}
			}
		}

		/// <summary>
		/// Assigns codes to six fund names in IAT_SA quotes only. The category filter is narrower
		/// than in the other fund-code steps; the XML walk is the same.
		/// </summary>
		private static void UpdateILBDCodeForFundDuplicates(Repository<BaseWorkItem, Guid> repo)
		{
			var workItems = repo.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem))
			);

			foreach (var wi in workItems)
			{
				var quoteXml = wi.Data.AsString;
				var dom = new XmlDocument();
				dom.XmlResolver = null;
				if (string.IsNullOrEmpty(quoteXml))
					continue;
				dom.LoadXml(quoteXml);

				var products = dom.SelectSingleNode("//Quote/Contracts/Contract/Products");
				if (products != null)
				{
					foreach (XmlNode node in products.ChildNodes)
					{
						if (node.Name == "Product")
						{
							var funds = node.SelectSingleNode("Funds");
							if (funds != null)
							{
								foreach (XmlNode fundNode in funds)
								{
									if (fundNode.Name == "Fund")
									{
										var fundInfoNode = fundNode.SelectSingleNode("FundInfo");
										if (fundInfoNode != null)
										{
											var fundNameNode = fundInfoNode.SelectSingleNode("FundName");
											if (fundNameNode != null)
											{
												// The name strings include suffixes such as "(All
												// in)" exactly. After trimming outer whitespace,
												// only an identical string gets the new code.
												if (fundNameNode.InnerText.Trim() == "Absolute Smooth Growth Portfolio (All in)")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "OML16";
													fundNode.SelectSingleNode("FundCode").InnerText = "OML16";
												}
												if (fundNameNode.InnerText.Trim() == "Investec Worldwide Equity Feeder Fund C Class (All in)")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "INWF";
													fundNode.SelectSingleNode("FundCode").InnerText = "INWF";
												}
												if (fundNameNode.InnerText.Trim() == "SIM Inflation Plus Fund B1 Class (All in)")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "SAIL";
													fundNode.SelectSingleNode("FundCode").InnerText = "SAIL";
												}
												if (fundNameNode.InnerText.Trim() == "Nedgroup Investments Property Fund A Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "NED_PROPERTY_A";
													fundNode.SelectSingleNode("FundCode").InnerText = "NED_PROPERTY_A";
												}
												if (fundNameNode.InnerText.Trim() == "SMMI Long Term Growth Solution 7 Fund Of Fund B1 Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "SAN_LNGTMGR_B1";
													fundNode.SelectSingleNode("FundCode").InnerText = "SAN_LNGTMGR_B1";
												}
												if (fundNameNode.InnerText.Trim() == "Dotport Stable Prudential Fund of Funds N Class")
												{
													fundInfoNode.SelectSingleNode("FundCode").InnerText = "DSPA";
													fundNode.SelectSingleNode("FundCode").InnerText = "DSPA";
												}

											}
										}
										// Saving sits inside the Fund branch, so a quote is
										// written once for each Fund element, even when none of
										// its names matched.
										wi.Data.AsString = dom.OuterXml;
										repo.Save(wi, false);
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Upgrade entry that lowers CanLoad on every loadable IAT_SA work item of exact class
		/// WorkItem, using the same criteria as the fund-duplicate step. It returns true after all
		/// of them are saved.
		/// </summary>
		protected bool Version_16256()
		{
			// ticket 16256
			var repository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			var quotes = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem))
			);

			foreach (var quote in quotes)
			{
				// Once CanLoad is false, these quotes no longer match the CanLoad restriction used
				// by every query in these upgrade steps. A second run therefore finds nothing to
				// change.
				quote.CanLoad = false;
				repository.Save(quote, true);
			}
			return true;
		}
	}
}
