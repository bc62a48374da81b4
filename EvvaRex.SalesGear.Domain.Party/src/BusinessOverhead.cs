/*
 * Tracks a business's overhead costs as a list of typed amounts plus a valuation year, switched on
 * and off by IncludeOverheads. PopulateOverheads fills the list with one zero-amount item per
 * overhead type. The rules clamp the year and reject an included list whose amounts sum to zero or
 * less. The state methods make both fields required only while overheads are included. Changing
 * IncludeOverheads raises a change of the Overhead property on the owning PartyCore.
 */
using System;
using EvvaRex.SalesGear.Core;
using Unity;
using System.Linq;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Party.Properties;

namespace EvvaRex.SalesGear.Domain.Party
{
    /// <summary>
    /// Business Information
    /// </summary>
    [AllowParent]
    public class BusinessOverhead : EntityCore
    {
        #region Fields
        
        private int? _valuationYear;
        private IEntityCollection<OverheadItem> _overheadItems;
        
        #endregion

        #region Rules

        [Rule("ValuationYear")]
        public virtual void RuleValuationYear(BusinessOverhead sender, Rule e)
        {
            // Clamps a set year into the range from 1800 to the current year by writing it back:
            // 2999 becomes this year and 1750 becomes 1800. A null year is left alone, and this
            // rule never changes the status.
            if (ValuationYear > DateTime.Today.Year && ValuationYear != null)
            {
                ValuationYear = DateTime.Today.Year;
            }
            else if(ValuationYear < 1800 && ValuationYear != null)
            {
                ValuationYear = 1800;
            }
        }

        [CollectionRule("OverheadItems","Amount")]
        [Extra("IncludeOverheads")]
        public virtual void RuleOverheadTotal(object sender, Rule e)
        {
            e.Status = Status.OK;

            // When overheads are excluded the total is not checked at all.
            if (!IncludeOverheads) return;

            var overhead = OverheadItems.Sum(item => item.Amount);
            
            // An empty list passes, but the default list of zero amounts from PopulateOverheads
            // sums to 0 with a count above zero, so it fails until some amount makes the total
            // positive.
            if (overhead <= 0 && OverheadItems.Count > 0)
            {
                e.Status = Status.Error;
                e.Message = string.Format(Resources.OverheadTotal);
            }
        }
        #endregion
        
        #region Dependency Injection

        [InjectionMethod]
        public override void Initialise(IUnityContainer iocContainer)
        {
            base.Initialise(iocContainer);
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Reports a usable value only while overheads are included.
        /// </summary>
        public override bool ValidValue
        {
            get { return IncludeOverheads; }
        }

        public virtual int? ValuationYear
        {
            get { return _valuationYear; }
            set { SetValue(ref _valuationYear, value); }
        }

        public virtual IEntityCollection<OverheadItem> OverheadItems
        {
            get
            {
                // GetValue is given PopulateOverheads to fill the collection with default items.
                return GetValue(ref _overheadItems, PopulateOverheads);
            }

            set { SetValue(ref _overheadItems, value); }
        }

        public virtual decimal OverheadTotal
        {
            get
            {
                return OverheadItems.Sum(overhead => overhead.Amount);
            }
        }

        private void PopulateOverheads(IEntityCollection<OverheadItem> overheads)
        {
            // Without a container no items can be resolved, so the collection stays empty.
            if (IocContainer == null) return;
            foreach (var overheadType in OverheadTypes.Items)
            {
                var item = IocContainer.Resolve<OverheadItem>();
                item.Type = overheadType;
                item.Amount = 0;

                overheads.Add(item);
            }
        }

        private bool _includeOverheads;
        public virtual bool IncludeOverheads
        {
            get { return _includeOverheads; }
            set
            {
                SetValue(ref _includeOverheads, value);

                // After storing the flag, raises a change of Overhead on the owning PartyCore, if
                // there is one.
                if (Parent != null)
                {
                    var applicant = this.GetParent<PartyCore>();

                    if (applicant != null)
                    {
                        applicant.OnPropertyChanged("Overhead");
                    }
                }
            }
        }

        public override string ToString()
        {
            var party = this.GetParent<PartyCore>();

            return (party != null) ? party.ToString() : base.ToString();
        }
        #endregion

        #region State
        [State("ValuationYear")]
        public virtual void StateValuationYear(BusinessOverhead sender, PropertyState e)
        {
            // Both this field and the overhead list are required while overheads are included, and
            // read-only otherwise.
            e.State = IncludeOverheads ? State.Required : State.ReadOnly;
            e.Description = Resources.OverheadValuationYear;
        }

        [State("OverheadItems")]
        public virtual void StateOverheads(BusinessOverhead sender, PropertyState e)
        {
            e.State = IncludeOverheads ? State.Required : State.ReadOnly;
            e.Description = Resources.OverheadItems;
        }
        #endregion
    }
}
