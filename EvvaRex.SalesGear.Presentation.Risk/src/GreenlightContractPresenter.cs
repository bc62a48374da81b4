/*
 * Shows a Greenlight contract in its view and decides whether the screen's edits may be committed.
 * On activation the view gets two things: the payment methods the contract allows for its own
 * info, and the contract names of the work item that contains it. DisableAll records a disabled
 * flag that Accept checks first. When the presenter is enabled, an invalid contract shows a review
 * message and blocks the commit. Changed commission options are pushed back through
 * UpdateContracts before Accept succeeds.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Risk.Properties;
using EvvaRex.SalesGear.Presentation.Work.Contracts;

namespace EvvaRex.SalesGear.Presentation.Risk
{
    public class GreenlightContractPresenter : ContractPresenter<IGreenlightContractView, GreenlightContract>, IMessageProvider, IPersistablePresenter
    {
        private bool _disabled;

        public GreenlightContractPresenter(IGreenlightContractView view)
            : base(view)
        {
        }
        
        public override void Activate(GreenlightContract subject)
        {
            base.Activate(subject);
            View.PaymentMethods = subject.GetAllowedPaymentMethods(subject.Info);
            var workItem = subject.GetParent<Domain.Work.WorkItems.WorkItem>();
            View.ContractNames = workItem.ContractNames();
        }

        public bool ReadOnly { set { View.ReadOnly = value; } }

        #region IMessageProvider Members

        public IMessagingService Service
        {
            get
            { return this.Subject.Rules.MessagingService; }
            set
            { this.Subject.Rules.MessagingService = value; }
        }

        public void ActivateMessage(IMessage message)
        {

        }

        public bool ShowGroupTitle { get { return true; } }

        #endregion

        public override void DisableAll(bool disabled)
        {
            base.DisableAll(disabled);
            this._disabled = disabled;
        }

        public bool Accept()
        {
            // A disabled screen accepts without validation, so read-only contracts never block the
            // commit.
            if (this._disabled)
                return true;

            if (!this.Subject.IsValid())
            {
                this.Subject.Rules.MessagingService.Show(Resources.risk_PleaseReviewMessage);
                return false;
            }

            // Contracts are updated only after validation passes and only when the view reports
            // commission changes.
            if (View.CommissionOptionsModified)
                View.UpdateContracts();

            return true;
        }

        /// <summary>
        /// Cancellation is never granted by this presenter, matching AllowCancel.
        /// </summary>
        public bool Cancel()
        {
            return false;
        }

        public bool AllowCancel { get { return false; } }
    }
}
