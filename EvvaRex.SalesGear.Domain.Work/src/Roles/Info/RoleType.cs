namespace EvvaRex.SalesGear.Domain.Work.Roles.Info
{
	/// <summary>
	/// Role codes; the numeric values are fixed.
	/// </summary>
	public enum RoleType
	{
		BO = 0,
		CP = 1,
		LC = 2,
		BE = 3,
		AC = 4,

		// Other names the callers give the same roles.
		AdviceClient = AC,
		ContractingParty = CP,
		LifeCovered = LC,
		MainLife = LC,
		Life = CP,
		MainMember = LC,
		PolicyOwner = CP,
		ClientRepresentative = CP,
		Client = AC
	}
}
