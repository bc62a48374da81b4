/*
 * Builds an add-on cover recommendation under a Need. Its agreement comes from a product linked to
 * the primary product of ParentRecommendation's agreement. Instantiate finds an existing
 * ProductLink or tries to create one, and records the option in ProductsAvailable. ProductChanged
 * reacts only to cover style and picks accelerator-specific rationale reasons instead of the
 * product ones used by the base class.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.RiskAdvice.Info;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Advice.Info;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Interop.Risk;

namespace EvvaRex.SalesGear.Domain.RiskAdvice {
    [AllowParent(typeof(Need))]
    public class AcceleratorRecommendation : RiskRecommendation {
        public virtual Recommendation ParentRecommendation { get; set; }

        /// <summary>
        /// The base AgreementAssigned replays each name in this list through ProductChanged, so
        /// only the cover-style rationale is checked when the agreement is first set. The override
        /// below also ignores every other property name.
        /// </summary>
        protected override IEnumerable<string> RationaleProperties {
            get { return new[] { "CoverStyle" }; }
        }

        protected override void ProductChanged(object sender, PropertyChangedEventArgs e) {
            var need = GetParent<Need>();
            var riskProduct = Agreement.GetParent<RiskProduct>();

            switch (e.PropertyName) {
                case "CoverStyle":
                    // This selects accelerator-specific reasons and passes the accelerator cover style
                    // reasons as the set to check against.
                    need.CheckRationale(this, riskProduct.CoverStyle == CoverStyles.WholeLife
    ? RationaleReasons.CoverStyleAcceleratorWholeLife : RationaleReasons.CoverStyleAcceleratorTerm, Agreement,
    RationaleReasons.CoverStyleAcceleratorWholeLife, RationaleReasons.CoverStyleAcceleratorTerm);
                    break;
            }
        }

        /// <summary>
        /// Returns null unless the option carries ProductLinkInfo and the covered party is a
        /// Person. Otherwise the contract decides whether a linked product can be made for that
        /// life.
        /// </summary>
        public virtual ProductLink TryCreateLinkedProduct(Product primaryProduct, PartyCore lifeCovered, RecommendationLinkInfo optionInfo) {
            var primaryLifeCovered = lifeCovered as Person;
            if (optionInfo.ProductLinkInfo != null && primaryLifeCovered != null) {
                return GreenlightContract.TryGetLinkedProductLifeCovered(primaryProduct, optionInfo.ProductLinkInfo, lifeCovered as Person);
            }
            return null;
        }

        protected override Agreement Instantiate(WorkItem workItem, IEnumerable<ContractingPartyItem> contractingParties,
            PartyCore lifeCovered, RecommendationLinkInfo optionInfo, Need need, int adviceContractId) {

            // An inactive option produces no agreement, so the caller gets null.
            if (!optionInfo.Active)
                return null;

            ProductLink productLink = null;
            if (optionInfo.ProductLinkInfo != null) {
                // This needs ParentRecommendation to already have an agreement whose parent is a
                // Product. An existing link is matched by comparing its product Info with the
                // option's linked ProductInfo using ==.
                var primaryProduct = ParentRecommendation.Agreement.GetParent<Product>();
                productLink = primaryProduct.LinkedProducts.FirstOrDefault(prod => prod.Product.Info == optionInfo.ProductLinkInfo.ProductInfo);
                // primary product does not contain add on, create it...
                if (productLink == null) {
                    // Passes this recommendation's LifeCovered property, not the lifeCovered
                    // argument received by Instantiate.
                    productLink = TryCreateLinkedProduct(primaryProduct, LifeCovered, optionInfo);
                }
                // if product already exists then we add it to ProductsAvailable...
                if (productLink != null && !ProductsAvailable.Contains(optionInfo)) {
                    ProductsAvailable.Add(optionInfo);
                }
            }

            // Uses the linked product's first agreement. The result is null when there is no link
            // info or no link could be found or created.
            var agreement = productLink != null ? productLink.Product.Agreements[0] : null;
            return agreement;
        }
    }
}
