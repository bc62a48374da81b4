/*
 * Holds, for one commission payment option, the default, minimum and maximum percentages for
 * upfront and as-and-when commission. All values except the option can be set only from within
 * this type or a subtype.
 */
using EvvaRex.SalesGear.Core;

using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    /// <summary>
    /// ONLY USED BY NHIBERNATE
    /// </summary>
    public class IntermediaryCommPaymentInfo : ReferenceObject<int>
    {
        /// <summary>
        /// The only member with a public setter; all the percentage bounds have protected setters.
        /// </summary>
        public virtual CommissionPaymentOptionType CommPaymentOption { get; set; }
        /// <summary>
        /// AAW values are the as-and-when counterparts of the Upfront values below; each pair gives
        /// a minimum and a maximum around a default.
        /// </summary>
        public virtual decimal AAWDefault { get; protected set; }
        public virtual decimal UpfrontDefault { get; protected set; }
        public virtual decimal AAWMinimum { get; protected set; }
        public virtual decimal AAWMaximum { get; protected set; }
        public virtual decimal UpfrontMinimum { get; protected set; }
        public virtual decimal UpfrontMaximum { get; protected set; }

        public IntermediaryCommPaymentInfo() { }
    }
}
