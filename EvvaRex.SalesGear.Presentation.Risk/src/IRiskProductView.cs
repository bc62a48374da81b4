/*
 * Defines the risk product view a presenter fills. It takes sparse lists of selectable
 * life-covered parties and accelerator products. It also takes option lists for ratings, cover and
 * premium increases, reasons, waiting periods, claim payments and frequencies. Most members are
 * write-only. The presenter hands in GetPremium as a callback and toggles the calculate button and
 * the rating label.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Presentation.Risk
{
    public interface IRiskProductView : IProductView<RiskProduct>
    {
        #region Bindings

        /// <summary>
        /// Pairs the product's roles, as the selected entries, with parties, as the candidates.
        /// </summary>
        SparseList<Role, PartyCore> LifeCovereds { set; }
        SparseList<RiskProduct, RiskProductInfo> Accelerators { set; }
     
        #endregion Bindings

        #region Product Details

        IEnumerable<IndividualRating> Ratings { set; }
        IEnumerable<CoverIncrease> ScheduledAnnualCoverIncreases { set; }
        IEnumerable<PremiumIncrease> CompulsoryAnnualCoverIncreases { set; }
        IEnumerable<Reason> ReasonsForCover { set; }
        IEnumerable<WaitingPeriod> WaitingPeriods { set; }
        IEnumerable<ClaimPayment> ClaimPayments { set; }
        IEnumerable<Frequency> Frequencies { set; }
        bool ShowAccelerators { get; set; }
        bool Disabled { get; set; }
        /// <summary>
        /// The view invokes this action to request a premium calculation; the presenter assigns it
        /// once in its constructor.
        /// </summary>
        Action GetPremium { set; }
        bool CalcButtonAvailable { set; }
        string IndividualRatingLabel { get; set; }
        #endregion Product Details
    }
}
