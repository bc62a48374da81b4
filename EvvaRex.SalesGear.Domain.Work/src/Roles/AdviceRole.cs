/*
 * A role in advice work that flags whether its party's overheads and valuation are required, and
 * snapshots business values that affect a quote. Setting a flag raises a change on the party, so
 * the ChildState handlers below recompute those properties' states. The role listens to its
 * current party and, when its AdviceItem parent allows reset, asks each need to check for a reset.
 * Replacing one party with another clears both flags. Quote values are saved per need type and
 * compared later to detect change.
 */
namespace EvvaRex.SalesGear.Domain.Work.Roles
{
    using System;
    using System.ComponentModel;

    using Unity;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Domain.Party;
    using EvvaRex.SalesGear.Domain.Work.Advice;
    using EvvaRex.SalesGear.Domain.Work.Properties;

    [AllowParent]
    public class AdviceRole : Role
    {
        #region Attributes

        private bool _requireOverheads;

        public virtual bool RequireOverheads
        {
            get
            {
                return _requireOverheads;
            }
            set
            {
                _requireOverheads = value;
                // Raising "Overhead" on the party makes the ChildState handler for Overhead run
                // again. A JSON copy sets it before its party.
                Party?.OnPropertyChanged("Overhead");
                // The role also reports a change of its own Party, so listeners on the role
                // re-read it.
                OnPropertyChanged("Party");
            }
        }

        private bool _requireValuation;

        public virtual bool RequireValuation
        {
            get { return _requireValuation; }
            set
            {
                _requireValuation = value;
                Party?.OnPropertyChanged("Valuation");
                OnPropertyChanged("Party");
            }
        }


        /// <summary>
        /// Subscribed in SetValue, so it runs on any property change of the current party. With no
        /// AdviceItem parent, nothing happens.
        /// </summary>
        protected void Party_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            AdviceItem WorkItem = GetParent<AdviceItem>();

            if (WorkItem != null)
            {
                if (!WorkItem.AllowReset) return;
                foreach (Need need in WorkItem.Needs)
                {
                    need.CheckReset();
                }
            }
        }

        /// <summary>
        /// Moves the change subscription from the old party to the new one, so only the current
        /// party triggers need resets.
        /// </summary>
        protected override void SetValue(ref PartyCore current, PartyCore value)
        {
            if (current != null) ((INotifyPropertyChanged)current).PropertyChanged -= Party_PropertyChanged;

            if (value != null) ((INotifyPropertyChanged)value).PropertyChanged += Party_PropertyChanged;

            // Runs only when an existing party is replaced, not on the first assignment. The flags
            // are cleared before base.SetValue stores the new value.
            if (current != null)
            {
                // Reset everything on change of party
                RequireValuation = false;
                RequireOverheads = false;
            }
            base.SetValue(ref current, value);
        }

        #endregion


        #region Logic

        /// <summary>
        /// The base clone is cast to AdviceRole. The flags and saved quote values are copied onto
        /// it. Setting the flags raises the same party notifications on the clone.
        /// </summary>
        public override Role CloneRole(IEntityCollection<Role> roles, IUnityContainer iocContainer)
        {
            AdviceRole cloneAdviceRole = base.CloneRole(roles, iocContainer) as AdviceRole;
            cloneAdviceRole.RequireOverheads = RequireOverheads;
            cloneAdviceRole.RequireValuation = RequireValuation;
            cloneAdviceRole.BusinessValue = BusinessValue;
            cloneAdviceRole.BusinessOverheadsTotal = BusinessOverheadsTotal;
            return cloneAdviceRole;
        }

        [ChildState("Party", new string[] { "Overhead" })]
        public virtual void OverheadState(object sender, PropertyState e)
        {
            // Makes the party's Overhead Required while the flag is set, and Optional otherwise.
            e.State = RequireOverheads ? State.Required : State.Optional;
            e.Description = Resources.advice_RequireOverheads;
        }


        [ChildState("Party", new string[] { "Valuation" })]
        public virtual void ValuationState(object sender, PropertyState e)
        {
            e.State = RequireValuation ? State.Required : State.Optional;
            e.Description = Resources.advice_RequireValuation;
        }

        #endregion

        #region Affecting Quote

        private decimal? _BusinessValue;
        public virtual decimal? BusinessValue
        {
            get { return _BusinessValue; }
            set
            {
                SetValue(ref _BusinessValue, value);
            }
        }

        private decimal? _BusinessOverheadsTotal;
        public virtual decimal? BusinessOverheadsTotal
        {
            get { return _BusinessOverheadsTotal; }
            set
            {
                SetValue(ref _BusinessOverheadsTotal, value);
            }
        }

        /// <summary>
        /// For a "BusinessOverheads" need, it reports a change when the saved total differs from
        /// the party's current OverheadTotal, or was never saved. For example, saved 1200 against
        /// current 1500 gives true, and saved null gives true. "BuyAndSell" compares BusinessValue
        /// the same way. Other need types defer to the base.
        /// </summary>
        public override bool HasAnyPropertyAffectingQuoteChanged(Need need)
        {
            if (need.Info.InfoType.CompareTo("BusinessOverheads") == 0)
            {
                return BusinessOverheadsTotal != this.Party.Overhead.OverheadTotal || !BusinessOverheadsTotal.HasValue;
            }
            else if (need.Info.InfoType.CompareTo("BuyAndSell") == 0)
            {
                return BusinessValue != this.Party.Valuation.BusinessValue || !BusinessValue.HasValue;
            }
            else
            {
                return base.HasAnyPropertyAffectingQuoteChanged(need);
            }
        }

        public override void SavePropertiesAffectingQuote(Need need)
        {
            // The base values are saved first. Then only the snapshot matching the need's type is
            // taken, so HasAnyPropertyAffectingQuoteChanged returns false until the party's value
            // moves again.
            base.SavePropertiesAffectingQuote(need);

            if (need.Info.InfoType.CompareTo("BusinessOverheads") == 0)
            {
                BusinessOverheadsTotal = this.Party.Overhead.OverheadTotal;
            }
            else if (need.Info.InfoType.CompareTo("BuyAndSell") == 0)
            {
                BusinessValue = this.Party.Valuation.BusinessValue;
            }
        }
        #endregion
    }
}
