/*
 * Delegate types that let a caller plug in product rules as functions. They cover date limits and
 * defaults for agreements and withdrawals, payment and cover minimums, and allowed payment methods
 * and premium increases. They also cover checks for remuneration, business entity and individual
 * rating.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Domain.Intermediary.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Advice;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Domain.Work.Remunerations.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Domain.Work.Strategies
{
	public delegate State AdminFeeDiscountsStrategy(Intermediary.Intermediary imed, ProductInfo info);

	public delegate IList<PaymentMethodType> AllowedPaymentMethodStrategy(GreenlightContractInfo info);

	public delegate IList<PremiumIncrease> AllowedPremiumIncreaseStrategy(ProductInfo productinfo, RecurringAgreementInfo info, Person party);

	public delegate void AssignPreferencesToProductStrategy(Need need, Product product);

	/// <summary>
	/// The default, maximum and minimum start-date delegates share one parameter list but are
	/// distinct types. A method group converts to any of them, but an instance of one cannot be
	/// assigned to another.
	/// </summary>
	public delegate DateTime DefaultStartDateStrategy(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate);

	public delegate DateTime? DefaultWithdrawalDateStrategy(WithdrawalInfo info);

	public delegate ProductLink GetLinkedProductLifeCoveredStrategy(Product primaryProduct, ProductLinkInfo info, Person person);

	public delegate decimal MaxPaymentStrategy(AgreementInfo info, PaymentMethodType payMethod);

	public delegate DateTime MaxStartDateStrategy(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate);

	/// <summary>
	/// Withdrawal-date delegates return DateTime?, so a strategy may return null. The maximum and
	/// minimum also receive singleDate, which may itself be null.
	/// </summary>
	public delegate DateTime? MaxWithdrawalDateStrategy(WithdrawalInfo info, DateTime? singleDate);

	public delegate decimal MinCoverAmountStrategy(RiskProductInfo info, Person party);

	public delegate decimal MinPaymentStrategy(AgreementInfo info, bool existingFundValue, Frequency freq, bool singleIncluded);

	public delegate DateTime MinStartDateStrategy(AgreementInfo info, bool singleIncluded, DateTime singleStartDate, bool? transferIncluded, DateTime? transferStartDate, DateTime currentDate);

	public delegate DateTime? MinWithdrawalDateStrategy(WithdrawalInfo info, DateTime? singleDate);

	public delegate bool RemunerationStrategy(RemunerationAgreementInfo remInfo, IntermediaryProfile prof, Channel channel);

	public delegate bool SetBusinessEntityStrategy(RiskProductInfo info, PartyCore party);

	public delegate bool ValidIndividualRatingStrategy(RiskProductInfo info, Person party);
}
