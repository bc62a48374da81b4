namespace EvvaRex.SalesGear.Domain.Work.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("EvvaRex.SalesGear.Domain.Work.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string Advice_AllowRecommend {
            get {
                return ResourceManager.GetString("Advice_AllowRecommend", resourceCulture);
            }
        }
        
        internal static string Advice_AllowRecommendWithDescription {
            get {
                return ResourceManager.GetString("Advice_AllowRecommendWithDescription", resourceCulture);
            }
        }
        
        internal static string advice_BusinessEntity {
            get {
                return ResourceManager.GetString("advice_BusinessEntity", resourceCulture);
            }
        }
        
        internal static string advice_ChangeAdviceClient {
            get {
                return ResourceManager.GetString("advice_ChangeAdviceClient", resourceCulture);
            }
        }
        
        internal static string Advice_CompleteRationales {
            get {
                return ResourceManager.GetString("Advice_CompleteRationales", resourceCulture);
            }
        }
        
        internal static string advice_LandingHeading {
            get {
                return ResourceManager.GetString("advice_LandingHeading", resourceCulture);
            }
        }
        
        internal static string advice_NoRecommendationsCreated {
            get {
                return ResourceManager.GetString("advice_NoRecommendationsCreated", resourceCulture);
            }
        }
        
        internal static string advice_RationaleOtherTextRequired {
            get {
                return ResourceManager.GetString("advice_RationaleOtherTextRequired", resourceCulture);
            }
        }
        
        internal static string advice_RationaleRequired {
            get {
                return ResourceManager.GetString("advice_RationaleRequired", resourceCulture);
            }
        }
        
        internal static string advice_RemoveNeed {
            get {
                return ResourceManager.GetString("advice_RemoveNeed", resourceCulture);
            }
        }
        
        internal static string advice_RequireOverheads {
            get {
                return ResourceManager.GetString("advice_RequireOverheads", resourceCulture);
            }
        }
        
        internal static string advice_RequireValuation {
            get {
                return ResourceManager.GetString("advice_RequireValuation", resourceCulture);
            }
        }
        
        internal static string advice_SoleProprietor {
            get {
                return ResourceManager.GetString("advice_SoleProprietor", resourceCulture);
            }
        }
        
        internal static string agee_StopOrderDOE1st {
            get {
                return ResourceManager.GetString("agee_StopOrderDOE1st", resourceCulture);
            }
        }
        
        internal static string agee_StopOrderDOE1stValidDates {
            get {
                return ResourceManager.GetString("agee_StopOrderDOE1stValidDates", resourceCulture);
            }
        }
        
        internal static string agree_debitOrderOMINVmess {
            get {
                return ResourceManager.GetString("agree_debitOrderOMINVmess", resourceCulture);
            }
        }
        
        internal static string agree_debitOrderOMINVmessTRF {
            get {
                return ResourceManager.GetString("agree_debitOrderOMINVmessTRF", resourceCulture);
            }
        }
        
        internal static string agree_Employer {
            get {
                return ResourceManager.GetString("agree_Employer", resourceCulture);
            }
        }
        
        internal static string agree_ExcludeNonGreen {
            get {
                return ResourceManager.GetString("agree_ExcludeNonGreen", resourceCulture);
            }
        }
        
        internal static string agree_FCDebitOrderMsg {
            get {
                return ResourceManager.GetString("agree_FCDebitOrderMsg", resourceCulture);
            }
        }
        
        internal static string agree_FixedBondDebitOrder {
            get {
                return ResourceManager.GetString("agree_FixedBondDebitOrder", resourceCulture);
            }
        }
        
        internal static string agree_FixedBondsPhaseIn {
            get {
                return ResourceManager.GetString("agree_FixedBondsPhaseIn", resourceCulture);
            }
        }
        
        internal static string agree_FundMinimum {
            get {
                return ResourceManager.GetString("agree_FundMinimum", resourceCulture);
            }
        }
        
        internal static string agree_FundMinMaxAmount {
            get {
                return ResourceManager.GetString("agree_FundMinMaxAmount", resourceCulture);
            }
        }
        
        internal static string agree_FundMinMaxPercent {
            get {
                return ResourceManager.GetString("agree_FundMinMaxPercent", resourceCulture);
            }
        }
        
        internal static string agree_IMLMaximums {
            get {
                return ResourceManager.GetString("agree_IMLMaximums", resourceCulture);
            }
        }
        
        internal static string agree_MAXDebitOrderMsg_NAM {
            get {
                return ResourceManager.GetString("agree_MAXDebitOrderMsg_NAM", resourceCulture);
            }
        }
        
        internal static string agree_MAXDebitOrderMsg_SA {
            get {
                return ResourceManager.GetString("agree_MAXDebitOrderMsg_SA", resourceCulture);
            }
        }
        
        internal static string agree_MaxFundsAllowed {
            get {
                return ResourceManager.GetString("agree_MaxFundsAllowed", resourceCulture);
            }
        }
        
        internal static string agree_MinPaymentWithTransfer {
            get {
                return ResourceManager.GetString("agree_MinPaymentWithTransfer", resourceCulture);
            }
        }
        
        internal static string agree_MinSingleAgreePayment_TFSA {
            get {
                return ResourceManager.GetString("agree_MinSingleAgreePayment_TFSA", resourceCulture);
            }
        }
        
        internal static string agree_MinSingleWithRegPayment_TFSA {
            get {
                return ResourceManager.GetString("agree_MinSingleWithRegPayment_TFSA", resourceCulture);
            }
        }
        
        internal static string agree_MoreThanOneCompliantFundError {
            get {
                return ResourceManager.GetString("agree_MoreThanOneCompliantFundError", resourceCulture);
            }
        }
        
        internal static string agree_NoWithdrawalsAllowed {
            get {
                return ResourceManager.GetString("agree_NoWithdrawalsAllowed", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_CombinedOverflow {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_CombinedOverflow", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_CombOverflow_LSNextYear {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_CombOverflow_LSNextYear", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_FundMinMaxAmount {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_FundMinMaxAmount", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_MaxFinancialPlanningFee {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_MaxFinancialPlanningFee", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_Overflow {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_Overflow", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_Combo_Head {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_Combo_Head", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_LSMaxed {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_LSMaxed", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_LSZero {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_LSZero", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_MaxedOut {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_MaxedOut", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_Overflow {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_Overflow", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_SchMaxed {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_SchMaxed", resourceCulture);
            }
        }
        
        internal static string agree_TELRIVIO_TRF_SchZero {
            get {
                return ResourceManager.GetString("agree_TELRIVIO_TRF_SchZero", resourceCulture);
            }
        }
        
        internal static string agree_OneAgreementTitle {
            get {
                return ResourceManager.GetString("agree_OneAgreementTitle", resourceCulture);
            }
        }
        
        internal static string agree_OnlyTransferWithNonCompliantFundError {
            get {
                return ResourceManager.GetString("agree_OnlyTransferWithNonCompliantFundError", resourceCulture);
            }
        }
        
        internal static string agree_PaymentZero {
            get {
                return ResourceManager.GetString("agree_PaymentZero", resourceCulture);
            }
        }
        
        internal static string agree_PaymentZero_TRF {
            get {
                return ResourceManager.GetString("agree_PaymentZero_TRF", resourceCulture);
            }
        }
        
        internal static string agree_PIGSMaximums {
            get {
                return ResourceManager.GetString("agree_PIGSMaximums", resourceCulture);
            }
        }
        
        internal static string agree_PolicyNumber {
            get {
                return ResourceManager.GetString("agree_PolicyNumber", resourceCulture);
            }
        }
        
        internal static string agree_section54ErrMsgTitle {
            get {
                return ResourceManager.GetString("agree_section54ErrMsgTitle", resourceCulture);
            }
        }
        
        internal static string agree_Section54Liquidity {
            get {
                return ResourceManager.GetString("agree_Section54Liquidity", resourceCulture);
            }
        }
        
        internal static string agree_Section54Restriction {
            get {
                return ResourceManager.GetString("agree_Section54Restriction", resourceCulture);
            }
        }
        
        internal static string agree_StopOrderCompany {
            get {
                return ResourceManager.GetString("agree_StopOrderCompany", resourceCulture);
            }
        }
        
        internal static string agree_StopOrderFreqMonthly {
            get {
                return ResourceManager.GetString("agree_StopOrderFreqMonthly", resourceCulture);
            }
        }
        
        internal static string agree_StopOrderMsg {
            get {
                return ResourceManager.GetString("agree_StopOrderMsg", resourceCulture);
            }
        }
        
        internal static string agree_StopOrderTitle {
            get {
                return ResourceManager.GetString("agree_StopOrderTitle", resourceCulture);
            }
        }
        
        internal static string agree_TFSATransferIn_RequiredTransferDate {
            get {
                return ResourceManager.GetString("agree_TFSATransferIn_RequiredTransferDate", resourceCulture);
            }
        }
        
        internal static string agree_TFSATransferInMsg_LumpSum {
            get {
                return ResourceManager.GetString("agree_TFSATransferInMsg_LumpSum", resourceCulture);
            }
        }
        
        internal static string agree_TFSATransferInMsg_Regular {
            get {
                return ResourceManager.GetString("agree_TFSATransferInMsg_Regular", resourceCulture);
            }
        }
        
        internal static string agree_TFSATransferMinimum_Value {
            get {
                return ResourceManager.GetString("agree_TFSATransferMinimum_Value", resourceCulture);
            }
        }
        
        internal static string agree_TotalFundAllocation {
            get {
                return ResourceManager.GetString("agree_TotalFundAllocation", resourceCulture);
            }
        }
        
        internal static string agree_ValidBondCode {
            get {
                return ResourceManager.GetString("agree_ValidBondCode", resourceCulture);
            }
        }
        
        internal static string agree_ValidBondCodeExtra {
            get {
                return ResourceManager.GetString("agree_ValidBondCodeExtra", resourceCulture);
            }
        }
        
        internal static string agree_ValidDateOfEntry {
            get {
                return ResourceManager.GetString("agree_ValidDateOfEntry", resourceCulture);
            }
        }
        
        internal static string agree_ValidDOEFixedBond {
            get {
                return ResourceManager.GetString("agree_ValidDOEFixedBond", resourceCulture);
            }
        }
        
        internal static string agree_ValidDOEFixedBondError {
            get {
                return ResourceManager.GetString("agree_ValidDOEFixedBondError", resourceCulture);
            }
        }
        
        internal static string agree_ValidDOEFixedBondErrorOnFriday {
            get {
                return ResourceManager.GetString("agree_ValidDOEFixedBondErrorOnFriday", resourceCulture);
            }
        }
        
        internal static string agree_ValidDOEFixedBondErrorOnWeekEnd {
            get {
                return ResourceManager.GetString("agree_ValidDOEFixedBondErrorOnWeekEnd", resourceCulture);
            }
        }
        
        internal static string agree_ValidIllustrativeTerm {
            get {
                return ResourceManager.GetString("agree_ValidIllustrativeTerm", resourceCulture);
            }
        }
        
        internal static string agree_ValidMaxPayment {
            get {
                return ResourceManager.GetString("agree_ValidMaxPayment", resourceCulture);
            }
        }
        
        internal static string agree_ValidMaxPaymentDebitOrder {
            get {
                return ResourceManager.GetString("agree_ValidMaxPaymentDebitOrder", resourceCulture);
            }
        }
        
        internal static string agree_ValidMinRecurringPayment {
            get {
                return ResourceManager.GetString("agree_ValidMinRecurringPayment", resourceCulture);
            }
        }
        
        internal static string agree_ValidMinSinglePayment {
            get {
                return ResourceManager.GetString("agree_ValidMinSinglePayment", resourceCulture);
            }
        }
        
        internal static string agree_ValidMinSinglePaymentFixedBonds {
            get {
                return ResourceManager.GetString("agree_ValidMinSinglePaymentFixedBonds", resourceCulture);
            }
        }
        
        internal static string agree_ValidMinTransferPayment {
            get {
                return ResourceManager.GetString("agree_ValidMinTransferPayment", resourceCulture);
            }
        }
        
        internal static string agree_ValidPremiumIncreaseDate {
            get {
                return ResourceManager.GetString("agree_ValidPremiumIncreaseDate", resourceCulture);
            }
        }
        
        internal static string agree_ValidPremiumIncreaseRate {
            get {
                return ResourceManager.GetString("agree_ValidPremiumIncreaseRate", resourceCulture);
            }
        }
        
        internal static string agree_ValidRepoRateCode {
            get {
                return ResourceManager.GetString("agree_ValidRepoRateCode", resourceCulture);
            }
        }
        
        internal static string agree_ValidTrfPlusSinglePayment {
            get {
                return ResourceManager.GetString("agree_ValidTrfPlusSinglePayment", resourceCulture);
            }
        }
        
        internal static string CMATopUpMonth {
            get {
                return ResourceManager.GetString("CMATopUpMonth", resourceCulture);
            }
        }
        
        internal static string cntr_AtLeastOneProduct {
            get {
                return ResourceManager.GetString("cntr_AtLeastOneProduct", resourceCulture);
            }
        }
        
        internal static string cntr_FlexibleAUMGTZero {
            get {
                return ResourceManager.GetString("cntr_FlexibleAUMGTZero", resourceCulture);
            }
        }
        
        internal static string cntr_FlexibleAUMTitle {
            get {
                return ResourceManager.GetString("cntr_FlexibleAUMTitle", resourceCulture);
            }
        }
        
        internal static string cntr_Heading {
            get {
                return ResourceManager.GetString("cntr_Heading", resourceCulture);
            }
        }
        
        internal static string cntr_InstitutionExcludeFunds {
            get {
                return ResourceManager.GetString("cntr_InstitutionExcludeFunds", resourceCulture);
            }
        }
        
        internal static string cntr_InstitutionNotAllowed {
            get {
                return ResourceManager.GetString("cntr_InstitutionNotAllowed", resourceCulture);
            }
        }
        
        internal static string cntr_MinPayReset {
            get {
                return ResourceManager.GetString("cntr_MinPayReset", resourceCulture);
            }
        }
        
        internal static string cntr_EldaLixAUMGTZero {
            get {
                return ResourceManager.GetString("cntr_EldaLixAUMGTZero", resourceCulture);
            }
        }
        
        internal static string cntr_EldaLixAUMTitle {
            get {
                return ResourceManager.GetString("cntr_EldaLixAUMTitle", resourceCulture);
            }
        }
        
        internal static string cntr_EldaLixRegularAUMGTZero {
            get {
                return ResourceManager.GetString("cntr_EldaLixRegularAUMGTZero", resourceCulture);
            }
        }
        
        internal static string cntr_EldaLixRegularAUMTitle {
            get {
                return ResourceManager.GetString("cntr_EldaLixRegularAUMTitle", resourceCulture);
            }
        }
        
        internal static string cntr_EldaLixRegularSpecifyAUM {
            get {
                return ResourceManager.GetString("cntr_EldaLixRegularSpecifyAUM", resourceCulture);
            }
        }
        
        internal static string cntr_EldaLixSpecifyAUM {
            get {
                return ResourceManager.GetString("cntr_EldaLixSpecifyAUM", resourceCulture);
            }
        }
        
        internal static string cntr_RoleInstitutionAllowed {
            get {
                return ResourceManager.GetString("cntr_RoleInstitutionAllowed", resourceCulture);
            }
        }
        
        internal static string cntr_RolePersonAllowed {
            get {
                return ResourceManager.GetString("cntr_RolePersonAllowed", resourceCulture);
            }
        }
        
        internal static string cntr_RoleValidNumber {
            get {
                return ResourceManager.GetString("cntr_RoleValidNumber", resourceCulture);
            }
        }
        
        internal static string cntr_SpecifyAUM {
            get {
                return ResourceManager.GetString("cntr_SpecifyAUM", resourceCulture);
            }
        }
        
        internal static string cntr_ValidExistingContractNumber {
            get {
                return ResourceManager.GetString("cntr_ValidExistingContractNumber", resourceCulture);
            }
        }
        
        internal static string cntr_ValidExistingFundValue {
            get {
                return ResourceManager.GetString("cntr_ValidExistingFundValue", resourceCulture);
            }
        }
        
        internal static string cntr_ValidNumbers {
            get {
                return ResourceManager.GetString("cntr_ValidNumbers", resourceCulture);
            }
        }
        
        internal static string common_Valid100Percent {
            get {
                return ResourceManager.GetString("common_Valid100Percent", resourceCulture);
            }
        }
        
        internal static string fpfpayoptions {
            get {
                return ResourceManager.GetString("fpfpayoptions", resourceCulture);
            }
        }
        
        internal static string fpfvsInvamt {
            get {
                return ResourceManager.GetString("fpfvsInvamt", resourceCulture);
            }
        }
        
        internal static string FrontOfficeCodes {
            get {
                return ResourceManager.GetString("FrontOfficeCodes", resourceCulture);
            }
        }
        
        internal static string fund_CClassMsg {
            get {
                return ResourceManager.GetString("fund_CClassMsg", resourceCulture);
            }
        }
        
        internal static string fund_ErrorHeading {
            get {
                return ResourceManager.GetString("fund_ErrorHeading", resourceCulture);
            }
        }
        
        internal static string fund_FixedBondMsg {
            get {
                return ResourceManager.GetString("fund_FixedBondMsg", resourceCulture);
            }
        }
        
        internal static string fund_NoLongerAvailable {
            get {
                return ResourceManager.GetString("fund_NoLongerAvailable", resourceCulture);
            }
        }
        
        internal static string fund_SmoothFundMsg {
            get {
                return ResourceManager.GetString("fund_SmoothFundMsg", resourceCulture);
            }
        }
        
        internal static string fund_SplitEquallyNotPossible {
            get {
                return ResourceManager.GetString("fund_SplitEquallyNotPossible", resourceCulture);
            }
        }
        
        internal static string fund_ValidCodes {
            get {
                return ResourceManager.GetString("fund_ValidCodes", resourceCulture);
            }
        }
        
        internal static string FundRedistribution {
            get {
                return ResourceManager.GetString("FundRedistribution", resourceCulture);
            }
        }
        
        internal static string FundsIntBearing {
            get {
                return ResourceManager.GetString("FundsIntBearing", resourceCulture);
            }
        }
        
        internal static string fundWithdrawal_ValidAmount {
            get {
                return ResourceManager.GetString("fundWithdrawal_ValidAmount", resourceCulture);
            }
        }
        
        internal static string guar_Withdrawal_EscalationRate {
            get {
                return ResourceManager.GetString("guar_Withdrawal_EscalationRate", resourceCulture);
            }
        }
        
        internal static string guar_Withdrawal_JointLife_SingleLife {
            get {
                return ResourceManager.GetString("guar_Withdrawal_JointLife_SingleLife", resourceCulture);
            }
        }
        
        internal static string guar_Withdrawal_PartnerAge {
            get {
                return ResourceManager.GetString("guar_Withdrawal_PartnerAge", resourceCulture);
            }
        }
        
        internal static string guar_Withdrawal_PartnerRequired {
            get {
                return ResourceManager.GetString("guar_Withdrawal_PartnerRequired", resourceCulture);
            }
        }
        
        internal static string PartyHasWorkItems {
            get {
                return ResourceManager.GetString("PartyHasWorkItems", resourceCulture);
            }
        }
        
        internal static string prod_AnnuityProdTitle {
            get {
                return ResourceManager.GetString("prod_AnnuityProdTitle", resourceCulture);
            }
        }
        
        internal static string prod_ApplyPIGS {
            get {
                return ResourceManager.GetString("prod_ApplyPIGS", resourceCulture);
            }
        }
        
        internal static string prod_Dir135InitialAdviserFee {
            get {
                return ResourceManager.GetString("prod_Dir135InitialAdviserFee", resourceCulture);
            }
        }
        
        internal static string prod_InvalidPricingCode {
            get {
                return ResourceManager.GetString("prod_InvalidPricingCode", resourceCulture);
            }
        }
        
        internal static string prod_EldaLix_AboveOneMillion {
            get {
                return ResourceManager.GetString("prod_EldaLix_AboveOneMillion", resourceCulture);
            }
        }
        
        internal static string prod_EldaLixProdDetails {
            get {
                return ResourceManager.GetString("prod_EldaLixProdDetails", resourceCulture);
            }
        }
        
        internal static string prod_OneAgreementIncluded {
            get {
                return ResourceManager.GetString("prod_OneAgreementIncluded", resourceCulture);
            }
        }
        
        internal static string prod_OneContractIncluded {
            get {
                return ResourceManager.GetString("prod_OneContractIncluded", resourceCulture);
            }
        }
        
        internal static string prod_OnlyOneEldaLix {
            get {
                return ResourceManager.GetString("prod_OnlyOneEldaLix", resourceCulture);
            }
        }
        
        internal static string prod_OnlyOneEldaLixTRF {
            get {
                return ResourceManager.GetString("prod_OnlyOneEldaLixTRF", resourceCulture);
            }
        }
        
        internal static string prod_SpecifyHasExistingEldaLix {
            get {
                return ResourceManager.GetString("prod_SpecifyHasExistingEldaLix", resourceCulture);
            }
        }
        
        internal static string prod_TabHeading {
            get {
                return ResourceManager.GetString("prod_TabHeading", resourceCulture);
            }
        }
        
        internal static string prod_ValidRetirementAge {
            get {
                return ResourceManager.GetString("prod_ValidRetirementAge", resourceCulture);
            }
        }
        
        internal static string QuotationHeading {
            get {
                return ResourceManager.GetString("QuotationHeading", resourceCulture);
            }
        }
        
        internal static string QuoteDescription {
            get {
                return ResourceManager.GetString("QuoteDescription", resourceCulture);
            }
        }
        
        internal static string rem_AAW_TELRIVIO {
            get {
                return ResourceManager.GetString("rem_AAW_TELRIVIO", resourceCulture);
            }
        }
        
        internal static string rem_MaxScaling {
            get {
                return ResourceManager.GetString("rem_MaxScaling", resourceCulture);
            }
        }
        
        internal static string rem_Ongoing_TELRIVIO {
            get {
                return ResourceManager.GetString("rem_Ongoing_TELRIVIO", resourceCulture);
            }
        }
        
        internal static string rem_ValidPercent {
            get {
                return ResourceManager.GetString("rem_ValidPercent", resourceCulture);
            }
        }
        
        internal static string Require_CurrentYearContribution {
            get {
                return ResourceManager.GetString("Require_CurrentYearContribution", resourceCulture);
            }
        }
        
        internal static string Require_OnBehalfOfMinor {
            get {
                return ResourceManager.GetString("Require_OnBehalfOfMinor", resourceCulture);
            }
        }
        
        internal static string Require_ProductName {
            get {
                return ResourceManager.GetString("Require_ProductName", resourceCulture);
            }
        }
        
        internal static string Require_ProviderName {
            get {
                return ResourceManager.GetString("Require_ProviderName", resourceCulture);
            }
        }
        
        internal static string Require_ProviderNameOther {
            get {
                return ResourceManager.GetString("Require_ProviderNameOther", resourceCulture);
            }
        }
        
        internal static string role_ValidAge_Max {
            get {
                return ResourceManager.GetString("role_ValidAge_Max", resourceCulture);
            }
        }
        
        internal static string role_ValidAge_Min {
            get {
                return ResourceManager.GetString("role_ValidAge_Min", resourceCulture);
            }
        }
        
        internal static string role_ValidAge_MinMax {
            get {
                return ResourceManager.GetString("role_ValidAge_MinMax", resourceCulture);
            }
        }
        
        internal static string Section54_ErrMsg {
            get {
                return ResourceManager.GetString("Section54_ErrMsg", resourceCulture);
            }
        }
        
        internal static string Transfer_Lumpsum_Combined_Value {
            get {
                return ResourceManager.GetString("Transfer_Lumpsum_Combined_Value", resourceCulture);
            }
        }
        
        internal static string withdrawal_CMAFrequencyYearly {
            get {
                return ResourceManager.GetString("withdrawal_CMAFrequencyYearly", resourceCulture);
            }
        }
        
        internal static string withdrawal_EscalationRequired {
            get {
                return ResourceManager.GetString("withdrawal_EscalationRequired", resourceCulture);
            }
        }
        
        internal static string withdrawal_FundAmountZero {
            get {
                return ResourceManager.GetString("withdrawal_FundAmountZero", resourceCulture);
            }
        }
        
        internal static string withdrawal_FundPercentZero {
            get {
                return ResourceManager.GetString("withdrawal_FundPercentZero", resourceCulture);
            }
        }
        
        internal static string withdrawal_NoFunds {
            get {
                return ResourceManager.GetString("withdrawal_NoFunds", resourceCulture);
            }
        }
        
        internal static string withdrawal_NoWithdrawalFunds_Compulsory {
            get {
                return ResourceManager.GetString("withdrawal_NoWithdrawalFunds_Compulsory", resourceCulture);
            }
        }
        
        internal static string withdrawal_NoWithdrawalFunds_Voluntary {
            get {
                return ResourceManager.GetString("withdrawal_NoWithdrawalFunds_Voluntary", resourceCulture);
            }
        }
        
        internal static string withdrawal_NoWithdrawals {
            get {
                return ResourceManager.GetString("withdrawal_NoWithdrawals", resourceCulture);
            }
        }
        
        internal static string withdrawal_SpecificFundsOnly {
            get {
                return ResourceManager.GetString("withdrawal_SpecificFundsOnly", resourceCulture);
            }
        }
        
        internal static string withdrawal_StateFundGrid {
            get {
                return ResourceManager.GetString("withdrawal_StateFundGrid", resourceCulture);
            }
        }
        
        internal static string withdrawal_ValidAmount {
            get {
                return ResourceManager.GetString("withdrawal_ValidAmount", resourceCulture);
            }
        }
        
        internal static string withdrawal_ValidDateOfFirstPayment {
            get {
                return ResourceManager.GetString("withdrawal_ValidDateOfFirstPayment", resourceCulture);
            }
        }
        
        internal static string withdrawal_ValidPercent {
            get {
                return ResourceManager.GetString("withdrawal_ValidPercent", resourceCulture);
            }
        }
        
        internal static string withdrawal_ValidTotalFundAmount {
            get {
                return ResourceManager.GetString("withdrawal_ValidTotalFundAmount", resourceCulture);
            }
        }
        
        internal static string withdrawal_ValidTotalFundPercent {
            get {
                return ResourceManager.GetString("withdrawal_ValidTotalFundPercent", resourceCulture);
            }
        }
    }
}
