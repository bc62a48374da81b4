/*
 * Exposes an advice scenario linked to a client through AssociatedClientId: its type, description,
 * advice date, reference number, investment strategy and reason for profile change. It also
 * carries savings, risk and retirement-planning figures. Money amounts are decimal, while ages,
 * periods, terms and the index are int. Every member is get-only, so callers read a scenario but
 * cannot change it through this interface.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Interop.Work
{
    [Guid("4A7F08AA-983D-42C8-9624-2E7D7CEAC908")]
    public interface IScenario : IHYCrossPlatformInterface
    {
        Guid AssociatedClientId { get; }
        string ScenarioType { get; }
        string Description { get; }
        DateTime AdviceDate { get; }
        string ReferenceNumber { get; }
        ScenarioInvestmentStrategy InvestmentStrategy { get; }
        string ReasonForProfileChange { get; }
        decimal SavingsGoalAmount { get; }
        int SavingsGoalPeriod { get; }
        SavingsGoalAmountType SavingsGoalAmountType { get; }
        decimal RiskDeathAmount { get; }
        decimal RiskDisabilityAmount { get; }
        decimal RiskDreadAmount { get; }
        int PlanningforRetAge { get; }
        int PlanningforRetTerm { get; }
        decimal PlanningforRetPresentVal { get; }
        decimal PlanningforRetFutureVal { get; }
        int SavingsCPIIndex { get; }
    }
}
