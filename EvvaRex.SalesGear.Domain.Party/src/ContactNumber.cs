/*
 * Key and dependency setup for the ContactNumber entity. Its type defaults to Other. Initialise,
 * marked for Unity injection, resolves the waiting service and contact validator that the number
 * rule uses, so it must run before validation.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using Unity;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// ContactNumber - Entity
    /// <para>Phone numbers ...</para>
    /// </summary>
    public partial class ContactNumber : Entity<Guid>
    {
        #region Members and Constructor

        ContactNumberType _type = ContactNumberTypes.Other;

        private IWaitingService _waitingService;
        #endregion

        #region Overwritten and virtual methods
        [InjectionMethod()]
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);
            _waitingService = iocContainer.Resolve<IWaitingService>();
            _contactValidation = iocContainer.Resolve<IContactValidation>();
        }
        #endregion
    }
}
