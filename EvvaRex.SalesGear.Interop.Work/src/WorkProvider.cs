/*
 * Implements IWorkProvider by preparing the host before work is created or loaded. Create and Load
 * both first log the host in for an intermediary. They pass the UI context's UserMode and whether
 * the user holds any UserRights other than None. Create then hands back a new WorkItemBuilder
 * sharing the host and party service; Load lets the host load the item. The three dependencies are
 * set once in the constructor.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Presentation.Core;
using Work = EvvaRex.SalesGear.Presentation.Work;
using System;

namespace EvvaRex.SalesGear.Interop.Work
{
    using Intermediary = EvvaRex.SalesGear.Domain.Intermediary.Intermediary;

    public class WorkProvider : IWorkProvider
    {
        private readonly IInteropHost _hostInterop;
        /// <summary>
        /// Held as the interface, though the constructor accepts only the concrete
        /// PartyServiceInterop.
        /// </summary>
        private readonly IPartyServiceInterop _partyServiceInterop;        
        private readonly UIContext _uiContext;


        public WorkProvider(
            IInteropHost hostInterop,
            PartyServiceInterop partyServiceInterop,
            UIContext uiContext)
        {            
            _hostInterop = hostInterop;
            _partyServiceInterop = partyServiceInterop;
            _uiContext = uiContext;
        }

        #region IWorkProvider Members

        public IWorkItemBuilder Create(CategoryInfo category, Intermediary intermediary, bool template)
        {            
            // need to log in using the credentials provider to populate the transaction connection
            _hostInterop.Login(intermediary,
                _uiContext.GetContext<UserMode>(),
                _uiContext.GetContext<UserRights>() != UserRights.None
            );            
            // The builder gets the same host that was just logged in, plus the category, template
            // flag and intermediary.
            return new WorkItemBuilder(_hostInterop, _partyServiceInterop, category, template, intermediary);
        }

        public Boolean Load(BaseWorkItem work)
        {
            // need to log in using the credentials provided to populate the transaction connection
            _hostInterop.Login(work.PrimaryIntermediary,
                _uiContext.GetContext<UserMode>(),
                _uiContext.GetContext<UserRights>() != UserRights.None
            );            
            // The login uses the item's own PrimaryIntermediary, not one from the UI context, and
            // the host's boolean result is returned unchanged.
            return _hostInterop.LoadWork(work);
        }
        #endregion
    }    
}
