/*
 * Presents the participants of a risk need. The view lists the work item's parties, and selecting
 * or unselecting one adds or removes a participant on the need. Activate configures the view and
 * subscribes to three sources: the need's participant collection, the need's properties and the
 * work item's properties. Dispose removes the same handlers. Each handler pushes one piece of view
 * state again: the cover matrix, the replacement-party columns or the replacement-party choices.
 */
using System.Linq;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Work.Advice;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.WorkItems;

namespace EvvaRex.SalesGear.Presentation.RiskAdvice
{
	public class ParticipantPresenter<TModel> : SubjectPresenter<IParticipantView, TModel, RiskNeed>, INeedSubjectPresenter
		where TModel : RiskNeed
	{
		#region Construction
		public ParticipantPresenter(IParticipantView view)
			: base(view)
		{
			// Editing opens the party in a modal dialog through the application controller.
			view.EditParticipant = EditParticipant;
		}
		#endregion

		#region Public implementation
		public void EditParticipant(PartyCore participant)
		{
			ApplicationController.RunModal(participant);
		}
		#endregion

		#region Overrides

		/// <summary>
		/// Sets up the grid from the need's info, offers the allowed parties of the work item and
		/// follows the changes that alter the replacement columns and the existing cover.
		/// </summary>
		public override void Activate(TModel subject)
		{
			base.Activate(subject);

			var view = View;
			var info = Subject.Info;
			view.ParticipantGridName = info.ParticipantGridName;
			view.ParticipantPercentageDescription = info.ParticipantPercentageDescription;
			view.PercentageShareDecimals = info.ParticipantPercentageShareDecimals;
			// A column or item shows unless its info state makes it not applicable.
			view.ShowPercentageShareColumn = info.StateParticipantPercentageShare != EvvaRex.SalesGear.Core.State.NotApplicable;
			view.ShowEstateDutyColumn = info.StateParticipantEstateDuty != EvvaRex.SalesGear.Core.State.NotApplicable;
			view.ShowLoanAmountColumn = info.StateParticipantLoanAmount != EvvaRex.SalesGear.Core.State.NotApplicable;
			view.ShowSummaryItem = info.StateParticipantSummaryItem != EvvaRex.SalesGear.Core.State.NotApplicable;
			view.ShowExistingCoverGrid = info.StateParticipantExistingCoverGrid != EvvaRex.SalesGear.Core.State.NotApplicable;
			view.ExistingCoverHeading = info.ParticipantDescription;
			// The same rule is evaluated again whenever the need's SolutionStructure changes.
			view.ShowReplacementCPColumns = ShowParticpantReplacementCPColumns();

			var workItem = Subject.GetParent<WorkItem>();
			// The sparse list pairs the need's participants with the work item's parties and
			// displays them by FullName. The delegates report whether a party is selected, add or
			// remove it, and decide which parties may be offered at all.
			view.AllowedParticipants = new SparseList<Participant, PartyCore>(Subject.Participants, workItem.Parties, "FullName",
				IsParticipantSelected, SelectParticipant, UnselectParticipant, GetAllowedSourceBusesses);
			view.CoverMatrix = Subject.ExistingCoverMatrix;

			// Dispose looks the work item up again through GetParent, so it unsubscribes from
			// whatever parent the need has at that moment.
			Subject.Participants.CollectionChanged += ParticipantsCollectionChanged;
			((System.ComponentModel.INotifyPropertyChanged)Subject).PropertyChanged += NeedPropertyChanged;
			((System.ComponentModel.INotifyPropertyChanged)workItem).PropertyChanged += WorkItemPropertyChanged;
		}

		protected override void Dispose(bool disposing)
		{
			// Unsubscribes only on explicit disposal and once a subject has been set. Otherwise
			// the need and work item would keep this presenter alive through their event handlers.
			if (disposing && Subject != null)
			{
				Subject.Participants.CollectionChanged -= ParticipantsCollectionChanged;
				((System.ComponentModel.INotifyPropertyChanged)Subject).PropertyChanged -= NeedPropertyChanged;
				((System.ComponentModel.INotifyPropertyChanged)Subject.GetParent<WorkItem>()).PropertyChanged -= WorkItemPropertyChanged;
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Private implementation

		void WorkItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only changes to the work item's party list matter here; every other property name is
			// ignored.
			if (e.PropertyName == "Parties.Item")
			{
				View.UpdateReplacementCPs();
			}
		}

		void NeedPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SolutionStructure")
			{
				View.ShowReplacementCPColumns = ShowParticpantReplacementCPColumns();
			}
		}

		/// <summary>
		/// The replacement columns show only when the info's replace state is Success and the
		/// solution structure isn't company owned. For example, Success with Standard gives true,
		/// and Success with CompanyOwned gives false.
		/// </summary>
		bool ShowParticpantReplacementCPColumns()
		{
			var subject = Subject;
			if (subject.Info.StateReplaceCP == EvvaRex.SalesGear.Core.State.Success)
			{
				return subject.SolutionStructure != SolutionStructurePreferences.CompanyOwned;
			}

			return false;
		}

		/// <summary>
		/// Returns the need's participant whose Party is this party, or null when the party isn't
		/// selected.
		/// </summary>
		Participant IsParticipantSelected(PartyCore party)
		{
			return Subject.Participants.FirstOrDefault(participant => participant.Party == party);
		}

		Participant SelectParticipant(PartyCore party)
		{
			return Subject.AddParticipant(party);
		}

		/// <summary>
		/// The participant argument is unused, because removal goes by party alone.
		/// </summary>
		void UnselectParticipant(PartyCore party, Participant participant)
		{
			Subject.RemoveParticipant(party);
		}

		/// <summary>
		/// Any change to the participants replaces the whole cover matrix on the view.
		/// </summary>
		void ParticipantsCollectionChanged(object s, EntityCollectionChangedEventArgs e)
		{
			View.CoverMatrix = Subject.ExistingCoverMatrix;
		}

		bool GetAllowedSourceBusesses(PartyCore prt)
		{
			return Subject.GetAllowedParticipants(prt);
		}
		#endregion
	}
}
