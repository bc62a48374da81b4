using System;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Presentation.Core;

namespace EvvaRex.SalesGear.Presentation.FundsUtility.Interfaces
{
    /// <summary>
    /// Interface for FundsUtilityView
    /// </summary>
    public interface IFundsUtilityView : ISubjectView<FundsUtilityCore>, IDisposable
    {
        /// <summary>
        /// Include within the developed Quotation Report document that meets our compliance requirements.
        /// </summary>
        bool ShowInReport { get; set; }

        /// <summary>
        /// Show Top20 grid
        /// </summary>
        bool ShowTop20 { set; }

        /// <summary>
        /// Show asset allocation grid
        /// </summary>
        bool ShowRecommended { set; }

        /// <summary>
        /// Selected period
        /// </summary>

        int Period { get; set; }

        /// <summary>
        /// Whether the page shows its comprehensive layout, copied from the subject on activation.
        /// </summary>
        bool ComprehensiveView { get; set; }

        /// <summary>
        /// Show SA Money Market tab
        /// </summary>
        bool ShowSAMoneyMarket { get; set; }

        /// <summary>
        /// Show SA Fixed Interest tab
        /// </summary>
        bool ShowSAFixedInterest { get; set; }

        /// <summary>
        /// Show SA Equity tab
        /// </summary>
        bool ShowSAEquity { get; set; }

        /// <summary>
        /// Show SA Property tab
        /// </summary>
        bool ShowSAProperty { get; set; }

        /// <summary>
        /// Show Foreign Equity tab
        /// </summary>
        bool ShowForeignEquity { get; set; }

        /// <summary>
        /// Show Foreign AAFI tab
        /// </summary>
        bool ShowForeignAAandFI { get; set; }

        /// <summary>
        /// Show CPI checkbox
        /// </summary>
        bool ShowCPI { get; set; }

        /// <summary>
        /// Show IML textbox
        /// </summary>
        bool ShowIMLs { get; set; }

        /// <summary>
        /// IML equity
        /// </summary>
        float IMLEquity { get; set; }

        /// <summary>
        /// IML property
        /// </summary>
        float IMLProperty { get; set; }

        /// <summary>
        /// IML offshore
        /// </summary>
        float IMLOffshore { get; set; }

        /// <summary>
        /// Set the maximum value for IML equity control
        /// </summary>
        decimal IMLEquityMax { set; }

        /// <summary>
        /// Set the maximum value for IML property control
        /// </summary>
        decimal IMLPropertyMax { set; }

        /// <summary>
        /// Set the maximum value for the IML Offshore control
        /// </summary>
        decimal IMLOffshoreMax { set; }

        /// <summary>
        /// Equity value greater than maximum allowed
        /// </summary>
        bool IMLEquityMaxExceeded { set; }

        /// <summary>
        /// Property value greater than maximum allowed
        /// </summary>
        bool IMLPropertyMaxExceeded { set; }

        /// <summary>
        /// Offshore value greater than maximum allowed
        /// </summary>
        bool IMLOffshoreMaxExceeded { set; }

        /// <summary>
        /// Whether the portfolio section is shown, copied from the subject on activation.
        /// </summary>
        bool ShowPortfolio { get; set; }

        /// <summary>
        /// Show that the portfolio is sub-optimal
        /// </summary>
        bool IsOptimal { get; set; }

        /// <summary>
        /// Plus CPI text
        /// </summary>
        int CPIPlus { get; set; }

        /// <summary>
        /// Change tabs
        /// </summary>
        void ChangeTab(bool forward);
    }
}
