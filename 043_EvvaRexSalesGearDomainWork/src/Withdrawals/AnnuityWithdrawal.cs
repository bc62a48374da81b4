using Microsoft.Practices.Unity;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Transactions;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Work.Common;
using EvvaRex.SalesGear.Domain.Work.Stipulations.Info;
using EvvaRex.SalesGear.Domain.Work.Providers;
using EvvaRex.SalesGear.Reference.Work;
using EvvaRex.SalesGear.Domain.Work.Instructions.Info;
using EvvaRex.SalesGear.Domain.Work.Properties;
using EvvaRex.SalesGear.Reference.Interfaces.CalculatorInterfaces;
using EvvaRex.SalesGear.Core.Types.RoundingRule;
using EvvaRex.SalesGear.Domain.Work.Taxation.Info;
using EvvaRex.SalesGear.Domain.Work.Transactions.Info;
using EvvaRex.SalesGear.Domain.Work.Lists;
using EvvaRex.SalesGear.Domain.Work.Calculators.CalculatorResults;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Instructions;
using EvvaRex.SalesGear.Reference.Work.Taxation;
using EvvaRex.SalesGear.Domain.Work.Calculators.CalculatorResults.Breakdowns;
using EvvaRex.SalesGear.Domain.Work.Calculators.CalculatorResults.LineItems;
using EvvaRex.SalesGear.Domain.Work.Lists.Shared;
using EvvaRex.SalesGear.Domain.Work.Providers.Extensions;

namespace EvvaRex.SalesGear.Domain.Work.Withdrawals
{
    /// <summary>
    /// Adds no members; every behaviour comes from Withdrawal, and the separate type exists so
    /// parent handling can tell annuity withdrawals apart.
    /// </summary>
    [AllowParent]
    public class AnnuityWithdrawal : Withdrawal
    {
        
    }
}
