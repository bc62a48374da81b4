/*
 * Drives a host-side work-item builder while mirroring its choices locally. The constructor asks
 * the host for a builder for one category and template flag, then loads its available items into
 * the base selection controller. Additions and removals of items and parties go to the builder
 * first, and the local lists change only if the builder accepts them. Create then asks the builder
 * for the work item and, for quotations, copies in the intermediary and the parties kept here.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using EvvaRex.SalesGear.Interop.Party;
using EvvaRex.SalesGear.Process.Work;

namespace EvvaRex.SalesGear.Interop.Work
{
    class WorkItemBuilder : ItemSelectionController<ISelectionItem>, IWorkItemBuilder
    {
        #region Private members
        private readonly IWorkItemBuilderInterop _builder;
        private readonly IPartyServiceInterop _partyService;
        /// <summary>
        /// Parties accepted by the builder, in the order added; Create adds them to a quotation in
        /// this order.
        /// </summary>
        private readonly List<PartyCore> _selectedParties = new List<PartyCore>();
        private readonly Domain.Intermediary.Intermediary _intermediary;

        private Scenario _selectedScenario;
        
        #endregion

        #region Constructors

        public WorkItemBuilder(IInteropHost host, IPartyServiceInterop partyService, CategoryInfo category, bool template, Domain.Intermediary.Intermediary intermediary)
        {
            _builder = host.CreateBuilder(category, template);
            _partyService = partyService;
            _intermediary = intermediary;

            Populate(_builder.GetAvailableWorkItems());
        }
        #endregion

        public IList<PartyCore> SelectedParties
        {
            get { return _selectedParties; }
        }

        #region IItemSelectionController Members

        public override bool AllowMultiple
        {
            get { return _builder.AllowMultipleItems; }
        }

        public override bool AddItem(ISelectionItem item)
        {
            // The item must be a SelectionItem, otherwise the cast throws. Because of the &&, the
            // base list changes only if the builder accepted the item.
            ISelectionItemInterop temp = ((SelectionItem)item).InteropItem;
            
            return _builder.Add(temp) && base.AddItem(item);
        }

        public bool AddParty(PartyCore item)
        {
            // Duplicates are found with IndexOf, so PartyCore equality decides. A repeat returns
            // false without touching the builder.
            if (_selectedParties.IndexOf(item) >= 0) // Add again, just abort.
                return false;

            IPartyCoreInterop temp = _partyService.FindById(item.Id.ToString());
            if (_builder.Add(temp))
            {
                _selectedParties.Add(item);

                return true;
            }
            return false;
        }

        public bool AllowPerson
        {
            get { return true; }
        }

        public bool AllowInstitution
        {
            get { return _builder.AllowInstitutions; }
        }

        public bool RemoveParty(PartyCore item)
        {
            IPartyCoreInterop temp = _partyService.FindById(item.Id.ToString());
            // A party the party service no longer finds is dropped from the local list and
            // reported as removed, because there is nothing to remove from the builder.
            if (temp == null) // Has been deleted since!
            {
                _selectedParties.Remove(item);
                return true;
            }
            if (_builder.Remove(temp))
            {
                _selectedParties.Remove(item);

                return true;
            }
            return false;
        }

        public override bool RemoveItem(ISelectionItem item)
        {
            ISelectionItemInterop temp = ((SelectionItem)item).InteropItem;

            return _builder.Remove(temp) && base.RemoveItem(item);
        }

        public Domain.Work.WorkItems.BaseWorkItem Create(DateTime? startDate)
        {
            // A null start date is replaced by the fixed default date shown before it reaches the
            // builder. Any result that is not a quotation makes Create return null.
            IWorkItemInterop temp = _builder.Create(startDate ?? new DateTime(1899,12,31));
            if (temp is IQuotationInterop)
            {
                var work = ((QuotationInterop) temp).Class;
                work.PrimaryIntermediary = _intermediary;
                foreach (var item in _selectedParties)
                    work.AddParty(item);

                return work;
            }
            return null;
        }

        public void Cancel()
        {
            _builder.Cancel();
        }

        #endregion

        public Scenario SelectedScenario
        {
            get { return _selectedScenario; }
            set
            {
                // The builder receives the wrapped scenario first, so if that assignment throws,
                // the stored scenario keeps its old value.
                _builder.SelectedScenario = new ScenarioInterop(value);
                _selectedScenario = value;
            }
        }
    }
}
