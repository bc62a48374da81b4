/*
 * Builds a new quotation work item from the products chosen through the inherited product selector
 * and a list of person or institution parties. Callers gather parties with AddParty and
 * RemoveParty. Create then resolves a fresh WorkItem from the Unity container and sets its
 * category, state and primary intermediary. It adds each selected product for the brand and
 * attaches the parties last. Each call to Create resolves a new item and reuses the current
 * selections.
 */
namespace EvvaRex.SalesGear.Process.Work
{
    using System;
    using System.Collections.Generic;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Intermediary;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
    using EvvaRex.SalesGear.Domain.Work.Products.Info;
    using EvvaRex.SalesGear.Domain.Work.WorkItems;
    using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
    using EvvaRex.SalesGear.Presentation.Shared;
    using Unity;

    public class WorkItemBuilder : ProductSelector, IWorkItemBuilder
    {
        private readonly IUnityContainer _container;
        private WorkItem _workItem;
        private readonly List<PartyCore> _selectedParties = new List<PartyCore>();
        private readonly CategoryInfo _category;

        public WorkItemBuilder(CategoryInfo category, BrandInfo brand, Intermediary intermediary, IUnityContainer container)
            : base(brand, intermediary)
        {
            _container = container;
            _category = category;

        }



        #region IWorkItemBuilder Members

        public IList<PartyCore> SelectedParties
        {
            get { return _selectedParties; }
        }

        public bool AddParty(PartyCore item)
        {
            // A party already in the list, found by IndexOf's equality check, is rejected with
            // false, so each party appears only once.
            if (_selectedParties.IndexOf(item) >= 0) { return false; }

            // Both Allow properties return true, so any Person or Institution is added; any other
            // kind of PartyCore returns false.
            if (item is Person && AllowPerson)
            {
                _selectedParties.Add(item);
                return true;
            }

            if (item is Institution && AllowInstitution)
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
            get { return true; }
        }

        /// <summary>
        /// Returns true even when the party was not in the list.
        /// </summary>
        public bool RemoveParty(PartyCore item)
        {
            _selectedParties.Remove(item);
            return true;
        }

        public BaseWorkItem Create(DateTime? startDate)
        {
            // The previous item in _workItem is replaced, so a second call builds a separate item.
            _workItem = _container.Resolve<WorkItem>();
            _workItem.Category = _category;
            // A new item is a quotation, the state in which the native provider loads it again
            // (WorkCommand.GetProvider).
            _workItem.State = ItemStates.Quotation;

            _workItem.PrimaryIntermediary = Intermediary;

            foreach (ProductInfo c in SelectedItems)
            {
                var product = _workItem.AddProduct(Brand, c);
                // A null start date leaves the agreements' entry dates untouched.
                if (startDate.HasValue)
                {
                    foreach (var a in product.Agreements)
                    {
                        a.DateOfEntry = startDate;
                    }
                }
            }

            foreach (var p in _selectedParties)
            {
                _workItem.AddParty(p);
            }

            return _workItem;
        }

        public Scenario SelectedScenario { get; set; }

        /// <summary>
        /// Does nothing; the selected parties, products and scenario stay as they were.
        /// </summary>
        public void Cancel()
        {
        }

        #endregion

    }
}
