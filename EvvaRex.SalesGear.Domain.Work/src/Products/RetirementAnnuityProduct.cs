/*
 * Keeps LC roles on a retirement annuity product in step with CP roles on its parent contract.
 * Once the parent is set it subscribes to the contract's role collection, unless the product code
 * is the one excluded. Clearing the contract roles, or removing a CP role, deletes every LC role.
 * Adding a CP role adds an LC role for the same party if none exists.
 */
namespace EvvaRex.SalesGear.Domain.Work.Products
{
	using System;
	using System.Linq;
	using EvvaRex.SalesGear.Core;
	using EvvaRex.SalesGear.Core.Data;
	using EvvaRex.SalesGear.Domain.Party;
	using EvvaRex.SalesGear.Domain.Work.Contracts;
	using EvvaRex.SalesGear.Domain.Work.Roles;

	[AllowParent]
	public class RetirementAnnuityProduct : RetirementProduct
	{
		#region Overrides

		protected override void OnParentInitialized()
		{
			base.OnParentInitialized();

			Contract contract = GetParent<Contract>();

			// No subscription is made when there is no contract or product code, or when the code
			// is SA_LISP_RAP02_RA.
			if (contract != null &&
				Info.ProductCode != null &&
				Info.ProductCode.Id != "SA_LISP_RAP02_RA")
			{
				contract.Roles.CollectionChanged += 
					new EventHandler<EntityCollectionChangedEventArgs>(ContractRoles_CollectionChanged);
			}
		}

		#endregion

		#region Collection changed

		void ContractRoles_CollectionChanged(object sender, EntityCollectionChangedEventArgs e)
		{
			if (e.ChangeType == EntityCollectionChangeType.Cleared)
			{
				// Walking from the end keeps RemoveAt from shifting the indexes that are still to
				// be visited.
				for (int i = Roles.Count - 1; i >= 0; i--)
				{
					Role debtRole = Roles[i];
					if (debtRole.Info.Type == Work.Roles.Info.RoleType.LC)
					{
						Roles.RemoveAt(i);
					}
				}

				return;
			}

			// Any change that is not about a CP role is ignored.
			Role changedRole = e.ChangedItem as Role;
			if (changedRole == null || changedRole.Info.Type != Work.Roles.Info.RoleType.CP)
			{
				return;
			}

			switch (e.ChangeType)
			{
				case EntityCollectionChangeType.Remove:
					// Removing one CP role removes all LC roles, not only the one for that role's
					// party.
					for (int i = Roles.Count - 1; i >= 0; i--)
					{
						Role debtRole = Roles[i];
						if (debtRole.Info.Type == Work.Roles.Info.RoleType.LC)
						{
							Roles.RemoveAt(i);
						}
					}

					break;

				case EntityCollectionChangeType.Add:
					var debtRoles = 
						from role in Roles
						where role.Info.Type == Work.Roles.Info.RoleType.LC && role.Party == changedRole.Party
						select role;

					// The check prevents a second LC role for the same party when a CP role is
					// added again.
					if (debtRoles.Count() == 0)
					{
						AddRole(Work.Roles.Info.RoleType.LC, changedRole.Party);
					}

					break;

				default:
					break;
			}
		}

		#endregion
	}
}
