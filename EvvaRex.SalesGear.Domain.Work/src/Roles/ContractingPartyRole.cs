/*
 * Contracting-party variant of ContractRole that also carries a death cover percentage, the party
 * it replaced, and whether it is the original contracting party. Cloning copies these three values
 * onto the clone made by the base class. The static factory builds the role from the role info
 * that matches a role type and adds it to a role collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Unity;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Advice;

namespace EvvaRex.SalesGear.Domain.Work.Roles
{
	[AllowParent]
    public class ContractingPartyRole : ContractRole
    {
        private decimal _DeathCoverPercentage;
        private Party.PartyCore _ReplacedCP;
        private bool _OriginalCP;

        public virtual decimal DeathCoverPercentage
        {
            get { return _DeathCoverPercentage; }
            set { SetValue(ref _DeathCoverPercentage, value); }
        }

        public virtual PartyCore ReplacedCP
        {
            get { return _ReplacedCP; }
            set { SetValue(ref _ReplacedCP, value); }
        }

        public virtual bool OriginalCP
        {
            get { return _OriginalCP; }
            set { SetValue<bool>(ref _OriginalCP, value); }
        }

        /// <summary>
        /// The base clone resolves this object's runtime type, so the cast yields a
        /// ContractingPartyRole to copy the extra values onto.
        /// </summary>
        public override Role CloneRole(IEntityCollection<Role> roles, IUnityContainer iocContainer)
        {
            var newCP = base.CloneRole(roles, iocContainer) as ContractingPartyRole;
            newCP.ReplacedCP = ReplacedCP;
            newCP.DeathCoverPercentage = DeathCoverPercentage;
            newCP.OriginalCP = OriginalCP;
            return newCP;
        }

        /// <summary>
        /// Unlike Role.CreateRole, this resolves the type without a registration name and never
        /// calls PartyValidForRole; it returns null when no info matches roleType or when the
        /// container gives null.
        /// </summary>
        public static Role CreateContractingPartyRole(System.Collections.Generic.ICollection<Info.RoleInfo> roleInfos, Info.RoleType roleType, IEntityCollection<Role> roles, PartyCore party, IUnityContainer iocContainer, bool originalCP)
        {
            var roleInfo = roleInfos.FirstOrDefault(role => role.Type == roleType);
            if (roleInfo == null) return null;
            var role = iocContainer.Resolve<ContractingPartyRole>();
            if (role != null)
            {
                role.Info = roleInfo;
                role.OriginalCP = originalCP;
                role.Party = party;
                roles.Add(role);
                // Raised only after the role has joined the collection, in the same order as
                // Role.CreateRole.
                role.OnPropertyChanged("Party");
                return role;
            }
            return null;
        }
	}
}
