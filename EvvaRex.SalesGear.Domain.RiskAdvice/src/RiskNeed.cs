/*
 * Holds one risk-advice need: its cover and increase preferences, its participants, and two cover
 * matrices. State handlers copy property states from Info, and attribute-tagged rule methods check
 * participant counts and percentage shares against Info flags. AddParticipant screens a party by
 * age, occupation and income, seeds existing-cover items for it, then appends a Participant.
 * RemoveParticipant undoes both steps. A change of SolutionStructure between values that differ in
 * RequireMatrixForExistingCover rebuilds the existing-cover matrix. CheckReset clears
 * recommendations and the required-cover matrix when a role affecting the quote has changed, and
 * CreateRequiredCoverMatrix picks a builder by SolutionStructure.Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Unity;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.RiskAdvice.Properties;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Process.Work;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Domain.RiskAdvice
{
  /// <summary>
  /// Most rules here read their switches and bounds through Info, so the same class behaves
  /// differently depending on the RiskNeedInfo it carries.
  /// </summary>
  public class RiskNeed : Need
  {
    private SolutionStructurePreference _SolutionStructure;

    /// <summary>
    /// Each State handler writes a fixed state taken from Info into e; the attribute names the
    /// property whose state it supplies.
    /// </summary>
    [State("Recommendations")]
    public virtual void StateRecommendations(RiskNeed sender, PropertyState e)
    {
      e.State = Info.StateRecommendations;
    }

    [State("SolutionStructure")]
    public virtual void StateSolutionStructure(RiskNeed sender, PropertyState e)
    {
      e.State = Info.StateSolutionStructure;
    }

    private CoverStylePreference _CoverStyle;

    [State("CoverStyle")]
    public virtual void StateCoverStyle(RiskNeed sender, PropertyState e)
    {
      e.State = Info.StateCoverStyle;
    }

    private CoverIncreasePreference _CoverIncrease;

    private PremiumIncreasePreference _PremiumIncrease;

    [State("PremiumIncrease")]
    public virtual void StatePremiumIncrease(RiskNeed sender, PropertyState e)
    {
      e.State = Info.StatePremiumIncrease;
    }

    private GuaranteedTermPreference _GuaranteedTerm;

    private IEntityCollection<Participant> _Participants;

    /// <summary>
    /// Passes by default, so the Standard and Alternative structures always pass; any other
    /// structure, such as CompanyOwned or Loan, needs at least minCount Person participants.
    /// </summary>
    [CollectionRule("Participants", "Party")]
    [Extra("SolutionStructure")]
    public virtual void RuleParticipantCount(object sender, Rule e)
    {
      e.Status = Status.Pass;

      if (SolutionStructure != SolutionStructurePreferences.Standard &&
        SolutionStructure != SolutionStructurePreferences.Alternative)
      {
        int minCount = 1;

        // Only Person parties count, so a list holding one Institution has Count 1 but people 0
        // and fails at the next branch.
        int people = Participants.Count(participant => participant.Party is Person);
        // An empty list fails with the "required" message and returns at once, so the Person count
        // never decides that case.
        if (Participants.Count == 0)
        {
          e.Status = Status.Fail;
          e.Title = Info.Description;
          e.Message = String.Format(Resources.advice_ParticipantRequiredState, Info.ParticipantDescription, Info.ParticipantDescriptionSingular);
          return;
        }
        else if (people < minCount)
        {
          e.Title = Info.Description;
          // CompanyOwned gets wording about natural persons; every other non-standard structure
          // gets the generic message.
          if (SolutionStructure == SolutionStructurePreferences.CompanyOwned)
          {
            e.Message = String.Format(Resources.advice_ParticipantRequiredNatural, Info.ParticipantDescription, minCount, Info.ParticipantDescriptionSingular);
          }
          else
          {
            e.Message = String.Format(Resources.advice_ParticipantRequired, Info.ParticipantDescription, minCount, Info.ParticipantDescriptionSingular);
          }
          e.Status = Status.Fail;
        }
      }
    }

    [CollectionRule("Participants", "PercentageShare")]
    [Extra("SolutionStructure")]
    public virtual void RulePercentageSplit100(object sender, Rule e)
    {
      // When the Info flag is off, this method leaves e.Status untouched.
      if (Info.ParticipantPercSplitsEqualHundred)
      {
        // The sum is nullable, so a single null share makes the total null, and null != 100 is
        // true, which fails the rule. For example, 60 + 40 passes, 60 + 30 fails, and an empty
        // list (total 0) fails.
        decimal? totalPerc = 0;
        foreach (Participant participant in Participants)
        {
          totalPerc += participant.PercentageShare;
        }
        if (totalPerc != 100)
        {
          e.Title = Info.Description;
          e.Message = String.Format(Resources.advice_ParticipantSplitHundredPerc, Info.ParticipantDescription, Info.ParticipantPercentageDescription);
          e.Status = Status.Fail;
        }
        else
        {
          e.Status = Status.Pass;
        }
      }

    }

    [Extra("SolutionStructure")]
    [CollectionRule("Participants", "PercentageShare")]
    public virtual void RulePercentageSplitLessThan100(object sender, Rule e)
    {
      if (Info.ParticipantPercSplitsLessThanHundred)
      {
        decimal? totalPerc = 0;
        foreach (Participant participant in Participants)
        {
          totalPerc += participant.PercentageShare;
        }
        // The total must lie in (0, 100]. For example, 50 + 30 = 80 passes, while 0 (including no
        // participants) and 70 + 50 = 120 fail.
        if (totalPerc <= 0 || totalPerc > 100)
        {
          e.Title = Info.Description;
          e.Message = String.Format(Resources.advice_ParticipantSplitLessHundredPerc, Info.ParticipantDescription, Info.ParticipantPercentageDescription);
          e.Status = Status.Fail;
        }
        else
        {
          e.Status = Status.Pass;
        }
      }

    }

    /// <summary>
    /// Carries no rule attributes, unlike the participant rules. Fails only when premiums increase
    /// and cover increase is something other than Level, CPI or Percent5.
    /// </summary>
    public virtual void RuleIncreases(RiskNeed sender, Rule e)
    {
      e.Status = Status.Pass;
      if (PremiumIncrease != PremiumIncreasePreferences.Level)
      {
        switch (CoverIncrease.Id)
        {
          case "Level":
          case "CPI":
          case "Percent5":
            break;
          default:
            e.Title = Info.Description;
            e.Status = Status.Fail;
            e.Message = Resources.advice_CoverPremiumCombination;
            break;
        }
      }
    }

    [CollectionRule("Participants", "PercentageShare")]
    [Extra("SolutionStructure")]
    public virtual void RulePercentageShareRequired(object sender, Rule e)
    {
      e.Status = Status.Pass;
      // Runs only when Info marks the percentage share as Required; otherwise it passes.
      if (Info.StateParticipantPercentageShare == State.Required)
      {
        bool flagPercentage = false;
        foreach (Participant participant in Participants)
        {
          // Sets the flag at the first participant whose share is exactly 0. Later participants
          // cannot clear it, so one zero share fails the whole rule.
          if (participant.PercentageShare == 0 && !flagPercentage)
          {
            flagPercentage = true;
          }
        }
        if (flagPercentage)
        {
          e.Status = Status.Fail;
          e.Title = Info.Description;
          e.Message = String.Format(Resources.advice_ParticipantPercentageRequired,
            Info.ParticipantDescription, Info.ParticipantDescriptionSingular, Info.ParticipantPercentageDescription);

        }
      }
    }

    [InjectionMethod]
    public override void Initialise(IUnityContainer iocContainer)
    {
      base.Initialise(iocContainer);

      IocContainer.Resolve<IWorkProvider>("Interop");

    }

    public virtual SolutionStructurePreference SolutionStructure
    {
      get { return _SolutionStructure; }
      set
      {
        // The old value is captured before SetValue so the RequireMatrixForExistingCover flags of
        // the old and new values can be compared.
        SolutionStructurePreference oldValue = _SolutionStructure;
        SetValue(ref _SolutionStructure, value);
        // No rebuild happens when either value is null, so the first assignment from null never
        // refreshes the matrix.
        if (value != null
          && oldValue != null
          && value.RequireMatrixForExistingCover != oldValue.RequireMatrixForExistingCover)
        {
          RefreshExistingCoverMatrix();
        }
      }
    }

    public virtual CoverStylePreference CoverStyle
    {
      get { return _CoverStyle; }
      set { SetValue(ref _CoverStyle, value); }
    }

    public virtual CoverIncreasePreference CoverIncrease
    {
      get { return _CoverIncrease; }
      set { SetValue(ref _CoverIncrease, value); }
    }

    public virtual PremiumIncreasePreference PremiumIncrease
    {
      get { return _PremiumIncrease; }
      set { SetValue(ref _PremiumIncrease, value); }
    }

    public virtual GuaranteedTermPreference GuaranteedTerm
    {
      get { return _GuaranteedTerm; }
      set { SetValue(ref _GuaranteedTerm, value); }
    }

    public virtual IEntityCollection<Participant> Participants
    {
      get { return GetValue(ref _Participants); }
      set { SetValue(ref _Participants, value); }
    }

    private IEntityCollection<ExistingCoverItem> _ExistingCoverMatrix;
    public virtual IEntityCollection<ExistingCoverItem> ExistingCoverMatrix
    {
      get { return GetValue(ref _ExistingCoverMatrix); }
      set { SetValue(ref _ExistingCoverMatrix, value); }
    }

    private IEntityCollection<RequiredCoverItem> _RequiredCoverMatrix;
    public virtual IEntityCollection<RequiredCoverItem> RequiredCoverMatrix
    {
      get { return GetValue(ref _RequiredCoverMatrix); }
      set { SetValue(ref _RequiredCoverMatrix, value); }
    }

    private void RefreshExistingCoverMatrix()
    {

      // Clearing discards every item, including any amounts already entered. Each participant is
      // then re-added with includeBoth false, so it is added only as contracting party. Lives
      // covered by it are added only where the other participant is a Person.
      ExistingCoverMatrix.Clear();
      foreach (Participant participant in Participants)
      {
        AddPartyToCoverMatrix(participant.Party, false);
      }
    }
    //=================================================================================================
    /// <summary>
    /// Method to check that the ages of participants are valid for the product
    /// </summary>
    public virtual bool ParticipantValidAge(PartyCore party)
    {
      Person p = null;
      if (party is Institution)
        return true;

      p = party as Person;

      // Age is taken at the advice item's date of entry when set, otherwise at the current date.
      DateTime today = GetParent<AdviceItem>().DateOfEntry ?? DateTimeService.CurrentDate;

      int iAge = p.AgeNextBirthday(today);
      // Both bounds are inclusive. With a minimum of 18 and a maximum of 65, ages 18 and 65 pass
      // and 66 fails.
      return iAge >= Info.ParticipantMinAge && iAge <= Info.ParticipantMaxAge;
    }
    //=================================================================================================
    /// <summary>
    /// Method to check that the occupation of participants is known
    /// </summary>
    public virtual bool ParticipantOccupationNotUnknown(PartyCore party)
    {
      // && binds tighter than ||, so this is true for a Person whose occupation is not Unknown, or
      // for any Institution. Any other party type gives false.
      return (party is Person && ((Person)party).Occupation != OccupationInfos.Unknown || party is Institution);
    }
    //=================================================================================================
    /// <summary>
    /// Method to check that the occupation of participants are valid for the product
    /// </summary>
    public virtual bool ParticipantOccupationNotUnemployed(PartyCore party)
    {
      return (party is Person && ((Person)party).Occupation != OccupationInfos.Unemployed || party is Institution);
    }
    //=================================================================================================
    /// <summary>
    /// Method to check that the monthly income of participants is valid for the product
    /// </summary>
    public virtual bool ParticipantValidMonthlyIncome(PartyCore party)
    {
      if (Info.ParticipantRequireMonthlyIncome)
      {
        // The income check applies only to Persons; an Institution passes regardless of income.
        if (((party is Person) && (((Person)party).MonthlyIncome > 0)) || (party is Institution))
          return true;
        else
          return false;
      }
      else
      {
        return true;
      }
    }
    //=================================================================================================
    /// <summary>
    /// Method to check that the participant is valid for the product
    /// </summary>
    public virtual bool IsValid(PartyCore party)
    {
      // Combines the age and the two occupation checks only. The income check and the
      // BusinessOverheads exemption used in AddParticipant are not part of it.
      return ParticipantValidAge(party) && ParticipantOccupationNotUnknown(party) && ParticipantOccupationNotUnemployed(party);
    }

    //=================================================================================================
    /// <summary>
    /// Public method to add a new Participant
    /// </summary>
    public virtual Participant AddParticipant(PartyCore party)
    {
      // Each failed check shows a message and returns null, so callers must expect null when the
      // party is rejected.
      if (!ParticipantValidAge(party))
      {
        Rules.MessagingService.Show(string.Format(Resources.advice_InvalidAge, party.FullNameByFirstName, Info.ParticipantMinAge, Info.ParticipantMaxAge));
        return null;
      }
      if (!ParticipantOccupationNotUnknown(party))
      {
        Rules.MessagingService.Show(string.Format(Resources.advice_OccupationUnknown, party.FullNameByFirstName));
        return null;
      }
      // The unemployed check is skipped for needs whose InfoType is "BusinessOverheads".
      if (Info.InfoType != "BusinessOverheads" && !ParticipantOccupationNotUnemployed(party))
      {
        Rules.MessagingService.Show(string.Format(Resources.advice_OccupationUnemployed, party.FullNameByFirstName));
        return null;
      }
      if (!ParticipantValidMonthlyIncome(party))
      {
        Rules.MessagingService.Show(string.Format(Resources.advice_ValidMonthlyIncome, party.FullNameByFirstName));
        return null;
      }

      // Cover items are added before the participant joins Participants, so the loop in
      // AddPartyToCoverMatrix sees only the existing participants. With includeBoth true it adds
      // both directions: adding Person C beside Persons A and B under Standard gives (C,A), (A,C),
      // (C,B) and (B,C).
      AddPartyToCoverMatrix(party, true);

      // The loan and share start at 0. Under a required-percentage rule, the share must then be
      // edited before RulePercentageShareRequired can pass.
      Participant participant = IocContainer.Resolve<Participant>();
      participant.LoanAmount = 0;
      participant.PercentageShare = 0;
      Participants.Add(participant);
      participant.Party = party;
      return participant;
    }

    public virtual void RemoveParticipant(PartyCore party)
    {
      // Builds the list first with ToList so that the matrix is not changed while the query is
      // still enumerating it. This removes every item where the party is either the contracting
      // party or the life covered.
      List<ExistingCoverItem> itemsToRemove =
        (from ecm in ExistingCoverMatrix
         where ecm.ContractingParty == party || ecm.LifeCovered == party
         select ecm).ToList();
      foreach (ExistingCoverItem item in itemsToRemove)
      {
        ExistingCoverMatrix.Remove(item);
      }
      Participant businessParticipant = Participants.FirstOrDefault(p => p.Party == party);
      if (businessParticipant != null)
      {
        Participants.Remove(businessParticipant);
      }
      // Raises a change notification for SolutionStructure even though its value is unchanged, so
      // anything listening to that property is notified after a removal.
      OnPropertyChanged("SolutionStructure");
    }

    private void AddPartyToCoverMatrix(PartyCore party, bool includeBoth)
    {
      // For company and business-entity ownership, the client role's party is the contracting
      // party for each life covered. A party that already appears as a life covered is not added
      // again.
      if (SolutionStructure == SolutionStructurePreferences.CompanyOwned
        || SolutionStructure == SolutionStructurePreferences.BusinessEntityOwned)
      {
        if (ExistingCoverMatrix.Count(ecm => ecm.LifeCovered == party) == 0)
        {
          AdviceItem adviceItem = GetParent<AdviceItem>();
          Role clientRole = adviceItem.Roles.FirstOrDefault(role => role.Info.Type == RoleType.Client);
          AddExistingCoverItem(clientRole.Party, party);
        }
      }
      else
      {
        foreach (Participant businessParticipant in
                  Participants.Where((Participant p) => p.Party != party))
        {
          if (businessParticipant.Party is Person)
          {
            AddExistingCoverItem(party, businessParticipant.Party);
          }
          if (includeBoth && party is Person)
          {
            AddExistingCoverItem(businessParticipant.Party, party);
          }
        }
      }
    }

    /// <summary>
    /// Each new item starts with Amount 0 and is appended without any duplicate check.
    /// </summary>
    public virtual ExistingCoverItem AddExistingCoverItem(PartyCore contractingParty, PartyCore lifeCovered)
    {
      ExistingCoverItem item = IocContainer.Resolve<ExistingCoverItem>();
      item.ContractingParty = contractingParty;
      item.LifeCovered = lifeCovered;
      item.Amount = 0;
      ExistingCoverMatrix.Add(item);
      return item;
    }

    public virtual void RemoveExistingCoverItem(ExistingCoverItem item)
    {
      ExistingCoverMatrix.Remove(item);
    }

    public virtual decimal GetExistingCoverAmount(PartyCore contractingParty, Participant lifeCovered)
    {
      decimal value = 0;
      // A null argument, no matching item, or a null Amount all yield 0.
      if ((contractingParty != null) && (lifeCovered != null))
      {
        ExistingCoverItem item = ExistingCoverMatrix.FirstOrDefault(
          (itm) => itm.ContractingParty == contractingParty && itm.LifeCovered == lifeCovered.Party
          );
        if (item != null)
        {
          var amount = item.Amount;
          // Matching compares the item's LifeCovered with lifeCovered.Party, not with the
          // Participant object itself.
          return amount.HasValue ? amount.GetValueOrDefault() : 0;
        }
      }

      return value;
    }

    /// <summary>
    /// Returns true for every party.
    /// </summary>
    public virtual bool GetAllowedParticipants(PartyCore party)
    {
      return true;
    }

    public override void Defaults()
    {
      base.Defaults();

      // SolutionStructure is assigned through its setter, so the matrix-refresh comparison applies
      // here as well.
      SolutionStructure = Info.DefaultSolutionStructure;
      CoverStyle = Info.DefaultCoverStyle;
      GuaranteedTerm = Info.DefaultGuaranteedTerm;
      CoverIncrease = Info.DefaultCoverIncrease;
      PremiumIncrease = Info.DefaultPremiumIncrease;
    }

    [JsonIgnore]
    public virtual RiskNeedInfo Info
    {
      get { return (RiskNeedInfo)base.Info; }
    }

    //=================================================================================================
    /// <summary>
    /// This overides the dispose method
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Empties the participant collection only when disposing from managed code, before the
        // base class releases its own resources.
        Participants.Clear();
      }

      base.Dispose(disposing);
    }

    public override bool CheckReset()
    {
      WorkItem workItem = GetParent<WorkItem>();

      bool hasChanged = false;
      // With no recommendations, the method returns false without inspecting any roles.
      if (Recommendations.Count > 0)
      {
        // reset the need if the product has changed
        foreach (Recommendation recommendation in Recommendations)
        {
          Product product = recommendation.Agreement.GetParent<Product>();
          foreach (Role role in product.Roles)
          {
            // Stops at the first role that reports a change; the outer check below then exits the
            // recommendation loop too.
            hasChanged = role.HasAnyPropertyAffectingQuoteChanged(this);
            if (hasChanged)
            {
              break;
            }
          }
          if (hasChanged)
          {
            break;
          }
        }
        // if product hasnt changed, check the advice item roles
        if (!hasChanged)
        {
          // The advice item's roles are checked only when no product role has changed.
          foreach (Role role in workItem.Advice.Roles)
          {
            hasChanged = role.HasAnyPropertyAffectingQuoteChanged(this);
            if (hasChanged)
            {
              break;
            }
          }
        }
        // The reset happens only when a messaging service exists. Without one, the method still
        // returns true but leaves the recommendations in place.
        if (hasChanged && Rules.MessagingService != null)
        {
          Rules.MessagingService.Show(String.Format(Resources.needResetMessage, Info.Description));
          ResetRecommendations();
        }
      }
      return hasChanged;
    }

    public override void ResetRecommendations()
    {
      base.ResetRecommendations();
      // The required-cover matrix is cleared along with the recommendations, so no matrix built
      // for the old recommendations is left behind.
      RequiredCoverMatrix.Clear();
    }

    public override string NoRecommendationsCreatedText()
    {
      return Resources.advice_NoRecommendationsCreated_Risk;
    }

    public virtual void CreateRequiredCoverMatrix()
    {
      // The matrix is cleared first. An Id not listed below leaves it empty, and
      // BusinessEntityOwned and CompanyOwned share one builder.
      RequiredCoverMatrix.Clear();
      switch (SolutionStructure.Id)
      {
        case "Standard":
          RequiredCoverStandard.CreateMatrix(this, IocContainer);
          break;
        case "Alternative":
          RequiredCoverAlternative.CreateMatrix(this, IocContainer);
          break;
        case "BusinessEntityOwned":
        case "CompanyOwned":
          RequiredCoverAdviceClientOwned.CreateMatrix(this, IocContainer);
          break;
        case "Loan":
          RequiredCoverLoan.CreateMatrix(this, IocContainer);
          break;
      }
    }
  }
}
