/*
 * Shared editor for persons and institutions in which the user edits a separate copy of the party,
 * and the source changes only on Accept. Activate(subject) keeps the subject as _source and either
 * fills a new model from it or uses the subject itself as the copy. The copy is passed to four
 * child presenters and becomes Subject. Accept writes the copy back into the source, saves it,
 * then rebinds the copy. CancelChanges restores the copy from the source. Activate and Deactivate
 * move the source's extra state rules onto the copy and off it again. The ribbon's Cancel and
 * Delete commands follow the dirty state.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Threading;

	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Utils;
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Party.Info;
	using EvvaRex.SalesGear.Domain.Shared;
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Reference.Shared;

	using Unity;

	public static class PartyCorePresenter {
		/// <summary>
		/// Read in Activate(subject). When false, every party is edited in place, whether saved or
		/// not.
		/// </summary>
		public static bool UseCopyOfSubject = true;
	}

	public abstract class PartyCorePresenter<TView, TModel> : PersistableSubjectPresenter<TView, IPartyService<TModel>, TModel, Guid>, ICustomCurrencyProvider
		where TModel : PartyCore
		where TView : IPartyView<TModel>	{

		#region Fields
		/// <summary>
		/// Object bound to the view and the children: either a separate instance or the same
		/// reference as _source.
		/// </summary>
		private TModel _copy;
		private TModel _source;
		/// <summary>
		/// Set by the contact details child through DisableRefresh. While true, Activate does not
		/// overwrite the copy from the source.
		/// </summary>
		private bool _skipRefresh;
		#endregion

		#region .Ctor, Dispose
		protected PartyCorePresenter(TView view, IPartyService<TModel> service)
			: base(view, service) {
		}

		/// <summary>
		/// The copy is disposed here only when it is a separate instance, so an in-place source is
		/// never disposed by this method.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (_copy != _source && _copy != null) {
				((IDisposable)(_copy)).Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Properties

		public override bool ShowGroupTitle {
			get { return false; }
		}

		public void SetSelectedTab(int index) {
			View.SetToTab = index;
		}
		
		[Dependency]
		public IUIContext UIContext { protected get; set; }

		public override int ImageIndex {
			get {
				return 5;
			}
		}

		/// <summary>
		/// Keeps the editor's title in step with the subject's FullName. It is hooked up at the end
		/// of Activate(subject).
		/// </summary>
		private void FullNameChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if(e.PropertyName == "FullName")
				Text = ((PartyCore)sender).FullName;
		}
		#endregion
		#region Methods
		
		protected override void OnSubjectDirty() {
			base.OnSubjectDirty();
			State.Enable("Commands.Party.Cancel", CancelChangesWithRefresh);
		}

		private void CancelChangesWithRefresh() {
			CancelChanges(true);
		}

		protected override void OnSubjectNotDirty() {
			base.OnSubjectNotDirty();
			State.Disable("Commands.Party.Cancel");
			// Delete is enabled only while no unsaved edits are pending.
			State.Enable("Commands.Party.Delete", DeleteParty);
		}

		/// <summary>
		/// Overwrites the copy with the source's state. If the source has a messaging service that
		/// differs from the copy's, the copy's rules take the source's service.
		/// </summary>
		private void RefreshCopy() {
			var ou = IocContainer.Resolve<ObjectUtilities<TModel>>();
			ou.Assign(_source, _copy);
			if(_copy.Rules.MessagingService != _source.Rules.MessagingService && _source.Rules.MessagingService != null)
				_copy.Rules.MessagingService = _source.Rules.MessagingService;
		}

		/// <summary>
		/// Only PartySelection.None is acted on, by disabling Add, Remove and Copy; the ribbon is
		/// refreshed in every case. It returns early before ribbon state exists.
		/// </summary>
		private void SelectionChanged(PartySelection selection) {
			if (State == null)
				return;

			switch(selection) {
				case PartySelection.None:
					State.Disable("Commands.Party.Add", "Commands.Party.Remove", "Commands.Party.Copy");
					break;
			}
			State.RefreshRibbon();
		}

		private void DeleteParty() {
			var cmd = IocContainer.Resolve<DeletePartyCommand>();
			cmd.Party = _source;
			// The editor disposes itself only when the delete command reports success.
			if (cmd.Execute())
				Dispose();
		}

		protected override void CancelChanges(bool refresh) {
			base.CancelChanges(refresh);
			// Nothing is restored when editing in place or when the source has never been saved.
			if (_source == _copy || _source.IsTransient())
				return;

			var ou = IocContainer.Resolve<ObjectUtilities<TModel>>();
			ou.Assign(_source, _copy);
			Dirty = false;
		}

		public override void Activate() {
			base.Activate();
			// RefreshCopy can alter Dirty, so the value from before the refresh is put back.
			var dirty = Dirty;
			if (_copy != _source && !_skipRefresh) {
				//might have been changed
				RefreshCopy();
				Dirty = dirty;
				// These registrations are undone in Deactivate and must stay paired with it.
				foreach (var rt in _source.Rules.AdditionalState)
					_copy.Rules.RegisterStateRule(rt.Item1, rt.Item2, true);
			}
		}

		public override void Deactivate() {
			if (_copy != _source) {
				foreach (var rt in _source.Rules.AdditionalState)
					_copy.Rules.UnRegisterStateRule(rt.Item1, rt.Item2, true);
			}
			base.Deactivate();
		}

		protected virtual void Defaults(TModel party) {
			var t = UIContext.GetContext<Territory>();
			if (t != null && party.IsTransient())
				party.Defaults(t);
		}

		public override void Activate(TModel subject) {
			_source = subject;
			// Defaults reach only a transient party, and only when the UI context holds a
			// Territory.
			Defaults(subject);

			// Example: with the switch on, a saved party gets a fresh model filled from it. A
			// transient party, or any party with the switch off, is edited in place.
			if (PartyCorePresenter.UseCopyOfSubject && !subject.IsTransient()) {
				_copy = DomainService.CoreService.New<TModel>();
				RefreshCopy();
			}
			else
				_copy = subject;

			var cd = (ContactDetailsPresenter)ApplicationController.Run<PartyCore>(_copy, "ContactDetails", false, RibbonMode.Collapsed);
			cd.DisableRefresh = SetSkipRefresh;
			AddChild(cd);
			View.ContactDetails = cd;

			var vs = ApplicationController.Run<PartyCore>(_copy, "BusinessValuation", false, RibbonMode.Collapsed);
			AddChild(vs);
			View.BusinessValuation = vs;

			vs = ApplicationController.Run<PartyCore>(_copy, "BusinessOverheads", false, RibbonMode.Collapsed);
			AddChild(vs);
			View.BusinessOverheads = vs;

			var r = ApplicationController.Run<RelationshipsPresenter, PartyCore>(_copy, RibbonMode.Collapsed);
			AddChild(r);
			var rs = (PartyCore)subject;
			// Relationship candidates are all persons of the subject's external system. The
			// subclass picks the relationship types.
			r.Parties = DomainService.CoreService.GetAll<Person>(rs.ExternalSystem);
			r.RelationshipTypes = RelationshipTypes();
			View.Relationships = r;

			// Children are built before base.Activate, and Dirty is cleared afterwards so that
			// setup does not count as an edit.
			base.Activate(_copy);
			Dirty = false;
			((System.ComponentModel.INotifyPropertyChanged)Subject).PropertyChanged += FullNameChanged;
			Text = Subject.FullName;
		}

		protected override bool IsTransient() {
			return _source.IsTransient();
		}

		protected abstract IEnumerable<RelationshipType> RelationshipTypes();

		/// <summary>
		/// The transient flag is taken before saving. If the copy is invalid, nothing is copied
		/// back, but base.Accept still runs. Subject is set back to the copy even when saving
		/// fails.
		/// </summary>
		public override bool Accept() {
			var transient = Subject.IsTransient();
			if (Subject.IsValid() && _source != _copy) {
				var ou = IocContainer.Resolve<ObjectUtilities<TModel>>();
				ou.Assign(_copy, _source);
				
				Subject = _source;
				Dirty = false;
			}

			var res = base.Accept();
			if (res) {
				if (transient) {
					var pl = IocContainer.Resolve<PartyListPresenter>();
					pl.RefreshList();
				}
			}

			Subject = _copy;
			Text = _copy.FullName;
			return res;
		}

		public override void ConfigureRibbon(RibbonState state) {
			base.ConfigureRibbon(state);
			State.SetActivePage(string.Empty, "Client / Intermediary");
			// The tabs' screens (contact details, relationships...) keep the ribbon's Party Add, Copy and Remove in
			// line with their lists through this state, as the editor hands its state to the screens it shows.
			foreach (var child in ChildPresenters)
				child.ConfigureRibbon(state);
			// Add, Remove and Copy start disabled after each ribbon setup.
			SelectionChanged(PartySelection.None);
		}

		public string GetCurrencyString() {
			// Falls back to the thread's current culture when the UI context holds no CultureInfo.
			CultureInfo localCulture = UIContext.GetContext<CultureInfo>() ?? Thread.CurrentThread.CurrentCulture;
			return localCulture.NumberFormat.CurrencySymbol;
		}

		private void SetSkipRefresh(bool dis) {
			_skipRefresh = dis;
		}

		#endregion
	}
}
