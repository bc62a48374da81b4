/*
 * Upgrade steps that stop existing in-progress work items from loading by setting CanLoad to false
 * and saving each one. Each Version_ method resolves the work-item repository from the container.
 * It then either filters items itself or passes the repository to private Block helpers, which
 * query by category, CanLoad true and exact mapped class. Some helpers block every match, while
 * others parse each item's Data as XML and block only items that contain certain product nodes.
 * Any failure is rewrapped with a support message and the original as inner exception, so the
 * Version_ methods return true only when no exception escapes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using ADODB;
using Unity;
using NHibernate;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Data;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using DataColumn = System.Data.DataColumn;
using DataTable = System.Data.DataTable;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using System.Xml;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public partial class Upgrade : ICommandLine
    {
        /// <summary>
        /// Blocks IAT_SA items whose XML holds both a ProductOption with ContractID 7 and a Product
        /// coded DEPP2 or DIPP2; either condition alone leaves the item loadable.
        /// </summary>
        private void BlockOccupationChangesForIAT(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // The CanLoad true filter means items blocked by an earlier run are not fetched
                // again, so rerunning the step leaves them alone; the class restriction keeps only
                // rows mapped as WorkItem itself.
                IList<WorkItem> inProgressIATs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressIATs)
                {
                    string item = w.Data.AsString;
                    XmlDocument doc = new XmlDocument();
                    // Items with empty data are skipped and stay loadable.
                    if (string.IsNullOrEmpty(item))
                        continue;
                    // Any other item whose data is not well-formed XML raises here, and the catch below
                    // turns that into the support message.
                    doc.LoadXml(item);

                    // The leading // lets the path start at any Quote element in the document, and
                    // ContractID is compared as text against "7".
                    if (doc.SelectSingleNode("//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ContractID=\"7\"]") != null)
                    {
                        if (doc.SelectSingleNode("//Product[@ProductCode=\"DEPP2\"]") != null || doc.SelectSingleNode("//Product[@ProductCode=\"DIPP2\"]") != null)
                        {
                            // Each item is saved as soon as it is flagged, so a failure later in
                            // the loop stops the remaining items from being processed.
                            w.CanLoad = false;
                            repo.Save(w, true);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The original error is kept as InnerException, such as an XmlException from
                // malformed data or a failure from the query or save.
                var exception = new System.Exception("Unable to lock existing IAT Investment Frontiers Portfolio cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        /// <summary>
        /// Returns true only when the block step finishes, because failures surface as exceptions
        /// instead of a false result.
        /// </summary>
        protected bool Version_20961()
        {
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockERNIDisabilityIncomeCases(repo);
            return true;
        }

        /// <summary>
        /// Blocks PKG_SA items whose data mentions any of three product codes; empty data is
        /// skipped by the if, and malformed XML aborts the whole loop through the catch.
        /// </summary>
        private void BlockERNIDisabilityIncomeCases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                IList<WorkItem> inProgressERNIs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressERNIs)
                {
                    string item = w.Data.AsString;
                    XmlDocument doc = new XmlDocument();
                    if (!string.IsNullOrEmpty(item))
                    {
                        doc.LoadXml(item);
                        // Any single match blocks the item. TIODB is looked for on Accelerator
                        // elements, not Product, so a Product coded TIODB does not by itself block
                        // the item.
                        if (doc.SelectSingleNode("//Product[@ProductCode=\"JIODB\"]") != null || doc.SelectSingleNode("//Accelerator[@ProductCode=\"TIODB\"]") != null || doc.SelectSingleNode("//Product[@ProductCode=\"IDT\"]") != null)
                        {
                            w.CanLoad = false;
                            repo.Save(w, true);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                var exception = new System.Exception("Unable to block existing ERNI cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        /// <summary>
        /// Filters inline rather than through a helper: HEALTH_SA items are blocked when any
        /// Product has a ProductID child equal to 172.
        /// </summary>
        protected bool Version_20978()
        {
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            try
            {
                IList<WorkItem> inProgressCPs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["HEALTH_SA"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressCPs)
                {
                    string item = w.Data.AsString;
                    XmlDocument doc = new XmlDocument();
                    if (!string.IsNullOrEmpty(item))
                    {
                        doc.LoadXml(item);
                        // The unquoted 172 makes XPath compare numerically, so a ProductID of
                        // 172.0 also matches, while a non-numeric ProductID never does.
                        if (doc.SelectSingleNode("//Product[ProductID=172]") != null)
                        {
                            w.CanLoad = false;
                            repo.Save(w, true);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                var exception = new System.Exception("Unable to block existing Hospital Cash Plan cases. Please contact a support consultant.", ex);
                throw exception;
            }

            return true;
        }

        /// <summary>
        /// Runs three unconditional block steps in order; an exception in one skips those after it,
        /// since each helper rethrows.
        /// </summary>
        protected bool Version_20992()
        {
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockBERNICases2015(repo);
            BlockERNIandPackagesCases2015(repo);
            BlockGLCases2015(repo);
            return true;
        }

        /// <summary>
        /// Blocks every loadable ADVICE_SA work item without inspecting its data.
        /// </summary>
        private void BlockBERNICases2015(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                IList<WorkItem> inProgressBERNIs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressBERNIs)
                {
                    w.CanLoad = false;
                    repo.Save(w, true);
                }
            }
            catch (System.Exception ex)
            {
                var exception = new System.Exception("Unable to block existing B.E.R.N.I cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        private void BlockERNIandPackagesCases2015(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // The || operator on NHibernate criteria builds an OR, so items in either category
                // match, ANDed with the CanLoad and class restrictions. PKG_SA items already
                // blocked by Version_20961 no longer have CanLoad true and are not fetched again.
                IList<WorkItem> inProgressERNIs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]) ||
                        Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressERNIs)
                {
                    w.CanLoad = false;
                    repo.Save(w, true);
                }
            }
            catch (System.Exception ex)
            {
                var exception = new System.Exception("Unable to block existing ERNI/Packages cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        private void BlockGLCases2015(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // Same OR pattern as the ERNI/packages helper, covering GLT_SA and GLT_NAM.
                IList<WorkItem> inProgressGLs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                        Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressGLs)
                {
                    w.CanLoad = false;
                    repo.Save(w, true);
                }
            }
            catch (System.Exception ex)
            {
                var exception = new System.Exception("Unable to block existing GL cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        /// <summary>
        /// Runs the GLX_NAM block, which covers both work items and legacy submissions.
        /// </summary>
        protected bool Version_21092()
        {
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockFCNAMCases(repo);
            return true;
        }

        private void BlockFCNAMCases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                IList<WorkItem> inProgressGLFCs = repo.GetByCriteria<WorkItem>(
                        Restrictions.Eq("Category", CategoryInfos.Items["GLX_NAM"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(WorkItem))
                    );
                foreach (WorkItem w in inProgressGLFCs)
                {
                    w.CanLoad = false;
                    repo.Save(w, true);
                }

                // A second query is needed because the class restriction on the first one excludes
                // LegacySubmission rows; this one fetches exactly that class in the same category.
                // If it fails, the work items above have already been flagged and saved.
                IList<LegacySubmission> inProgressLSs = repo.GetByCriteria<LegacySubmission>(
                        Restrictions.Eq("Category", CategoryInfos.Items["GLX_NAM"]),
                        Restrictions.Eq("CanLoad", true),
                        Restrictions.Eq("class", typeof(LegacySubmission))
                    );
                foreach (LegacySubmission w in inProgressLSs)
                {
                    w.CanLoad = false;
                    repo.Save(w, true);
                }
            }
            catch (System.Exception ex)
            {
                // One message covers both loops, so the inner exception is the only way to tell
                // which query or save failed.
                var exception = new System.Exception("Unable to block existing Brightwater Holdings cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }
    }
}
