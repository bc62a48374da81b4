/*
 * Wraps a domain Institution for COM callers. It inherits the shared party members from
 * PartyCoreInterop and exposes the IInstitution view through the explicit
 * IInstitutionInterop.This.
 */
namespace EvvaRex.SalesGear.Interop.Party
{
	using EvvaRex.SalesGear.Domain.Party;

	public class InstitutionInterop : PartyCoreInterop<Institution, IInstitution>, IInstitutionInterop
	{
		public InstitutionInterop(Institution party) : base(party)
		{
		}


		IInstitution IInstitutionInterop.This
		{
			get { return this.This; }
		}
	}
}
