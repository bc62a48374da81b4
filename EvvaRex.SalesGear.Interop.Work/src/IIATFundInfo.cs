/*
 * Declares the IAT data attached to a fund and two goal enums. That data is six numbered ratings,
 * each with a decimal minimum and default, plus a DisplayOrder.
 */
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Interop.Core;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("EA38D92A-4EAC-4d73-99C0-1409D9AB550E")]
    public interface IIATFundInfo : IHYCrossPlatformInterface
    {        
        int Rating1 { get; }

        decimal Rating1Minimum { get; }

        decimal Rating1Default { get; }

        int Rating2 { get; }

        decimal Rating2Minimum { get; }

        decimal Rating2Default { get; }
        
        int Rating3 { get; }

        decimal Rating3Minimum { get; }

        decimal Rating3Default { get; }
        
        int Rating4 { get; }

        decimal Rating4Minimum { get; }

        decimal Rating4Default { get; }

        int Rating5 { get; }

        decimal Rating5Minimum { get; }

        decimal Rating5Default { get; }

        int Rating6 { get; }

        decimal Rating6Minimum { get; }

        decimal Rating6Default { get; }

        int DisplayOrder { get; }
    }

    /// <summary>
    /// Values are explicit and not contiguous (2 and 4 are unused), so code mapping these must go
    /// by value, not by declaration order.
    /// </summary>
    public enum IATGoals
    {
        SavingsOtherGoal = 1,
        PreRetirementSavings = 3,
        VoluntaryIncome = 5,
        PostRetirementIncome = 6,
        SavingsEducation = 7,
        InvestmentPlanning = 8,
        IncomePlanning = 9
    }

    /// <summary>
    /// A subset of IATGoals with the same number for each shared name, dropping
    /// PreRetirementSavings and IncomePlanning. Casting an IATGoals value of 3 or 9 to this type
    /// gives an undefined member.
    /// </summary>
    public enum IATGoalsWithWithdrawals
    {
        SavingsOtherGoal = 1,
        VoluntaryIncome = 5,
        PostRetirementIncome = 6,
        SavingsEducation = 7,
        InvestmentPlanning = 8,
    }

}
