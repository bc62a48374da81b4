/*
 * Shows parties in a grid and reports which one the user picks through the ActivateSubject
 * callback. List rebinds the grid, and Activate puts the view into a control resolved as
 * "SideBar". Before the focused row changes, DeactivateSubject can veto the move; an allowed move
 * then raises ActivateSubject for the new row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using Unity;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Presentation.Party;
using EvvaRex.SalesGear.Windows.Core;

namespace EvvaRex.SalesGear.Windows.Party
{
	public partial class PartyListView : ViewCore, IPartyListView
	{
		/// <summary>
		/// Set by BeforeLeaveRow when a user move is allowed; the next FocusedRowChanged uses it
		/// and clears it.
		/// </summary>
		private bool _moving;

		public PartyListView()
		{
			InitializeComponent();
		}

		#region IPartyListView Members

		[Dependency]
		public IUnityContainer IoCContainer { protected get; set; }

		public override void Activate()
		{
			base.Activate();

			// Already placed in a parent, so it is not added again.
			if (Parent != null)
				return;

			var sideBar = IoCContainer.Resolve<Control>("SideBar");

			sideBar.Controls.Add(this);
		}

		public void List(IList<PartyCore> parties)
		{
			obsView.DataSource = parties;
		}

		private void ViewParty()
		{
			var party = (PartyCore) gvParty.GetFocusedRow();

			// The focused row is null when nothing is focused, such as with an empty list.
			if (ActivateSubject != null && party != null)
				ActivateSubject(party);
		}

		private void gvParty_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (Focused || _moving)
				ViewParty();

			_moving = false;
		}

		public Action<PartyCore> ActivateSubject { get; set; }
		public Func<bool> DeactivateSubject { get; set; }

		public Action<IEnumerable<PartyCore>> SelectSubjects { get; set; }

		#endregion

		private void gvParty_Click(object sender, EventArgs e)
		{
			ViewParty();
		}

		private void gvParty_BeforeLeaveRow(object sender, RowAllowEventArgs e)
		{
			if (!ContainsFocus)
				return;

			// With no handler the move is allowed; otherwise the handler can refuse it, keeping
			// the current row focused.
			e.Allow = DeactivateSubject == null || DeactivateSubject();

			_moving = e.Allow;
		}

		private void gvParty_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
		{
			// Every row gets the same icon, the first image in icType.
			e.Value = icType.Images[0];
		}
	}
}
