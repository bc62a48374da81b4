/*
 * Declares the work service that interop callers use to create, find, save, email, refresh and
 * export work items, each passed as an IWorkItemInterop. Further members save to disc with an
 * optional file name, attach intermediaries and parties by code or id, set the primary party,
 * remove a contract by unique id, issue the next work number and look up categories through three
 * overloads.
 */
using BranoMex.Hydra.CrossPlatform;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("AB667307-0199-4250-B248-94E1CE474F6C")]
    public interface IWorkServiceInterop : IHYCrossPlatformInterface
    {
        void Save(IWorkItemInterop work);
        void SaveToDisc(IWorkItemInterop work);
        void SaveToDisc(IWorkItemInterop work, string fileName);
        void SaveNewWork(IWorkItemInterop work);
        void Email(IWorkItemInterop work, string subject, string body);
        void Refresh(IWorkItemInterop work);
        /// <summary>
        /// Both export methods take an IFinalisorHelper session and the work item and return a
        /// string. ExportNonIATContractsToFinalisor receives the current contract id instead of a
        /// target contract id.
        /// </summary>
        string ExportToFinalisor(IFinalisorHelper session, IWorkItemInterop work, string contractId);
        IWorkItemInterop New(WorkKind kind);
        IWorkItemInterop Find(string workItemId);
        ICategory FindCategory(int quoteType, int parameter, string territory);
        ICategory FindCategory(int provider, string businessCode, string productCode);
        void SetIntermediary(IWorkItemInterop workInterop, string intermediaryCode);
        void AddIntermediary(IWorkItemInterop workInterop, string intermediaryCode);
        void SetPrimaryParty(IWorkItemInterop workInterop, string partyId);
        int NextWorkItemNumber();
        ICategory FindCategory(string category);
        void RemoveContract(IWorkItemInterop workInterop, string uniqueId);
        void AddParty(IWorkItemInterop workInterop, string partyId);
        string ExportNonIATContractsToFinalisor(IFinalisorHelper session, IWorkItemInterop work, string currentContractId);
    }
}
