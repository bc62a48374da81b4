/*
 * Runs one-off data upgrades that are due by date. Execute reads every DateUpdateInfo record and
 * looks at those that are due and not completed. For each, it finds by reflection an instance
 * method named Upgrade_ plus the record's date digits and runs it. On the first that succeeds, it
 * marks the record completed and returns. Failures are shown in a message box, stored in the
 * record's LastError and returned as an error response. Upgrade_20120801 stops matching IFRIP work
 * items from loading and deactivates product options in a Jet OLE DB database.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Unity;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.DateUpdates.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using Status = EvvaRex.SalesGear.Core.Status;
using EvvaRex.SalesGear.Data.Upgrade.Properties;
using System.Data.OleDb;
using EvvaRex.SalesGear.Data.Upgrade;
using System.IO;
using System.Xml;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public class UpgradeByDate : ICommandLine
    {  
             #region local constants

            private const int Success = 0;
            private const int Failure = 1;
            #endregion local constants

        #region instance variables
            /// <summary>
            /// The container from which we can retrieve the required extension instances at runtime.
            /// </summary>
            private readonly IUnityContainer _iocContainer;

            #endregion

        /// <summary>
        /// The container must supply Repository&lt;DateUpdateInfo, int&gt; and
        /// Repository&lt;BaseWorkItem, Guid&gt;; both are resolved when the upgrades run.
        /// </summary>
        public UpgradeByDate(IUnityContainer iocContainer)
        	
        {
        	_iocContainer = iocContainer;
        }

        public Core.Response Execute()
        {
            // Dates are compared as yyyyMMdd integers, so a record dated 20120801 is due on that
            // day and on any later day, whose number is larger.
            string today = DateTime.Now.ToString("yyyyMMdd");

            try
            {
                // get list of date update records
                var repo = _iocContainer.Resolve<Repository<DateUpdateInfo, int>>();
                var records = repo.GetAll();


                // step through the list of upgrade dates
                foreach (DateUpdateInfo record in records)
                {
                    string updateDate = record.ExecutionDate.ToShortDateString();
                    // Only this second format is used. "yyy" writes the year with at least three
                    // digits, so a four-digit year gives the same eight digits as "yyyyMMdd", e.g.
                    // 20120801. That value is both the number compared and the suffix of
                    // Upgrade_20120801.
                    updateDate = record.ExecutionDate.ToString("yyyMMdd");

                    // check if the upgrade date is due
                    if (Convert.ToInt32(updateDate) <= Convert.ToInt32(today) && !Convert.ToBoolean(record.Completed))
                    {
                        // get the appropriate method
                        MethodInfo method = GetType().GetMethod(String.Format("Upgrade_{0}", updateDate), BindingFlags.NonPublic | BindingFlags.Instance);

                        // it must be done
                        try
                        {
                            // GetMethod searches non-public instance methods, which finds the
                            // protected Upgrade_20120801; a due record with no such method throws
                            // here, and the message is recorded as its LastError.
                            if (method == null)
                            {
                                throw new Exception("Unable to perform date upgrade.");
                            }

                            // do it
                            if ((bool)method.Invoke(this, Type.EmptyTypes))
                            {
                                // succeeded, mark it complete
                                record.Completed = true;
                                // Saving right after a true result records completion, so the
                                // upgrade does not run again on later calls; a false result skips
                                // this and the loop moves on to the next record.
                                repo.Save(record, true);
                                // Returns after the first successful upgrade, so any other due
                                // records run on later calls to Execute.
                                return Core.Response.Success;
                            }
                        }
                        catch (Exception x)
                        {
                            MessageBox.Show(x.Message);
                            // Exceptions from Invoke arrive wrapped in TargetInvocationException,
                            // so the inner message, the upgrade's own text, is preferred for
                            // LastError.
                            record.LastError = x.InnerException != null ? x.InnerException.Message : x.Message; 
                            repo.Save(record, true);
                            // The returned error carries the outer message, while the record keeps
                            // the inner one.
                            return new Core.Response(Core.Status.Error, x.Message);
                        }
                    }
                } // for all upgrade records

                // Reached when nothing was due or when no due upgrade returned true.
                return new Response(Core.Status.Success, "");
            }
            catch (Exception e)
            {
                // Catches failures outside a single upgrade, such as resolving the repository,
                // reading the records or saving LastError in the catch above.
                MessageBox.Show(e.Message);
                return Core.Response.Exception(e, e.InnerException != null ? e.InnerException.Message : e.Message);
            }
        }

        public Processed Process(bool beforeLogon, string[] arguments)
        {
            throw new NotImplementedException();  
        }

        /// <summary>
        /// Runs three steps in order; an exception in any step skips the rest, though work items
        /// already saved by earlier steps stay blocked. Returns true only after all three finish.
        /// </summary>
        protected bool Upgrade_20120801()
        {
            try
            {
                BlockIFRIPForIAT();

                BlockIFRIPForStandAlone();

                // remove advice option from IFRIP product
                RemoveIFRIPAdviceOptionForIAT();

                return true;
            }
            catch (Exception exc)
            {
                throw new Exception("Upgrade 1 August 2012 failed. Exception: " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Queries work items of category IF_SA with CanLoad true whose mapped class is exactly
        /// WorkItem. Each one whose XML has a quote element with plan IFSARetInc gets CanLoad false
        /// and is saved. Empty or malformed XML makes LoadXml throw, which ends the pass through
        /// the wrapping catch below.
        /// </summary>
        private void BlockIFRIPForStandAlone() 
        {
            try
            { 
                var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // get all Investment Frontiers Single Application cases
                var iiratSaList = repo.GetByCriteria<WorkItem>(
                                                               Restrictions.Eq("Category", CategoryInfos.Items["IF_SA"]), 
                                                               Restrictions.Eq("CanLoad", true),
                                                               Restrictions.Eq("class", typeof(WorkItem))
                                                             );

                // check each file if the quote string is there, if so set can load to false
                foreach (WorkItem submission in iiratSaList)
                {
                    string fileContents = submission.Data.AsString;
                    XmlDocument doc = new XmlDocument();
                    // A null resolver stops the document from fetching external resources such as
                    // DTDs.
                    doc.XmlResolver = null;
                    doc.LoadXml(fileContents);
                    XmlNode iiratNode = doc.SelectSingleNode("//quote[@plan=\"IFSARetInc\"]");

                    if (iiratNode != null)
                    {
                        submission.CanLoad = false;
                        repo.Save(submission, true);
                    }
                }
            }
            catch (Exception exc)
            { 
                    Exception e = new Exception("Unable lock existing standalone Investment Frontiers Retirement Income Portfolio cases. Please contact a support consultant.", exc);
                    throw e;
            }
        } 

        /// <summary>
        /// Does the same blocking as the standalone pass, for category IAT_SA. Here empty data is
        /// skipped, and the XML is searched for a Product with ProductCode IFRETINCPORT.
        /// </summary>
        private void BlockIFRIPForIAT()
        {
            try
            {
                var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
                
                // get all Investment Frontiers Single Application cases
                var iiratSaList = repo.GetByCriteria<WorkItem>(
                                                                Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                                                                Restrictions.Eq("CanLoad", true),
                                                                Restrictions.Eq("class", typeof(WorkItem))
                                                              );
 
                // check each file if the quote string is there, if so set can load to false
                foreach (WorkItem submission in iiratSaList)
                {
                    string fileContents = submission.Data.AsString;
                    XmlDocument doc = new XmlDocument();
                    doc.XmlResolver = null;
                    if (string.IsNullOrEmpty(fileContents))
                        continue;
                    doc.LoadXml(fileContents);

                    XmlNode products = doc.SelectSingleNode("//Quote/Contracts/Contract/Products");

                    if (products != null)
                    {
                        // Each Product child under the first Products node runs the same
                        // document-wide search, so a matching item is saved once per Product
                        // child.
                        foreach (XmlNode prod in products.ChildNodes)
                        {
                            if (prod.Name == "Product")
                            {
                                XmlNode iiratNode = doc.SelectSingleNode("//Product[@ProductCode=\"IFRETINCPORT\"]");

                                if (iiratNode != null)
                                {
                                    submission.CanLoad = false;
                                    repo.Save(submission, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Exception e = new Exception("Unable lock existing IAT Investment Frontiers Retirement Income Portfolio cases. Please contact a support consultant.", exc);
                throw e;
            }
        }

        /// <summary>
        /// Deactivates four product options through OLE DB and returns true once the update has
        /// run; OLE DB errors and other errors are wrapped with different messages.
        /// </summary>
        private bool RemoveIFRIPAdviceOptionForIAT()
        {
            try
            {
                // The configured connection string takes the process's current working directory
                // as its {0} placeholder, so the database is found relative to where the process
                // was started.
                string connectionString = String.Format(
                    Settings.Default.NITConnectionString,
                    Directory.GetCurrentDirectory()
                        );

                //Append the Database password
                connectionString += ";JET OLEDB:Database Password=" + "<database-password>";
                var strQry = "UPDATE ProductOption SET Active = false WHERE (OptionId = 17 OR OptionId = 48 OR OptionId = 49 OR OptionId = 50)";
                using (var connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    var cmd = new OleDbCommand(strQry, connection);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (OleDbException exOleDb)
            {
                Exception e = new Exception("Unable to perform database update. Please contact a support consultant.", exOleDb);
                throw e;
            }
            catch (Exception exc)
            {
                Exception e = new Exception("Error updating an Access database. Please contact a support consultant.", exc);
                throw e;
            }
        } 
    }
 }
