/*
 * Drives the funds utility screen: the ribbon's Next and Previous commands are bound to tab
 * changes on the view, and activation copies the subject's display flags, period and IML values
 * onto the view. The IML limits are sent to the view as fixed maximums, and each exceeded flag is
 * worked out here by comparing the subject's value against the same limit. Service reads and
 * writes the messaging service held on the subject's rules, so it only has an effect while a
 * subject is present.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Domain.FundsUtility;
using EvvaRex.SalesGear.Presentation.FundsUtility.Interfaces;

namespace EvvaRex.SalesGear.Presentation.FundsUtility
{
    public class FundsUtilityPresenter : SubjectPresenter<IFundsUtilityView, FundsUtilityCore>
    {
        /// <summary>
        /// Funds Utility presenter
        /// </summary>
        public FundsUtilityPresenter(IFundsUtilityView view)
            : base(view)
        {
        }

        #region navigation
        #region RibbonActions
        /// <summary>
        /// Ribbon handler bound in ConfigureRibbon; true tells the view to move forward one tab,
        /// false (PreviousButton) moves back.
        /// </summary>
        void NextButton()
        {
            View.ChangeTab(true);
        }
        void PreviousButton()
        {
            View.ChangeTab(false);
        }
        #endregion

        /// <summary>
        /// Configure ribbon
        /// </summary>
        public override void ConfigureRibbon(RibbonState state)
        {
            base.ConfigureRibbon(state);
            // The command names are the link between the ribbon and these handlers.
            state.Enable("Commands.Navigation.Next", NextButton);
            state.Enable("Commands.Navigation.Previous", PreviousButton);
            state.SetActivePage("Quotation", "Edit");
        }
        #endregion

        /// <summary>
        /// Activate the presenter
        /// </summary>
        /// <param name="subject">funds utility core</param>
        public override void Activate(FundsUtilityCore subject)
        {
            base.Activate(subject);

            var actual = subject.ActualAssetAllocation;
            var recommended = subject.RecommendedAssetAllocation;
            Text = "Portfolio Information";


            View.ShowInReport = subject.ShowInReport;
            View.ComprehensiveView = subject.ComprehensiveView;
            View.Period = subject.Period.Periods;
            View.ShowTop20 = subject.ShowTop20Grid;
            View.ShowRecommended = subject.ShowRecommendedAssetAllocations;
            View.ShowSAMoneyMarket = subject.ShowSAMoney;
            View.ShowSAFixedInterest = subject.ShowSAFixed;
            View.ShowSAEquity = subject.ShowSAEquity;
            View.ShowSAProperty = subject.ShowSAProperty;
            View.ShowForeignEquity = subject.ShowForeignEquity;
            View.ShowForeignAAandFI = subject.ShowForeignAAFI;
            View.ShowCPI = subject.ShowCPI;
            View.ShowIMLs = subject.ShowIMLs;
            // These maximums must match the literals in the exceeded checks below, or the view's
            // limit and its warning will disagree.
            View.IMLEquityMax = 75;
            View.IMLPropertyMax = 25;
            View.IMLOffshoreMax = 25;            
            View.IMLEquity = subject.IMLEquity;
            View.IMLProperty = subject.IMLProperty;
            View.IMLOffshore = subject.IMLOffshore;
            // The test is strictly greater: an equity value of 75 is not flagged, but 75.5 is.
            View.IMLEquityMaxExceeded = subject.IMLEquity > 75;
            View.IMLPropertyMaxExceeded =subject.IMLProperty > 25;
            View.IMLOffshoreMaxExceeded = subject.IMLOffshore > 25;
            View.ShowPortfolio = subject.ShowPortfolio;
            View.IsOptimal = subject.IsOptimal;
            View.CPIPlus = subject.CPIPlus;
        }

        #region Message handling
        /// <summary>
        /// The MessagingService delegate.
        /// </summary>
        /// <returns>messageservice</returns>
        public IMessagingService Service
        {
            // Returns null while there is no subject, and the setter drops the value in that case,
            // so assign it only once a subject is present.
            get { return Subject == null ? null : Subject.Rules.MessagingService; }
            set { if (Subject != null) Subject.Rules.MessagingService = value; }
        }

        /// <summary>
        /// Activate message
        /// </summary>
        public void ActivateMessage(IMessage message)
        {
        }
        #endregion

        /// <summary>
        /// Show group title
        /// </summary>
        public bool ShowGroupTitle
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Default image
        /// </summary>
        public override int ImageIndex
        {
            get { return 7; }
        }
    }
}
