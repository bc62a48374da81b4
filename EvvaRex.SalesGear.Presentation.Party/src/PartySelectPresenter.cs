/*
 * Drives a party picker, where the constructor binds each view action to a private handler and
 * Activate fills the view with institutions and persons before showing the current selection. The
 * PartySelectParameters subject holds the selection list and optional callbacks, such as AddParty,
 * RemoveParty, SelectionCallback and ExecutePartyPresenter, which let a caller veto or observe
 * changes. Selecting a party refreshes it from its matching plugin, saves it if it is transient
 * with an ExternalId, and may pull its related parties into the selection. SelectPlugin loads
 * persons and institutions from a chosen plugin, using the view's date and surname filter, and
 * saves them all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Plugin.XPlanAPI;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.Party
{
    public class PartySelectPresenter : BaseSubjectPresenter<IPartySelectView, PartySelectParameters>
    {
        readonly IPartyService _partyService;
        private readonly IUnityContainer _iocContainer;
        private readonly IUIContext _uiContext;
        private readonly IMessagingService _messageService;
        /// <summary>
        /// Kept alongside View so SelectPlugin can read the date and surname filters.
        /// </summary>
        private IPartySelectView _view;

        public PartySelectPresenter(IPartySelectView view, IPartyService service, IUnityContainer iocContainer)
            : base(view)
        {
            // Resolved from the container at construction rather than injected.
            _uiContext = iocContainer.Resolve<IUIContext>();
            _messageService = iocContainer.Resolve<IMessagingService>();

            _partyService = service;
            _iocContainer = iocContainer;
            view.SelectProxy = SelectPlugin;
            view.AvailableProxies = _partyService.PluginProxies;
            view.NewParty = party => NewParty(party);
            view.EditParty = party => EditParty(party);
            view.DeleteParty = party => DeleteParty(party);
            view.SelectParty = party => SelectParty(party);
            view.IsPartySelected = party => IsPartySelected(party);
            view.UnselectParty = party => UnselectParty(party);
            _view = view;
           
        }

        /// <summary>
        /// Lets the caller observe the party first, then accepts it if it is already valid;
        /// otherwise it opens the maintenance editor and accepts only if that returns true.
        /// </summary>
        bool ValidParty(PartyCore party)
        {
            if (Subject.SelectionCallback != null)
                Subject.SelectionCallback(party);

            return party.IsValid() || ExecutePartyPresenter(party);
        }

        /// <summary>
        /// Does nothing before a subject is assigned; RemoveParty is notified before the party
        /// leaves Selected, so the callback still sees it listed.
        /// </summary>
        void UnselectParty(PartyCore party)
        {
            if (Subject == null)
                return;

            if (Subject.RemoveParty != null)
                Subject.RemoveParty(party);

            Subject.Selected.Remove(party);
        }

        /// <summary>
        /// Returns whether the party was added to Selected; with no subject it only refreshes and
        /// saves, then returns true.
        /// </summary>
        public bool SelectParty(PartyCore party)
        {
            // When the party's ExternalSource matches a plugin code, that plugin reloads the party
            // before anything else reads it.
            IProxyObject<IPluginService> proxy = GetProxyForParty(party);
            if (proxy != null)
            {
                IPluginService service = proxy.Resolve(_iocContainer);
                service.Refresh(party);   
            }
            // A transient party carrying an ExternalId is saved before it is selected.
            if (party.IsTransient() && !string.IsNullOrEmpty(party.ExternalId))
            {
                _partyService.SaveChanges(party);
            }
            
            if (Subject == null)
                return true;

            // Validation applies only in multi-select mode; a single-select picker adds the party
            // even if IsValid is false.
            if (Subject.AllowMultiple && !ValidParty(party))
                return false;

            // A null AddParty means accept; a callback returning false leaves Selected unchanged
            // and skips relationships.
            var addToSubject = Subject.AddParty == null || Subject.AddParty(party);

            if (addToSubject)
                Subject.Selected.Add(party);
            // Parties whose ExternalSource contains SPOTLIGHT never pull in their relationships.
            var fromSpotlight = party.ExternalSource.Contains("SPOTLIGHT");


            if (addToSubject && !Subject.SkipRelationships && !fromSpotlight)
            {
                // The query is lazy and runs during the loop, so each Add updates Selected before
                // the next IndexOf check; a party related twice is therefore added once.
                var intParties = party.Relationships.Where(relParty => Subject.Selected.IndexOf(relParty.RelatedParty) < 0)
                    .Select(relParty => relParty.RelatedParty);

                foreach (var intParty in intParties)
                {
                    if (intParty.IsTransient() && !string.IsNullOrEmpty(intParty.ExternalId))
                    {
                        _partyService.SaveChanges(intParty);
                    }
                    
                    if (!View.Contains(intParty))
                        View.Add(intParty);

                    // Related parties bypass ValidParty, and AddParty is called after the add with
                    // its result ignored, so it cannot veto them.
                    Subject.Selected.Add(intParty);

                    if (Subject.AddParty != null)
                        Subject.AddParty(intParty);

                }
            }

            return addToSubject;
        }

        /// <summary>
        /// Compares ExternalSource to each proxy Code ignoring case, returning the first match or
        /// null.
        /// </summary>
        IProxyObject<IPluginService> GetProxyForParty(PartyCore party)
        {
            foreach (var proxy in _partyService.PluginProxies)
                if (party.ExternalSource.Equals(proxy.Code, StringComparison.InvariantCultureIgnoreCase))
                    return proxy;
            return null;
        }

        bool IsPartySelected(PartyCore party)
        {
            return Subject != null && Subject.Selected.IndexOf(party) >= 0;
        }

        /// <summary>
        /// Errors surface as messages rather than propagating to the view.
        /// </summary>
        void SelectPlugin(IProxyObject<IPluginService> proxy)
        {
            try
            {
                IPluginService service = proxy.Resolve(_iocContainer);
                // A FromDate without a ToDate stops the fetch with a message; if both are
                // MinValue, or ToDate is set, the fetch proceeds.
                if (_view.ToDate == DateTime.MinValue && _view.FromDate != DateTime.MinValue)
                {
                    _messageService.Show("Please Select EDate ");
                    return;
                }
                service.SetClientFetchCondistionValue(_view.FromDate,_view.ToDate,_view.ClientSurName);
                // Each non-null list is shown and then saved in bulk; CurrentProxy changes only if
                // both fetches complete.
                var list = service.GetAll<Person>();
                if (list != null)
                {
                    View.Add<Person>(list);
                    SaveAll(list.Cast<PartyCore>());
                }
                var insitutionList = service.GetAll<Institution>();
                if (insitutionList != null)
                {
                    View.Add<Institution>(insitutionList);
                    SaveAll(insitutionList.Cast<PartyCore>());
                }

                View.CurrentProxy = proxy.Code;

            }
            catch (LoginException ex)
            {
                // Login failures show their user-facing message, any other exception shows its raw
                // message, and in both cases CurrentProxy keeps its old value.
                _messageService.Show(ex.UserMessage);
            }
            catch (Exception ex)
            {
                _messageService.Show(ex.Message);
            }
        }

        private void SaveAll(IEnumerable<PartyCore> partyList)
        {
            // Materialises the lazy Cast sequence into a list before the bulk save.
            _partyService.SaveChanges(new List<PartyCore>(partyList), true);
        }

        /// <summary>
        /// Returns null if the editor is cancelled; otherwise it reloads the view's list for that
        /// type before returning the new party.
        /// </summary>
        PartyCore NewParty(Type t)
        {
            var party = _partyService.New(t);

            if (!EditParty(party))
                return null;

            if (t == typeof(Person))
                GetAllPersons();
            else
                View.Add<Institution>(_partyService.GetAll<Institution>());

            // A PartyListPresenter resolved from the container is told to refresh its list.
            var partyPresenter = _iocContainer.Resolve<PartyListPresenter>();
            partyPresenter.RefreshList();

            return party;
        }

        /// <summary>
        /// Notifies SelectionCallback, stamps DefaultSource onto ExternalSystem when one is set,
        /// refreshes parties that have an ExternalId, then returns the editor's result.
        /// </summary>
        bool EditParty(PartyCore party)
        {
            if (Subject.SelectionCallback != null)
                Subject.SelectionCallback(party);

            if (!string.IsNullOrEmpty(Subject.DefaultSource))
                party.ExternalSystem = Subject.DefaultSource;

            if (!string.IsNullOrEmpty(party.ExternalId))
                _partyService.Refresh(party);
            return ExecutePartyPresenter(party);
        }

        bool DeleteParty(PartyCore party)
        {
            var deletePartyCommand = _iocContainer.Resolve<DeletePartyCommand>();
            deletePartyCommand.Party = party;
            // Success is judged only by the command result's State.
            return deletePartyCommand.Execute().State == EvvaRex.SalesGear.Core.Status.Success;
        }

        bool ExecutePartyPresenter(PartyCore party)
        {
            // Falls back to the application's modal editor when the caller supplies no callback.
            if (Subject.ExecutePartyPresenter == null)
                return ApplicationController.RunModal(party, null);

            return Subject.ExecutePartyPresenter(party);
        }

        void GetAllPersons()
        {
            // Without a DefaultSource, persons are loaded with the true flag, then once per
            // distinct ExternalSystem among selected parties; names are compared upper-cased, so
            // Abc and ABC load once.
            if (String.IsNullOrEmpty(Subject.DefaultSource))
            {
                var sources = new List<string>();

                    View.Add<Person>( _partyService.GetAll<Person>(true));

                foreach (var party in Subject.Selected.Where(party => !string.IsNullOrEmpty(party.ExternalSystem) && sources.IndexOf(party.ExternalSystem.ToUpper()) < 0))
                {
                    sources.Add(party.ExternalSystem.ToUpper());
                    View.Add<Person>(_partyService.GetAll<Person>(party.ExternalSystem));
                }

            }
            else
            {
                View.Add<Person>(_partyService.GetAll<Person>(Subject.DefaultSource));
            }

        }

        /// <summary>
        /// GetAllPersons reads Subject, so it runs after base.Activate; the view flags and
        /// institutions are set beforehand.
        /// </summary>
        public override void Activate(PartySelectParameters subject)
        {
            
            View.AllowMultiple = subject.AllowMultiple;

            View.AllowSources = subject.AllowSources;
            View.Add<Institution>(_partyService.GetAll<Institution>());
            View.AllowInstitution = subject.AllowInstitution;
            View.AllowPerson = subject.AllowPerson;
            
            
            
            base.Activate(subject);

            GetAllPersons();

            View.SelectedParties = subject.Selected;
        }

        public bool Accept()
        {
            // Empties Selected and reports success.
            var selected = new List<PartyCore>(Subject.Selected);
            Subject.Selected.Clear();
            return true; 
        }

        public bool Cancel()
        {
            // Leaves Selected untouched.
            return true;
        }

        public Action<bool> ClosePresenter { get; set; }
    }
}
