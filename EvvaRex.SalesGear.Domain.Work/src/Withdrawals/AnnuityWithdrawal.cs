/*
 * Declares an annuity withdrawal type that may have a parent; it adds nothing to Withdrawal, so
 * all its state and behaviour come from the base class.
 */
using Unity;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Domain.Work.Advice;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals
{
    [AllowParent]
    public class AnnuityWithdrawal : Withdrawal
    {
        
    }
}
