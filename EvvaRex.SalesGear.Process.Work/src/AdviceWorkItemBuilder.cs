/*
 * Builds a new advice work item for one category and intermediary, and collects the parties and
 * selection items a user picks before creation. The constructor loads the category's advice
 * settings. Those settings decide which party kinds AddParty accepts and whether multiple
 * selections are allowed. Create reads the settings and the selected parties to assemble the item.
 * Callers add parties first and call Create last, because parties added afterwards do not reach an
 * item that is already built.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Presentation.Shared;
using Unity;

namespace EvvaRex.SalesGear.Process.Work
{
    public class AdviceWorkItemBuilder : IWorkItemBuilder,IItemSelectionController<ISelectionItem>
    {
        private readonly IUnityContainer _container;
        private readonly Intermediary _intermediary;
        private readonly AdviceItemInfo _adviceItem;
        private WorkItem _workItem;
        private readonly CategoryInfo _category;
        private readonly List<ISelectionItem> _selectedItems = new List<ISelectionItem>();
        private readonly List<PartyCore> _selectedParties = new List<PartyCore>();

        public AdviceWorkItemBuilder(CategoryInfo category, Intermediary intermediary, IUnityContainer container)
        {
            _container = container;
            _intermediary = intermediary;
            _category = category;
            // The advice settings are looked up by the category's InfoId through the repository
            // resolved from the container, so the settings always follow that id.
            var repository = container.Resolve<IRepository<AdviceItemInfo, int>>();
            _adviceItem = repository.GetById(category.InfoId);
        }

        public bool AddItem(ISelectionItem item)
        {
            SelectedItems.Add(item);
            return true;
        }

        public bool RemoveItem(ISelectionItem item)
        {
            _selectedItems.Remove(item);
            return true;
        }

        public bool AllowMultiple
        {
            get { return _adviceItem.AllowMultpleNeeds; }
        }

        public IEnumerable<ISelectionItem> AvailableItems
        {
            get { return null; }
        }

        public IList<ISelectionItem> SelectedItems
        {
            get { return _selectedItems; }
        }

        public bool AllowSearch
        {
            get { return false; }
        }

        public IList<PartyCore> SelectedParties
        {
            get { return _selectedParties; }
        }

        public bool AddParty(PartyCore item)
        {
            // Duplicates are found with IndexOf, that is, by the party's equality, and are
            // rejected with false before the type checks run.
            if (_selectedParties.IndexOf(item) >= 0) return false;
            // A person is accepted only when the advice allows persons, and an institution only
            // when it allows institutions. Any other party type, or a kind that is not allowed,
            // returns false and leaves the list unchanged.
            if(item is Person && _adviceItem.AllowPerson)
            {
                _selectedParties.Add(item);
                return true;
            }
            if(item is Institution && _adviceItem.AllowInstitution)
            {
                _selectedParties.Add(item);
                return true;
            }
            return false;
        }

        public bool AllowPerson
        {
            get { return _adviceItem.AllowPerson; }
        }

        public bool AllowInstitution
        {
            get { return _adviceItem.AllowInstitution; }
        }

        public bool RemoveParty(PartyCore item)
        {
            _selectedParties.Remove(item);
            return true;
        }

        public BaseWorkItem Create(DateTime? startDate)
        {
            // Each call resolves a fresh WorkItem from the container and replaces the one kept
            // from any earlier call.
            _workItem = _container.Resolve<WorkItem>();
            _workItem.Category = _category;
            // A new item is a quotation, the state in which the native provider loads it again
            // (WorkCommand.GetProvider).
            _workItem.State = ItemStates.Quotation;
            _workItem.PrimaryIntermediary = _intermediary;

            // The advice item is resolved by name, using the string form of the advice type as the
            // registration name, so each advice type needs a matching named registration.
            _workItem.AdviceCollection.Add(_container.Resolve<AdviceItem>(_adviceItem.Type.ToString()));
            // Info is assigned after Defaults runs, so whatever Defaults sets, the advice ends up
            // pointing at the settings loaded in the constructor.
            _workItem.Advice.Defaults();
            _workItem.Advice.Info = _adviceItem;
            // Parties are added in the order they were selected.
            foreach (var party in _selectedParties)
                _workItem.AddParty(party);

            return _workItem;
        }

        public void Cancel()  {} 

        public Scenario SelectedScenario { get; set; }
    }
}
