/*
 * Represents an asset mix as decimal amounts per asset class, each split into onshore and
 * offshore, plus three separate IML figures. The + and * operators build new instances field by
 * field, which lets callers form weighted blends of several allocations. AsList flattens an
 * allocation into labelled ChartPoint values, merging some classes and dropping empty ones.
 * ChartPoint is a plain name and value pair.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using System;
using EvvaRex.SalesGear.Domain.Work.Properties;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    public class AssetAllocationInfo : ReferenceObject<int>
    {
        #region Properties

        /// <summary>
        /// Preset with OtherOnshore at 1 and every other amount at 0. It is a single shared
        /// instance whose setters are public.
        /// </summary>
        public static AssetAllocationInfo OtherAlloc = new AssetAllocationInfo { OtherOnshore = 1M };

        public virtual decimal MoneyMktOnshore { get; set; }
        public virtual decimal MoneyMktOffshore { get; set; }
        public virtual decimal FixedIntOnshore { get; set; }
        public virtual decimal FixedIntOffshore { get; set; }
        public virtual decimal EquityOnshore { get; set; }
        public virtual decimal EquityOffshore { get; set; }
        public virtual decimal PropertyOnshore { get; set; }
        public virtual decimal PropertyOffshore { get; set; }
        public virtual decimal SukukOnshore { get; set; }
        public virtual decimal SukukOffshore { get; set; }
        public virtual decimal OtherOnshore { get; set; }
        public virtual decimal OtherOffshore { get; set; }
        public virtual DateTime? DateUpdated { get; set; }

        #endregion

        #region IML

        public virtual decimal IMLEquity { get; set; }
        public virtual decimal IMLProperty { get; set; }
        public virtual decimal IMLOffshore { get; set; }

        #endregion

        #region Methods
        
        /// <summary>
        /// Adds each of the fifteen amounts pairwise. Id and DateUpdated are not copied and keep
        /// their defaults in the result, and a null operand throws.
        /// </summary>
        public static AssetAllocationInfo operator +(AssetAllocationInfo a, AssetAllocationInfo b)
        {
            return new AssetAllocationInfo
            {
                MoneyMktOnshore = a.MoneyMktOnshore + b.MoneyMktOnshore,
                MoneyMktOffshore = a.MoneyMktOffshore + b.MoneyMktOffshore,
                FixedIntOnshore = a.FixedIntOnshore + b.FixedIntOnshore,
                FixedIntOffshore = a.FixedIntOffshore + b.FixedIntOffshore,
                EquityOnshore = a.EquityOnshore + b.EquityOnshore,
                EquityOffshore = a.EquityOffshore + b.EquityOffshore,
                PropertyOnshore = a.PropertyOnshore + b.PropertyOnshore,
                PropertyOffshore = a.PropertyOffshore + b.PropertyOffshore,
                SukukOnshore = a.SukukOnshore + b.SukukOnshore,
                SukukOffshore = a.SukukOffshore + b.SukukOffshore,
                OtherOnshore = a.OtherOnshore + b.OtherOnshore,
                OtherOffshore = a.OtherOffshore + b.OtherOffshore,
                IMLEquity = a.IMLEquity + b.IMLEquity,
                IMLProperty = a.IMLProperty + b.IMLProperty,
                IMLOffshore = a.IMLOffshore + b.IMLOffshore
            };
        }

        /// <summary>
        /// Scales each amount, allowing a weighted blend such as a*0.6M + b*0.4M. With
        /// EquityOnshore 0.5 and 0.2 this gives 0.30 + 0.08 = 0.38. Id and DateUpdated are not
        /// copied.
        /// </summary>
        public static AssetAllocationInfo operator *(AssetAllocationInfo a, decimal multiplier)
        {
            return new AssetAllocationInfo
            {
                MoneyMktOnshore = a.MoneyMktOnshore*multiplier,
                MoneyMktOffshore = a.MoneyMktOffshore*multiplier,
                FixedIntOnshore = a.FixedIntOnshore*multiplier,
                FixedIntOffshore = a.FixedIntOffshore*multiplier,
                EquityOnshore = a.EquityOnshore*multiplier,
                EquityOffshore = a.EquityOffshore*multiplier,
                PropertyOnshore = a.PropertyOnshore*multiplier,
                PropertyOffshore = a.PropertyOffshore*multiplier,
                SukukOnshore = a.SukukOnshore*multiplier,
                SukukOffshore = a.SukukOffshore*multiplier,
                OtherOnshore = a.OtherOnshore*multiplier,
                OtherOffshore = a.OtherOffshore*multiplier,
                IMLEquity = a.IMLEquity*multiplier,
                IMLProperty = a.IMLProperty*multiplier,
                IMLOffshore = a.IMLOffshore*multiplier
            };
        }

        /// <summary>
        /// Builds chart points in a fixed order: onshore interest-bearing, equity and property,
        /// then the same three offshore, then sukuk and other. The IML figures are not charted.
        /// </summary>
        public virtual IList<ChartPoint> AsList()
        {
            const decimal zero = 0M;

            List<ChartPoint> points = new List<ChartPoint>();

            // Money market and fixed interest are merged into one interest-bearing figure per
            // location. MoneyMktOnshore 0.1 and FixedIntOnshore 0.2 give one point of 0.3.
            decimal intOnshore = MoneyMktOnshore + FixedIntOnshore;
            decimal intOffshore = MoneyMktOffshore + FixedIntOffshore;
            // Sukuk and other are each summed across both locations, so their labels carry no
            // location text.
            decimal sukukTotal = SukukOnshore + SukukOffshore;
            decimal otherTotal = OtherOnshore + OtherOffshore;

            // A category is shown only when its total is strictly positive. Zero or negative
            // totals are left out, and an allocation of all zeros yields an empty list.
            if (intOnshore > zero)
                points.Add(new ChartPoint("{0} {1}".FormatWith(Resources.FundsIntBearing, AssetLocationTypes.OnShore), intOnshore));
            if (EquityOnshore > zero)
                points.Add(new ChartPoint("{0} {1}".FormatWith(AssetAllocationTypes.Equity, AssetLocationTypes.OnShore), EquityOnshore));
            if (PropertyOnshore > zero)
                points.Add(new ChartPoint("{0} {1}".FormatWith(AssetAllocationTypes.Property, AssetLocationTypes.OnShore), PropertyOnshore));
            if (intOffshore > zero)
                points.Add(new ChartPoint("{0} {1}".FormatWith(Resources.FundsIntBearing, AssetLocationTypes.OffShore), intOffshore));
            if (EquityOffshore > zero)
                points.Add(new ChartPoint("{0} {1}".FormatWith(AssetAllocationTypes.Equity, AssetLocationTypes.OffShore), EquityOffshore));
            if (PropertyOffshore > zero)
                points.Add(new ChartPoint("{0} {1}".FormatWith(AssetAllocationTypes.Property, AssetLocationTypes.OffShore), PropertyOffshore));
            if (sukukTotal > zero)
                points.Add(new ChartPoint("{0} ".FormatWith(AssetAllocationTypes.SUKUK), sukukTotal));
            if (otherTotal > zero)
                points.Add(new ChartPoint("{0} ".FormatWith(AssetAllocationTypes.Other), otherTotal));

            return points;
        }

        #endregion
    }


    /// <summary>
    /// A labelled value produced by AssetAllocationInfo.AsList.
    /// </summary>
    public class ChartPoint
    {
        public ChartPoint(string name, decimal value)
        {
            this.Name = name;
            this.Value = value;
        }

        #region Properties

        public string Name { get; set; }
        public decimal Value { get; set; }

        #endregion
    }
}
