// Stand-in for the engine's risk product (part of stubs/FrontOfficeLibrary, created by its RiskContract): keeps
// what the host sets on it; only a person the host knows can be its life covered, and setting one selects it; a
// selected product is valid with a life covered and a cover amount. Its lists come from RiskLists.xml; it has no
// rating tables, so it rates no premium (it keeps the one the host gives), and the members that need the tables
// (cease ages, premiums) answer NotImplementedException; no life has an individual rating, and none is age profiled.
using System;
using System.Runtime.CompilerServices;
using EvvaRex.SalesGear.Domain.Work.Advice.Interfaces;
using EvvaRex.SalesGear.Interop.Party;

namespace FrontOfficeLibrary
{
    public class RiskProduct : IRiskProduct
    {
        private readonly RiskContract _contract;
        private readonly RiskProduct _parent;
        private readonly string _code;
        private readonly string _sellType;
        private readonly string _license;
        private string _lifeCovered;
        private string _message;
        private string _id;
        private string _apiType;
        private string _saciType;
        private string _coverTermType;
        private string _benefitClaimPaymentType;
        private string _waitingPeriodType;
        private string _reasonForCover;
        private bool _showMessages;

        public RiskProduct(RiskContract contract, string code, string sellType, string license, RiskProduct parent)
        {
            _contract = contract;
            _code = code;
            _sellType = sellType;
            _license = license;
            _parent = parent;
        }

        internal bool Active { get; private set; }

        internal string Code
        {
            get { return _code; }
        }

        /// <summary>
        /// A selected product is valid with a life covered and a cover amount; one not selected isn't quoted.
        /// </summary>
        internal bool Valid()
        {
            _message = !Active ? null : _lifeCovered == null ? "No life covered is selected." : CoverAmount <= 0 ? "No cover amount is given." : null;
            return _message == null;
        }

        public void ResetRules()
        {
            throw new NotImplementedException();
        }

        public string Id
        {
            get { return _id; }
            set { _id = RiskContract.Kept(value); }
        }

        public string Messages
        {
            get { return _message; }
        }

        public bool ShowInteropMessages
        {
            set { _showMessages = value; }
        }

        public bool Calculate()
        {
            return Active && Valid();
        }

        public bool IsValid()
        {
            return Valid();
        }

        /// <summary>
        /// Only a person the host knows can be the life covered; setting one selects the product.
        /// </summary>
        public bool TrySetLifeCovered(string partyId)
        {
            if (!(_contract.FindParty(partyId) is IPersonInterop))
                return false;
            _lifeCovered = partyId;
            Active = true;
            return true;
        }

        public void UnselectLifeCovered()
        {
            _lifeCovered = null;
            Active = false;
        }

        public double CoverAmount { get; set; }

        public string APIType
        {
            get { return _apiType; }
            set { _apiType = RiskContract.Kept(value); }
        }

        public string SACIType
        {
            get { return _saciType; }
            set { _saciType = RiskContract.Kept(value); }
        }

        public string CoverTermType
        {
            get { return _coverTermType; }
            set { _coverTermType = RiskContract.Kept(value); }
        }

        public string LifeCovered
        {
            get { return _lifeCovered; }
        }

        public int CoverInputTerm { get; set; }

        public int CeaseAgeInput { get; set; }

        public int GetMaxCeaseAge()
        {
            throw new NotImplementedException();
        }

        public int GetMinCeaseAge()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No product here asks for an individual rating: the rating is valid once a life is covered.
        /// </summary>
        public bool GetIsValidIRPRating()
        {
            return _lifeCovered != null;
        }

        public int GuaranteedTerm { get; set; }

        public bool AgeProfiledAllowed(string partyId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The stand-in rates no one: no life has an individual rating.
        /// </summary>
        public string IRPRating
        {
            get { return null; }
        }

        public float HealthLoading { get; set; }

        public float CoverLoading { get; set; }

        public bool PremiumIncreaseOnAnniversary { get; set; }

        public int PremiumFrequency { get; set; }

        public string BenefitClaimPaymentType
        {
            get { return _benefitClaimPaymentType; }
            set { _benefitClaimPaymentType = RiskContract.Kept(value); }
        }

        public string WaitingPeriodType
        {
            get { return _waitingPeriodType; }
            set { _waitingPeriodType = RiskContract.Kept(value); }
        }

        public float Premium { get; set; }

        public bool TaperedCoverAllowed(string partyId)
        {
            throw new NotImplementedException();
        }

        public bool Tapered { get; set; }

        public string ReasonForCover
        {
            get { return _reasonForCover; }
            set { _reasonForCover = RiskContract.Kept(value); }
        }

        public bool ConformingPolicy { get; set; }

        public bool AggressiveAgeProfiledAllowed(string partyId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The engine's own reference to the product: the object's identity.
        /// </summary>
        public int This
        {
            get { return RuntimeHelpers.GetHashCode(this); }
        }

        public void DeselectProduct()
        {
            Active = false;
        }

        public void SelectProduct()
        {
            Active = _lifeCovered != null;
        }

        public DateTime SACIDate { get; set; }

        public bool IsActive()
        {
            return Active;
        }

        public string[] AllowedAPITypes
        {
            get { return RiskLists.Get("Product", "APITypes"); }
        }

        public string[] AllowedSACITypes
        {
            get { return RiskLists.Get("Product", "SACITypes"); }
        }

        public string[] AllowedCoverTermTypes
        {
            get { return RiskLists.Get("Product", "CoverTermTypes"); }
        }

        public string[] AllowedWaitingPeriodTypes
        {
            get { return RiskLists.Get("Product", "WaitingPeriodTypes"); }
        }

        public string[] AllowedClaimPaymentTypes
        {
            get { return RiskLists.Get("Product", "ClaimPaymentTypes"); }
        }

        public string[] AllowedReasonForCoverTypes
        {
            get { return RiskLists.Get("Product", "ReasonForCoverTypes"); }
        }

        public string[] AllowedFrequencyTypes
        {
            get { return RiskLists.Get("Product", "FrequencyTypes"); }
        }

        public string IRPRatingRelationship
        {
            get { return null; }
        }

        /// <summary>
        /// The life covered's age next birthday at the contract's date of entry; 0 while there is none.
        /// </summary>
        public int DelphiAgeNext
        {
            get
            {
                var person = _contract.FindParty(_lifeCovered) as IPersonInterop;
                return person == null ? 0 : person.This.AgeNextBirthday(_contract.DateOfEntry);
            }
        }

        /// <summary>
        /// None of the cover styles the stand-in offers (RiskLists.xml) is age profiled: no age reaches its minimum.
        /// </summary>
        public int Min_AgeProfiled_Age
        {
            get { return int.MaxValue; }
        }
    }
}
