/*
 * Upgrades a SQL Server database from one version to a target inside a single transaction.
 * PerformUpgrade opens the transaction and runs the pre-schema scripts from Schema.7z, disables
 * constraints, loads reference scripts from ReferenceData.7z, then runs the post-schema scripts.
 * It then invokes each Version_N method found by reflection, records the version read from the
 * application config and re-enables constraints before committing. Every SQL call goes through the
 * shared _connection and _transaction fields, so these must be set, as PerformUpgrade does, before
 * any script or count runs. Version_4 and its helpers rewrite the XML stored in work items and
 * save each changed item through a repository.
 */
using Unity;
using EvvaRex.SalesGear;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Data.Upgrade;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Reference.Shared;
using SevenZip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public partial class Upgrade : EvvaRex.SalesGear.Core.ICommandLine
    {
        /// <summary>
        /// Shown to the user after a successful PerformUpgrade, and only when non-empty;
        /// PerformUpgrade only reads it.
        /// </summary>
        private readonly System.Text.StringBuilder _messages = new System.Text.StringBuilder();

        /// <summary>
        /// The waiting service is resolved once here; the container is kept for the later lookups
        /// of the session manager, repositories, version manager and messaging service.
        /// </summary>
        public Upgrade(IUnityContainer iocContainer)
        {
            _iocContainer = iocContainer;
            _waitingService = _iocContainer.Resolve<IWaitingService>();
        }

        #region Upgrade version methods...
        /// <summary>
        /// Found by GetVersionsToApply through its "Version_" name and invoked with no arguments;
        /// returning false makes PerformUpgrade throw and roll back. Each query selects loadable
        /// WorkItems of given categories, parses their Data XML, and either sets CanLoad to false
        /// or strips IRP nodes, saving each changed item.
        /// </summary>
        protected bool Version_4()
        {
            Repository<BaseWorkItem, Guid> Repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            // The "class" restriction limits results to rows mapped exactly as WorkItem, and only
            // items still marked CanLoad are returned.
            IList<WorkItem> workItems = Repo.GetByCriteria<WorkItem>(
                Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]),
                Restrictions.Eq("CanLoad", true),
                Restrictions.Eq("class", typeof(WorkItem)));

            foreach (var workItem in workItems)
            {
                // No empty check in this loop: an empty or malformed Data string makes LoadXml
                // throw an XmlException, which propagates out of the whole upgrade.
                var xml = workItem.Data.AsString;
                var workItemDom = new XmlDocument();
                workItemDom.LoadXml(xml);
                if (workItemDom.SelectSingleNode(@"//Contract[@ContractID=""7""]") != null)
                {
                    // && binds tighter than ||, so this reads as FLEXINV present and (a GCF
                    // product or a MAT product present). Each node is searched separately, so a
                    // FLEXINV product with SellType "X" plus another product with SellType "GCF"
                    // also matches.
                    if (workItemDom.SelectSingleNode(@"//Product[@ProductCode=""FLEXINV""]") != null &&
                        workItemDom.SelectSingleNode(@"//Product[@SellType=""GCF""]") != null ||
                        workItemDom.SelectSingleNode(@"//Product[@ProductCode=""FLEXINV""]") != null &&
                        workItemDom.SelectSingleNode(@"//Product[@SellType=""MAT""]") != null)
                    {

                        // Only the flag changes; the XML itself is left as it is.
                        workItem.CanLoad = false;
                        Repo.Save(workItem, false);
                    }
                }
            }

            workItems = Repo.GetByCriteria<WorkItem>(
                Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_NAM"]),
                Restrictions.Eq("CanLoad", true),
                Restrictions.Eq("class", typeof(WorkItem)));

            foreach (var workItem in workItems)
            {
                var xml = workItem.Data.AsString;
                var workItemDom = new XmlDocument();
                workItemDom.LoadXml(xml);
                if (workItemDom.SelectSingleNode(@"//Contract[@ContractID=""5""]") != null)
                {
                    // Same precedence as the MAXINV_SA test: NSELECTINV present and either a GCF
                    // or a MAT product present, not necessarily the same element.
                    if (workItemDom.SelectSingleNode(@"//Product[@ProductCode=""NSELECTINV""]") != null &&
                        workItemDom.SelectSingleNode(@"//Product[@SellType=""GCF""]") != null ||
                        workItemDom.SelectSingleNode(@"//Product[@ProductCode=""NSELECTINV""]") != null &&
                        workItemDom.SelectSingleNode(@"//Product[@SellType=""MAT""]") != null)
                    {
                        workItem.CanLoad = false;
                        Repo.Save(workItem, false);
                    }
                }
            }

            workItems = Repo.GetByCriteria<WorkItem>(
               Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
               Restrictions.Eq("CanLoad", true),
               Restrictions.Eq("class", typeof(WorkItem)));
            if (workItems.Count > 0)
            {
                foreach (var workItem in workItems)
                {
                    var xml = workItem.Data.AsString;
                    var workItemDom = new XmlDocument();
                    if (string.IsNullOrEmpty(xml))
                        continue;
                    workItemDom.LoadXml(xml);
                    // Goal is matched as a child element's text here, not as an attribute as in
                    // the contract and product tests above.
                    if (workItemDom.SelectSingleNode(@"//Quote/Advice/AdviceRecord[Goal=""8""]") != null)
                    {
                        workItem.CanLoad = false;
                        Repo.Save(workItem, false);
                    }
                }
            }

            // A second pass over IAT_SA with a different test on the product selections.
            workItems = Repo.GetByCriteria<WorkItem>(
                           Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                           Restrictions.Eq("CanLoad", true),
                           Restrictions.Eq("class", typeof(WorkItem)));
            if (workItems.Count > 0)
            {
                foreach (var workItem in workItems)
                {
                    var xml = workItem.Data.AsString;
                    var workItemDom = new XmlDocument();
                    if (string.IsNullOrEmpty(xml))
                        continue;
                    workItemDom.LoadXml(xml);
                    // When a selection with UniqueID 2 exists, only selections 1 and 2 are tested
                    // for option 20002; otherwise an option 20002 under any selection matches.
                    // Both inner tests can match, saving the item twice with the same value.
                    if (workItemDom.SelectSingleNode(
                        @"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[UniqueID=""2""]") !=
                        null)
                    {
                        if (
                            workItemDom.SelectSingleNode(
                                @"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[UniqueID=""1""]/ProductOptions/ProductOption[ContractID=""20002""]") != null)
                        {
                            workItem.CanLoad = false;
                            Repo.Save(workItem, false);
                        }
                        if (
                            workItemDom.SelectSingleNode(
                                @"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection[UniqueID=""2""]/ProductOptions/ProductOption[ContractID=""20002""]") != null)
                        {
                            workItem.CanLoad = false;
                            Repo.Save(workItem, false);
                        }
                    }
                    else if (
                        workItemDom.SelectSingleNode(
                            @"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ContractID=""20002""]") !=
                        null)
                    {
                        workItem.CanLoad = false;
                        Repo.Save(workItem, false);
                    }
                }
            }
            workItems = Repo.GetByCriteria<WorkItem>(
                          Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                          Restrictions.Eq("CanLoad", true),
                          Restrictions.Eq("class", typeof(WorkItem)));
            if (workItems.Count > 0)
            {
                foreach (var workItem in workItems)
                {
                    var xml = workItem.Data.AsString;
                    var workItemDom = new XmlDocument();
                    workItemDom.LoadXml(xml);
                    // No empty check here, so an empty Data string throws from LoadXml as in the
                    // first loop.
                    if (workItemDom.SelectSingleNode(
                        @"//AdviceRecord[PackageID=""19""]") !=
                        null)
                    {
                        workItem.CanLoad = false;
                        Repo.Save(workItem, false);
                    }
                }
            }

            // The | operator joins the six category restrictions into one OR, which is combined
            // with the CanLoad and class restrictions.
            workItems =
                Repo.GetByCriteria<WorkItem>(Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]) |
                                             Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_NAM"]) |
                                             Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]) |
                                             Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) |
                                             Restrictions.Eq("Category", CategoryInfos.Items["MAXINC_SA"]) |
                                             Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                                             Restrictions.Eq("CanLoad", true),
                                             Restrictions.Eq("class", typeof(WorkItem)));
            foreach (var workItem in workItems)
            {
                var xml = workItem.Data.AsString;
                var workItemDom = new XmlDocument();
                if (string.IsNullOrEmpty(xml))
                    continue;
                workItemDom.LoadXml(xml);

                // RemoveIRPNode writes back and saves every item, even when no IRP node is found.
                RemoveIRPNode(Repo, workItem, workItemDom);
            }


            workItems =
                Repo.GetByCriteria<WorkItem>(Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]) |
                                             Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]),
                                             Restrictions.Eq("CanLoad", true),
                                             Restrictions.Eq("class", typeof(WorkItem)));
            foreach (var workItem in workItems)
            {
                var xml = workItem.Data.AsString;
                var workItemDom = new XmlDocument();
                workItemDom.LoadXml(xml);

                // The XPath != test is true when any AdviceRecord has a PackageID child whose text
                // is not 19; a document whose only PackageID is 19, or which has none, is left
                // unchanged.
                if (workItemDom.SelectSingleNode(
                        @"//AdviceRecord[PackageID!=""19""]") !=
                        null)
                {
                    RemoveIRPNode(Repo, workItem, workItemDom);
                }
            }

            // Runs after the loads and IRP removal above, over the SA categories only.
            UpdateILBDCodeForSymmetryCautiousFund(Repo);

            return true;
        }

        /// <summary>
        /// For each Fund whose FundInfo/FundName text is exactly the given fund name, inserts a
        /// FundCode element before FundName inside FundInfo and another before FundInfo inside
        /// Fund. Only the first Contracts/Contract/Products node is examined. No existing FundCode
        /// is checked for, so a second run adds another pair.
        /// </summary>
        private static void UpdateILBDCodeForSymmetryCautiousFund(Repository<BaseWorkItem, Guid> repo)
        {
            var workItems =
               repo.GetByCriteria<WorkItem>(Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]) |
                                            Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]) |
                                            Restrictions.Eq("Category", CategoryInfos.Items["MAXINC_SA"]),
                                            Restrictions.Eq("CanLoad", true),
                                            Restrictions.Eq("class", typeof(WorkItem)));
            foreach (var workItem in workItems)
            {
                var xml = workItem.Data.AsString;
                var workItemDom = new XmlDocument();
                if (string.IsNullOrEmpty(xml))
                    continue;
                workItemDom.LoadXml(xml);

                var productsNode = workItemDom.SelectSingleNode(@"//Quote/Contracts/Contract/Products");

                if (productsNode != null)
                {
                    foreach (XmlNode productNode in productsNode.ChildNodes)
                    {
                        var fundsNode = productNode.SelectSingleNode("Funds");
                        if (fundsNode != null)
                            foreach (XmlNode fundNode in fundsNode)
                            {
                                if (fundNode.Name == "Fund")
                                {
                                    var existingFundInfo = fundNode.SelectSingleNode("FundInfo");
                                    if (existingFundInfo != null)
                                    {
                                        var fundNameNode = existingFundInfo.SelectSingleNode("FundName");
                                        if (fundNameNode != null &&
                                            fundNameNode.InnerText == "Symmetry Cautious Fund of Funds A Class")
                                        {
                                            XmlNode fundCodeNode = workItemDom.CreateElement("FundCode");
                                            fundCodeNode.InnerText = "SYM_CAUT_FOF_A";
                                            existingFundInfo.InsertBefore(fundCodeNode, fundNameNode);

                                            XmlNode fundInfoCodeNode = workItemDom.CreateElement("FundCode");
                                            fundInfoCodeNode.InnerText = "SYM_CAUT_FOF_A";
                                            fundNode.InsertBefore(fundInfoCodeNode, existingFundInfo);

                                            // Data is written back and saved for every matching
                                            // fund, so an item with two matching funds is saved
                                            // twice, the second time with both changes.
                                            workItem.Data.AsString = workItemDom.OuterXml;
                                            repo.Save(workItem, false);
                                        }
                                    }
                                }
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Removes every element named IRP anywhere in the document, then replaces the item's Data
        /// with the edited XML and saves it.
        /// </summary>
        private static void RemoveIRPNode(Repository<BaseWorkItem, Guid> repo, WorkItem quote, XmlDocument dom)
        {
            XmlNodeList irp = dom.SelectNodes("//IRP");

            foreach (XmlNode irpNode in irp)
            {
                irpNode.ParentNode.RemoveChild(irpNode);
            }

            quote.Data.AsString = dom.OuterXml;

            repo.Save(quote, false);
        }
        #endregion

        /// <summary>
        /// The archive sort predicate is used to determine the order in which scripts will be applied.
        /// Handles script filtering based on a predicate
        /// Script format: [PRE|POST]_[VERSION_ID]_[DESCRIPTION].sql
        /// </summary>
        public void ExecuteZippedScripts(string zipPath, Comparison<string> sort, Func<string, bool> filter)
        {
            // Sorts the archive's entry names, applies the optional filter, and runs each selected
            // script's text in chunks of lines through Execute, stepping the progress indicator
            // once per chunk and once at the end.
            using (var extractor = new SevenZipExtractor(zipPath))
            {
                var archiveFileEntries = extractor.ArchiveFileNames.ToList();
                // List.Sort is not stable, so entries that the comparison treats as equal, such as
                // two scripts with the same version number, may run in either order.
                if (sort != null)
                {
                    archiveFileEntries.Sort(sort);
                }
                else
                {
                    // With no comparison given, names are sorted by the default culture-sensitive
                    // string order.
                    archiveFileEntries.Sort();
                }

                // Where is lazy: Count() and the foreach each enumerate it, so the filter is
                // called twice per entry.
                IEnumerable<string> entries =
                    filter == null ? archiveFileEntries : archiveFileEntries.Where(filter);

                // The total is entries plus 2, but a step is taken per chunk, so a file longer
                // than 5000 lines takes more than one step and can push the count past the total.
                using (var busyWaiting = _waitingService.Start("Applying SQL Scripts", entries.Count() + 2))
                {
                    // Collects the name of every file started, so the failure message lists all
                    // files processed up to and including the one that failed.
                    var fileBuilder = new System.Text.StringBuilder();

                    try
                    {
                        foreach (string file in entries)
                        {
                            _waitingService.ShowStatusMessage("Updating database schema");
                            fileBuilder.AppendLine(file);

                            // Each entry is extracted whole into memory before being read line by
                            // line.
                            using (var stream = new MemoryStream())
                            {
                                extractor.ExtractFile(file, stream);
                                stream.Position = 0;

                                var reader = new StreamReader(stream);
                                string line = null;

                                do
                                {
                                    var commandBuilder = new StringBuilder();
                                    int lineCount = 0;
                                    const int BatchSize = 5000;
                                    // Each script is sent in chunks of up to 5000 lines, and each
                                    // chunk is one SqlCommand. A 12000-line file runs as 5000,
                                    // 5000 and 2000 lines. A file of exactly 5000 lines is
                                    // followed by one empty chunk, which is not executed.
                                    while (lineCount++ < BatchSize)
                                    {
                                        line = reader.ReadLine();
                                        if (null == line)
                                        {
                                            break;
                                        }

                                        commandBuilder.AppendLine(line);
                                    }

                                    _waitingService.ShowStatusMessage("Executing script:" + file);
                                    // Chunks are cut by line count alone, so no single statement
                                    // in a script may span a 5000-line boundary.
                                    if (commandBuilder.Length > 0)
                                    {
                                        Execute(commandBuilder.ToString());
                                    }
                                    busyWaiting.Step();
                                } while (line != null);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        _waitingService.ShowStatusMessage("Upgrade failing at " + fileBuilder);
                        _waitingService.ShowStatusMessage("Exception:" + exception.Message);
                        _waitingService.ShowStatusMessage("Stack trace: " + exception.StackTrace);

                        // Wraps the error with the file list; PerformUpgrade's handler then rolls
                        // back the transaction.
                        throw new Exception("Build: " + fileBuilder, exception);
                    }

                    busyWaiting.Step();
                }
            }
        }


        /// <summary>
        /// Update Reference tables  from file (streaming)
        /// </summary>
        protected void CreateSystemData(SessionManager session)
        {
            // Relative path, resolved against the current working directory rather than the
            // assembly folder used by UpdateDBVersion.
            string fileName = Path.Combine("Misc", "ReferenceData.7z");

            if (!File.Exists(fileName))
            {
                throw new DataUpgradeException("File not found: ReferenceData.7z");
            }

            _waitingService.ShowStatusMessage("Updating system data");
            // With no comparison or filter, every entry in the archive runs in default string
            // order.
            ExecuteZippedScripts(fileName, null, null);
        }

        /// <summary>
        /// Runs one batch on the shared connection with a 300-second timeout, enlisted in the
        /// current transaction so a rollback undoes it.
        /// </summary>
        private void Execute(string command)
        {
            var dbCommand = new SqlCommand(command, _connection)
            {
                CommandTimeout = 300
            };

            _transaction.Enlist(dbCommand);
            dbCommand.ExecuteNonQuery();
        }


        /// <summary>
        /// Takes the second underscore-separated part of the name without directory or extension:
        /// "PRE_12_AddTable.sql" gives ["PRE","12","AddTable"] and so 12. A missing or non-numeric
        /// part leaves 0.
        /// </summary>
        private long FileId(string fileName)
        {
            string[] parts = Path.GetFileNameWithoutExtension(fileName).Split(new[] { '_' });
            long version = 0;
            if (parts.Length > 1)
            {
                long.TryParse(parts[1], out version);
            }

            return version;
        }

        /// <summary>
        /// Split always returns at least one part, so this is true only when the first part is
        /// "post" in any case: "Post_3_x.sql" is post, and anything else counts as pre.
        /// </summary>
        private bool PostSchema(string fileName)
        {
            string[] parts = Path.GetFileNameWithoutExtension(fileName).Split(new[] { '_' });

            return (parts.Length > 0) && parts[0].Equals("post", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Update Database schema
        /// </summary>
        protected void UpdateSchema(SessionManager session, long start, long target, bool post)
        {
            string fileName = Path.Combine("Misc", "Schema.7z");
            if (!File.Exists(fileName))
            {
                throw new DataUpgradeException("File not found: Schema.7z");
            }

            _waitingService.ShowStatusMessage("Updating database schema");

            // Keeps versions in the half-open range [start, target) whose phase matches: with
            // start 3 and target 5, PRE_3 and PRE_4 run in the pre pass and PRE_5 does not. Names
            // without a numeric id get 0 and run only when start is 0.
            Func<string, bool> filter = entry =>
            {
                long versionId = FileId(entry);
                return versionId >= start && versionId < target && (post == PostSchema(entry));
            };

            // Sorting by number, not text, runs version 10 after version 9.
            ExecuteZippedScripts(
                fileName,
                (x, y) => FileId(x).CompareTo(FileId(y)),
                filter);

            // Runs after every schema pass, both pre and post.
            Execute(CleanPrimaryKeys);
        }

        /// <summary>
        /// Counts rows in three fixed tables on the shared transaction and reports them as one
        /// status message.
        /// </summary>
        public void GetRecordCounts(string prefix)
        {
            string[] entities = { "Party", "Intermediary", "WorkItem" };

            const string SQL = @"SELECT COUNT(*) FROM {0}";

            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("# of records {0} upgrade: ", prefix);

            foreach (var entity in entities)
            {
                SqlCommand dbCommand = new SqlCommand(string.Format(SQL, entity), _connection) { CommandTimeout = 300 };
                _transaction.Enlist(dbCommand);
                builder.AppendFormat("{0}: {1}, ", entity, dbCommand.ExecuteScalar());
            }

            // Drops only the trailing space, so the message ends with a comma.
            builder.Remove(builder.Length - 1, 1);

            _waitingService.ShowStatusMessage(builder.ToString());
        }

        /// <summary>
        /// Upgrade database to target version
        /// </summary>
        public void PerformUpgrade(long fromVersion, long targetVersion)
        {
            SessionManager iocSession = _iocContainer.Resolve<SessionManager>();

            _waitingService.StartLong();

            try
            {
                // Checked before any connection or transaction is used, so nothing is rolled back
                // in this case.
                if (fromVersion > targetVersion)
                {
                    throw new DatabaseNewerThanExpectedException();
                }

                try
                {
                    // The session's connection must be a SqlConnection or this cast throws; the
                    // connection and transaction are kept in fields for Execute and
                    // GetRecordCounts.
                    _connection = (SqlConnection)iocSession.Connection;
                    _transaction = iocSession.BeginTransaction();

                    // A start version of 0 is treated as a new database, where the counted tables
                    // may not exist yet.
                    if (fromVersion > 0)
                    {
                        GetRecordCounts("before");
                    }

                    _waitingService.ShowStatusMessage("Before update schema");

                    UpdateSchema(iocSession, fromVersion, targetVersion, post: false);

                    _waitingService.ShowStatusMessage("After update schema");

                    _waitingService.ShowStatusMessage("Before disable constraints");

                    // Constraints stay disabled through the reference data, post scripts and C#
                    // steps, and are re-enabled only after the version is recorded.
                    Execute(DisableConstraints);

                    _waitingService.ShowStatusMessage("After disable constraints");

                    _waitingService.ShowStatusMessage("Before create system data");

                    CreateSystemData(iocSession);

                    _waitingService.ShowStatusMessage("After create system data");

                    _waitingService.ShowStatusMessage("Before update schema  (Post)");

                    UpdateSchema(iocSession, fromVersion, targetVersion, post: true);

                    _waitingService.ShowStatusMessage("After update schema (Post)");

                    _waitingService.ShowStatusMessage("Before .cs file updates");

                    var versions = GetVersionsToApply(fromVersion, targetVersion);

                    foreach (var version in versions)
                    {
                        // Type.EmptyTypes is an empty array, so each method is called with no
                        // arguments; each Version_N must return bool, since a void method returns
                        // null here and the cast throws.
                        bool success = version.Value == null || (bool) version.Value.Invoke(this, Type.EmptyTypes);
                        if (!success)
                        {
                            throw new DataUpgradeException(".cs file update failed");
                        }
                    }

                    _waitingService.ShowStatusMessage("After .cs file updates");

                    // The version recorded comes from the application config, not from
                    // targetVersion.
                    UpdateDBVersion();

                    _waitingService.ShowStatusMessage("Before enable constraints");

                    SqlCommand dbCommand = new SqlCommand(EnableConstraints, _connection){ CommandTimeout = 300};
                    _transaction.Enlist(dbCommand);
                    dbCommand.ExecuteNonQuery();

                    _waitingService.ShowStatusMessage("After enable constraints");

                    GetRecordCounts("after");

                    // Commit happens only after every step above succeeds; any exception is caught
                    // below instead.
                    iocSession.CommitTransaction(_transaction);
                }
                catch (Exception ex)
                {
                    _waitingService.ShowStatusMessage(ex.Message);
                    // Rolls back everything done on the transaction, then rethrows with the
                    // original stack trace.
                    iocSession.RollbackTransaction(_transaction);

                    throw;
                }
            }
            finally
            {
                // Runs on success and failure, including the newer-database exception.
                _waitingService.StopLong();
            }

            // Reached only when the upgrade committed, since every failure rethrows.
            if (_messages.Length > 0)
            {
                var service = _iocContainer.Resolve<IMessagingService>();
                service.Show("Your database was migrated, but the following problems occured:\n" + _messages);
            }
        }

        /// <summary>
        /// Update database version from configuration
        /// </summary>
        public void UpdateDBVersion()
        {
            // The config is read from beside the executing assembly, not from the working
            // directory.
            string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var configFile = new System.Configuration.ExeConfigurationFileMap();
            configFile.ExeConfigFilename = Path.Combine(exePath, "FrontOffice.exe.config");

            var cfg = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFile, System.Configuration.ConfigurationUserLevel.None);

            var setting =
                (System.Configuration.ClientSettingsSection)
                cfg.GetSection(
                    "applicationSettings/EvvaRex.SalesGear.Windows.Main.Properties.Settings");

            // Throws if the section or setting is missing or the value is not a whole number.
            var dbVersion = long.Parse(setting.Settings.Get("DatabaseVersion").Value.ValueXml.InnerText);

            var manager = _iocContainer.Resolve<VersionManager>();
            manager.SetNewVersion(dbVersion);
        }

        /// <summary>
        /// Updates DB version in own sql transaction
        /// </summary>
        public void UpdateDBVersionInOwnTransaction()
        {
            SessionManager iocSession = _iocContainer.Resolve<SessionManager>();
            // Overwrites the shared _transaction field, which Execute and GetRecordCounts also
            // use.
            _transaction = iocSession.BeginTransaction();
            try
            {
                UpdateDBVersion();
                iocSession.CommitTransaction(_transaction);
            }
            catch (Exception ex)
            {
                iocSession.RollbackTransaction(_transaction);

                throw ex;
            }
        }

        /// <summary>
        /// GetMethods with these flags finds non-public methods such as the protected Version_4,
        /// but not public ones. Any such name containing "Version_" with a non-numeric rest makes
        /// long.Parse throw, and two methods with the same number make ToDictionary throw.
        /// </summary>
        private IOrderedEnumerable<KeyValuePair<long, MethodInfo>> GetVersionsToApply(long start, long targetVersion)
        {
            var dictionary =
                GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).
                    Where(x => x.Name.Contains("Version_")).
                    ToDictionary(m => long.Parse(m.Name.Replace("Version_", "")));

            // Version_N methods run when start <= N < targetVersion, in ascending order, as the
            // schema scripts do. For example, with start=3 and target=5, steps 3 and 4 run, and a
            // new database (start=0) runs Version_0.
            return dictionary.Where(key => key.Key >= start && key.Key < targetVersion).OrderBy(key => key.Key);
        }
    }
}
