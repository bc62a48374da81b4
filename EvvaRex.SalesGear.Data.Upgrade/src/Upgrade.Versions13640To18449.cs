/*
 * Database upgrade steps for work items. Each Version_ method resolves the work item repository
 * from the Unity container and queries loadable WorkItem rows of given categories through
 * NHibernate criteria. It then either sets CanLoad to false on matching items and saves them one
 * at a time, or clears fund entries in a newly parsed XmlDocument built from each item's quote
 * data. Matching often depends on XPath tests against that XML. The Block helpers defined here
 * each wrap any failure in an exception with a support message, so one bad item ends that pass.
 * The Version_ methods here all return true when they finish, and errors reach the caller only as
 * exceptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Unity;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Work;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public partial class Upgrade : ICommandLine
    {
        /// <summary>
        /// Blocks loadable IAT_SA work items whose quote selects product option 72 or 73. The query
        /// returns only rows that are still loadable, so a second run does not revisit items it
        /// already blocked.
        /// </summary>
        private void BlockMaxXtraForIAT(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // The "class" restriction returns only rows whose mapped class is exactly
                // WorkItem, so other BaseWorkItem types are left out. CanLoad true excludes items
                // already blocked.
                IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof (WorkItem)));

                foreach (WorkItem workItem in allWorkItems)
                {
                    string quoteData = workItem.Data.AsString;

                    XmlDocument quoteDataXML = new XmlDocument();
                    // Items with empty data are skipped. LoadXml throws on malformed data. The catch
                    // below wraps that, and the remaining items are not processed.
                    if (string.IsNullOrEmpty(quoteData))
                        continue;
                    quoteDataXML.LoadXml(quoteData);

                    // Each XPath matches a ProductOption under any ProductSelection/ProductOptions
                    // whose OptionID child text equals the value. For example, a quote holding
                    // only option 73 fails the first test, passes the second and is blocked.
                    if ((quoteDataXML.SelectSingleNode("//ProductSelection/ProductOptions/ProductOption[OptionID=\"72\"]") != null)||
                        (quoteDataXML.SelectSingleNode("//ProductSelection/ProductOptions/ProductOption[OptionID=\"73\"]") != null))
                    {
                        workItem.CanLoad = false;
                        // Each item is saved inside the loop, so if a later item fails, the
                        // earlier items have already been changed and nothing here reverts them.
                        repo.Save(workItem, false);
                    }
                }

            }
            catch (Exception x)
            {
                // The caught exception becomes the inner exception, so the underlying query, parse
                // or save error stays available behind the support message.
                Exception toThrow = new Exception("Unable to lock existing IAT Max Xtra cases. Please contact a support consultant.", x);
                throw toThrow;
            }

        }

        /// <summary>
        /// Blocks every loadable ADVICE_SA work item without reading its data, with failures
        /// wrapped in a support message.
        /// </summary>
        private void BlockBERNICases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof (WorkItem)));

                foreach (WorkItem workItem in allWorkItems)
                {
                    workItem.CanLoad = false;
                    repo.Save(workItem, false);

                }

            }
            catch (Exception x)
            {
                Exception toThrow = new Exception("Unable to lock existing B.E.R.N.I cases. Please contact a support consultant.", x);
                throw toThrow;
            }

        }

        private void BlockERNIandPackagesCases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                // The two category restrictions are joined by NHibernate's || operator into one OR
                // criterion, so an item in either package category matches. The CanLoad and class
                // restrictions still apply to both.
                IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof (WorkItem)));

                foreach (WorkItem workItem in allWorkItems)
                {
                    // No XML is read, so items are blocked even when their Data is empty.
                    workItem.CanLoad = false;
                    repo.Save(workItem, false);

                }

            }
            catch (Exception x)
            {
                Exception toThrow = new Exception("Unable to block existing ERNI/Packages cases. Please contact a support consultant.", x);
                throw toThrow;
            }

        }

        /// <summary>
        /// Blocks loadable GLT_SA or GLT_NAM work items whose quote is in admin mode. The
        /// categories are combined with the same OR criterion as the package query.
        /// </summary>
        private void BlockGLAdminCases(Repository<BaseWorkItem, Guid> repo)
        {
            try
            {
                IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", typeof (WorkItem)));


                foreach (WorkItem workItem in allWorkItems)
                {
                    string quoteData = workItem.Data.AsString;

                    XmlDocument quoteDataXML = new XmlDocument();
                    // Data is parsed here without an empty check. An item with null or empty data
                    // makes LoadXml throw, the catch reports a GL Admin failure, and the remaining
                    // items are skipped.
                    quoteDataXML.LoadXml(quoteData);

                    // Matches an AdminMode element under any Preparer whose OptionID child text is
                    // exactly "True". XPath comparison is case-sensitive, so "true" would not
                    // match.
                    if (quoteDataXML.SelectSingleNode("//Preparer/AdminMode[OptionID=\"True\"]") != null)
                    {
                        workItem.CanLoad = false;
                        repo.Save(workItem, false);
                    }					
                }

            }
            catch (Exception x)
            {
                Exception toThrow = new Exception("Unable to block existing GL Admin cases. Please contact a support consultant.", x);
                throw toThrow;
            }

        }

        /// <summary>
        /// Upgrade step that runs BlockSubmissions, then the IAT and standalone retirement income
        /// portfolio blocks, and finally AssignVersionNumber. An exception from any step stops the
        /// steps after it, including AssignVersionNumber.
        /// </summary>
        protected bool Version_18449()
        {
            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            BlockSubmissions(repo);

            BlockIFRIPForIAT();

            BlockIFRIPForStandAlone();

            AssignVersionNumber(repo);

            // The method reaches this line only if every step completed.
            return true; 
        }

        /// <summary>
        /// Blocks loadable IF_SA work items whose quote is for the IFSARetInc plan.
        /// </summary>
        private void BlockIFRIPForStandAlone()
        {
            try
            {
                Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                  Restrictions.Eq("Category", CategoryInfos.Items["IF_SA"]),
                  Restrictions.Eq("CanLoad", true),
                  Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem workItem in allWorkItems)
                {
                    // gets the quote data and initialize the XML document
                    string quoteData = workItem.Data.AsString;

                    XmlDocument quoteDataXML = new XmlDocument();
                    // There is no empty check before parsing. Null or empty data throws, and
                    // through the catch it ends the pass with the standalone error.
                    quoteDataXML.LoadXml(quoteData);

                    
                    // The element name is lowercase quote and is matched case-sensitively, and its
                    // plan attribute must equal IFSARetInc exactly. The other quote XPaths in this
                    // class use Quote.
                    if (quoteDataXML.SelectSingleNode("//quote[@plan=\"IFSARetInc\"]")  !=null)
                    {
                        workItem.CanLoad = false;
                        repo.Save(workItem, false);
                    }

                   
                }



            }
            catch (Exception x)
            {
                Exception toThrow = new Exception("Unable lock existing standalone Investment Frontiers Retirement Income Portfolio cases. Please contact a support consultant.", x);
                throw toThrow;
            }
        }

        /// <summary>
        /// Blocks loadable IAT_SA work items whose quote contains a Product with ProductCode
        /// IFRETINCPORT.
        /// </summary>
        private void BlockIFRIPForIAT()
        {
            try
            {
                Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                  Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                  Restrictions.Eq("CanLoad", true),
                  Restrictions.Eq("class", typeof(WorkItem)));

                foreach (WorkItem workItem in allWorkItems)
                {
                    // gets the quote data and initialize the XML document
                    string quoteData = workItem.Data.AsString;

                    XmlDocument quoteDataXML = new XmlDocument();
                    // Items with empty data are skipped before parsing, so only malformed
                    // non-empty XML reaches LoadXml and can end the pass through the catch.
                    if (string.IsNullOrEmpty(quoteData))
                        continue;
                    quoteDataXML.LoadXml(quoteData);

                    // SelectSingleNode returns only the first Contracts/Contract/Products node in
                    // the document. A quote without one stays loadable.
                    XmlNode products = quoteDataXML.SelectSingleNode("//Quote/Contracts/Contract/Products");


                    if (products != null)
                    {
                        // iterates through all the Investor products
                        foreach (XmlNode productNode in products.ChildNodes)
                        {
                            // The second test begins with //, so it searches the whole document
                            // rather than productNode. The item is blocked when Products has any
                            // Product child and IFRETINCPORT appears anywhere. The & operator
                            // evaluates both sides each time. Save runs once per Product child
                            // that passes, for example twice for two children.
                            if ((productNode.Name == "Product")
                               & (quoteDataXML.SelectSingleNode("//Product[@ProductCode=\"IFRETINCPORT\"]") != null))
                            {
                                workItem.CanLoad = false;
                                repo.Save(workItem, false);
                            }

                        }

                    }

                }
            }
            catch (Exception x)
            {
                Exception toThrow = new Exception("Unable lock existing IAT Investment Frontiers Retirement Income Portfolio cases. Please contact a support consultant.", x);
                throw toThrow;
            }
        }


        /// <summary>
        /// Upgrade step that blocks every loadable IAT_SA work item regardless of content, then
        /// runs BlockSubmissions with the same repository. There is no exception wrapping here, so
        /// failures reach the caller as raised.
        /// </summary>
        protected bool Version_17230()
        {
            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
              Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
              Restrictions.Eq("CanLoad", true),
              Restrictions.Eq("class", typeof(WorkItem)));
            
            foreach (WorkItem workItem in allWorkItems)
            {
                workItem.CanLoad = false;
                repo.Save(workItem, false);
            }

            BlockSubmissions(repo);

            return true;
        }


        /// <summary>
        /// Upgrade step that blocks loadable ADVICE_SA work items last saved before a fixed cutoff.
        /// </summary>
        protected bool Version_14797()
        {
            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

		    IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                Restrictions.Eq("CanLoad", true),
                Restrictions.Eq("class", typeof (WorkItem)));

            DateTime datetobe = new DateTime(2011, 10, 17);
            foreach (WorkItem workItem in allWorkItems)
            {
                // A null SaveDate is replaced by the cutoff itself, so Compare returns 0, which is
                // not below 0, and the item stays loadable. Only a save date strictly earlier than
                // the cutoff gives a negative result and blocks the item.
                if (DateTime.Compare(workItem.SaveDate ?? datetobe, datetobe) < 0)
                {
                    workItem.CanLoad = false;
                    repo.Save(workItem, false);
                }

            }
		    return true;
        }

        

        /// <summary>
        /// Upgrade step that clears PIGS-marked fund info first in IAT quotes and then in
        /// standalone quotes, both against one repository instance.
        /// </summary>
        protected bool Version_14763()
        {
            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            RemoveIATFundsUsingPIGSMarker(repo);

            RemoveQuoteFundsUsingPIGSMarker(repo);

            return true;
        }
        /// <summary>
        /// For each loadable IAT_SA item with non-empty data, parses the quote and, when
        /// IFRETINCPORT appears in it, walks Products, Funds and FundInfo to clear the FundInfo
        /// entries that carry a PIGS_Fund marker.
        /// </summary>
        private static void RemoveIATFundsUsingPIGSMarker(Repository<BaseWorkItem, Guid> repo)
        {
            IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
              Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
              Restrictions.Eq("CanLoad", true),
              Restrictions.Eq("class", typeof(WorkItem)));
            



            foreach (WorkItem workItem in allWorkItems)
            {
                // gets the quote data and initialize the XML document
                string quoteData = workItem.Data.AsString;

                XmlDocument quoteDataXML = new XmlDocument();
                if (string.IsNullOrEmpty(quoteData))
                    continue;
                quoteDataXML.LoadXml(quoteData);

                XmlNode products = quoteDataXML.SelectSingleNode("//Quote/Contracts/Contract/Products");

                // check if products is not null
                if (products != null)
                {
                    // iterates through all the Investor products
                    foreach (XmlNode productNode in products.ChildNodes)
                    {
                        // The IFRETINCPORT test searches the whole document. When it matches,
                        // every Product child has its funds processed, not only the IFRETINCPORT
                        // product.
                        if ((productNode.Name == "Product")
                           & (quoteDataXML.SelectSingleNode("//Product[@ProductCode=\"IFRETINCPORT\"]") != null))
                        {
                            // get the Funds node under the product
                            XmlNode fundsnode = productNode.SelectSingleNode("Funds");

                            // check if fundnode is not null
                            if (fundsnode != null)
                            {
                                // iterates through all the funds
                                foreach (XmlNode fundNode in fundsnode)
                                {
                                    // Iterating fundsnode enumerates its child nodes. Nodes not
                                    // named Fund, such as text, comments or other elements, are
                                    // passed over.
                                    if (fundNode.Name == "Fund")
                                    {
                                        // get the FundInfo node under the fund node
                                        XmlNode fundinfoNode = fundNode.SelectSingleNode("FundInfo");

                                        // check if fundinfoNode is not null
                                        if (fundinfoNode != null)
                                        {
                                            // get the PIGS_Fund node
                                            XmlNode pigsnode = fundinfoNode.SelectSingleNode("PIGS_Fund");
                                            // The marker counts when PIGS_Fund exists with text
                                            // other than "0". For example, "1" or an empty element
                                            // clears the FundInfo, while "0" or a missing
                                            // PIGS_Fund keeps it. RemoveAll drops all child nodes
                                            // and attributes of FundInfo, including the marker,
                                            // and leaves an empty element. The Fund list being
                                            // enumerated is not changed.
                                            if(pigsnode != null && pigsnode.InnerText != "0")
                                                fundinfoNode.RemoveAll();

                                        }
                                    }

                                }
                            }
                        }
                      
                    }

                }

            }
        }

        /// <summary>
        /// Same fund clearing for loadable IF_SA items, with a wider product test and no empty-data
        /// check.
        /// </summary>
        private static void RemoveQuoteFundsUsingPIGSMarker(Repository<BaseWorkItem, Guid> repo)
        {
            IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
               Restrictions.Eq("Category", CategoryInfos.Items["IF_SA"]),
               Restrictions.Eq("CanLoad", true),
               Restrictions.Eq("class", typeof(WorkItem)));
            



            foreach (WorkItem workItem in allWorkItems)
            {
                // gets the quote data and initialize the XML document
                string quoteData = workItem.Data.AsString;

                XmlDocument quoteDataXML = new XmlDocument();
                // Null or empty data makes LoadXml throw. With no catch here or in Version_14763,
                // the raw exception propagates and the remaining items are not processed.
                quoteDataXML.LoadXml(quoteData);

                XmlNode products = quoteDataXML.SelectSingleNode("//Quote/Contracts/Contract/Products");

                // check if products is not null
                if (products != null)
                {
                    // iterates through all the Investor products
                    foreach (XmlNode productNode in products.ChildNodes)
                    {
                        if (productNode.Name == "Product")
                        {
                            // Funds are processed when the document holds an IFRETINCPORT product,
                            // or holds an INVESTOR product and some product with SellType RA.
                            // Every test searches the whole document, so an INVESTOR product plus
                            // a separate RA product qualifies just as a single INVESTOR product
                            // sold as RA does.
                            if ((quoteDataXML.SelectSingleNode("//Product[@ProductCode=\"IFRETINCPORT\"]") != null)
                                || ((quoteDataXML.SelectSingleNode("//Product[@ProductCode=\"INVESTOR\"]") != null) & (quoteDataXML.SelectSingleNode("//Product[@SellType=\"RA\"]") != null))
                                )
                            {     // get the Funds node under the product
                                XmlNode fundsnode = productNode.SelectSingleNode("Funds");

                                // check if fundnode is not null
                                if (fundsnode != null)
                                {
                                    // iterates through all the funds
                                    foreach (XmlNode fundNode in fundsnode)
                                    {
                                        if (fundNode.Name == "Fund")
                                        {
                                            // get the FundInfo node under the fund node
                                            XmlNode fundinfoNode = fundNode.SelectSingleNode("FundInfo");

                                            // check if fundinfoNode is not null
                                            if (fundinfoNode != null)
                                            {
                                                // get the PIGS_Fund node
                                                XmlNode pigsnode = fundinfoNode.SelectSingleNode("PIGS_Fund");
                                                if(pigsnode != null && pigsnode.InnerText != "0")
                                                    fundinfoNode.RemoveAll();

                                            }
                                        }

                                    }
                                }
                            }
                        }
                      
                    }

                }

            }
        }

        /// <summary>
        /// Upgrade step that blocks every loadable ADVICE_SA work item unconditionally, saving each
        /// one in turn.
        /// </summary>
        protected bool Version_14088()
        {
            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            IList<WorkItem> allWorkItems = repo.GetByCriteria<WorkItem>(
                Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                Restrictions.Eq("CanLoad", true),
                Restrictions.Eq("class", typeof (WorkItem)));

            foreach (WorkItem workItem in allWorkItems)
            {
                workItem.CanLoad = false;
                repo.Save(workItem, false);
            }

            return true;
        }

        /// <summary>
        /// Upgrade step that runs UpdateILBDCodeForAugustFundChanges and then
        /// UpdateFundAgreementStatusForFunds with one shared repository instance.
        /// </summary>
        protected bool Version_13640()
        {
            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            UpdateILBDCodeForAugustFundChanges(repo);

            UpdateFundAgreementStatusForFunds(repo);

            return true;
        }
    }
}
