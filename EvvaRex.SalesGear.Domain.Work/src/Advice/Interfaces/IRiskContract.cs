/*
 * Describes a risk contract held by a COM object: it creates products and accelerators under it,
 * lists its products, calculates, validates, reports, exports to a finalisor, and carries payment
 * and commission settings.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Domain.Work.Advice.Interfaces
{
	/// <summary>
	/// With ComImport and InterfaceIsIUnknown, calls go through vtable slots in declaration order,
	/// and each property accessor takes its own slot, so members must not be reordered, inserted or
	/// removed unless the COM side changes too.
	/// </summary>
	[ComImport, Guid("AA384986-D2F3-4f91-B296-59A569D4EB99"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRiskContract : IHYCrossPlatformInterface
	{
		bool ExportToFinalisor(IFinalisorHelper session);

		DateTime DateOfEntry { get; set; }

		bool IsValid();

		bool Calculate();

		IRiskProduct CreateProduct(string productCode, string sellType, string license);

		IRiskProduct CreateAccelerator(string productCode, string sellType, string license, IRiskProduct parentProduct);

		IRiskProduct[] Products { get; }

		float RiskScaling { get; set; }

		string Description { set; }

		string GetReportData(string reportName, string language);

		bool TrySetContractingParty(string partyId);

		bool TrySetBusinessEntity(string partyId);

		string PaymentMethod { get; set; }

		string StopOrderCompany { get; set; }

		string[] AllowedPaymentMethodTypes { get; }

		bool ShowInteropMessages { set; }

		void DeselectContractingParty(string partyId);

		string ChosenCommissionPaymentOption { get; set; }

		string AsAndWhenCommissionPaidOver { get; set; }

		float UpfrontPercentage { get; }

		float AsAndWhenPercentage { get; set; }

		bool IncludeAllCAPI { get; set; }
	}
}
