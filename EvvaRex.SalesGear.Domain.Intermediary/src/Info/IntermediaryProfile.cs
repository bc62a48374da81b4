/*
 * Exposes one intermediary's profile through IIntermediaryProfile. It is keyed by a string id and
 * carries a name, a channel, a maximum status, several yes-or-no flags and two discount values.
 * Every member has a protected setter, so instances are read-only to outside callers.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{    
    /// <summary>
    /// ONLY USED BY NHIBERNATE
    /// </summary>
    public class IntermediaryProfile : ReferenceObject<string>, IIntermediaryProfile
    {
        public virtual string Name { get; protected set; }
        /// <summary>
        /// Channel is protected for both reading and writing, so unlike the other members it is
        /// visible only within this type and its subtypes.
        /// </summary>
        protected virtual Channel Channel { get; set; }        
        public virtual MaxStatus MaxStatus { get; protected set; }
        public virtual bool ExclusiveAllIn { get; protected set; }
        public virtual bool RetirementFunds { get; protected set; }

        public virtual bool Matador { get; protected set; }
        public virtual bool EliteMatador { get; protected set; }
        /// <summary>
        /// Both discounts are plain decimals with no range enforced here.
        /// </summary>
        public virtual decimal GalaxyDiscount { get; protected set; }
        public virtual decimal IFDiscount { get; protected set; }

        public virtual bool FixedBondSpecialRate { get; protected set; }

        public IntermediaryProfile() { }        
    }
}
