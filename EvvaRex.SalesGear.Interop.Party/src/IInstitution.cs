/*
 * Contracts for an institutional party. IInstitution carries registration, nature of business,
 * ownership and language fields, and IInstitutionInterop is the COM-visible wrapper that hands out
 * that view through This. InstitutionInterop implements the wrapper, and
 * IPartyServiceInterop.FindInstitution returns it.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
	using System;
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Reference.Shared;
	using System.Runtime.InteropServices;

	[Guid("7637A9D0-9B11-4525-9F51-F27CBA111C31")]
	public interface IInstitution
		: BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
	{

		string LegalName { get; set; }

		string InstitutionType { get; [Collection(typeof(InstitutionTypes))] set; }

		string RegistrationCode { get; set; }
		string NatureOfBusiness { get; set; }
		string NatureOfBusinessCode { get; set; }
		string NatureOfBusinessOther { get; set; }

		DateTime RegistrationDate { get; set; }

		string HoldingCompany { get; set; }
		bool LocallyOwned { get; set; }

		string Language { get; [Collection(typeof(Languages))] set; }
		string TrustDeedNumber { get; set; }
	}


	[Guid("B2F2CA1D-4EC3-4eec-B182-1DCD86AF4585")]
	[ComVisible(true)]
	public interface IInstitutionInterop
		: BranoMex.Hydra.CrossPlatform.IHYCrossPlatformInterface
	{
		/// <summary>
		/// InstitutionInterop supplies this from the This member it inherits.
		/// </summary>
		IInstitution This { get; }
	}
}
