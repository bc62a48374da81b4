namespace EvvaRex.SalesGear.Domain.Work.Advice.Info
{
    using System;
    using EvvaRex.SalesGear.Core;
    using EvvaRex.SalesGear.Core.Utils;
    using EvvaRex.SalesGear.Domain.Work.Strategies;
    using EvvaRex.SalesGear.Reference.Work;

    /// <summary>
    /// Reference definition of one recommendation. Sequence gives its order, and Required and
    /// DefaultIncluded control whether it is forced into or preset on an advice item.
    /// </summary>
    public class RecommendationInfo : ReferenceObject<int>
    {
        #region Properties
        virtual public AssignPreferencesToProductStrategy AssignPreferencesToProduct { get; protected set; }
        /// <summary>
        /// An assembly qualified type name used to assign the preferences to the product.
        /// </summary>
        virtual public string Type { get; protected set; }
        virtual public string InfoDescription { get; protected set; }
        /// <summary>
        /// Used to link to the selected preferences to the need.
        /// </summary>
        virtual public RecommendationType RecommendationType { get; set; }        
        virtual public CultureString Description { get; protected set; }
        virtual public CultureString ShortDescription { get; protected set; }

        /// <summary>
        /// Required as part of the current advice. The user will not be able to limit it in anyway.
        /// </summary>
        virtual public bool Required { get; protected set; }
        /// <summary>
        /// Will be included as part of the advice items preset.
        /// </summary>
        virtual public bool DefaultIncluded { get; protected set; }
        /// <summary>
        /// Which product type can be used with this recommendation. 
        /// </summary>
        virtual public System.Collections.Generic.IList<RecommendationLinkInfo> AllowedOptions { get; protected set; }

        /// <summary>
        /// Defines the order. The lower the earlier.
        /// </summary>
        virtual public int Sequence { get; protected set; }
        #endregion

        /// <summary>
        /// Relies on CultureString's explicit conversion to string.
        /// </summary>
        public override string ToString()
        {
            return (string)this.Description;
        }
    }
}
