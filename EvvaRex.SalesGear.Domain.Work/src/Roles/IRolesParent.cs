/*
 * Lets a holder of roles add a role of a given type for a party, and remove a role.
 */
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;

namespace EvvaRex.SalesGear.Domain.Work.Roles
{
	public interface IRolesParent
	{
		void RemoveRole(Role role);

		Role AddRole(RoleType roleType, PartyCore party);
	}
}
