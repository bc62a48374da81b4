/*
 * Contract for a view where the user picks persons and institutions. Sources are offered as a list
 * of IPluginService proxies, and the list can be narrowed by a date range and a surname.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System;
	using System.Collections.Generic;

	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Utils;
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Party.Info;
	using EvvaRex.SalesGear.Presentation.Core;
	using EvvaRex.SalesGear.Reference.Shared;

	public interface IPartySelectView : IView {
		/// <summary>
		/// The generic Add and Contains are constrained to PartyCore subtypes, so typed person or
		/// institution lists can be passed directly.
		/// </summary>
		void Add<T>(IEnumerable<T> parties) where T : PartyCore;

		/// <summary>
		/// Adds one party to the list of its kind (a person or an institution).
		/// </summary>
		void Add(PartyCore party);

		bool Contains<T>(T party) where T : PartyCore;

		IList<IProxyObject<IPluginService>> AvailableProxies { set; }

		Action<IProxyObject<IPluginService>> SelectProxy { set; }

		bool AllowMultiple { set; }

		bool AllowPerson { set; }

		bool AllowInstitution { set; }

		/// <summary>
		/// Receives a Type and returns the PartyCore it creates.
		/// </summary>
		Func<Type, PartyCore> NewParty { set; }

		Action<PartyCore> EditParty { set; }

		Func<PartyCore, bool> DeleteParty { set; }

		bool AllowSources { set; }

		string CurrentProxy { set; }

		/// <summary>
		/// Selection state stays outside the view: it asks IsPartySelected, requests SelectParty
		/// (which can refuse by returning false) and reports UnselectParty.
		/// </summary>
		Func<PartyCore, bool> IsPartySelected { set; }

		Func<PartyCore, bool> SelectParty { set; }

		Action<PartyCore> UnselectParty { set; }

		IEnumerable<PartyCore> SelectedParties { set; }

		/// <summary>
		/// The date range and surname are read and written by the caller, unlike the write-only
		/// configuration members above.
		/// </summary>
		DateTime FromDate { get; set; }

		DateTime ToDate { get; set; }

		string ClientSurName { get; set; }
	}
}
