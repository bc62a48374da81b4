/*
 * Presents a party's relationships, binding view callbacks in the constructor and toggling ribbon
 * commands through State as the selection changes. _currentRelationship tracks the view's selected
 * relationship and is what the Remove command deletes. Assigning a subject hooks AddingNew on its
 * addresses, contact numbers and email addresses so that new rows come from the container.
 * ConfigureRibbon resets commands to the no-selection state, then reapplies the current
 * relationship.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Party.Properties;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class RelationshipsPresenter : SubjectPresenter<IRelationshipsView, PartyCore>
    {
        /// <summary>
        /// Null when nothing is selected; CoreAssignSubject seeds it with the first relationship.
        /// </summary>
        Relationship _currentRelationship = null;

        public RelationshipsPresenter(IRelationshipsView view)
            : base(view)
        {
            view.DeleteRelationship =DeleteRelationship;
            // The view's add action always passes index 0, which NewRelationship ignores.
            view.NewRelationship = type => NewRelationship(0, type);
            view.RelationshipSelected = RelationshipSelected;
            view.SelectionChanged = SelectionChanged;

        }

        public IEnumerable<RelationshipType> RelationshipTypes
        {
            set { View.RelationshipTypes = value; }
        }

        public override int ImageIndex
        {
            get { return 5;}
        }

        /// <summary>
        /// Gives AddingNew a container-resolved entity instead of a default-constructed one.
        /// </summary>
        void AddNewItem<T>(object sender, AddingNewEventArgs e)
            where T : EntityCore
        {
            e.NewObject = IocContainer.Resolve<T>();
        }

        void SelectionChanged(PartySelection selection)
        {
            // Does nothing before the ribbon state exists; any selection other than the two
            // handled only refreshes the ribbon.
            if (State == null)
                return;

            switch (selection)
            {
                case PartySelection.None:
                    State.Disable("Commands.Party.Add", "Commands.Party.Remove", "Commands.Party.Copy");
                    break;
                case PartySelection.Relationships:
                    State.Enable("Commands.Party.Add", global::EvvaRex.SalesGear.Domain.Party.Info.RelationshipTypes.Items, NewRelationship);
                    // The lambda reads the field when clicked, so Remove deletes whichever
                    // relationship is current at that moment.
                    State.Enable("Commands.Party.Remove", () => DeleteRelationship(_currentRelationship));
                    if (_currentRelationship == null)
                        State.Disable("Commands.Party.Remove", "Commands.Party.Copy");
                    break;

            }

            State.RefreshRibbon();
        }

        public IList<Person> Parties
        {
            set { View.Parties = value; }
            get { return View.Parties; }
        }

        /// <summary>
        /// Removes only after the user confirms, and returns whether the removal happened.
        /// </summary>
        bool DeleteItem<T>(string message, IEntityCollection<T> list, T item)
        {
            if (Subject.Rules.MessagingService.Ask(message))
            {
                list.Remove(item);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores the item through ref so one helper serves any selection field; non-null enables
        /// the commands and null disables them. When State is null, the field is left unchanged.
        /// </summary>
        void ItemSelected<T>(T item, ref T field, params string[] commands)
            where T: class
        {
            if (State == null)
                return;
            
            field = item;
            if (field != null)
                State.Enable(commands);
            else
                State.Disable(commands);

            State.RefreshRibbon();
        }

        bool DeleteRelationship(Relationship relationship)
        {
            return DeleteItem("Delete Relationship?", Subject.Relationships, relationship);
        }

        void RelationshipSelected(Relationship relationship)
        {
            // A null selection clears the current relationship and disables its commands.
            ItemSelected(relationship, ref _currentRelationship, "Commands.Party.Remove", "Commands.Party.Copy");
        }

        protected override void CoreAssignSubject()
        {
            // Base assignment runs first, then the new-item factories are attached to the
            // subject's collections.
            base.CoreAssignSubject();
            Subject.Addresses.AddingNew += AddNewItem<Address>;
            Subject.ContactNumbers.AddingNew += AddNewItem<ContactNumber>;
            Subject.EmailAddresses.AddingNew += AddNewItem<EmailAddress>;

            _currentRelationship = Subject.Relationships.Count > 0 ? Subject.Relationships[0] : null;
        }

        void NewRelationship(int index, RelationshipType item)
        {
            var newRelationship = IocContainer.Resolve<Relationship>();
            // Added before Type is set, so the collection holds the relationship with its default
            // type at insertion.
            Subject.Relationships.Add(newRelationship);
            newRelationship.Type = item;
        }

        public override void ConfigureRibbon(RibbonState state)
        {
            // Disables all party commands, then re-enables Remove and Copy if a relationship is
            // already current.
            base.ConfigureRibbon(state);

            SelectionChanged(PartySelection.None);
            RelationshipSelected(_currentRelationship);
        }
    }
}
