/*
 * Upgrade steps that take existing work items out of loading by finding `WorkItem` records through
 * the NHibernate-backed repository and setting `CanLoad` to false. Each `Version_N` method
 * resolves a `Repository<BaseWorkItem, Guid>` from `_iocContainer`. It queries by category,
 * `CanLoad = true` and exact `WorkItem` class, and may parse each item's `Data` as XML to test
 * product codes, fund names, advice goals or client occupation codes before saving. Because every
 * query only returns items whose `CanLoad` is still true, items blocked by one step never match a
 * later step. Running a step again leaves already-blocked items untouched. The `Version_N` methods
 * return true after their work; a thrown exception ends the step at the item being processed.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Data;
using Unity;
using System.Xml;
using NHibernate.Criterion;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Data.Upgrade
{
	public partial class Upgrade: ICommandLine
	{
		#region Methods

		/// <summary>
		/// Blocks ADVICE_SA items outright, then blocks GLT and PKG items whose XML names any
		/// listed product or accelerator code. Both phases share one repository and the `record`
		/// variable.
		/// </summary>
		protected bool Version_18447()
		{
			// Version: RC 10.0.18447 | January 18, 2012
			// Block all ERNI Current Cover Product Sales with ERNI_PACK

            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            // Declared once and reused by both loops only to hold the item being blocked; it
            // carries no state from one item to the next.
            BaseWorkItem record = null;
                    // The `"class"` restriction compares the NHibernate discriminator with
                    // `WorkItem`, so subclasses of `WorkItem` stored in the same table are
                    // excluded. The `CanLoad` filter skips items that are already blocked.
                    IList<WorkItem> workitems1 = repo.GetByCriteria<WorkItem>(
                       Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                       Restrictions.Eq("CanLoad", true),
                       Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
                   );

                    // Every item returned by the query is blocked without any check of its XML.
                    foreach (WorkItem w1 in workitems1)
                    {
                        record = w1;
                        record.CanLoad = false;
                        // Each item is saved on its own inside the loop, so items saved before a
                        // failure stay saved even if a later `Save` throws.
                        repo.Save(record, true);

                    }
            
            //Get all ERNI and Package cases
            IList<WorkItem> workitems2 = repo.GetByCriteria<WorkItem>(
               Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"])
               || Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"])
               || Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"])
               || Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
               Restrictions.Eq("CanLoad", true),
               Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
            );
            // Both variables are reassigned on each pass of the loop below; a fresh `XmlDocument`
            // per item keeps one item's XML from leaking into the next test.
            string xmlData;
            XmlDocument xmlDoc;

            foreach (WorkItem w2 in workitems2)
            {
                // There is no empty check before `LoadXml` here, unlike in `Version_18448`. Empty
                // or malformed `Data` makes `LoadXml` throw an `XmlException` that leaves this
                // method and stops the remaining items.
                xmlData = w2.Data.AsString;
                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlData);


                // Each `//` path matches a `Product` or `Accelerator` element at any depth whose
                // `ProductCode` attribute equals the literal exactly, case included. Some codes
                // are tested only on one element name. For example, `<Accelerator
                // ProductCode="JIODB"/>` does not block an item, because `JIODB` is tested only as
                // a `Product`, whereas `<Accelerator ProductCode="LSDT"/>` does block it. The `||`
                // chain stops at the first match.
                if (
                    (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"LSRDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"LSRDB\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NLRDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"NLRDB\"]") != null)
                    
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NLODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"NLODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"LSODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"LSODB\"]") != null) 

                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"JIODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NJIODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"TIODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NTIODB\"]") != null) 

                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"LSDT\"]") != null)   
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"LSDT\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"IDT\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NIDT\"]") != null) 
                    
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"LSERDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"LSERDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NLERD\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"NLERD\"]") != null) 
                    
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"LSEODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"LSEODB\"]") != null) 
                    
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"BIODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Product[@ProductCode=\"NBIODB\"]") != null) 
                    
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"BLSERDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"NBLERD\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"NBLRDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"BLSRDB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"BLSDT\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"BLSEODB\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Accelerator[@ProductCode=\"BLSODB\"]") != null) 
                    
                    ) //Product/Accelerator code matches
                {
                    // Reached when at least one code matched; the item is blocked and saved
                    // immediately.
                    record = w2;
                    record.CanLoad = false;
                    repo.Save(record, true);
                }
            
            }




			// Returns true whether or not any item matched.
			return true;
		}

        /// <summary>
        /// Rewrites the `FundCode` of funds carrying one fund name inside the XML of IAT_SA items,
        /// then calls `Save` on the item.
        /// </summary>
        protected bool Version_18448()
        {
            // Version: RC 10.0.18448 | Jan 18, 2012
            // Update the fund code of the Investec Cautious Managed Fund B Class on IAT_SA cases

            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
            //Get all IAT cases
            IList<WorkItem> workitems1 = repo.GetByCriteria<WorkItem>(
               Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
               Restrictions.Eq("CanLoad", true),
               Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
            );
            // Reassigned for each item; a new `XmlDocument` is built per item below.
            string xmlData;
            XmlDocument xmlDoc;

            foreach (WorkItem w1 in workitems1)
            {
                // `Data.AsString` is read before the empty check, so `Data` itself is expected to
                // be non-null here.
                xmlData = w1.Data.AsString;
                xmlDoc = new XmlDocument();
                // Empty or null XML is skipped instead of passed to `LoadXml`, which would throw
                // on it.
                if (string.IsNullOrEmpty(xmlData))
                    continue;
                xmlDoc.LoadXml(xmlData);

                // `SelectSingleNode` returns only the first `Products` node on that path. A quote
                // with several `Contract` elements is examined only through its first matching
                // `Contract`.
                XmlNode products = xmlDoc.SelectSingleNode("//Quote/Contracts/Contract/Products");
                
                // Items whose XML has no such `Products` node are left as they are and not saved.
                if (products != null)
                {
                    // `ChildNodes` can include text, comment and other elements, so only elements
                    // named `Product` go on to the `Funds` test.
                    foreach (XmlNode p in products.ChildNodes)
                    {
                        if (p.Name == "Product")
                        {
                            // The relative path `Funds` looks only at direct children of this
                            // `Product`.
                            XmlNode funds = p.SelectSingleNode("Funds");
                            if (funds != null)
                            {
                                // Enumerating an `XmlNode` walks its child nodes; the name check
                                // below skips anything that is not a `Fund` element.
                                foreach (XmlNode fund in funds)
                                {
                                    if (fund.Name == "Fund")
                                    {
                                        // Each lookup below returns null when the child is absent,
                                        // and each null ends the test for that fund without a
                                        // change.
                                        XmlNode fundInfo = fund.SelectSingleNode("FundInfo");
                                        if (fundInfo != null)
                                        {
                                            XmlNode fundName = fundInfo.SelectSingleNode("FundName");
                                            if (fundName != null)
                                            {
                                                // `Trim` makes surrounding whitespace irrelevant,
                                                // but the comparison is ordinal and case-sensitive.
                                                // For example, `" Investec Cautious Managed Fund B
                                                // Class "` matches, while the same name in lower
                                                // case does not.
                                                if (fundName.InnerText.Trim() == "Investec Cautious Managed Fund B Class")
                                                {
                                                    // Both `FundInfo/FundCode` and the fund's own
                                                    // `FundCode` get the same value. Each must exist as
                                                    // a child, since `InnerText` is set on the node that
                                                    // `SelectSingleNode` returns and there is no catch
                                                    // in this method.
                                                    fundInfo.SelectSingleNode("FundCode").InnerText = "INVTC_CAUT_B";
                                                    fund.SelectSingleNode("FundCode").InnerText = "INVTC_CAUT_B";
                                                }
                                            }
                                        }
                                        
                                    }

                                }

                                // Called once for every `Product` that has a `Funds` child,
                                // whether or not any fund name matched. An item with two such
                                // products is saved twice.
                                repo.Save(w1, true);

                            }

                        }
                    
                    }   
                    
                }
                
            }

            // Returns true even when no item or fund matched.
            return true;
        }

        /// <summary>
        /// Delegates all work to `BlockIATEducation`, whose wrapped exception propagates out of
        /// this step.
        /// </summary>
        protected bool Version_18930()
        {
            // Version: RC 10.0.18930 | Jan 22, 2012
            // Block IAT_SA EDUCATION

            BlockIATEducation();

            return true;
        }

        /// <summary>
        /// Blocks IAT_SA items whose advice XML records goal 7. Any failure is rethrown as one
        /// exception with a support message.
        /// </summary>
        private void BlockIATEducation()
        {
            // The `try` covers the repository resolve, the query, parsing and every save, so a
            // failure on any item ends the whole loop.
            try
            {
                Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // Same category, `CanLoad` and exact-class filter as in `Version_18448`, so items
                // blocked by earlier steps are not returned.
                IList<WorkItem> workitems1 = repo.GetByCriteria<WorkItem>(
                   Restrictions.Eq("Category", CategoryInfos.Items["IAT_SA"]),
                   Restrictions.Eq("CanLoad", true),
                   Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
                );
                string xmlData;
                XmlDocument xmlDoc;

                foreach (WorkItem w1 in workitems1)
                {
                    // If LoadXml fails on malformed data, the catch below wraps the error
                    // and keeps the parser's exception as InnerException.
                    xmlData = w1.Data.AsString;
                    xmlDoc = new XmlDocument();
                    // Empty XML is skipped, so only non-empty data can reach `LoadXml` and the
                    // `catch` below.
                    if (string.IsNullOrEmpty(xmlData))
                        continue;
                    xmlDoc.LoadXml(xmlData);

                    // The predicate compares the text of an `AdviceRecord`'s `Goal` child with
                    // `"7"`. An item matches if any `AdviceRecord` under any `Quote/Advice` path
                    // has it, for example `<AdviceRecord><Goal>7</Goal></AdviceRecord>`.
                    if (xmlDoc.SelectSingleNode("//Quote/Advice/AdviceRecord[Goal=\"7\"]") != null)
                    {
                        w1.CanLoad = false;
                        // This save passes false as the second argument, where the other blocking
                        // loops in this class pass true.
                        repo.Save(w1, false);

                    }
                }

            }
            catch (Exception ex)
            {
                // The original exception is kept as `InnerException`, so the cause remains
                // available behind the support message.
                Exception eX = new Exception("Unable to block existing IAT Education cases. Please contact a support consultant.", ex);
                throw eX;
            }
        }

        /// <summary>
        /// Runs three blocking passes in a fixed sequence. If one throws, the passes after it do
        /// not run and nothing is returned.
        /// </summary>
        protected bool Version_18998()
        {
            // Version: RC 10.0.18998 | Jan 26, 2012
            // Block ERNI, Current Cover, Package and BERNI Cases, HL, PL cases

            BlockERNIandPackagesCases();
            // Selects the same ADVICE_SA items as the first phase of `Version_18447`. If that
            // phase has run, those items already have `CanLoad` false and nothing matches here.
            BlockBERNICases();
            // This pass has no `try`/`catch`, so its exceptions reach the caller unwrapped, unlike
            // the two passes above.
            BlockGLQuotes();
            return true;
        }

        /// <summary>
        /// Blocks every loadable PKG_NAM or PKG_SA item without inspecting its XML, wrapping any
        /// failure with a support message.
        /// </summary>
        private void BlockERNIandPackagesCases()
        {
            try
            {
                // The repository is resolved inside the `try`, so a failed resolve is also wrapped
                // by the `catch` below.
                Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // Block All ERNI/Current Cover/Packages cases
                // -- ERNI, BERNI - PKG_NAM, ADVICE_SA(Accept Advice/Existing Cover), Packages - PKG_SA
                IList<WorkItem> workitems1 = repo.GetByCriteria<WorkItem>(
                   Restrictions.Eq("Category", CategoryInfos.Items["PKG_NAM"])
                   || Restrictions.Eq("Category", CategoryInfos.Items["PKG_SA"]),
                   Restrictions.Eq("CanLoad", true),
                   Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
                );

                // No XML is parsed here, so empty or malformed `Data` cannot stop this loop.
                foreach (WorkItem w1 in workitems1)
                {
                    w1.CanLoad = false;
                    // Saved per item; items saved before a failure stay blocked even though the
                    // method then throws.
                    repo.Save(w1, true);
                }

            }
            catch (Exception ex)
            {
                // Wraps the failure with a support message and keeps the original as
                // `InnerException`.
                Exception eX = new Exception("Unable to block existing ERNI/Packages cases. Please contact a support consultant.", ex);
                throw eX;
            }
        }

        /// <summary>
        /// Blocks every loadable ADVICE_SA item and wraps any failure with a support message.
        /// </summary>
        private void BlockBERNICases()
        {

            try
            {
                // Resolved inside the `try` so that resolve failures get the same wrapped message.
                Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

                // Block All BERNI cases
                // -- ERNI, BERNI - PKG_NAM, ADVICE_SA(Accept Advice/Existing Cover), Packages - PKG_SA
                IList<WorkItem> bernicases = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["ADVICE_SA"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
                );


                // Every returned item is blocked unconditionally; the name `bernicases` reflects
                // the comment above rather than any test in the loop.
                foreach (WorkItem w1 in bernicases)
                {
                    w1.CanLoad = false;
                    repo.Save(w1, true);
                }

            }
            catch (Exception ex)
            {
                // Keeps the original exception as `InnerException` under the support message.
                Exception eX = new Exception("Unable to block existing BERNI cases. Please contact a support consultant.", ex);
                throw eX;
            }
        }

        /// <summary>
        /// Blocks loadable GLT_SA and GLT_NAM items when any client in the XML has one of the
        /// listed occupation codes. `BlockGLQuotesNovember2013` applies the same scheme with a
        /// different code list.
        /// </summary>
        private void BlockGLQuotes()
        {
            
                // Unlike the two passes before it, this method has no `try`, so any exception from
                // here on propagates as it is.
                Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();
                
                // Block all GL quotes with high risk occupations
               
                IList<WorkItem> glCases = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
                );
                // Reassigned per item; each item gets a fresh `XmlDocument`.
                string xmlData;
                XmlDocument xmlDoc;

                foreach (WorkItem w1 in glCases)
                {
                    xmlData = w1.Data.AsString;
                    xmlDoc = new XmlDocument();
                    // There is no empty check before this call, so empty or malformed `Data`
                    // throws and stops the remaining GL items.
                    xmlDoc.LoadXml(xmlData);
                    //AGRICUL/FARM WKR       (15)
                    //AVIAT:CABIN CREW       (16)
                    //BALLET DANCR PRO       (17)
                    //BULLDOZER DRIVER       (18)
                    //CHEMIST (OTHER)        (19)
                    //CONT LENS SPLIST       (20)
                    //CRANE DRIVER           (21)
                    //DANCER                 (22)
                    //DRIVER(HEAV VEH)       (23)
                    //ELEC ENG(SUP)          (24)
                    //ENGINE DRIVER          (25)
                    //EXOTIC DANCER          (26)
                    //FLIGHT ENGINEER        (27)
                    //FORK LIFT DRIVER       (28)
                    //GOLFER PRO             (29)
                    //HALL PORTER            (30)
                    //INSPECTOR(SAPS)        (31)
                    //JANITOR                (32)
                    //LOCO ENGINE-DRVR       (33)
                    //LORRY DRIVER           (34)
                    //MINE INSPECTOR         (35)
                    //PLUMBER                (36)
                    //PROF SPORTSMAN         (37)
                    //SCULPTOR               (38)
                    //SOCCER PLAYR-PRO       (39)
                    //SPORTS OFFICIAL        (40)
                    //SPORTSMAN(PROF)        (41)
                    //TRACTOR DRIVER         (42)
                    //TRADITINAL HEALR       (43)
                    //TRAIN DRVR/CONDU       (44)
                    //TRUCK DRIVER           (45)
                    //USHER                  (46)
                    //VEH DRIVER(H)          (47)
                    //WINDNG ENGIN DVR       (48)

                    if (
                       (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"AGRICUL/FARM WKR\"]") != null) 
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"AVIAT:CABIN CREW\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BALLET DANCR PRO\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BULLDOZER DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CHEMIST (OTHER)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CONT LENS SPLIST\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CRANE DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DANCER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DRIVER(HEAV VEH)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ELEC ENG(SUP)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENGINE DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"EXOTIC DANCER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"FLIGHT ENGINEER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"FORK LIFT DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GOLFER PRO\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"HALL PORTER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"INSPECTOR(SAPS)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"JANITOR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LOCO ENGINE-DRVR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LORRY DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MINE INSPECTOR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PLUMBER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PROF SPORTSMAN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SCULPTOR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SOCCER PLAYR-PRO\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SPORTS OFFICIAL\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SPORTSMAN(PROF)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TRACTOR DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TRADITINAL HEALR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TRAIN DRVR/CONDU\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TRUCK DRIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"USHER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"VEH DRIVER(H)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"WINDNG ENGIN DVR\"]") != null)

                    ) //Occupation code matches
                    {
                        // Reached when any client's `OccupationCode` text exactly equals one
                        // listed code. Matching is case-sensitive, so `"Plumber"` does not match
                        // `"PLUMBER"`.
                        w1.CanLoad = false;
                        repo.Save(w1, true);
                    }

                }
           
        
        }

        /// <summary>
        /// Resolves the repository and hands it to `BlockSubmissions`, returning true once that
        /// call completes without throwing.
        /// </summary>
        protected bool Version_19394()
        {
            // Version: RC 10.0.19394 | Jan 26, 2012
            // Block submissions

            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            // The repository resolved above is passed in, instead of being resolved again inside
            // the callee.
            BlockSubmissions(repo);

            return true;
        }

        /// <summary>
        /// Runs a second occupation-based block of GL items with a different code list from
        /// `BlockGLQuotes`.
        /// </summary>
        protected bool Version_19734()
        {
            // Version: RC 10.0.19734 | Nov 01, 2012
            // Block GL quotes with high risk occupations

            Repository<BaseWorkItem, Guid> repo = _iocContainer.Resolve<Repository<BaseWorkItem, Guid>>();

            // Any exception from this call is not caught here and ends the step without returning.
            BlockGLQuotesNovember2013(repo);

            return true;
        }

        /// <summary>
        /// Same query and per-item flow as `BlockGLQuotes`, using the repository passed in by the
        /// caller. It blocks a GLT_SA or GLT_NAM item when any client occupation code equals one of
        /// the listed literals.
        /// </summary>
        private void BlockGLQuotesNovember2013(Repository<BaseWorkItem, Guid> repo)
        {
                // Block all GL quotes with high risk occupations
                
                IList<WorkItem> glCases = repo.GetByCriteria<WorkItem>(
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_SA"]) ||
                    Restrictions.Eq("Category", CategoryInfos.Items["GLT_NAM"]),
                    Restrictions.Eq("CanLoad", true),
                    Restrictions.Eq("class", (typeof(WorkItem)))// No discriminator correction, just in case
                );
                // Reassigned for each item in the loop below.
                string xmlData;
                XmlDocument xmlDoc;

                // Items blocked by `BlockGLQuotes` already have `CanLoad` false, so the query
                // never returns them to this loop.
                foreach (WorkItem w1 in glCases)
                {
                    xmlData = w1.Data.AsString;
                    xmlDoc = new XmlDocument();
                    // There is no empty check or `catch`, so empty or malformed `Data` throws here
                    // and ends the loop at that item.
                    xmlDoc.LoadXml(xmlData);
                    //ART DEALER					(01)
                    //BAR MAID/WKR/STW				(02)
                    //BEAUTY CON(OTH)				(03)
                    //BEAUTY CON(OWN)				(04)
                    //CHIEFPETTY OFF.				(05)
                    //CHIROPRACTOR					(06)
                    //COMMERCIAL DIVER				(07)
                    //COMP ENGINEER					(08)
                    //COMPUTER:CONSUL				(09)
                    //COURIER (OFFICE)				(10)
                    //DEEP-SEA DIVER				(11)
                    //DIAMOND MINER					(12)
                    //DIVER(PROF)					(13)
                    //DIVERS LINESMAN				(14)
                    //DIVING INSTRCTOR				(15)
                    //DREDGNG SUPINTEN				(16)
                    //ELECTRICIAN					(17)
                    //ENTREPRENEUR					(18)
                    //ESCORTAG MNG/OWN				(19)
                    //FIREWORKS SPLIST				(20)
                    //FISH PKR/GRDR/WK				(21)
                    //FISHERMAN						(22)
                    //GARDENER-SUPERV				(23)
                    //JAZZ MUSICIAN					(24)
                    //JUDO INST(PROF)				(25)
                    //LIEU-COMMDR-NAVY				(26)
                    //LIEUT:SEC(SANDF)				(27)
                    //LIEUTENANT-AF					(28)
                    //MARINE ENGINEER				(29)
                    //MASSEUR						(30)
                    //MONEY MKT DEALER				(31)
                    //PEACE MONITOR					(32)
                    //PHYSIOTHERAPIST				(33)
                    //PRES. BODY GUARD				(34)
                    //SANDF DIVER					(35)
                    //SCUBA DIVNG LECT				(36)
                    //SONGWRITER					(37)
                    //TAVERN OWN/MNGR				(38)
                    //TRUSTEE-FAMTRUST				(39)
                    //UNDERGROUND MINR				(40)
                    //W.O. (SANDF)					(41)
                    //W.O. (SAPS)					(42)
                    //WARRANT OFF.-AF				(43)
                    //WARRANT OFF-NAVY				(44)
                    if (
                       (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ART DEALER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BAR MAID/WKR/STW\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BEAUTY CON(OTH)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"BEAUTY CON(OWN)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CHIEFPETTY OFF.\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"CHIROPRACTOR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"COMMERCIAL DIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"COMP ENGINEER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"COMPUTER:CONSUL\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"COURIER (OFFICE)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DEEP-SEA DIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DIAMOND MINER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DIVER(PROF)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DIVERS LINESMAN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DIVING INSTRCTOR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"DREDGNG SUPINTEN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ELECTRICIAN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ENTREPRENEUR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"ESCORTAG MNG/OWN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"FIREWORKS SPLIST\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"FISH PKR/GRDR/WK\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"FISHERMAN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"GARDENER-SUPERV\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"JAZZ MUSICIAN\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"JUDO INST(PROF)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LIEU-COMMDR-NAVY\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LIEUT:SEC(SANDF)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"LIEUTENANT-AF\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MARINE ENGINEER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MASSEUR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"MONEY MKT DEALER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PEACE MONITOR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PHYSIOTHERAPIST\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"PRES. BODY GUARD\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SANDF DIVER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SCUBA DIVNG LECT\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"SONGWRITER\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TAVERN OWN/MNGR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"TRUSTEE-FAMTRUST\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"UNDERGROUND MINR\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"W.O. (SANDF)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"W.O. (SAPS)\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"WARRANT OFF.-AF\"]") != null)
                    || (xmlDoc.SelectSingleNode("//Clients/Client/Occupation[OccupationCode=\"WARRANT OFF-NAVY\"]") != null)

                    ) //Occupation code matches
                    {
                        // Reached when the `||` chain finds any listed code under
                        // `//Clients/Client/Occupation/OccupationCode`. The item is blocked and
                        // saved at once, so earlier items stay saved if a later one fails.
                        w1.CanLoad = false;
                        repo.Save(w1, true);
                    }

                }
        }

        #endregion

    }
}
