/*
 * Opens the party selection dialog modally for a work item, then makes the item's party list match
 * the selection by adding newly selected parties and removing deselected ones.
 */
namespace EvvaRex.SalesGear.Presentation.Work
{
    using System.Collections.Generic;
    using Core;
    using EvvaRex.SalesGear.Core;
    using Domain.Party;
    using Domain.Work.WorkItems;
    using Party;
    using Process.Work;
    using Unity;

    public class SelectPartiesCommand : WorkCommand
    {
        private readonly WorkItem _workItem;
        private readonly bool _allowPerson;
        private readonly bool _allowInstitution;
        private readonly bool _skipRelationships;

        public SelectPartiesCommand(WorkItem workItem, bool allowPerson, bool allowInstitution, bool skipRelationships)
            : this(workItem, allowPerson, allowInstitution)
        {
            _skipRelationships = skipRelationships;
        }
        /// <summary>
        /// This constructor leaves _skipRelationships false; the four-argument constructor chains
        /// here and then sets it.
        /// </summary>
        public SelectPartiesCommand(WorkItem workItem, bool allowPerson, bool allowInstitution)
        {
            _workItem = workItem;
            _allowPerson = allowPerson;
            _allowInstitution = allowInstitution;
        }
        public override Response Execute()
        {
            var converge = new PartySelectParameters();

            // Seeding Selected with the current parties makes the dialog start from the existing
            // selection.
            foreach (var party in _workItem.Parties)
                converge.Selected.Add(party);

            converge.AllowInstitution = _allowInstitution;
            converge.AllowPerson = _allowPerson;
            converge.SkipRelationships = _skipRelationships;

            var applicationController = IocContainer.Resolve<IApplicationController>();
            applicationController.RunModal<PartySelectPresenter, PartySelectParameters>(converge);
            // The Contains check keeps a party from being added twice, and new parties are
            // appended after the existing ones.
            foreach (var party in converge.Selected)
            {
                if (!_workItem.Parties.Contains(party))
                {
                    _workItem.Parties.Add(party);
                }
            }
            // The removal loop runs over a copy so that the party list can be changed inside the
            // loop.
            var toRemove = new List<PartyCore>(_workItem.Parties);
            foreach (var party in toRemove)
                if (!converge.Selected.Contains(party))
                    _workItem.Parties.Remove(party);

            return Response.Success;
        }
    }
}
