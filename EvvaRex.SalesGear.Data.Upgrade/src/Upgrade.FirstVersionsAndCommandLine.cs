/*
 * Holds the first upgrade steps of the Upgrade class and its command-line handler. Version_0
 * migrates parties, relationships, history and quotations when the existing database is found. It
 * then makes chosen work items unloadable, by category and by nodes found in their stored XML, and
 * renames one element in health quotes. Version_1 hides every loadable LegacySubmission, and
 * Version_201803271340 hands the repository to BlockAllCases. Nothing is deleted: an item is
 * hidden by setting CanLoad to false and saving it. The handler decodes a .foup file and runs it
 * through Execute inside one session transaction, committing on success and rolling back on any
 * exception.
 */
namespace EvvaRex.SalesGear.Data.Upgrade
{
	using System;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using System.IO;
	using System.Text;
	using System.Transactions;
	using System.Xml;

	using Core;

	using Unity;


	using NHibernate.Criterion;

	using EvvaRex.SalesGear.Domain.Work.WorkItems;

	using EvvaRex.SalesGear.Interop.Main;

	using WorkItem = EvvaRex.SalesGear.Domain.Work.WorkItems.WorkItem;
	using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
	using EvvaRex.SalesGear.Interop.Work.ApplicationManager;

	public partial class Upgrade : ICommandLine
	{
		/// <summary>
		/// Hides every loadable LegacySubmission. The "class" restriction matches the mapped class
		/// exactly, so only rows stored as that class come back, and the CanLoad filter leaves out
		/// items already hidden.
		/// </summary>
		protected void BlockSubmissions(Repository<BaseWorkItem, Guid> repository)
		{
			IList<BaseWorkItem> appList = repository.GetByCriteria<BaseWorkItem>(
										  Restrictions.Eq("CanLoad", true),
										  Restrictions.Eq("class", typeof(LegacySubmission)));


			foreach (BaseWorkItem workItem in appList)
			{
				workItem.CanLoad = false;
				repository.Save(workItem,false);
			}
		}

		/// <summary>
		/// Stamps the configured build version on every loadable WorkItem and LegacySubmission. It
		/// uses two queries because each "class" restriction matches one class only. These saves
		/// pass true, where the hiding passes pass false.
		/// </summary>
		static void AssignVersionNumber(Repository<BaseWorkItem, Guid> repository)
		{
			IList<EvvaRex.SalesGear.Domain.Work.WorkItems.WorkItem> workItems = repository.GetByCriteria<EvvaRex.SalesGear.Domain.Work.WorkItems.WorkItem>(
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach(EvvaRex.SalesGear.Domain.Work.WorkItems.WorkItem workItem in workItems)
			{
				workItem.VersionNumber = UpgradeWrapper.BuildVersionFromConfig;
				repository.Save(workItem,true); 
			}

			IList<BaseWorkItem> LegacySubmissions = repository.GetByCriteria<BaseWorkItem>(
										  Restrictions.Eq("CanLoad", true),
										  Restrictions.Eq("class", typeof(LegacySubmission)));


			foreach (BaseWorkItem workItem in LegacySubmissions)
			{
				workItem.VersionNumber = UpgradeWrapper.BuildVersionFromConfig;
				repository.Save(workItem,true);
			}

		}

		/// <summary>
		/// Always reports true; a failure reaches the caller only as an exception thrown by the
		/// repository.
		/// </summary>
		protected bool Version_1()
		{
			var repository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

			BlockSubmissions(repository);

			return true;
		}

		/// <summary>
		/// Acts only before logon and only on a file whose extension is .foup, compared without
		/// regard to case. For example "C:\data\fix.FOUP" is applied and reported as "fix".
		/// </summary>
		Processed ICommandLine.Process(bool beforeLogon, string[] arguments)
		{
			if (!beforeLogon) return Processed.No;

			// arguments must hold at least one element; the first is taken as the file path.
			var fileName = arguments[0];

			if (string.Compare(Path.GetExtension(fileName), ".foup", true) == 0)
			{
				this._waitingService.ShowStatusMessage("Applying " + fileName);

				var sessionManager = _iocContainer.Resolve<SessionManager>();
				// Stored in the class's fields rather than locals, so other members of the class
				// can reach the same connection and transaction while the file is applied.
				this._connection = (SqlConnection) sessionManager.Connection;
				this._transaction = sessionManager.BeginTransaction();
				try
				{
					using (StreamReader reader = File.OpenText(fileName))
					{
						// The whole file is one base64 text, decoded to bytes and then read as
						// UTF-8. A file that is not valid base64 throws FormatException inside the
						// try, and the transaction is rolled back.
						var sentence = reader.ReadToEnd();
						var Bytes = Convert.FromBase64String(sentence);
						var s = System.Text.Encoding.UTF8.GetString(Bytes);
						Execute(s);
					}
					// The commit runs only after Execute returns without throwing; the success
					// message follows it.
					sessionManager.CommitTransaction(_transaction);
					var messagingService = _iocContainer.Resolve<IMessagingService>();
					messagingService.Show("Successfully applied updates from " + Path.GetFileNameWithoutExtension(fileName));

					return Processed.Yes;

				}
				catch (Exception)
				{
					// Any exception from reading, decoding or Execute rolls the transaction back.
					// throw; then rethrows the same exception with its stack trace.
					sessionManager.RollbackTransaction(_transaction);
					throw;
				}
			}
			else
			{
				// With any other extension nothing is opened and no transaction is started.
				return Processed.No;
			}
		}

		/// <summary>
		/// Each pass below queries loadable WorkItems of one category, with the class restriction
		/// leaving out subclasses, and saves each item it changes.
		/// </summary>
		protected bool Version_0()
		{

			Application application = _iocContainer.Resolve(Type.GetType("EvvaRex.SalesGear.Interop.Work.IInteropHost, EvvaRex.SalesGear.Interop.Work")) as Application;



			Migrate migrate = new Migrate(_iocContainer, this._messages);

			// The migration runs only when the existing database is found; the passes after it run
			// either way.
			if (migrate.DoesDatabaseExist())
			{
				migrate.MigrateIntermediaries();
				migrate.MigrateInstitutions();
				migrate.MigratePersons();
				migrate.MigrateRelationships();

				// The status message is shown before the history upgrade starts.
				_waitingService.ShowStatusMessage("Migrating existing Finalisor Clients");
				MigrateUtils.UpgradeHistory();

				migrate.MigrateQuotations();
			}

			var repository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			IList<WorkItem> workItems = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["IAT_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			// Delete ILEAP from IAT
			foreach (WorkItem workItem in workItems)
			{

				String aData = workItem.Data.AsString;
				XmlDocument xDoc = new XmlDocument();
				// A null resolver stops LoadXml from resolving external DTDs or entities named in
				// the stored data.
				xDoc.XmlResolver = null;
				// Items with null or empty data are skipped, since LoadXml would throw on them.
				if (string.IsNullOrEmpty(aData))
					continue;
				xDoc.LoadXml(aData);
				// Matches a Contract element anywhere in the document whose ContractID attribute
				// is "20002"; one match is enough to hide the item.
				if (xDoc.SelectSingleNode("//Contract[@ContractID=\"20002\"]") != null)
				{
					workItem.CanLoad = false;
					repository.Save(workItem,false);
				}
			}

			// Delete OLCILM and CILIM from GLX Persona
			IList<WorkItem> GLXSAworkItems = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["GLX_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			// Every loadable GLX_SA item is hidden without looking at its data; GLX_NAM below is
			// treated the same way.
			foreach (WorkItem GLXSA in GLXSAworkItems)
			{
				GLXSA.CanLoad = false;
				repository.Save(GLXSA, false);
			}

			IList<WorkItem> GLXNAMworkItems = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["GLX_NAM"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem GLXNAM in GLXNAMworkItems)
			{
				GLXNAM.CanLoad = false;
				repository.Save(GLXNAM, false);
			}

			// Delete Golden Circle from GLX Persona
			IList<WorkItem> PKGSAworkItems = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["PKG_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem PKGSA in PKGSAworkItems)
			{
				String aData = PKGSA.Data.AsString;
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.LoadXml(aData);
				// PackageID is a child element here, not an attribute.
				// <AdviceRecord><PackageID>19</PackageID></AdviceRecord> matches, but
				// <AdviceRecord PackageID="19"/> does not.
				if (xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"19\"]") != null)
				{
					PKGSA.CanLoad = false;
					repository.Save(PKGSA, false);
				}
			}

			IList<WorkItem> IATSAworkItems = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["IAT_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem workItem in IATSAworkItems)
			{

				String aData = workItem.Data.AsString;
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				if (string.IsNullOrEmpty(aData))
					continue;
				xDoc.LoadXml(aData);

				// Runs separate searches over the whole document. An item is hidden when some
				// ProductOption has ContractID 20001 and some ProductOption, not necessarily the
				// same one, has OptionID 8 or 9. For example, ContractID 20001 on one option and
				// OptionID 9 on another still hides it.
				if (xDoc.SelectSingleNode("//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ContractID=\"20001\"]") != null)
				{
					if (xDoc.SelectSingleNode("//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[OptionID=\"8\"]") != null ||
					xDoc.SelectSingleNode("//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[OptionID=\"9\"]") != null )
					{
						workItem.CanLoad = false;
						repository.Save(workItem, false);
					}
				}
			}

			IList<WorkItem> IFSAworkItems = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["IF_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem IFSA in IFSAworkItems)
			{
				String aData = IFSA.Data.AsString;
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.LoadXml(aData);
				// XPath is case-sensitive, so this matches only a lower-case quote element whose
				// plan attribute is "IFSACapPres".
				if (xDoc.SelectSingleNode("//quote[@plan=\"IFSACapPres\"]") != null)
				{
					IFSA.CanLoad = false;
					repository.Save(IFSA, false);
				}
			}

			IList<WorkItem> PKGSAworkItem = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["PKG_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem PKGSA in PKGSAworkItem)
			{
				String aData = PKGSA.Data.AsString;
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.LoadXml(aData);
				// The item is hidden when any AdviceRecord has PackageID 1, 2, 3 or 15. The
				// searches are joined with ||, so the first match skips the rest.
				if (xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"1\"]") != null || xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"2\"]") != null || xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"3\"]") != null || xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"15\"]") != null)
				{
					PKGSA.CanLoad = false;
					repository.Save(PKGSA, false);
				}
			}

			IList<WorkItem> PKGNAMworkItem = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["PKG_NAM"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem PKGNAM in PKGNAMworkItem)
			{
				String aData = PKGNAM.Data.AsString;
				XmlDocument xDoc = new XmlDocument();
				xDoc.XmlResolver = null;
				xDoc.LoadXml(aData);
				// Same test for PKG_NAM, with PackageID 4, 5, 6 or 17.
				if (xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"4\"]") != null || xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"5\"]") != null || xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"6\"]") != null || xDoc.SelectSingleNode("//AdviceRecord[PackageID=\"17\"]") != null)
				{
					PKGNAM.CanLoad = false;
					repository.Save(PKGNAM, false);
				}
			}


			// Rename ReinbursementRate to ReimbursementRate in health quotes
			IList<WorkItem> workItemsHealth = repository.GetByCriteria<WorkItem>(
				Restrictions.Eq("Category", EvvaRex.SalesGear.Domain.Work.WorkItems.Info.CategoryInfos.Items["HEALTH_SA"]),
				Restrictions.Eq("CanLoad", true),
				Restrictions.Eq("class", typeof(WorkItem)));

			foreach (WorkItem workItemHealth in workItemsHealth)
			{
				// Plain text replacement, without parsing.
				// <ReinbursementRate>0.8</ReinbursementRate> becomes
				// <ReimbursementRate>0.8</ReimbursementRate>, while a tag with attributes or a
				// self-closing tag is left as it is. Every loadable health item is saved, changed
				// or not.
				string amendedWorkItem = workItemHealth.Data.AsString;
				amendedWorkItem = amendedWorkItem.Replace("<ReinbursementRate>", "<ReimbursementRate>");
				amendedWorkItem = amendedWorkItem.Replace("</ReinbursementRate>", "</ReimbursementRate>");
				workItemHealth.Data.AsString = amendedWorkItem;
				repository.Save(workItemHealth, false);
			}

			return true;

		}


		/// <summary>
		/// Returns true whenever BlockAllCases returns without throwing.
		/// </summary>
		protected bool Version_201803271340()
		{
			var repository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
			BlockAllCases(repository);
			return true;
		}

	}
}
