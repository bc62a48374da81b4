/*
 * Implements the buy-and-sell form of a business risk need, whose behaviour branches on
 * SolutionStructure: Standard, Alternative or CompanyOwned. Attribute-tagged rule methods check
 * conformance, future covers, participant counts and replacement CP data, and a state method hides
 * SplitOwnershipEqually for company-owned structures. The same setting decides how FindContract
 * matches existing contracts, either by advice contract id or by the set of contracting party
 * roles, and which share disposition builder CreateShareDispositionMatrix calls.
 * RuleSolutionStructure clears participants' replacement CP choices when the structure becomes
 * CompanyOwned, so later runs of the replacement CP rules find no flagged participants.
 */
namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Work;
    using EvvaRex.SalesGear.Domain.Work.Agreements;
    using EvvaRex.SalesGear.Domain.Work.Contracts;
    using EvvaRex.SalesGear.Domain.Work.Roles;
    using EvvaRex.SalesGear.Domain.Work.Roles.Info;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work.Advice;
    using EvvaRex.SalesGear.Domain.Work.Advice.Info;
    using EvvaRex.SalesGear.Domain.RiskAdvice.Properties;
    using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using EvvaRex.SalesGear.Interop.Risk;

    public class BuySellNeed : BusinessRiskNeed
        {
            /*========================================================================
            *
            *  Rules
            *
            *========================================================================*/

            public virtual void RuleConformingAllowed(BusinessRiskNeed sender, Rule e)
            {
                // Starts as success and fails only when a conforming option is chosen for a
                // structure other than CompanyOwned. A null Conforming passes because the check is
                // == true.
                e.Status = Status.Success;

                if (this.SolutionStructure != SolutionStructurePreferences.CompanyOwned)
                {
                    if (Conforming == true)
                    {
                        e.Message = Resources.advice_ConformingVsCompanyOwned;
                        e.Status = Status.Failure;
                    }
                }
            }

            [State("SplitOwnershipEqually")]
            public virtual void StateSplitNotApplicableCompanyOwned(object sender, PropertyState e)
            {
                // Marks the property not applicable only for CompanyOwned. For other structures
                // e.State is left as the caller set it.
                if (SolutionStructure == SolutionStructurePreferences.CompanyOwned)
                {
                    e.State = EvvaRex.SalesGear.Core.State.NotApplicable;
                }
            }

            /*========================================================================
            *
            *  Properties
            *
            *========================================================================*/
            private bool? _SplitOwnershipEqually;

            public virtual bool? SplitOwnershipEqually
            {
                get { return _SplitOwnershipEqually; }
                set
                {
                    SetValue(ref _SplitOwnershipEqually, value);
                }
            }
            /*========================================================================
            * 
            *  Methods
            *
            *========================================================================*/

            public override void Defaults()
            {
                base.Defaults();
                // Read from Info after the base defaults have been applied, so the initial split
                // choice comes from the need's configuration.
                SplitOwnershipEqually = this.Info.DefaultSplitOwnershipEqually;
            }

            public override bool Standard()
            {
                return (this.SolutionStructure == SolutionStructurePreferences.Standard);
            }

            public override bool Alternative()
            {
                return (this.SolutionStructure == SolutionStructurePreferences.Alternative);
            }

            protected override Contract FindContract(IEnumerable<Contract> contracts, Contract contractToFind)
            {
                // Standard and Alternative contracts are matched by AdviceContractId alone. The
                // first match wins, and null is returned if there is none.
                if (Alternative() ||
                    Standard())
                {
                    return contracts.FirstOrDefault(c => c.AdviceContractId == contractToFind.AdviceContractId);
                }

                // For any other structure, a contract matches when its contracting party roles
                // form the same set of (role type, party) pairs as contractToFind's, in any order.
                // The first such contract is returned, otherwise null.
                foreach (Contract contract in contracts)
                {
                    var contractToFindRoles = from role in contractToFind.Roles.OfType<ContractingPartyRole>()
                                              select new
                                              {
                                                  Type = role.Info.Type,
                                                  Party = role.Party
                                              };

                    var contractRoles = from role in contract.Roles.OfType<ContractingPartyRole>()
                                              select new
                                              {
                                                  Type = role.Info.Type,
                                                  Party = role.Party
                                              };

                    // Anonymous types compare by value, so Intersect pairs up entries with equal
                    // Type and Party, and it also drops duplicates. For example, {Owner P1, Payer
                    // P2} against {Payer P2, Owner P1} gives counts of 2 and 2 and an intersection
                    // of 2, which is a match. {Owner P1, Owner P1} against {Owner P1, Payer P2}
                    // gives counts of 2 and 2 but an intersection of 1, which is no match.
                    if (contractToFindRoles.Count() == contractRoles.Count() &&
                        contractToFindRoles.Intersect(contractRoles).Count() == contractRoles.Count())
                    {
                        return contract;
                    }
                }
                return null;
            }

            public override bool GetAllowedParticipants(Party.PartyCore party)
            {
                bool returnVal = false;

                // The principal is the party on the first role of the parent AdviceItem, so that
                // item must have at least one role.
                PartyCore principalCP = this.GetParent<AdviceItem>().Roles[0].Party;
                // Participants are allowed only when the principal is an Institution, and then
                // only a Person or the principal institution itself. Any other institution is
                // refused, and so is every party when the principal is not an Institution.
                if (principalCP != null && principalCP is Institution)
                {
                    returnVal = party is Person || principalCP == party;
                }

                return returnVal;
            }

            public virtual IList<ShareDispositionItem> CreateShareDispositionMatrix()
            {
                IList<ShareDispositionItem> shareDisposition = null;

                // Dispatches on the structure's Id string to the matching builder, passing this
                // need and its IocContainer. An Id outside the three cases leaves the result null.
                switch (this.SolutionStructure.Id)
                {
                    case "Standard":
                        shareDisposition = ShareDispositionStandard.CreateShareDisposition(this, this.IocContainer);
                        break;

                    case "Alternative":
                        shareDisposition = ShareDispositionAlternative.CreateShareDisposition(this, this.IocContainer);
                        break;

                    case "CompanyOwned":
                        shareDisposition = ShareDispositionCompanyOwned.CreateShareDisposition(this, this.IocContainer);
                        break;
                }

                return shareDisposition;
            }

            /*========================================================================
            *
            *  Rules
            *
            *========================================================================*/

            [CollectionRule("SelectedRecommendations", "Info"), Extra("SolutionStructure")]
            public virtual void RuleCompanyOwnedNoFutureCoverAllowed(object sender, Rule e)
            {
                e.Status = Status.Success;

                if (this.SolutionStructure == SolutionStructurePreferences.CompanyOwned)
                {
                    bool vB_FutureCovers = false;
                    // Scans every selected recommendation and flags the need once any one of them
                    // has the FutureCover type. Only CompanyOwned structures are checked; the
                    // others pass.
                    foreach (SelectedRecommendation slr in this.SelectedRecommendations)
                    {
                        if (vB_FutureCovers == false
                            && slr.Info.RecommendationType == RecommendationType.FutureCover)
                        {
                            vB_FutureCovers = true;
                        }
                    }
                    if (vB_FutureCovers)
                    {
                        e.Title = this.Info.Description;
                        e.Status = Status.Failure;
                        e.Message = Resources.advice_CompOwnedNoFCAllowed;
                    }
                }
            }

            /// <summary>
            /// Ensure that we don't break ownership rules
            /// </summary>
            /// <remarks>
            /// Unfortunately this rule can be executed very often and is normally regenerated
            /// each and every time. Therefore the need to keep explanations etc
            /// </remarks>
            [Rule("SplitOwnershipEqually")]
            public virtual void RuleLoanAccountPaidEqual(BusinessRiskNeed sender, Rule e)
            {
                e.Status = Status.Success;

                if (this.SplitOwnershipEqually == true)
                {
                    e.Message = Resources.advice_OwnerAccountsEqual;
                    // The first execution (ExecutionCount 0) reports Lock, and later executions
                    // report Success. The message is set on every run, so the explanation stays
                    // attached each time the rule is regenerated.
                    e.Status = (e.ExecutionCount == 0) ? Status.Lock : Status.Success;
                }
            }

            /// <summary>
            /// Standard and Alternative recommendations require 2 participants with one of them being a CP
            /// </summary>
            [Extra("SolutionStructure"),
            CollectionRule("Participants", "Party")]
            public virtual void RuleParticipantCountNonCompanyOwned(object sender, Rule e)
            {
                e.Status = Status.Success;

                if (this.SolutionStructure == SolutionStructurePreferences.Standard ||
                    this.SolutionStructure == SolutionStructurePreferences.Alternative)
                {
                    int participantsRequired = 2;
                    int personCounts = Participants.Count(participant => participant.Party is Person);

                    // Special case - if there are no entries don't prompt the advisor
                    if (this.Participants.Count == 0)
                    {
                        return;
                    }

                    // Fails when fewer than two participants are listed or none of them is a
                    // Person. For example, two institutions give personCounts 0 and fail, a single
                    // person fails the count of 2, and a person with an institution passes.
                    if (this.Participants.Count < participantsRequired || personCounts < 1)
                    {
                        e.Title = this.Info.Description;
                        e.Message = string.Format(Resources.advice_ParticipantRequiredBuySell, this.Info.ParticipantDescription, participantsRequired, this.Info.ParticipantDescription, this.Info.ParticipantDescriptionSingular);
                        e.Status = Status.Failure;
                    }
                }
            }

            [CollectionRule("Participants", "ReplaceCP", "ReplacementCP"), Extra("SolutionStructure")]
            public virtual void RuleReplacementCPRequired(object sender, Rule e)
            {
                // Runs only while Info reports the replace CP option as Success; otherwise it
                // returns without touching e.Status.
                if (this.Info.StateReplaceCP != State.Success)
                {
                    return;
                }

                bool missingData = false;
                // Stops at the first participant flagged ReplaceCP that has no ReplacementCP,
                // since one such participant is enough to fail the rule.
                foreach (Participant participant in this.Participants)
                {
                    if (participant.ReplaceCP && participant.ReplacementCP == null)
                    {
                        missingData = true;
                        break;
                    }
                }

                if (missingData)
                {
                    e.Status = Status.Failure;

                    e.GroupTitle = this.ToString();
                    e.Title = this.ToString();
                    e.Message = string.Format(Resources.advice_ReplacementCPRequired, this.Info.ParticipantDescription, this.Info.ParticipantDescription);
                }
                else
                {
                    e.Status = Status.Success;
                }
            }

            public virtual void RuleReplacementCPSame(object sender, Rule e)
            {
                // Same guard as RuleReplacementCPRequired: e.Status is left untouched when the
                // option is not in the Success state.
                if (this.Info.StateReplaceCP != State.Success)
                {
                    return;
                }

                bool wrongData = false;
                foreach (Participant participant in this.Participants)
                {
                    if (participant.ReplaceCP && participant.ReplacementCP != null)
                    {
                        // Compares each flagged participant's ReplacementCP with every other
                        // participant's using ==, so two participants naming the same replacement
                        // fail the rule. The break leaves only the inner loop, and the outer loop
                        // keeps going.
                        foreach (Participant p in this.Participants)
                        {
                            if (p != participant && participant.ReplacementCP == p.ReplacementCP)
                            {
                                wrongData = true;
                                break;
                            }
                        }
                    }
                }

                if (wrongData)
                {
                    e.Status = Status.Failure;

                    e.GroupTitle = this.ToString();
                    e.Title = this.ToString();
                    e.Message = "Business Owners - The replacement CP can only appear once (NOTE: THIS RULE WILL BE REMOVED!!!!!!)";
                }
                else
                {
                    e.Status = Status.Success;
                }
            }

            [Rule("SolutionStructure")]
            public virtual void RuleSolutionStructure(BusinessRiskNeed sender, Rule e)
            {
                // For CompanyOwned, clears ReplaceCP and ReplacementCP on each of the sender's
                // participants. e.Status is not set here, so the rule's outcome is whatever the
                // caller passed in.
                if (SolutionStructure == SolutionStructurePreferences.CompanyOwned)
                {
                    foreach (Participant participant in sender.Participants)
                    {
                        participant.ReplaceCP = false;
                        participant.ReplacementCP = null;
                    }
                }
            }
        }
}
