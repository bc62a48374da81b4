/*
 * Subject view for editing an Intermediary. The presenter pushes lookup lists (sales offices,
 * regions, channels, territories), the commission text and visibility flags into write-only
 * properties. It also hands the view callbacks for choosing or editing a person by role, showing
 * info tips and testing a connection.
 */
namespace EvvaRex.SalesGear.Presentation.Intermediary
{
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Domain.Intermediary;
	using EvvaRex.SalesGear.Domain.Intermediary.Info;
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Reference.Shared;
	using System;
	using System.Collections.Generic;

	public interface IIntermediaryView : ISubjectView<Intermediary>
	{
		IEntityCollection<SalesOffice> SalesOffices { set; }

		Action<PersonRole> SelectPerson { set; }

		Action<PersonRole> EditPerson { set; }

		Action ShowUpfrontCommissionInfoTip { set; }

		Action ShowFullCommissionTermInfoTip { set; }

		Action ShowFiveYearsInfoTip { set; }

		Action ShowCombinationInfoTip { set; }

		/// <summary>
		/// Supplied by the presenter; the view calls it whenever it needs a new SalesOffice.
		/// </summary>
		Func<SalesOffice> NewSalesOffice { set; }

		IEnumerable<Region> Regions { set; }

		IEnumerable<Channel> Channels { set; }

		IEnumerable<Territory> Territories { set; }

		bool ShowRiskCommission { set; }

		string CommissionText { set; }

		Action TestConnection { set; }

		bool TestConnectionButtonAvailable { set; }
	}
}
