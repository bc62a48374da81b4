/*
 * Contract for a modal address wizard bound to AddressParameters. Lists, labels, flags and
 * callbacks go into the view through write-only properties, and only the two address lines and
 * whether a copy was chosen can be read back.
 */
namespace EvvaRex.SalesGear.Presentation.Party {
	using System;
	using System.Collections.Generic;

	using EvvaRex.SalesGear.Core.Utils;
	using EvvaRex.SalesGear.Domain.Party.Info;
	using EvvaRex.SalesGear.Presentation.Core;

	public interface IAddressWizardView: IModalView, ISubjectView<AddressParameters> {
		IEnumerable<AddressSubType> SubTypes { set; }

		Func<IList<AddressInfo>> AddressInfos { set; }

		Action<CultureString, CultureString, string, string> AddressSelected { set; }

		Func<int> SelectedAddressInfo { set; }

		string Line1Label { set; }

		string Line2Label { set; }

		string Line1 { get; set; }

		string Line2 { get; set; }

		bool StartLastPage { set; }

		Func<bool> IsValid { set; }

		AddressSubType CreateCopy { set; }

		bool CopySelected { get; }
	}
}
