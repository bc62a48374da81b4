/*
 * Marks stored sales work items as no longer loadable, and their persisted policies as not
 * modifiable, when the item's category and the XML held in its data match product, plan, contract
 * or fund patterns. Each Version_ method resolves one repository from the container, passes it to
 * a fixed sequence of blocking passes and then reports success. A pass queries loadable work items
 * of exact type WorkItem in one or two categories and parses each item's data as XML. On an XPath
 * match it clears CanLoad, saves the item and clears CanModify on the item's policy. The
 * repository handed in is the only state the passes share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Xml.XPath;
using Unity;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.IO;

namespace EvvaRex.SalesGear.Data.Upgrade
{
    public partial class Upgrade : ICommandLine
    {
        #region block Packages and ERNI Always
        /// <summary>
        /// Blocks each loadable WorkItem in the two package categories without reading its XML, so
        /// every item the query returns is blocked whatever products it holds.
        /// </summary>
        private void BlockERNIandPackagesCasesAR2014(Repository<BaseWorkItem, Guid> repo)
        {
            // A failure in the query, a save or a policy lookup ends the whole pass and reaches
            // the caller as the wrapped exception built below.
            try
            {
                // The || between the two NHibernate restrictions builds a disjunction, so an item
                // in either category qualifies. The CanLoad filter keeps already blocked items out
                // of the result. The "class" restriction limits results to the exact WorkItem type
                // rather than its subclasses.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["PKG_NAM"]) ||
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["PKG_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                // The loop runs over the list already fetched, so items saved inside it do not
                // change which items are visited.
                foreach (WorkItem workitem in workitems)
                {
                    // Clearing CanLoad is what keeps the item out of this and later queries that
                    // filter on CanLoad equal to true.
                    workitem.CanLoad = false;
                    // The item is saved before its policy is looked up, so the save does not
                    // depend on whether a policy exists.
                    repo.Save(workitem, false);

                    //Block the associated policy.
                    Policy policy = workitem.GetPersistentPolicy();
                    // A policy with ID 0 is handled the same as no policy at all. Only a policy
                    // with a nonzero ID gets CanModify cleared.
                    if (policy != null && policy.ID != 0)
                    {
                        policy.CanModify = false;
                    }
                }
                            
            }
            catch (Exception ex)
            {
                // The caught exception becomes the inner exception, so the real cause stays
                // reachable behind the generic support message.
                Exception exception = new Exception("Unable to block existing ERNI/Packages cases. Please contact a support consultant.", ex);
                // Callers receive a plain Exception carrying the pass-specific message, not the
                // original exception type.
                throw exception;
            }

        }
        #endregion

         #region Version20276 unblocking and blocking of cases based on contracts
        // This version was made because the products were built under the wrong contracts, causing an error in the system.

        protected bool Version_20276()
        {
            // One repository is resolved here and shared by both passes, which run in the order
            // written.
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            // Blocks IAT_SA and IF_SA items whose data names either of two product codes on a
            // Product element.
            BlockIATIFCases(repo);
            // Runs second and reads IF_SA items again, this time testing quote plan values.
            BlockIFCases(repo);
            // Returns true unconditionally; a failure in either pass surfaces as an exception,
            // never as false.
            return true;
        }

        /// <summary>
        /// Matches on a ProductCode attribute of Product elements only; other element names
        /// carrying the same code are not tested.
        /// </summary>
        private void BlockIATIFCases(Repository<BaseWorkItem, Guid> repo)
        {
       
            try
            {
                // Same filter shape as the package query: either of two categories, still
                // loadable, exact WorkItem type.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["IAT_SA"]) ||
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["IF_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    // The data text is parsed only when it is non-empty, so items with null or
                    // empty data stay loadable.
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();

                    if (!string.IsNullOrEmpty(data))
                    {
                        // LoadXml throws on malformed data. That exception is caught below and
                        // wrapped, and it stops processing of every remaining item in this pass.
                        XmlData.LoadXml(data);

                        //This XPath will need to be changed/updated according to products affected in new contract.
                        if (XmlData.SelectSingleNode("//Product[@ProductCode=\"IFINCPORTGUAR\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"IFINCPORTSPEC\"]") != null)
                        {
                            // Reached when any Product element at any depth (the // axis) has
                            // ProductCode equal to one of the two codes. For example, <Product
                            // ProductCode="IFINCPORTSPEC"/> nested deep in the document matches.
                            // The same code on an element with another name does not.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);

                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false;
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Wraps failures from either category of this pass under one message.
                Exception exception = new Exception("Unable to block existing IAT IF cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }
        /// <summary>
        /// Tests quote elements by their plan attribute instead of product codes.
        /// </summary>
        private void BlockIFCases(Repository<BaseWorkItem, Guid> repo)
        {

            try
            {
                // Only IF_SA is queried, so the plan tests below apply to that category alone.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["IF_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();
                    if (!string.IsNullOrEmpty(data))
                    {
                        // Malformed data throws here and ends the pass through the catch below.
                        XmlData.LoadXml(data);

                        //This XPath will need to be changed/updated according to products affected in new contract.
                        if (XmlData.SelectSingleNode("//quote[@plan=\"IFSAIncCG\"]") != null || XmlData.SelectSingleNode("//quote[@plan=\"IFSAIncIS\"]") != null || XmlData.SelectSingleNode("//quote[@plan=\"IFSAIncCR\"]") != null || XmlData.SelectSingleNode("//quote[@plan=\"IFSACap\"]") != null || XmlData.SelectSingleNode("//quote[@plan=\"IFSARetCap\"]") != null)
                        {
                            // Reached when any quote element has a plan attribute equal to one of
                            // the five plan names. Attribute comparison is exact and
                            // case-sensitive, so plan="ifsacap" would not match.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);

                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            // Same rule as the other passes: only a policy that exists and has a
                            // nonzero ID is flagged.
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caught exception is preserved as the inner exception of the wrapper.
                Exception exception = new Exception("Unable to block existing IF cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }
        #endregion
        
        #region Version20175  blocking of cases based on contracts
        /// <summary>
        /// Runs two passes that test a shared list of illness product codes against different
        /// categories.
        /// </summary>
        protected bool Version_20175()
        {
            // The resolved repository is handed to both passes in turn.
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            BlockERNIandPackagesIllnessCases(repo);
            BlockGLIllnessCases(repo);
            // Always returns true once both passes finish without throwing.
            return true;
        }


        /// <summary>
        /// Checks every listed code on both Product and Accelerator elements, so an item is blocked
        /// if a code shows up under either element name.
        /// </summary>
        private void BlockERNIandPackagesIllnessCases(Repository<BaseWorkItem, Guid> repo)
        {

            try
            {
                // Selects loadable WorkItems in PKG_NAM or PKG_SA only.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["PKG_NAM"]) ||
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["PKG_SA"]
                                                                        ),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();
                    
                    // Items with no data are skipped and keep CanLoad set.
                    if (!string.IsNullOrEmpty(data))
                    {
                        XmlData.LoadXml(data);                        

                        //This XPath will need to be changed/updated according to products affected in new contract.
                        if (XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSESI1\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSESI1\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSESI1MC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSESI1MC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSEI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSEI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCHSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCHSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSEIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSEIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLCSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLCSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLESI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLESI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLCSIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLCSIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLESI1MC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLESI1MC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLEI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLEI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLCHSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLCHSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLEIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLEIMC\"]") != null)
                        {
                            // Reached when a Product or an Accelerator element anywhere in the
                            // document carries one of the listed ProductCode attributes. For
                            // example, a document holding only <Accelerator ProductCode="NLEI"/>
                            // matches through the Accelerator test even though it has no Product
                            // element.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);
                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false;
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // This pass reports failures under the same message text as the unconditional
                // package pass.
                Exception exception = new Exception("Unable to block existing ERNI/Packages cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        /// <summary>
        /// Uses the same code tests as the package illness pass but queries the GL categories.
        /// </summary>
        private void BlockGLIllnessCases(Repository<BaseWorkItem, Guid> repo)
        {

            try
            {
                //Load all the GL SA Cases.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["GLT_SA"]) ||
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["GLT_NAM"]
                                                                        ),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();

                    if (!string.IsNullOrEmpty(data))
                    {
                        // Malformed XML in any GL item aborts the rest of this pass.
                        XmlData.LoadXml(data);

                        //This XPath will need to be changed/updated according to products affected in new contract.
                        if (XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSESI1\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSESI1\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSESI1MC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSESI1MC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSEI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSEI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCHSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCHSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSEIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSEIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"LSCSIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLCSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLCSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLESI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLESI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLCSIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLCSIMC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLESI1MC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLESI1MC\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLEI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLEI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLCHSI\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLCHSI\"]") != null || XmlData.SelectSingleNode("//Product[@ProductCode=\"NLEIMC\"]") != null || XmlData.SelectSingleNode("//Accelerator[@ProductCode=\"NLEIMC\"]") != null)
                        {
                            // Blocks GLT_SA or GLT_NAM items whose data names any listed code on a
                            // Product or Accelerator element.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);
                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false; 
                            }

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // The original failure is kept as the inner exception.
                Exception exception = new Exception("Unable to block existing GL Illness cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        #endregion


        #region Version20070 unblocking and blocking of cases based on contracts
        // This version was made because the products were built under the wrong contracts, causing an error in the system.

        protected bool Version_20070()
        {
            // A single repository serves all four passes, which run in the listed order.
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            // Blocks IAT_SA items that combine contract 7 or 10 on a product option with one of
            // two fund codes.
            BlockIATCases(repo);
            // Applies the same contract-and-fund test to the MAXED_SA and MAXINV_SA categories,
            // reading the contract from a Contract element attribute.
            BlockMaxXtraCases(repo);
            // This pass has no try/catch, so a failure in it reaches the caller as the original
            // exception rather than as a wrapped one.
            BlockIFConversionProducts(repo);
            // Runs last and reads IAT_SA again, matching a product code together with a fund code.
            BlockIATSafetyIncomeCases(repo);
            // Returns true once all four passes complete without throwing.
            return true;
        }

        /// <summary>
        /// Matches one plan name combined with specific plan_id values on the same quote element.
        /// </summary>
        private void BlockIFConversionProducts(Repository<BaseWorkItem, Guid> repo)
        {
            // Loadable IF_SA items of exact type WorkItem only.
            IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                    Restrictions.Eq("Category",
                                                                    CategoryInfos.Items["IF_SA"]),
                                                                    Restrictions.Eq("CanLoad", true),
                                                                    Restrictions.Eq("class", typeof(WorkItem))
                                                                    );

            foreach (WorkItem workitem in workitems)
            {
                string data = workitem.Data.AsString;
                XmlDocument XmlData = new XmlDocument();

                if (!string.IsNullOrEmpty(data))
                {
                    // An exception here propagates directly, because this method does no wrapping.
                    XmlData.LoadXml(data);

                    //This XPath will need to be changed/updated according to products affected in new contract.
                    if (XmlData.SelectSingleNode("//quote[@plan=\"IFSACapTrf\" and @plan_id=6]") != null || 
                        XmlData.SelectSingleNode("//quote[@plan=\"IFSACapTrf\" and @plan_id=7]") != null)
                    {
                        // Reached when a single quote has plan "IFSACapTrf" and a plan_id of 6 or
                        // 7. plan_id is compared as a number, so plan_id="06" or "7.0" also
                        // matches. plan_id="8", or the right plan_id on a quote with another plan,
                        // does not.
                        workitem.CanLoad = false;
                        repo.Save(workitem, false);                       

                        //Block the associated policy.
                        Policy policy = workitem.GetPersistentPolicy();
                        if (policy != null && policy.ID != 0)
                        {
                            policy.CanModify = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requires both a contract condition and a fund condition, each looked up across the whole
        /// document.
        /// </summary>
        private void BlockMaxXtraCases(Repository<BaseWorkItem, Guid> repo)
        {
          

            try
            {
                // Selects loadable WorkItems in MAXED_SA or MAXINV_SA.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["MAXED_SA"]) ||
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["MAXINV_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)                
                {                    
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();

                    if (!string.IsNullOrEmpty(data))
                    {
                        // Malformed data throws, and the catch below wraps it and ends the pass.
                        XmlData.LoadXml(data);

                        if (XmlData.SelectSingleNode("//Contract[@ContractID=7 or @ContractID=10]") != null && XmlData.SelectSingleNode("//Funds/Fund[FundCode=\"OM_FXD_INT_TRKR\" or FundCode=\"OM_FXD_INT_TRKR2\"]") != null)
                        { 
                            // Reached when some Contract element has a ContractID attribute of 7
                            // or 10, compared as numbers, and some Fund under Funds has a FundCode
                            // child whose text is one of the two codes. The elements are found
                            // independently, so ContractID="10" in one place and FundCode
                            // OM_FXD_INT_TRKR2 elsewhere still block the item; ContractID="9" does
                            // not.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);

                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false;
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The caught exception is kept as the inner exception of the wrapper.
                Exception exception = new Exception("Unable to lock existing Max cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        /// <summary>
        /// Reads ContractID as a child element of ProductOption, whereas the Max pass reads it as
        /// an attribute of Contract.
        /// </summary>
        private void BlockIATCases(Repository<BaseWorkItem, Guid> repo)
        {
          

            try
            {
                // Queries only IAT_SA, the category BlockIATSafetyIncomeCases also reads later in
                // Version_20070.
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["IAT_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();

                    if (!string.IsNullOrEmpty(data))
                    {
                        // A parse failure here stops the pass and is rethrown wrapped.
                        XmlData.LoadXml(data);
                        
                        if (XmlData.SelectSingleNode("//ProductOptions/ProductOption[ContractID=7 or ContractID=10]") != null && XmlData.SelectSingleNode("//Funds/Fund[FundCode=\"OM_FXD_INT_TRKR\" or FundCode=\"OM_FXD_INT_TRKR2\"]") != null)
                        { 
                            // Reached when a ProductOption under ProductOptions has a ContractID
                            // child equal to 7 or 10, compared numerically, and, checked
                            // separately, some Fund under Funds has one of the two fund codes as
                            // its FundCode text.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);
                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false;
                            }

                        }                    
                    }

                }
            }
            catch (Exception ex)
            {
                // The original failure stays available as the inner exception.
                Exception exception = new Exception("Unable to lock existing IAT cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }

        /// <summary>
        /// Items blocked by the earlier IAT pass already have CanLoad cleared, so the CanLoad
        /// filter can leave them out here.
        /// </summary>
        private void BlockIATSafetyIncomeCases(Repository<BaseWorkItem, Guid> repo)
        {


            try
            {
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["IAT_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    string data = workitem.Data.AsString;
                    XmlDocument XmlData = new XmlDocument();

                    if (!string.IsNullOrEmpty(data))
                    {
                        // Malformed XML aborts the remaining IAT_SA items in this pass.
                        XmlData.LoadXml(data);

                        if (XmlData.SelectSingleNode("//ProductOptions/ProductOption[ProductCode=\"ISP01\"]") != null && XmlData.SelectSingleNode("//Funds/Fund[FundCode=\"OMLRI9\"]") != null)
                        {
                            // Reached when some ProductOption has a ProductCode child "ISP01" and
                            // some Fund has FundCode "OMLRI9". Both are string comparisons, so
                            // extra whitespace in the element text prevents a match.
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);
                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false;
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Shares its message with the earlier IAT pass, so the inner exception is what
                // tells the two apart.
                Exception exception = new Exception("Unable to lock existing IAT cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }
        #endregion
        
        #region Version19643 blocking of cases based on contracts
        // This version was made because the products were built under the wrong contracts, causing an error in the system.
        protected bool Version_19643()
        {

            // Resolves the repository once and runs five passes in the order below.
            var repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();


            // Blocks IAT_SA items that carry contract 20001 together with option 10 or 14.
            BlockIFForIAT(repo);
            BlockMaxXtraForIAT(repo);
            BlockBERNICases(repo);
            BlockERNIandPackagesCases(repo);
            BlockGLAdminCases(repo);
            // Returns true once every pass has completed without throwing.
            return true;
        }


        /// <summary>
        /// Unlike the other passes, it tests options through a full fixed path rather than
        /// searching anywhere in the document.
        /// </summary>
        private void BlockIFForIAT(Repository<BaseWorkItem, Guid> repo)
        {           

            try
            {
                IList<WorkItem> workitems = repo.GetByCriteria<WorkItem>(
                                                                        Restrictions.Eq("Category",
                                                                        CategoryInfos.Items["IAT_SA"]),
                                                                        Restrictions.Eq("CanLoad", true),
                                                                        Restrictions.Eq("class", typeof(WorkItem))
                                                                        );

                foreach (WorkItem workitem in workitems)
                {
                    string data = workitem.Data.AsString;

                    XmlDocument XmlData = new XmlDocument();

                    // Null or empty data is skipped with continue, so the item stays loadable.
                    if (string.IsNullOrEmpty(data))
                    {
                        continue;
                    }

                    // Malformed data throws here and is wrapped by the catch below, which also
                    // stops the loop.
                    XmlData.LoadXml(data);

                    // The path runs from any Quote element through Advice, AdviceRecord,
                    // ProductSelector and ProductSelections to ProductOption, so an option placed
                    // anywhere else is ignored. ContractID is compared with the quoted string
                    // "20001", so " 20001" or "020001" fails, unlike the numeric comparisons in
                    // the Version_20070 passes.
                    if (XmlData.SelectSingleNode(@"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[ContractID=""20001""]") != null)
                    {

                        // This check is independent of the contract check, so ContractID 20001 and
                        // OptionID 10 or 14 may sit on different ProductOption elements. One
                        // option with ContractID 20001 and OptionID 3, plus another option with
                        // OptionID 14, still blocks the item.
                        if (XmlData.SelectSingleNode(@"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[OptionID=""10""]") != null || XmlData.SelectSingleNode(@"//Quote/Advice/AdviceRecord/ProductSelector/ProductSelections/ProductSelection/ProductOptions/ProductOption[OptionID=""14""]") != null)
                        {
                            workitem.CanLoad = false;
                            repo.Save(workitem, false);
                            //Block the associated policy.
                            Policy policy = workitem.GetPersistentPolicy();
                            if (policy != null && policy.ID != 0)
                            {
                                policy.CanModify = false; 
                            }

                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The caught exception becomes the inner exception of the rethrown wrapper.
                Exception exception = new Exception("Unable to lock existing IAT Investment Frontiers Portfolio cases. Please contact a support consultant.", ex);
                throw exception;
            }
        }
        #endregion

    }
}
