using System;
using EvvaRex.SalesGear.Domain.Party;

namespace EvvaRex.SalesGear.Interop.Work
{
    /// <summary>
    /// Automation object that exposes a scenario to the interop host.
    /// </summary>
    public class ScenarioInterop : IScenario
    {
        #region Properties
        /// <summary>
        /// Must not be null, because every getter dereferences it.
        /// </summary>
        private Scenario _scenario = null;
        /// <summary>
        /// Gets the id of the associated client
        /// </summary>
        public Guid AssociatedClientId
        {
            // Throws if the scenario has no associated client.
            get { return _scenario.AssociatedClient.Id; }
        }

        /// <summary>
        /// Gets ScenarioType
        /// </summary>
        public string ScenarioType
        {
            // Returns the enum member name. A value not defined in ScenarioTypes gives null.
            get { return Enum.GetName(typeof(ScenarioTypes), _scenario.ScenarioType); }
        }

        /// <summary>
        /// Gets Description
        /// </summary>
        public string Description
        {
            get { return _scenario.Description; }
        }

        /// <summary>
        /// Gets AdviceDate
        /// </summary>
        public DateTime AdviceDate
        {
            // The property type cannot be null, so a missing advice date is reported as the fixed
            // sentinel below. The host must treat that date as not set.
            get { return _scenario.AdviceDate ?? new DateTime(1899, 12, 31); }
        }

        /// <summary>
        /// Gets ReferenceNumber
        /// </summary>
        public string ReferenceNumber
        {
            get { return _scenario.ReferenceNumber; }
        }

        /// <summary>
        /// Gets SavingsGoalAmount
        /// </summary>
        public decimal SavingsGoalAmount
        {
            // A missing amount reads as 0, so the host cannot tell unset from zero. The same holds
            // for every other nullable number in this class.
            get { return _scenario.SavingsGoalAmount ?? 0; }
        }

        /// <summary>
        /// Gets SavingsGoalPeriod
        /// </summary>
        public int SavingsGoalPeriod
        {
            get { return _scenario.SavingsGoalPeriod ?? 0; }
        }

        /// <summary>
        /// Gets RiskDeathAmount
        /// </summary>
        public decimal RiskDeathAmount
        {
            get { return _scenario.RiskDeathAmount ?? 0; }
        }

        /// <summary>
        /// Gets RiskDisabilityAmount
        /// </summary>
        public decimal RiskDisabilityAmount
        {
            get { return _scenario.RiskDisabilityAmount ?? 0; }
        }

        /// <summary>
        /// Gets RiskDreadAmount
        /// </summary>
        public decimal RiskDreadAmount
        {
            get { return _scenario.RiskDreadAmount ?? 0; }
        }

        /// <summary>
        /// Gets PlanningForRetirementAge
        /// </summary>
        public int PlanningforRetAge
        {
            get { return _scenario.PlanningforRetAge ?? 0; }
        }

        /// <summary>
        /// Gets PlanningForRetirementTerm
        /// </summary>
        public int PlanningforRetTerm
        {
            get { return _scenario.PlanningforRetTerm ?? 0; }
        }

        /// <summary>
        /// Gets PlanningForRetirementPresentValue
        /// </summary>
        public decimal PlanningforRetPresentVal
        {
            get { return _scenario.PlanningforRetPresentVal ?? 0; }
        }

        /// <summary>
        /// Gets PlanningForRetirementFutureValue
        /// </summary>
        public decimal PlanningforRetFutureVal
        {
            get { return _scenario.PlanningforRetFutureVal ?? 0; }
        }

        /// <summary>
        /// Gets Goal Calc 'Type'
        /// </summary>
        public SavingsGoalAmountType SavingsGoalAmountType
        {
            get { return _scenario.SavingsGoalAmountType; }
        }
        /// <summary>
        /// Gets Goal Calc 'investment strategy'
        /// </summary>
        public ScenarioInvestmentStrategy InvestmentStrategy
        {
            get { return _scenario.InvestmentStrategy; }
        }

        public string ReasonForProfileChange
        {
            get { return _scenario.ReasonForProfileChange; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Keeps a reference to the scenario rather than a copy, so later reads reflect changes
        /// made to it.
        /// </summary>
        public ScenarioInterop(Scenario scenario)
        {
            this._scenario = scenario;
        }

        public int SavingsCPIIndex
        {
            get { return _scenario.SavingsCPIIndex ?? 0; }
        }

        #endregion
    }
}
