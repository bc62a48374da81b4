/*
 * Describes one risk product held by a COM object: its cover amount, terms, loadings, premium and
 * life covered, the allowed values for its option fields, and calls that calculate, validate,
 * select and deselect it. IRiskContract.CreateProduct and CreateAccelerator return it.
 */
using System;
using System.Runtime.InteropServices;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Domain.Work.Advice.Interfaces
{
	/// <summary>
	/// As an IUnknown COM interface, its vtable follows declaration order, so keep members where
	/// they are; renaming one leaves the slots unchanged, but moving, adding or removing one shifts
	/// every later slot.
	/// </summary>
	[ComImport, Guid("C800D4FA-60D2-4521-9D6B-493A0C77BD3A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IRiskProduct : IHYCrossPlatformInterface
	{
		void ResetRules();

		string Id { get; set; }

		string Messages { get; }

		bool ShowInteropMessages { set; }

		bool Calculate();

		bool IsValid();

		bool TrySetLifeCovered(string partyId);

		void UnselectLifeCovered();

		double CoverAmount { get; set; }

		string APIType { get; set; }

		string SACIType { get; set; }

		string CoverTermType { get; set; }

		string LifeCovered { get; }

		int CoverInputTerm { get; set; }

		int CeaseAgeInput { get; set; }

		int GetMaxCeaseAge();

		int GetMinCeaseAge();

		bool GetIsValidIRPRating();

		int GuaranteedTerm { get; set; }

		bool AgeProfiledAllowed(string partyId);

		string IRPRating { get; }

		float HealthLoading { get; set; }

		float CoverLoading { get; set; }

		bool PremiumIncreaseOnAnniversary { get; set; }

		int PremiumFrequency { get; set; }

		string BenefitClaimPaymentType { get; set; }

		string WaitingPeriodType { get; set; }

		float Premium { get; set; }

		bool TaperedCoverAllowed(string partyId);

		bool Tapered { get; set; }

		string ReasonForCover { get; set; }

		bool ConformingPolicy { get; set; }

		bool AggressiveAgeProfiledAllowed(string partyId);

		int This { get; }

		void DeselectProduct();

		void SelectProduct();

		DateTime SACIDate { get; set; }

		bool IsActive();

		string[] AllowedAPITypes { get; }

		string[] AllowedSACITypes { get; }

		string[] AllowedCoverTermTypes { get; }

		string[] AllowedWaitingPeriodTypes { get; }

		string[] AllowedClaimPaymentTypes { get; }

		string[] AllowedReasonForCoverTypes { get; }

		string[] AllowedFrequencyTypes { get; }

		string IRPRatingRelationship { get; }

		int DelphiAgeNext { get; }

		int Min_AgeProfiled_Age { get; }
	}
}
