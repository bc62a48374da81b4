/*
 * Drives a risk product's view. An accelerator passed to Activate is swapped for its parent
 * product. Option lists are filled from the parent Greenlight contract's rules, using the first
 * life-covered person and the first recurring agreement. Life-covered parties and accelerator
 * links appear as sparse lists whose select and unselect callbacks add or remove roles and product
 * links on the subject. While active, any change to a property other than Premium zeroes the
 * premium and re-enables the calculate button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Sparse;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Interop.Risk;
using EvvaRex.SalesGear.Presentation.Core;
using EvvaRex.SalesGear.Presentation.Risk.Properties;
using EvvaRex.SalesGear.Presentation.Work.Products;
using EvvaRex.SalesGear.Reference.Shared;
using PreMICRecurringAgreement = EvvaRex.SalesGear.Domain.Work.Agreements.RecurringAgreement;

namespace EvvaRex.SalesGear.Presentation.Risk
{
    public class RiskProductPresenter : ProductPresenter<IRiskProductView, RiskProduct>, IMessageProvider, IPersistablePresenter
    {
        #region Private bindings

        private bool _disabled;
        /// <summary>
        /// The product actually presented; for an accelerator this is its parent, and
        /// property-change subscriptions attach to it.
        /// </summary>
        private RiskProduct _CurrentProduct;
        /// <summary>
        /// Selected accelerator products; rebuilt on each GetAccelerators call and kept in step by
        /// the select and unselect callbacks.
        /// </summary>
        private BindingBag<RiskProduct> _accelerators = new BindingBag<RiskProduct>();

        #endregion Private bindings

        public RiskProductPresenter(IRiskProductView view)
            : base(view)
        {
            // Ratings are filled once here rather than on each activation.
            view.Ratings = IndividualRatings.Items;
            view.GetPremium = GetPremium;
        }

        public void GetPremium()
        {
            if (Subject != null)
            {
                // An invalid subject is not calculated; the user gets a calculation message
                // instead.
                if (Subject.IsValid())
                {
                    this.Subject.Calculate();
                    // Raising Premium lets the change handler keep the calculated value and
                    // disable the calculate button, when the subject is the product being listened
                    // to.
                    this.Subject.OnPropertyChanged("Premium");
                }
                else
                {
                    this.Subject.Rules.MessagingService.Show(Resources.risk_CalculationMessage);
                }
            }
        }

        private Role IsLifeCovered(PartyCore party)
        {
            // Returns the party's life-covered role on the subject, or null when the party is not
            // life covered.
            return Subject.Roles.FirstOrDefault(role => role.Info.Type == RoleType.LifeCovered && role.Party == party);
        }

        private void UnSelectLifeCovered(PartyCore party, Role role)
        {
            Subject.RemoveRole(role);
        }

        private Role SelectLifeCovered(PartyCore party)
        {
            return Subject.AddRole(RoleType.LifeCovered, "_Risk", party);
        }

        private SparseList<Role, PartyCore> GetLifeCovereds()
        {
            // Candidates are the enclosing work item's parties, labelled by FullName and limited
            // to Person instances.
            return new SparseList<Role, PartyCore>(Subject.Roles, Subject.GetParent<Domain.Work.WorkItems.WorkItem>().Parties,
                          "FullName", IsLifeCovered, SelectLifeCovered, UnSelectLifeCovered, prt => prt is Person);
        }

        /// <summary>
        /// Detaches the handler before base deactivation so later edits no longer zero the premium.
        /// </summary>
        public override void Deactivate()
        {
            ((INotifyPropertyChanged)_CurrentProduct).PropertyChanged -= new PropertyChangedEventHandler(RiskProduct_PropertyChanged);
            base.Deactivate();
        }
        /// <summary>
        /// Activate(subject) must have run first: _CurrentProduct is null until then and the
        /// subscription would throw. Each call adds another handler, so calls need pairing with
        /// Deactivate.
        /// </summary>
        public override void Activate()
        {
            ((INotifyPropertyChanged)_CurrentProduct).PropertyChanged += new PropertyChangedEventHandler(RiskProduct_PropertyChanged);
            base.Activate();
            UpdateIndividualRatingLabel();
        }

        public override void Activate(RiskProduct subject)
        {
            View.ShowAccelerators = false;
            // Accelerators are edited through their parent product, so the subject is replaced by
            // the parent and the accelerator list is shown.
            if (subject.Info.ProductCode.SellType == SellType.ACCELERATOR)
            {
                subject = subject.GetParent<RiskProduct>();
                View.ShowAccelerators = true;
            }

            _CurrentProduct = subject;
            // The contract above the product supplies every allowed option list below.
            var parent = _CurrentProduct.GetParent<GreenlightContract>();

            base.Activate(subject);

            // Only the first life-covered role counts; with none, person is null and each option
            // query receives null.
            Role role = subject.Roles.Where(r => r.Info.Type == RoleType.LifeCovered).FirstOrDefault();
            Person person = role == null ? null : role.Party as Person;
            View.ScheduledAnnualCoverIncreases = parent.GetAllowedCoverIncreases(subject.Wrapper, person);
            View.ReasonsForCover = parent.GetAllowedReasonsForCover(subject.Wrapper, person);
            View.WaitingPeriods = parent.GetAllowedWaitingPeriods(subject.Wrapper, person);
            View.ClaimPayments = parent.GetAllowedClaimPayments(subject.Wrapper, person);
            View.Frequencies = parent.GetAllowedFrequencies(subject.Wrapper, person);

            PreMICRecurringAgreement agreement = null;
            // Takes the first agreement that is a recurring agreement and skips any others.
            foreach (var item in subject.Agreements)
            {
                agreement = item as PreMICRecurringAgreement;
                if (agreement != null) break;
            }

            RecurringAgreementInfo agreementInfo = null;
            if (agreement != null)
                agreementInfo = agreement.Info;

            // Premium increases also depend on the recurring agreement's info, which is null when
            // the product has no such agreement.
            View.CompulsoryAnnualCoverIncreases = parent.GetAllowedPremiumIncreases(subject.Wrapper, agreementInfo, person);

            View.LifeCovereds = GetLifeCovereds();
            View.Accelerators = GetAccelerators();
            UpdateIndividualRatingLabel();
        }

        private void RiskProduct_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RiskProduct product = sender as RiskProduct;
            // A change to any other property, such as the frequency, makes the old premium stale,
            // so it is zeroed and the calculate button is enabled again.
            bool isPremium = e.PropertyName == "Premium";
            if (!isPremium)
                product.Premium = 0;
            View.CalcButtonAvailable = !isPremium;
            UpdateIndividualRatingLabel();
        }

        private SparseList<RiskProduct, RiskProductInfo> GetAccelerators()
        {
            // Refilled from the subject's current links so the selected set matches the domain on
            // each activation.
            _accelerators.Clear();
            foreach (ProductLink link in Subject.LinkedProducts)
            {
                _accelerators.Add(link.Product as RiskProduct);
            }
      
            // Candidates are the allowed infos, and the filter admits every one of them.
            return new SparseList<RiskProduct, RiskProductInfo>(_accelerators, GetAcceleratorInfos(),
                string.Empty, IsAccelerator, SelectAccelerator, UnselectAccelerator, prodLink => true);
        }

        private ICollection<RiskProductInfo> GetAcceleratorInfos()
        {
            var accelerators = new List<RiskProductInfo>();

            // Only active allowed links are offered, in ascending DisplayOrder.
            var links = Subject.Info.AllowedLinkedProducts.Where(rec => rec.ProductInfo.Active).OrderBy(rec => rec.DisplayOrder);
            foreach (var link in links)
            {
                accelerators.Add(link.ProductInfo as RiskProductInfo);
            }
            return accelerators;
        }

        private RiskProduct IsAccelerator(RiskProductInfo prodInfo)
        {
            // Matches by info equality and returns the linked product, or null when that info
            // isn't linked.
            var link = Subject.LinkedProducts.FirstOrDefault(link1 => link1.Product.Info.Equals(prodInfo));

            if (link == null)
                return null;
            return link.Product as RiskProduct;
        }

        protected RiskProduct SelectAccelerator(RiskProductInfo prodInfo)
        {
            // Selection only succeeds for an info among the subject's allowed links; otherwise
            // nothing is added and null is returned.
            var link = Subject.Info.AllowedLinkedProducts.FirstOrDefault(lnk => lnk.ProductInfo.Equals(prodInfo));
            if (link != null)
            {
                var result = Subject.AddLinkedProduct(link).Product as RiskProduct;
                _accelerators.Add(result);
                return result;
            }
            return null;
        }

        private void UnselectAccelerator(RiskProductInfo prodInfo, RiskProduct prod)
        {
            // The product's parent is the ProductLink joining it to the subject, and that link is
            // what gets removed.
            var link = prod.GetParent<ProductLink>();
            _accelerators.Remove(prod);
            Subject.RemoveLinkedProduct(link);
        }

        private void UpdateIndividualRatingLabel()
        {
            // Reset on every call and then prefixed, giving "Alternate IRP Rating:" when the
            // wrapper's relationship text contains "Alternative".
            View.IndividualRatingLabel = "IRP Rating:";
            if (Subject.Wrapper.IRPRatingRelationship != null
                && Subject.Wrapper.IRPRatingRelationship.Contains("Alternative"))
            {
                View.IndividualRatingLabel = "Alternate " + View.IndividualRatingLabel;
            }
        }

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
            // A disabled screen accepts without validation.
            if (this._disabled)
                return true;

            if (!this.Subject.IsValid())
            {
                this.Subject.Rules.MessagingService.Show(Resources.risk_PleaseReviewMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cancellation is never granted, matching AllowCancel.
        /// </summary>
        public bool Cancel()
        {
            return false;
        }

        public bool AllowCancel { get { return false; } }
    }
}
