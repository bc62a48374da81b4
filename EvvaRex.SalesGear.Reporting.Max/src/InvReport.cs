/*
 * Defines a report that hands its work item, contract, culture and territory to MaxCommonReport
 * and keeps the shared reporting resource manager.
 */
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Reporting.Max
{
    internal class InvReport : MaxCommonReport
    {
        /// <summary>
        /// Set once in the constructor from ReportingResources.
        /// </summary>
        private System.Resources.ResourceManager resMgr;


        public InvReport(WorkItem rootEntity, Contract contract, string culture, Territory territory)
            : base(rootEntity, contract, culture, territory)
        {
            resMgr = ReportingResources.ResourceManager;
        }

 

    }
}
