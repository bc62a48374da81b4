/*
 * Edits one intermediary and its sales office. The constructor fills the view's office list,
 * including a cached placeholder office. It also wires view callbacks for choosing and editing
 * people, the info tips and an XPlan connection test. Activate attaches property-change handlers
 * to the intermediary and its office, and these keep the view's channel and region lists,
 * risk-commission visibility and test-button state in step with the data. Accept rejects duplicate
 * codes before delegating to the base save. Choosing and editing people runs nested modal
 * presenters through the application controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Intermediary.Properties;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;

namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	public class IntermediaryPresenter : PersistableSubjectPresenter<IIntermediaryView, IIntermediaryService, Domain.Intermediary.Intermediary, Guid>
	{
        private SalesOffice _newSalesOffice;

        private readonly IPartyService _partyService;

        /// <summary>
        /// Returns the regions matching the office's channel and territory, plus every region with
        /// neither set. It reads Subject.SalesOffice directly, so it relies on Activate having
        /// given the subject an office.
        /// </summary>
        private IEnumerable<Region> GetRegions()
        {
            return Regions.Items.Where(reg =>
                (reg.Channel == Subject.SalesOffice.Channel && reg.Territory == Subject.SalesOffice.Territory) ||
                (reg.Channel == null && reg.Territory == null));
        }

        /// <summary>
        /// Outside Namibia every channel is offered; for a Namibia office only channels flagged
        /// Namibia are. For example, with channel A flagged and channel B not, a Namibia office
        /// gets only A.
        /// </summary>
        private IEnumerable<Channel> GetChannels()
        {
            bool namibia = Subject.SalesOffice.Territory == Territories.Namibia;
            return Channels.Items.Where(ch => (namibia == false) || ch.Namibia);
        }

        public IntermediaryPresenter(IIntermediaryView view, IIntermediaryService service, IPartyService partyService) : base(view, service)
		{
		    _partyService = partyService;

            // The placeholder office is added to the offices collection so the view's selector can
            // show it. NewSalesOffice caches it, so Activate later hands out this same instance.
            IEntityCollection<SalesOffice> offices = DomainService.SalesOffices;
			offices.Add(NewSalesOffice());

			view.SalesOffices = offices;

			view.SelectPerson = SelectPerson;
			view.EditPerson = EditPerson;
            view.ShowUpfrontCommissionInfoTip = ShowUpfrontCommissionInfoTip;
            view.ShowFullCommissionTermInfoTip = ShowFullCommissionTermInfoTip;
            view.ShowFiveYearsInfoTip = ShowFiveYearsInfoTip;
            view.ShowCombinationInfoTip = ShowCombinationInfoTip;

            // Territories come from application settings, and NewSalesOffice uses the first entry
            // of this converted list as its default.
            view.Territories = Territories.Convert(Settings.Default.Territories);

            view.TestConnection = TestTheConnection;
		}

	    /// <summary>
	    /// Only a South African office gets the total-risk label; a null subject or any other
	    /// territory gets the default text.
	    /// </summary>
	    public string GetCommissionText()
	    {
	        string result = Resources.DefaultCommission;
            if (Subject != null && Subject.SalesOffice.Territory == Territories.SouthAfrica)
	            result = Resources.TotalRiskCommission;
	        return result;
	    }

        /// <summary>
        /// Resolves the plugin service from the container on every call and opens a session with
        /// the subject's XPlan URL, user name and password. It then reports the test outcome
        /// through the subject's messaging service. With no subject it does nothing.
        /// </summary>
        private void TestTheConnection()
        {
            if (Subject != null)
            {
                IPluginService pluginService = IocContainer.Resolve<IPluginService>();

                pluginService.CreateSession(Subject.XPlanURL, Subject.XPlanUserName, Subject.XPlanPwd);

                if (pluginService.TestConnection())
                {
                    Subject.Rules.MessagingService.Show(Resources.ConnectionTestSuccessful);
                }
                else
                {
                    Subject.Rules.MessagingService.Show(Resources.ConnectionTestUnsuccessful);
                }
            }
        }
		public override bool ShowGroupTitle
		{
			get
			{
				return false;
			}
		}

        /// <summary>
        /// The callback assigns the role as soon as the picker reports a selection, and the return
        /// value is assigned again afterwards. That return keeps the previous person when the
        /// picker is cancelled or selects nothing. Roles not listed are ignored.
        /// </summary>
        private void SelectPerson(PersonRole role)
        {
            switch (role)
            {
                case PersonRole.Intermediary:
                    Subject.Person = ExecuteSelectPerson(Subject.Person, party => Subject.Person = (Person)party);
                    break;
                case PersonRole.SalesManager:
                    Subject.SalesOffice.SalesManager = ExecuteSelectPerson(Subject.SalesOffice.SalesManager, party => Subject.SalesOffice.SalesManager = (Person)party);
                    break;
                case PersonRole.Submitter:
                    Subject.SalesOffice.Submitter = ExecuteSelectPerson(Subject.SalesOffice.Submitter, party => Subject.SalesOffice.Submitter = (Person)party);
                    break;
            }
        }

        /// <summary>
        /// Both getter calls return the current person, and orgPerson is kept for rollback. With no
        /// person, a new intermediary person is created and assigned before the modal runs, so the
        /// editor works on the live subject. If the editor is cancelled, the original person,
        /// possibly null, is restored.
        /// </summary>
        private void EditPerson(Func<Person> getter, Action<Person> setter)
        {
            Person orgPerson = getter();
            Person person = getter();
            if (person == null)
            {
                person = _partyService.New<Person>();
                person.IsIntermediaryParty = true;
                person.ExternalSystem = "Sales Member";
            }

            setter(person);

            if (ExecuteIntermediaryPersonPresenter(person) == false)
            {
                setter(orgPerson);
            }
        }

        private void ShowUpfrontCommissionInfoTip()
        {
            Subject.Rules.MessagingService.Show(Resources.Tip_UpfrontCommission);
        }

        private void ShowFullCommissionTermInfoTip()
        {
            Subject.Rules.MessagingService.Show(Resources.Tip_FullCommissionTerm);
        }
        private void ShowFiveYearsInfoTip()
        {
            Subject.Rules.MessagingService.Show(Resources.Tip_FiveYears);
        }
        private void ShowCombinationInfoTip()
        {
            Subject.Rules.MessagingService.Show(Resources.Tip_Combination);
        }

        /// <summary>
        /// Maps each role to getter and setter lambdas over the subject or its office for the
        /// general overload; roles not listed are ignored.
        /// </summary>
        private void EditPerson(PersonRole role)
        {
            switch (role)
            {
                case PersonRole.Intermediary:
                    EditPerson(() => Subject.Person, x => Subject.Person = x);
                    break;
                case PersonRole.SalesManager:
                    EditPerson(() => Subject.SalesOffice.SalesManager, x => Subject.SalesOffice.SalesManager = x);
                    break;
                case PersonRole.Submitter:
                    EditPerson(() => Subject.SalesOffice.Submitter, x => Subject.SalesOffice.Submitter = x);
                    break;
            }
        }

		public override void Activate(Domain.Intermediary.Intermediary subject)
		{
			// A subject without an office gets the shared placeholder, so later handlers can read
			// SalesOffice without a null check; given before the view is bound, so the sales-office
			// editors bind to it.
			if (subject.SalesOffice == null)
            {
                subject.SalesOffice = NewSalesOffice();
            }

			base.Activate(subject);

		    ((INotifyPropertyChanged)subject.SalesOffice).PropertyChanged += SalesCenterChanged;
            // The handler is invoked once by hand with "Territory" to fill channels and regions
            // for the activated office.
            SalesCenterChanged(subject.SalesOffice, new PropertyChangedEventArgs("Territory"));
            View.Regions = GetRegions();

            ((INotifyPropertyChanged)subject).PropertyChanged += IntermediaryChanged;

            // Raised after both handlers are attached, so this Channel change reaches
            // SalesCenterChanged, which refreshes the regions.
            subject.SalesOffice.OnPropertyChanged("Channel");

			// The tab text follows the full name; IntermediaryChanged keeps it current afterwards.
			Text = subject.FullName;
		}

	    /// <summary>
	    /// Several property names are checked in one pass. Test-button availability is recomputed
	    /// on every notification whatever its name, and is true only when the XPlan password, URL
	    /// and user name are all non-empty.
	    /// </summary>
	    private void IntermediaryChanged(object sender, PropertyChangedEventArgs e)
	    {
            if (e.PropertyName == "FullName")
            {
                Text = ((Domain.Intermediary.Intermediary)sender).FullName;
            }

            // A replaced office gets the office handler attached, and both lists are rebuilt for
            // it.
            if (e.PropertyName == "SalesOffice" && Subject.SalesOffice != null)
            {
                ((INotifyPropertyChanged)Subject.SalesOffice).PropertyChanged += SalesCenterChanged;

                View.Channels = GetChannels();
                View.Regions = GetRegions();
            }

            // Risk commission shows only when a channel is set, that channel is none of the three
            // excluded ones, and the territory is not Namibia. For example, a South Africa office
            // with any other channel shows it and also gets the total-risk label.
            if (e.PropertyName == "SalesOffice.Territory" || e.PropertyName == "SalesOffice.Channel")
            {
                View.ShowRiskCommission = Subject.SalesOffice.Channel != null &&
                                          Subject.SalesOffice.Channel != Channels.OMGSADV &&
                                          Subject.SalesOffice.Channel != Channels.OMGSBD &&
                                          Subject.SalesOffice.Channel != Channels.OMGSBR &&
                                          Subject.SalesOffice.Territory != Territories.Namibia;
                View.CommissionText = GetCommissionText();
            }
            View.TestConnectionButtonAvailable = !string.IsNullOrEmpty(Subject.XPlanPwd) && !string.IsNullOrEmpty(Subject.XPlanURL) && !string.IsNullOrEmpty(Subject.XPlanUserName);
        }

        /// <summary>
        /// A Territory change rebuilds both lists because the channels depend on territory; a
        /// Channel change only rebuilds the regions.
        /// </summary>
        private void SalesCenterChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Territory")
            {
                View.Channels = GetChannels();
                View.Regions = GetRegions();
            }

            if (e.PropertyName == "Channel")
            {
                View.Regions = GetRegions();
            }
        }

		/// <summary>
		/// A new intermediary is rejected if any record has the same code. An existing one is
		/// rejected only if another record with a different Id has it, so saving without changing
		/// the code passes. For example, saving id X with code "A12" fails only if some other id
		/// holds "A12". Both paths load every intermediary from the service.
		/// </summary>
		public override bool Accept()
		{
			bool isNew = Subject.IsTransient();
			if (isNew)
			{
				IList<Domain.Intermediary.Intermediary> imeds = DomainService.GetAll();
				if (imeds.FirstOrDefault(imed => imed.Code == Subject.Code) != null)
				{
					this.Service.Show(
						string.Format(Resources.DuplicateIntermediary, Subject.Code));
					return false;
				}
			}
			else
			{
				IList<Domain.Intermediary.Intermediary> imeds = DomainService.GetAll();
				bool multipleExist = imeds.Where(imed => imed.Code == Subject.Code && imed.Id != Subject.Id).ToList().Count > 0;
				if (multipleExist)
				{
                    this.Service.Show(
						string.Format(Resources.DuplicateIntermediary, Subject.Code));
					return false;
				}
			}

			// The base save runs only after the duplicate check passes. The list presenter is
			// asked to refresh only after a successful save of a new record.
			bool result = base.Accept();

			if (result && isNew)
			{
				// Refresh the list
				var listpresenter = IocContainer.Resolve<IntermediaryListPresenter>();
				listpresenter.RefreshList();
			}

			Text = Subject.FullName;

			return result;
		}

        /// <summary>
        /// Lazily creates one office per presenter, with its territory set to the first configured
        /// territory. Every subject activated here without an office shares this instance. Indexing
        /// [0] assumes the settings yield at least one territory.
        /// </summary>
        private SalesOffice NewSalesOffice()
        {
            if (_newSalesOffice == null)
            {
                _newSalesOffice = DomainService.NewSalesOffice();
                _newSalesOffice.Territory = Territories.Convert(Settings.Default.Territories)[0];
            }
            return _newSalesOffice;
        }

        /// <summary>
        /// Pre-selects the current person, if any, locks the picker to the fixed source, and routes
        /// editing through the intermediary person presenter. Returns the first selected party cast
        /// to Person when the picker succeeds with a selection; otherwise returns the input
        /// unchanged.
        /// </summary>
        private Person ExecuteSelectPerson(Person selected, Action<PartyCore> selectionCallBack)
        {
            var defaultSelect = new List<PartyCore>();

            if (selected != null)
            {
                defaultSelect.Add(selected);
            }

            var parameters = new PartySelectParameters(defaultSelect, false, true, false)
                                 {
                                     ExecutePartyPresenter =
                                         party => ExecuteIntermediaryPersonPresenter(party),
                                     AllowSources = false,
                                     SelectionCallback = selectionCallBack,
                                     DefaultSource = "Sales Member",
                                     DefaultNew = false
                                 };

            if (ApplicationController.RunModal<PartySelectPresenter, PartySelectParameters>(parameters))
            {
                if (parameters.Selected.Count > 0)
                {
                    selected = (Person)parameters.Selected[0];
                }
            }
            return selected;
        }

	    /// <summary>
	    /// UseCopyOfSubject is switched off so the person editor changes the passed person itself,
	    /// then switched back on after the modal returns.
	    /// </summary>
	    private bool ExecuteIntermediaryPersonPresenter(PartyCore person)
	    {
            PartyCorePresenter.UseCopyOfSubject = false;
	        bool result = ApplicationController.RunModal<IntermediaryPersonPresenter, Person>((Person)person);
            PartyCorePresenter.UseCopyOfSubject = true;
	        return result;
	    }

	    /// <summary>
	    /// Runs the password dialog modally on the current subject. The dialog saves the
	    /// intermediary itself on success, and the result is not used here.
	    /// </summary>
	    private void ChangePassword()
	    {
	        Domain.Intermediary.Intermediary intermediary = Subject;

	        ApplicationController.RunModal<ChangePasswordPresenter, Domain.Intermediary.Intermediary>(
	            ref intermediary, true);
	    }

		/// <summary>
		/// While edits are pending, the ribbon's Cancel command is enabled and discards changes;
		/// OnSubjectNotDirty disables it again.
		/// </summary>
		protected override void OnSubjectDirty()
		{
			base.OnSubjectDirty();

		    State.Enable("Commands.Party.Cancel", () => CancelChanges(true));
		}

		protected override void OnSubjectNotDirty()
		{
			base.OnSubjectNotDirty();

			State.Disable("Commands.Party.Cancel");
		}

		/// <summary>
		/// Adds the change-password command on top of the base ribbon setup and selects the client
		/// and intermediary page.
		/// </summary>
		public override void ConfigureRibbon(RibbonState state)
		{
			base.ConfigureRibbon(state);
			State.Enable("Commands.Intermediary.ChangePassword", this.ChangePassword);
			State.SetActivePage(string.Empty, "Client / Intermediary");
		}
		public override int ImageIndex
		{
			get
			{
				return 6;
			}
		}
	}
}
