/*
 * Runs data-upgrade steps that stop selected saved work items from loading, plus one step that
 * rewrites a fund code inside quote XML and a helper that checks client-change XML for certain
 * occupation codes. Each Version_ step resolves the Repository<BaseWorkItem, Guid> from
 * _iocContainer, either directly or through a helper. Most helpers query items by category, exact
 * class and CanLoad = true, then set CanLoad to false and save each one. The block helpers wrap
 * any failure in a new Exception with a support message and the original as its inner exception,
 * then rethrow it. Because of that, a step stops at the first failing helper and the helpers after
 * it in that step never run.
 */
using System;
using System.Xml;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
	public partial class Upgrade : ICommandLine
	{
		#region Methods

		/// <summary>
		/// Returns true when at least one Occupation element under //Clients/Client has an
		/// OccupationCode whose text exactly equals one of the listed codes; null or empty input
		/// returns false without parsing. XPath '=' compares the whole string case-sensitively with
		/// no trimming, so "LAWYER" matches while "Lawyer" or " LAWYER " do not. Both the CRECHE
		/// and CRÈCHE spellings are listed, so either one matches. Malformed XML makes LoadXml
		/// throw, and the exception is not caught here.
		/// </summary>
		private bool UpdatedOccupationFound(string xml)
		{
			var found = false;
			if (!string.IsNullOrEmpty(xml))
			{
				var clientsChanges = new XmlDocument();
				clientsChanges.LoadXml(xml);

				// Each SelectSingleNode call searches the whole document again, and the || chain
				// stops at the first code that hits. Example: a Client whose OccupationCode is
				// BARRISTER runs ten queries and then skips the rest.
				if (clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ACCOUNTS CLK ART\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ADVERT EXECUTIVE\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"AERODYNAMICIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"AERONA PROJ ENGR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"AERONAUTCL ENGNR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"AGENTINSURANCE\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ANTHROPOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ASTRONOMER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BACTERIOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BARRISTER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOCHEM/BIOL\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOGENETECIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOKINETICIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOMEDICAL TECH\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOMETRIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BIOSTATISTICIAN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CARDIOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CHEMIST-INDUST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CLINICAL PSYCH\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CONT LENS SPLIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CRECHE ASSISTANT\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CRÈCHE ASSISTANT\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CRIMINAL PSYCH\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CYTOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DENTAL TECH (Q)\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DENTAL TECHN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DIETICIAN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"EAR NOSETHRTSPEC\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ECOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ECONOMIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENDODONTIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENGINEER: MARINE\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENGIR-DEGR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENTOMOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENVIRONMENTALIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ETHNOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"FORENSC DC/SC/AN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GASTRO-ENTROLGST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GENETICIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GEOLOGICAL ENGNR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GEOPHYSICIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GEOSTATISTICIAN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"HAEMATOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"HOMEOPATH\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ICHTHYOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"INDUS CHEMIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"INSUR ADV./BROKR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LAND SURVEYOR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LAWYER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LECTURER DEGREED\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LEGAL ADVISOR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LEGAL CLERK ART\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MALE NURSE\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MANAGERINVESTMNT\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MARINE GEOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MATHEMATICIAN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MECH ENGINEER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MEDICAL OFFICER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MEDISURGN/SPLIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"METALLURGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"METALURGCAL ENGN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"METEOROLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MINE INSPECTOR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MINERALOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"NEUROLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"NEUROSURGEON\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"NUCLEAR SCIENTST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"NUCLEOGRAPHER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"OBSTETRICIAN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"OCEANOGRPHC ENGN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"OCULIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ONCOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"OPHTHALMIC SURGN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ORAL PATHOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ORAL&MAXILOSURGN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ORTHOP HAND SURG\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"OTOLARYGOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PALAEONTOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PATENT ATTORNEY\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PERIODONTIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PERS/PRIV BANKER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PERSONAL FINANCI\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PHARMACOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PHYSICIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PHYSIOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PHYSIOSYMMETRIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PLASTIC SURGEON\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PODIATRIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PRODUCTON CHEMST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PROF(ACADEMIC)\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PROSTHODONTIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PSYCHIATRIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"QUAN SURVEYOR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"RADIOLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"RECTOR-UNIV\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"REGIONAL PLANNER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"RESEARCH CHEMIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"STATISTICIAN\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"STRUCTURAL ENGNR\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TOWN PLANNER\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"VIROLOGIST\"]") != null ||
					clientsChanges.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ZOOLOGIST\"]") != null)
				{
					found = true;
				}
			}

			return found;
		}

		/// <summary>
		/// Overload that resolves its own repository and blocks loadable IAT_SA items whose class
		/// is exactly WorkItem. It saves with false as the second argument, while the overload that
		/// takes a repository passes true and uses a different error message.
		/// </summary>
		private void BlockAllIATCases()
		{
			try
			{
				var baseWorkItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
				// In NHibernate criteria, the "class" restriction matches the mapped class
				// exactly, so subclasses of WorkItem in IAT_SA are not selected. Items already set
				// to CanLoad = false are also excluded, so running the step again only touches
				// items that are still loadable.
				var workItems = baseWorkItemRepository.GetByCriteria<WorkItem>(
					Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
					Restrictions.Eq("CanLoad", true),
					Restrictions.Eq("class", typeof(WorkItem))
					);
				foreach (var baseWorkItem in workItems)
				{
					// Items are changed and saved one at a time inside the loop, so the number of
					// saves equals the number of matched items.
					baseWorkItem.CanLoad = false;
					baseWorkItemRepository.Save(baseWorkItem, false);
				}
			}
			catch (Exception ex)
			{
				// Any exception from resolving, querying or saving ends here. It is replaced by an
				// exception carrying a support-facing message, with the original kept as
				// InnerException for diagnosis.
				var message = new Exception("Unable to block existing IAT cases. Please contact a support consultant.", ex);
				throw message;
			}
		}

		/// <summary>
		/// Runs three blocks in a fixed order: GL cases using the repository resolved here, then
		/// IAT cases (which resolve their own repository), then the 201809 Finalisor block. If an
		/// earlier block throws, the later ones are skipped and the exception leaves this method.
		/// </summary>
		protected bool Version_201811101038()
		{
			var baseWorkItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

			BlockAllGLCases(baseWorkItemRepository);
			BlockAllIATCases();
			BlockFinalisor_201809();
			
			return true;
		}

		/// <summary>
		/// Repeats only the 201809 Finalisor block, so it runs again over items that became
		/// loadable after the earlier step.
		/// </summary>
		protected bool Version_201901150830()
		{
			BlockFinalisor_201809();
			
			return true;
		}

		/// <summary>
		/// Blocks every still-loadable LegacySubmission, whatever its category.
		/// </summary>
		protected bool Version_201911160855()
		{
			BlockFinalisor_201908();
			
			return true;
		}

		/// <summary>
		/// Unlike the category-based helpers, this one filters only by CanLoad = true and exact
		/// class LegacySubmission, so every category is affected. The query is typed as
		/// BaseWorkItem, which is enough because only CanLoad is changed.
		/// </summary>
		private void BlockFinalisor_201908()
		{
			try
			{
				var baseWorkItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
				var workItems = baseWorkItemRepository.GetByCriteria<BaseWorkItem>(
					Restrictions.Eq("CanLoad", true),
					Restrictions.Eq("class", typeof(LegacySubmission))
					);
				foreach (var baseWorkItem in workItems)
				{
					baseWorkItem.CanLoad = false;
					baseWorkItemRepository.Save(baseWorkItem, false);
				}
			}
			catch (Exception ex)
			{
				var message = new Exception("Unable to block existing Finalisor cases. Please contact a support consultant.", ex);
				throw message;
			}
		}
		
		/// <summary>
		/// The bool returned by Block_202005 is ignored, so this step reports success unless an
		/// exception is thrown.
		/// </summary>
		protected bool Version_202005021020()
		{
			Block_202005();
			
			return true;
		}

		/// <summary>
		/// Blocks GL cases and then 201809 Finalisor cases with one resolved repository. It always
		/// returns true, so a failure can only show up as an exception.
		/// </summary>
		private bool Block_202005()
		{
			var baseWorkItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			BlockAllGLCases(baseWorkItemRepository);
			BlockFinalisor_201809();
			
			return true;
		}

		/// <summary>
		/// Blocks every stored work item through BlockALL, with no filter by category or class.
		/// </summary>
		protected bool Version_21545()
		{
			var baseWorkItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			BlockALL(baseWorkItemRepository);
			return true;
		}

		/// <summary>
		/// GetAll loads every work item, including items that are already blocked, and each one is
		/// saved again. The work therefore grows with the size of the whole table, not just the
		/// number of loadable items.
		/// </summary>
		private void BlockALL(Repository<BaseWorkItem, Guid> repo)
		{
			try
			{
				var workItems = repo.GetAll();

				foreach (var baseWorkItem in workItems)
				{
					baseWorkItem.CanLoad = false;
					repo.Save(baseWorkItem, false);
				}
			}
			catch (Exception ex)
			{
				var message =
					new Exception(
						"Unable to block previously saved quotes from loading due to FATCA changes. Please contact a support consultant.",
						ex);
				// The message refers to FATCA changes, which tells support staff which upgrade
				// step failed.
				throw message;
			}
		}

		/// <summary>
		/// Upgrade step that blocks LegacySubmission cases in the MAXINV_SA, GLT_SA, MAXINC_SA and
		/// TELRIVIO_SA categories.
		/// </summary>
		protected bool Version_21200()
		{
			// The repository is resolved once and passed to the helper, so the query and the saves
			// use the same instance.
			var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			BlockFinalisorCasesContainingRPAR(repo);
			return true;
		}

		/// <summary>
		/// Items are selected only by category, class and CanLoad. No item data is read, so every
		/// loadable LegacySubmission in the four categories is blocked whether or not its content
		/// holds anything specific.
		/// </summary>
		private void BlockFinalisorCasesContainingRPAR(Repository<BaseWorkItem, Guid> repo)
		{
			try
			{
				// In NHibernate, the || operator on criteria builds an OR, so the four category
				// tests form one disjunction. That disjunction is passed next to the CanLoad and
				// class restrictions. Example: a loadable GLT_SA LegacySubmission matches, but a
				// loadable GLT_SA item of any other class does not.
				var workItems = repo.GetByCriteria<LegacySubmission>(
					Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]) ||
					Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
					Restrictions.Eq("Category", CategoryInfos.Items["MAXINC_SA"]) ||
					Restrictions.Eq("Category", CategoryInfos.Items["TELRIVIO_SA"]),
					Restrictions.Eq("CanLoad", true),
					Restrictions.Eq("class", typeof(LegacySubmission))
					);
				foreach (var baseWorkItem in workItems)
				{
					baseWorkItem.CanLoad = false;
					// Saves with true as the second argument, unlike the parameterless helpers,
					// which pass false.
					repo.Save(baseWorkItem, true);
				}
			}
			catch (Exception ex)
			{
				var message = new Exception("Unable to block Finalisor cases containing RPAR. Please contact a support consultant.",
						 ex);
				throw message;
			}
		}

		/// <summary>
		/// Rewrites fund code OMIPA to OM_ITRST_PLUS_A inside the quote XML of loadable IAT_SA work
		/// items. There is no try/catch here, so XML parse errors and repository errors reach the
		/// caller unwrapped.
		/// </summary>
		protected bool Version_20950()
		{
			var baseWorkItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			var workItems = baseWorkItemRepository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem))
				);
			foreach (var workItem in workItems)
			{
				// Items with null or empty data are skipped. The XmlDocument is still created for
				// each item, even when it is never loaded.
				string xml = workItem.Data.AsString;
				var doc = new XmlDocument();
				if (!string.IsNullOrEmpty(xml))
				{
					doc.LoadXml(xml);
					// SelectSingleNode returns only the first matching Products node, so products
					// under any later Contract elements are not visited.
					var productRoot = doc.SelectSingleNode("//Quote/Contracts/Contract/Products");

					if (productRoot != null)
					{
						// ChildNodes also includes text, whitespace and comment nodes, so each
						// child's name is checked before it is treated as a Product. The same
						// applies to the Fund check below.
						foreach (XmlNode product in productRoot.ChildNodes)
						{
							if (product.Name == "Product")
							{
								var funds = product.SelectSingleNode("Funds");
								if (funds != null)
								{
									foreach (XmlNode fund in funds)
									{
										if (fund.Name == "Fund")
										{
											var fundInfo = fund.SelectSingleNode("FundInfo");
											if (fundInfo != null)
											{
												var fundCode = fundInfo.SelectSingleNode("FundCode");
												// The stored code is trimmed before comparing, so "
												// OMIPA " also matches. The new value is written
												// without surrounding whitespace.
												if (fundCode != null && fundCode.InnerText.Trim() == "OMIPA")
												{
													// Both the FundCode under FundInfo and the FundCode
													// directly under Fund are set, so the two copies
													// hold the same code after the change.
													fundInfo.SelectSingleNode("FundCode").InnerText = "OM_ITRST_PLUS_A";
													fund.SelectSingleNode("FundCode").InnerText = "OM_ITRST_PLUS_A";
												}
											}
										}
									}
									// Save runs once for each Product that has a Funds node,
									// whether or not any code was replaced. Example: a quote with
									// three such products is saved three times.
									baseWorkItemRepository.Save(workItem, true);
								}
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Blocks IAT_SA cases first and then GLX_SA cases, using one repository. If the IAT block
		/// throws, the GLX block is not attempted.
		/// </summary>
		protected bool Version_20639()
		{
			var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			BlockAllIATCases(repo);
			BlockFCCases(repo);
			return true;
		}

		/// <summary>
		/// Same selection as the parameterless overload: IAT_SA category, CanLoad true, exact class
		/// WorkItem. It uses the caller's repository, saves with true, and reports a "lock" message
		/// on failure.
		/// </summary>
		private void BlockAllIATCases(Repository<BaseWorkItem, Guid> repo)
		{
			try
			{
				var workItems = repo.GetByCriteria<WorkItem>(
					Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
					Restrictions.Eq("CanLoad", true),
					Restrictions.Eq("class", typeof(WorkItem))
					);
				foreach (var baseWorkItem in workItems)
				{
					baseWorkItem.CanLoad = false;
					repo.Save(baseWorkItem, true);
				}
			}
			catch (Exception ex)
			{
				var message =
					new Exception("Unable to lock existing IAT cases. Please contact a support consultant.", ex);
				throw message;
			}
		}

		/// <summary>
		/// Blocks loadable items of exact class WorkItem in the GLX_SA category. Its failure
		/// message names the business behind those cases instead of the category code.
		/// </summary>
		private void BlockFCCases(Repository<BaseWorkItem, Guid> repo)
		{
			try
			{
				var workItems = repo.GetByCriteria<WorkItem>(
					Restrictions.Eq("Category", CategoryInfos.Items["GLX_SA"]),
					Restrictions.Eq("CanLoad", true),
					Restrictions.Eq("class", typeof(WorkItem))
					);
				foreach (var baseWorkItem in workItems)
				{
					baseWorkItem.CanLoad = false;
					repo.Save(baseWorkItem, true);
				}
			}
			catch (Exception ex)
			{
				var message =
					new Exception(
						"Unable to block existing Greyhaven Partners cases. Please contact a support consultant.", ex);
				throw message;
			}
		}

		/// <summary>
		/// Blocks ADVICE_SA cases first and then runs the ERNI and packages block with the same
		/// repository. Either block throwing ends the step without reaching any later block.
		/// </summary>
		protected bool Version_20460()
		{
			var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

			BlockBERNICasesAR2014(repo);
			BlockERNIandPackagesCasesAR2014(repo);
			return true;
		}

		/// <summary>
		/// Selection is limited to category ADVICE_SA, CanLoad true and exact class WorkItem, so
		/// subclasses and items that are already blocked are left unchanged.
		/// </summary>
		private void BlockBERNICasesAR2014(Repository<BaseWorkItem, Guid> repo)
		{
			try
			{
				var workItems = repo.GetByCriteria<WorkItem>(
					Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
					Restrictions.Eq("CanLoad", true),
					Restrictions.Eq("class", typeof(WorkItem))
					);
				foreach (var baseWorkItem in workItems)
				{
					baseWorkItem.CanLoad = false;
					repo.Save(baseWorkItem, true);
				}
			}
			catch (Exception ex)
			{
				var message =
					new Exception("Unable to lock existing B.E.R.N.I cases. Please contact a support consultant.", ex);
				throw message;
			}
		}

		#endregion
	}
}
