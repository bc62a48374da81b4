/*
 * Defines read-only reference records keyed by int, whose properties can be set only from within
 * the type or its subclasses. RationaleInfo links a reason and an agreement type to the set of
 * options that Rationale.Defaults turns into RationaleOption entities. RationaleOptionInfo carries
 * an order and a localised description. RecommendationLinkInfo ties contract, product, product
 * link and agreement types together with an Active flag.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products.Info;

namespace EvvaRex.SalesGear.Domain.Work.Advice.Info
{

    public class RationaleInfo : ReferenceObject<int>
    {
        public virtual RationaleReason Reason { get; protected set; }

        public virtual AgreementInfo AgreementInfo { get; protected set; }

        public virtual ISet<RationaleOptionInfo> AllowedOptions { get; protected set; }
    }

    public class RationaleOptionInfo : ReferenceObject<int>
    {
        public virtual int DisplayOrder { get; protected set; }

        public virtual Core.Utils.CultureString Description { get; protected set; }

        public override string ToString()
        {
            return Description.ToString();
        }
    }

    public class RecommendationLinkInfo : ReferenceObject<int>
    {
        public virtual EvvaRex.SalesGear.Domain.Work.Contracts.Info.ContractInfo ContractInfo { get; protected set; }

        public virtual ProductInfo ProductInfo { get; protected set; }

        public virtual ProductLinkInfo ProductLinkInfo { get; protected set; }

        public virtual AgreementInfo AgreementInfo { get; protected set; }

        public virtual bool Active { get; protected set; }

        public override string ToString()
        {
            // Prefers the product's text and falls back to the product link, so at least one of
            // the two must be set.
            if (ProductInfo != null)
                return ProductInfo.ToString();
            else
                return ProductLinkInfo.ToString();
        }
    }
}
