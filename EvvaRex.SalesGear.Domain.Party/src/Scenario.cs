/*
 * Holds one set of planning inputs for a party: savings goal, risk amounts, retirement figures and
 * the chosen investment strategy, along with name, date and reference. It has no logic of its own;
 * the constructor only records the party, and every other value is set later through plain
 * properties. Nullable numbers and the date stay null until a value is given, so readers must
 * handle null.
 */
using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;

using Newtonsoft.Json;


namespace EvvaRex.SalesGear.Domain.Party
{
    [Serializable]
    public class Scenario
    {

        /// <summary>
        /// Does not check for null, so a scenario can be created without a party.
        /// </summary>
        public Scenario(PartyCore associatedClient)
        {
            AssociatedClient = associatedClient;
        }

        /// <summary>
        /// Fixed for the lifetime of the scenario, because only the constructor can set it.
        /// </summary>
        public PartyCore AssociatedClient { get; private set; }

        public ScenarioTypes ScenarioType
        {
            get;
            set;
        }
     

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public DateTime? AdviceDate {
            get;
            set;
        }

        public string ReferenceNumber
        {
            get;
            set;
        }

        public ScenarioInvestmentStrategy InvestmentStrategy
        {
            get;
            set;
        }

        public string ReasonForProfileChange
        {
            get;
            set;
        }

        /// <summary>
        /// SavingsGoalAmountType sits beside this amount; the two are set independently and nothing
        /// here keeps them in step.
        /// </summary>
        public decimal? SavingsGoalAmount
        {
            get;
            set;
        }

        public SavingsGoalAmountType SavingsGoalAmountType
        {
            get;
            set;
        }

        public int? SavingsGoalPeriod
        {
            get;
            set;
        }

        public int? SavingsCPIIndex
        {
            get;
            set;
        }

        public decimal? SavingsCPIRate
        {
            get;
            set;
        }

        public decimal? RiskDeathAmount
        {
            get;
            set;
        }

        public decimal? RiskDisabilityAmount
        {
            get;
            set;
        }

        public decimal? RiskDreadAmount
        {
            get;
            set;
        }

        public int? PlanningforRetAge
        {
            get;
            set;
        }

        public int? PlanningforRetTerm
        {
            get;
            set;
        }

        public decimal? PlanningforRetPresentVal
        {
            get;
            set;
        }

        public decimal? PlanningforRetFutureVal
        {
            get;
            set;
        }
    }
}
