/*
 * Pairs a string id with quality category text that callers can read but cannot set.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Intermediary.Info
{
    /// <summary>
    /// ONLY USED BY NHIBERNATE
    /// </summary>
    public class IntermediaryQualityCategory : ReferenceObject<string>
    {
        public virtual string QualityCategory { get; protected set; }        

        public IntermediaryQualityCategory() { }        
    }
}
