/*
 * Gives the interop host a generic view of a BaseWorkItem. Reads and the few commands pass
 * straight through to the wrapped item, and nested objects are wrapped on the way out.
 * QuotationInterop fixes the types to WorkItem and IQuotation and adds its typed This.
 */
using System;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Intermediary;

namespace EvvaRex.SalesGear.Interop.Work
{
    public class WorkItemInterop<T, TI> : Interop<T, TI>, IWorkItemInterop
        where T : BaseWorkItem
        where TI : class
    {
        public WorkItemInterop(T workItem) : base(workItem) { }

        public Guid Id
        {
            get { return Class.Id; }
        }

        public int WorkNumber
        {
            get { return Class.WorkNumber; }
            set { Class.WorkNumber = value; }
        }

        public IIntermediaryInterop PrimaryIntermediary
        {
            // Each read builds a new IntermediaryInterop, and Category likewise builds a new
            // wrapper; nothing is cached here, unlike FundInfoInterop.
            get { return new IntermediaryInterop(Class.PrimaryIntermediary); }
        }

        public ICategory Category
        {
            get { return DynamicInterfaceWrapper.GetWrapper<ICategory, CategoryInfo>(Class.Category); }
        }

        public void SetCategory(string categoryId)
        {
            // The id is the key into CategoryInfos.Items, and the result replaces the item's
            // category.
            Class.Category = CategoryInfos.Items[categoryId];
        }

        public void ClearIntermediaries()
        {
            Class.ClearIntermediaries();
        }

        public void ClearParties()
        {
            Class.ClearParties();
        }

        public void Close()
        {
            Class.Close();
        }
    }

    public class QuotationInterop : WorkItemInterop<WorkItem, IQuotation>, IQuotationInterop
    {
        public QuotationInterop(WorkItem workItem) : base(workItem) { }

        IQuotation IQuotationInterop.This
        {
            get { return This; }
        }
    }
}
