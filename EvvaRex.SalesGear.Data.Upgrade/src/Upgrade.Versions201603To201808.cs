/*
 * Upgrade steps that stop stored work items from being loaded. The steps get the work-item
 * repository from _iocContainer and query items that still have CanLoad true, narrowed by category
 * and by the exact mapped class. They set CanLoad to false on each match and save it. Some steps
 * block every match outright; others first parse the item's XML data and block it only when
 * certain nodes or values are present. Because every query requires CanLoad to be true, running a
 * step again touches only items still loadable, and any helper failure is rethrown with a support
 * message and the cause as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using Unity;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using System.Xml;
using ADODB;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public partial class Upgrade : ICommandLine
    {
        #region Version_201610200758

        /// <summary>
        /// Resolves the repository once and hands it to BlockAllCases. Returns true only if that
        /// call completes; otherwise the wrapped exception propagates to the caller.
        /// </summary>
        protected bool Version_201610200758()
        {
            Repository<BaseWorkItem, Guid> workItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            BlockAllCases(workItemRepository);

            return true;
        }

        /// <summary>
        /// Blocks every loadable item whose mapped class is exactly WorkItem, whatever its
        /// category, and then every loadable LegacySubmission. These are two separate queries on
        /// the same repository.
        /// </summary>
        private void BlockAllCases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // Restrictions.Eq on "class" compares NHibernate's class discriminator with the
                // given type, so this query selects plain WorkItem rows rather than
                // LegacySubmission ones.
                IList<WorkItem> gLWorkItems1 = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in gLWorkItems1)
                {
                    // Items are saved one at a time inside the loop. An exception partway stops
                    // the loop, and saves for earlier items have already been issued.
                    item.CanLoad = false;
                    repo.Save(item, false);
                }

                // LegacySubmission rows are read through the BaseWorkItem type, so the loop only
                // needs CanLoad, which BaseWorkItem exposes.
                IList<BaseWorkItem> contac = repo.GetByCriteria<BaseWorkItem>(
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(LegacySubmission)));

                foreach (var item in contac)
                {
                    item.CanLoad = false;
                    repo.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                // The new exception keeps the original error as InnerException and shows a support
                // message. Each Block helper in this file uses the same wrapping.
                Exception e = new Exception("Unable to block existing cases. Please contact a support consultant.", ex);
                throw e;
            }
        }
        #endregion

        #region Version_201608191427

        /// <summary>
        /// Passes the resolved repository to BlockSubmissions and returns true once that call
        /// completes.
        /// </summary>
        protected bool Version_201608191427()
        {
            Repository<BaseWorkItem, Guid> workItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockSubmissions(workItemRepository);

            return true;
        }
        #endregion

        #region Version_201603140855

        /// <summary>
        /// Runs three category blocks on one repository in this order: GLT_SA, ADVICE_SA, then
        /// PKG_SA. If one throws, the later blocks do not run and the step does not return true.
        /// </summary>
        protected bool Version_201603140855()
        {
            Repository<BaseWorkItem, Guid> workItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockGLQuotes(workItemRepository);
            BlockBERNI(workItemRepository);
            BlockERNIandPackages(workItemRepository);

            return true;
        }

        /// <summary>
        /// Block GL Quotes
        /// </summary>
        private void BlockGLQuotes(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // Only the GLT_SA category is selected. Other GL categories such as GLT_NAM are
                // left loadable by this step.
                IList<WorkItem> gLWorkItems1 = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));


                foreach (WorkItem item in gLWorkItems1)
                {
                    item.CanLoad = false;
                    repo.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing GL cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        /// <summary>
        /// Block BERNI cases
        /// </summary>
        private void BlockBERNI(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // Selects loadable ADVICE_SA items and blocks all of them without reading their
                // data.
                IList<WorkItem> adviceWorkItems = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in adviceWorkItems)
                {
                    item.CanLoad = false;
                    repo.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing B.E.R.N.I. cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        /// <summary>
        /// Block ERNI and packages
        /// </summary>
        private void BlockERNIandPackages(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // Only PKG_SA is selected here; PKG_NAM items are untouched by this step.
                IList<WorkItem> pkgsWorkItems = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));


                foreach (WorkItem item in pkgsWorkItems)
                {
                    item.CanLoad = false;
                    repo.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing E.R.N.I./Package cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        #endregion

        #region Version_201605260754

        /// <summary>
        /// Runs two XML-driven blocks in order: first the ExerciseOptionType check over GL and
        /// package categories, then the IAT advice check.
        /// </summary>
        protected bool Version_201605260754()
        {
            Repository<BaseWorkItem, Guid> workItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockGLSpecialOffer(workItemRepository);
            BlockIATPreRetirementForVoluntaryIncome(workItemRepository);

            return true;
        }
        private void BlockGLSpecialOffer(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // The four category restrictions are joined with ||, which NHibernate turns into
                // an OR, so an item in any of these categories matches. CanLoad and class are
                // passed as separate restrictions.
                IList<WorkItem> gLWorkItems1 = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in gLWorkItems1)
                {
                    string xmlData = item.Data.AsString;
                    XmlDocument docXml = new XmlDocument();
                    // With XmlResolver set to null, LoadXml does not fetch external DTDs or
                    // entities referenced by the stored XML.
                    docXml.XmlResolver = null;
                    // Items with null or empty data are skipped and stay loadable. Malformed XML
                    // makes LoadXml throw, which ends the whole loop through the catch below.
                    if (!string.IsNullOrEmpty(xmlData))
                    {
                        docXml.LoadXml(xmlData);
                        // The // path finds ExerciseOptionType elements at any depth in the
                        // document.
                        XmlNodeList exerciseOptionTypeNodes = docXml.SelectNodes("//ExerciseOptionType");

                        foreach (XmlNode exerciseOptionTypeNode in exerciseOptionTypeNodes)
                        {
                            // The text is trimmed and then compared case-sensitively. For example,
                            // an element holding " SO " blocks the item, but one holding "so" does
                            // not.
                            if (exerciseOptionTypeNode.InnerText.Trim() == "SO")
                            {
                                item.CanLoad = false;
                                repo.Save(item, false);
                                // Stops at the first matching node, so the item is saved once even
                                // when several nodes hold the value.
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to block existing cases for GREENLIGHT Special Offer. Please contact a support consultant.", ex);
            }
        }

        private void BlockIATPreRetirementForVoluntaryIncome(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                IList<WorkItem> gLWorkItems1 = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in gLWorkItems1)
                {
                    string xmlData = item.Data.AsString;
                    XmlDocument docXml = new XmlDocument();
                    docXml.XmlResolver = null;
                    if (!string.IsNullOrEmpty(xmlData))
                    {
                        docXml.LoadXml(xmlData);
                        // SelectSingleNode returns null when the path is absent, so a case whose
                        // XML lacks Need, Goal or SourceOfMoney gets a null value here and stays
                        // loadable.
                        var need = docXml.SelectSingleNode("//Quote/Advice/AdviceRecord/Need") != null ? docXml.SelectSingleNode("//Quote/Advice/AdviceRecord/Need").InnerText.Trim() : null;
                        // Each path is evaluated twice, once for the null test and once for the
                        // value. The first matching node in document order is used.
                        var goal = docXml.SelectSingleNode("//Quote/Advice/AdviceRecord/Goal") != null ? docXml.SelectSingleNode("//Quote/Advice/AdviceRecord/Goal").InnerText.Trim() : null;
                        var sourceOfMoney = docXml.SelectSingleNode("//Quote/Advice/AdviceRecord/ProductSelector/SourceOfMoney") != null ? docXml.SelectSingleNode("//Quote/Advice/AdviceRecord/ProductSelector/SourceOfMoney").InnerText.Trim() : null;

                        // All three values must match exactly as strings: Need "2", Goal "3" and
                        // SourceOfMoney "1". An item with Need "2", Goal "3" and SourceOfMoney "2"
                        // stays loadable.
                        if (need == "2" && goal == "3" && sourceOfMoney == "1")
                        {
                            item.CanLoad = false;
                            repo.Save(item, false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unable to block existing cases for IAT: Pre-Retirement (Voluntary Income). Please contact a support consultant.", ex);
            }
        }
        #endregion

        #region Version_201710271520

        /// <summary>
        /// Blocks every loadable item in the ADVICE, GL and package categories without inspecting
        /// its data.
        /// </summary>
        protected bool Version_201710271520()
        {
            Repository<BaseWorkItem, Guid> workItemRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            BlockAllGLCases(workItemRepository);

            return true;
        }

        private void BlockAllGLCases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // This is the category list from BlockGLSpecialOffer plus ADVICE_SA, with no XML
                // test.
                IList<WorkItem> gLWorkItems1 = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in gLWorkItems1)
                {
                    item.CanLoad = false;
                    repo.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing cases. Please contact a support consultant.", ex);
                throw e;
            }
        }
        #endregion

        #region Version_201802091100

        /// <summary>
        /// Returns true without reading or changing any data.
        /// </summary>
        protected bool Version_201802091100()
        {
            return true;
        }
        #endregion

        #region Version_201808171219
        /// <summary>
        /// Runs six block helpers in a fixed order, each resolving its own repository from the
        /// container. An exception in any of them stops the helpers after it, and the step does not
        /// return true.
        /// </summary>
        protected bool Version_201808171219()
        {
            BlockBERNICases_201809();
            BlockERNIandPackagesCases_201809();
            BlockFinalisor_201809();
            BlockGreenlight_201809();
            BlockTorlaTix_201809();
            BlockIAT_201809();

            return true;
        }

        private void BlockBERNICases_201809()
        {
            try
            {
                // Unlike the helpers for earlier versions, these take no parameter and resolve the
                // repository themselves.
                var adviceRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
                IList<WorkItem> adviceWorkItems = adviceRepository.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (var item in adviceWorkItems)
                {
                    item.CanLoad = false;
                    adviceRepository.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing BERNI cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        private void BlockERNIandPackagesCases_201809()
        {
            try
            {
                var ernipackageRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
                // Both package categories are blocked here; GLT categories are handled by
                // BlockGreenlight_201809 instead.
                IList<WorkItem> pkgsWorkItems = ernipackageRepository.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in pkgsWorkItems)
                {
                    item.CanLoad = false;
                    ernipackageRepository.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing ERNI/Packages cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        private void BlockGreenlight_201809()
        {
            try
            {
                var greenlightRepo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // Covers only the two GLT categories. Each match is then filtered by its XML data.
                IList<WorkItem> gLWorkItems1 = greenlightRepo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in gLWorkItems1)
                {
                    // Whether a Greenlight item is blocked depends only on what
                    // UpdatedOccupationFound returns for its XML; items where it returns false
                    // stay loadable.
                    if (UpdatedOccupationFound(item.Data.AsString))
                    {
                        item.CanLoad = false;
                        greenlightRepo.Save(item, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing Greenlight cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        private void BlockIAT_201809()
        {
            try
            {
                var iatRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // Selects loadable IAT_SA items; the XML tests below decide which of them are
                // blocked.
                IList<WorkItem> iatWorkItems = iatRepository.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in iatWorkItems)
                {
                    // Both checks must return true. Because && short-circuits, TorlaTixWithRiders,
                    // which parses the XML again, runs only after UpdatedOccupationFound returns
                    // true.
                    if (UpdatedOccupationFound(item.Data.AsString) && TorlaTixWithRiders(item.Data.AsString))
                    {
                        item.CanLoad = false;
                        iatRepository.Save(item, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing IAT cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        private void BlockTorlaTix_201809()
        {
            try
            {
                var maxInvRepository = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // MAXED_SA is included with the TorlaTix categories, so it is blocked under
                // the same occupation and rider test.
                IList<WorkItem> maxInvWorkItems = maxInvRepository.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["MAXED_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["MAXINV_NAM"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem item in maxInvWorkItems)
                {
                    // Applies the same two-part test as BlockIAT_201809 to the three categories
                    // selected above.
                    if (UpdatedOccupationFound(item.Data.AsString) && TorlaTixWithRiders(item.Data.AsString))
                    {
                        item.CanLoad = false;
                        maxInvRepository.Save(item, false);
                    }
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing IAT cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        private void BlockFinalisor_201809()
        {
            try
            {
                var finaliserRepo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // Blocks every loadable LegacySubmission without any category or data check. It is
                // the same query as the second half of BlockAllCases.
                IList<BaseWorkItem> contac = finaliserRepo.GetByCriteria<BaseWorkItem>(
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof(LegacySubmission)));

                foreach (var item in contac)
                {
                    item.CanLoad = false;
                    finaliserRepo.Save(item, false);
                }
            }
            catch (Exception ex)
            {
                Exception e = new Exception("Unable to block existing Finalisor cases. Please contact a support consultant.", ex);
                throw e;
            }
        }

        /// <summary>
        /// Returns true only when the XML holds a Contract element with ContractID 5, 7 or 10 and,
        /// anywhere in the same document, a Product element with one of the four listed codes; the
        /// two need not be nested. For example, a Contract with ContractID "7" plus a Product with
        /// code "NDIPP" gives true, and the same contract with no listed product gives false.
        /// </summary>
        private bool TorlaTixWithRiders(string xml)
        {
            bool IsMaxiInvestmentsWithRiders = false;
            // Null or empty XML returns false without parsing. Malformed XML throws from LoadXml,
            // and because there is no catch here the error reaches the calling helper's catch.
            if (!string.IsNullOrEmpty(xml))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(xml);
                // Attribute values are compared as exact strings, so ContractID "05" would not
                // match "5".
                var carePlushNode = xmlDocument.SelectSingleNode("//Contract[@ContractID=\"5\"]");
                var eStatePlanningNode = xmlDocument.SelectSingleNode("//Contract[@ContractID=\"7\"]");
                var mamaNode = xmlDocument.SelectSingleNode("//Contract[@ContractID=\"10\"]");
                bool maxInvestment = carePlushNode != null || eStatePlanningNode != null || mamaNode != null;

                var ndipNode = xmlDocument.SelectSingleNode("//Product[@ProductCode=\"DEPP2\"]");
                var dipNode = xmlDocument.SelectSingleNode("//Product[@ProductCode=\"DIPP2\"]");
                var ndepNode = xmlDocument.SelectSingleNode("//Product[@ProductCode=\"NDEPP\"]");
                var ndiNode = xmlDocument.SelectSingleNode("//Product[@ProductCode=\"NDIPP\"]");
                // Any one of the four product codes is enough to set this flag.
                bool maxiInvestmentsWithRiders = ndipNode != null || dipNode != null || ndepNode != null || ndiNode != null;

                // The nested checks amount to maxInvestment && maxiInvestmentsWithRiders; either
                // flag alone leaves the result false.
                if (maxInvestment)
                {
                    if (maxiInvestmentsWithRiders)
                    {
                        IsMaxiInvestmentsWithRiders = true;
                    }
                }
            }
            return IsMaxiInvestmentsWithRiders;
        }
        #endregion
    }
}
