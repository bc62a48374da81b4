/*
 * Builds or updates one contract on a work item from values held on this object and on four
 * agreement interop objects, and attaches property state rules to the domain objects it fills.
 * CreateWork looks up category, brand, product and contract info. It reuses the contract whose
 * UniqueId matches ContractId or adds a new one, then fills one or two products and their single,
 * transfer or recurring agreements. It registers rules that make their properties Mandatory or
 * Hidden. The rule delegates are kept in fields so WorkItemDisposed can remove them, and it acts
 * only after CreateWork has set _contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Agreements.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Remunerations;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Domain.Work.Contracts.Info;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Products.Info;
using EvvaRex.SalesGear.Core.Validation;
using EvvaRex.SalesGear.Reference.Shared;
using Unity;
using BranoMex.Hydra.CrossPlatform;

namespace EvvaRex.SalesGear.Interop.Work
{
    public partial class WorkItemInfoInterop : IWorkItemInfoInterop, IHYCrossPlatformInterface
    {
        /// <summary>
        /// The work item whose contracts are read and changed; set once in the constructor and
        /// exposed through WorkItem.
        /// </summary>
        private readonly WorkItem _workItem;

        /// <summary>
        /// Matched against each contract's UniqueId in CreateWork; any non-null value also makes
        /// _existingContract true, which stops several setters from overwriting stored values.
        /// </summary>
        public string ContractId { get; set; }
        public string Category { get; set; }
        public string ProductCode { get; set; }
        /// <summary>
        /// Each entry is parsed with new Guid and looked up as a party, so a string that is not a
        /// Guid throws there, and a null array makes the loop in CreateWork throw.
        /// </summary>
        public string[] SelectedParties { get; set; }

        /// <summary>
        /// The first single and recurring pair feeds the first product through
        /// SetSingleAgreementDetails, SetTransferAgreementDetails and SetRecurringAgreementDetails;
        /// the second pair feeds the second product through the methods ending in 2.
        /// </summary>
        private ISingleAgreementInterop _singleAgreementInterop = new SingleAgreementInterop();
        private IRecurringAgreementInterop _recurringAgreementInterop = new RecurringAgreementInterop();
        private ISingleAgreementInterop _singleAgreementInterop2 = new SingleAgreementInterop();
        private IRecurringAgreementInterop _recurringAgreementInterop2 = new RecurringAgreementInterop();


        /// <summary>
        /// Held as an int and compared with the IATGoals enum by IsIATGoalTheSameAsTypeSpecified,
        /// which also rejects values the enum does not define.
        /// </summary>
        public int IATGoal { get; set; }
        public bool WithdrawalAllowed { get; set; }
        public bool HasWithdrawalDetails { get; set; }
        public float WithdrawalPerc { get; set; }
        public float WithdrawalAmount { get; set; }
        public int WithdrawalFrequency { get; set; }
        public DateTime WithdrawalStartDate { get; set; }
        public bool IsWithdrawalAllocationTypeAmount { get; set; }
        public string FundWithdrawalAllocationType { get; set; }
        public string SourceOfMoney { get; set; }
        public bool UseCMA { get; set; }
        public int RetirementAge { get; set; }
        public string GuaranteedAnnuityType { get; set; }
        public int EscalationRate { get; set; }
        public string PartnerClientId { get; set; }
        /// <summary>
        /// Chooses in CreateWork between filling a transfer agreement and filling the plain single
        /// agreement of the first product.
        /// </summary>
        public bool IsTransfer { get; set; }
        public string ProductCode2 { get; set; }

        public WorkItemInfoInterop(WorkItem workItem)
        {
            _workItem = workItem;
        }

        /// <summary>
        /// True for any non-null ContractId; when true, annual fee percentages, the second
        /// product's dates of entry and its financial planning fee keep their stored values.
        /// </summary>
        private bool _existingContract
        {
            get { return ContractId != null; }
        }

        public WorkItem WorkItem
        {
            get { return _workItem; }
        }

        /// <summary>
        /// Property names each state rule is registered for; WorkItemDisposed passes the same
        /// arrays when unregistering, so a rule is removed from the same properties it was added
        /// to.
        /// </summary>
        private readonly string[] ContractStates = new string[] { "Included", "Roles", "ExistingContractNumberSelected", "ExistingFundValue" };
        private readonly string[] ProductStates = new string[] { "SourceOfMoney","ApplyAdminFeeDiscounts", "Included", "CalculatedMaxOutLS", "CalculatedLSInvestmentAmt", "CalculatedSchInvestmentAmt", "HasExistingEldaLixPlan" };
        private readonly string[] RetirementProductStates = new string[] { "RetirementAge" };
        private readonly string[] AgreementStates = new string[] { "Included", "Funds", "Payment", "PaymentMethod", "DateOfEntry", "EvvaRexInvStrategy" };
        /// <summary>
        /// Same as AgreementStates without DateOfEntry; used for the second product's agreements,
        /// whose date of entry is written only for a new contract.
        /// </summary>
        private readonly string[] AgreementStatesLISPwithLIFE = new string[] { "Included", "Funds", "Payment", "PaymentMethod", "EvvaRexInvStrategy" };
        private readonly string[] SingleAgreementStates = new string[] { "Consolidation", "Transfer", "TransferAmount", "ApplyPIGS" };
        private readonly string[] RecurringAgreementStates = new string[] { "PremiumIncreaseRate", "Frequency", "EducationInflation", "PremiumIncrease", "PremiumIncreaseDate" };
        private readonly string[] RemunerationStates = new string[] { "Percentage", "Included", "FinancialPlanningFee", "FPFPremiumOption" };
        private readonly string[] TransferAgreementStates = new string[] { "CurrentYearContribution" };
        /// <summary>
        /// The transfer-single rule covers only Included on the plain single agreement that sits
        /// beside a transfer agreement.
        /// </summary>
        private readonly string[] TransferSingleAgreementStates = new string[] { "Included" };

        /// <summary>
        /// Delegates returned by CreateStateRule, kept so the exact instances can be passed back to
        /// UnRegisterStateRule in WorkItemDisposed.
        /// </summary>
        private Action<object, PropertyState> _contractStateRule;
        private Action<object, PropertyState> _productStateRule;
        private Action<object, PropertyState> _retirementProductStateRule;
        private Action<object, PropertyState> _commomSingleAgreementStateRule;
        private Action<object, PropertyState> _singleAgreementStateRule;
        private Action<object, PropertyState> _commomRecurringAgreementStateRule;
        private Action<object, PropertyState> _recurringAgreementStateRule;
        private Action<object, PropertyState> _transferAgreementStateRule;
        private Action<object, PropertyState> _transferSingleAgreementStateRule;
        private Action<object, PropertyState> _remunerationStateRule;


        /// <summary>
        /// Leaves a Pristine property as it is and turns every other state into Mandatory.
        /// </summary>
        private void ContractState(Contract sender, PropertyState e)
        {
            if (e.State != State.Pristine)
                e.State = State.Mandatory;
        }

        /// <summary>
        /// Same Pristine-or-Mandatory rule as ContractState, for product properties.
        /// </summary>
        private void ProductState(Product sender, PropertyState e)
        {
            if (e.State != State.Pristine)
                e.State = State.Mandatory;
        }

        /// <summary>
        /// When IATGoal equals InvestmentPlanning every registered property is Hidden whatever its
        /// current state, Pristine included; otherwise the Pristine-or-Mandatory rule applies. The
        /// goal is read on each call, so changing IATGoal later changes the result.
        /// </summary>
        private void RetirementProductState(RetirementProduct sender, PropertyState e)
        {

            if (IsIATGoalTheSameAsTypeSpecified(IATGoals.InvestmentPlanning))
            {
                e.State = State.Hidden;
                return;
            }

            if (e.State != State.Pristine)
                e.State = State.Mandatory;
        }

        /// <summary>
        /// Unlike the other rules it ignores the incoming state. An excluded agreement gets
        /// Mandatory for every property. An included one gets Mandatory except PaymentMethod, which
        /// is Hidden when the agreement info id is 211, 210 or 208. Example: an included agreement
        /// with info id 210 gives Hidden for PaymentMethod and Mandatory for Funds.
        /// </summary>
        private static void AgreementState(Agreement sender, PropertyState e)
        {
            if (!sender.Included)
            {
                e.State = State.Mandatory;
                return;
            }

            if (e.PropertyName == "PaymentMethod")
            {
                if (sender.Info.Id == 211 ||
                    sender.Info.Id == 210 ||
                    sender.Info.Id == 208)
                {
                    e.State = State.Hidden;
                    return;
                }
            }

            e.State = State.Mandatory;
        }

        /// <summary>
        /// Also given to CreateStateRule for the transfer agreement and for the transfer-single
        /// rule, so those properties follow the same Pristine-or-Mandatory logic.
        /// </summary>
        private void SingleAgreementState(SingleAgreement sender, PropertyState e)
        {
            if (e.State != State.Pristine)
                e.State = State.Mandatory;
        }

        /// <summary>
        /// Same shape as AgreementState: PremiumIncreaseDate is Hidden only on an included
        /// agreement whose info id is 211, and every other case becomes Mandatory.
        /// </summary>
        private void RecurringAgreementState(RecurringAgreement sender, PropertyState e)
        {
            if (!sender.Included)
            {
                e.State = State.Mandatory;
                return;
            }

            if (e.PropertyName == "PremiumIncreaseDate")
            {
                if (sender.Info.Id == 211)
                {
                    e.State = State.Hidden;
                    return;
                }
            }

            e.State = State.Mandatory;
        }

        private void RemunerationState(Remuneration sender, PropertyState e)
        {
            if (e.State != State.Pristine)
                e.State = State.Mandatory;
        }

        /// <summary>
        /// Does nothing if CreateWork never ran, because _contract is set only there. Otherwise it
        /// walks the contract, its products and their agreements, and removes each rule with the
        /// property array it was registered with.
        /// </summary>
        public void WorkItemDisposed(WorkItem workItem)
        {
            if (_contract != null)
            {
                Rules rules = _contract.Rules;
                rules.UnRegisterStateRule(_contractStateRule, ContractStates, true);
                foreach (Product product in _contract.Products)
                {
                    product.Rules.UnRegisterStateRule(_productStateRule, ProductStates, true);

                    foreach (Agreement agreement in product.Agreements)
                    {
                        // Transfer agreements are SingleAgreements, so they take this branch and
                        // lose the common and single rules as well as the transfer rule.
                        if (agreement is SingleAgreement)
                        {
                            agreement.Rules.UnRegisterStateRule(_commomSingleAgreementStateRule, AgreementStates, true);
                            agreement.Rules.UnRegisterStateRule(_singleAgreementStateRule, SingleAgreementStates, true);

                            if (agreement is TransferAgreement)
                            {
                                agreement.Rules.UnRegisterStateRule(_transferAgreementStateRule, TransferAgreementStates, true);
                            }
                            else if (_transferSingleAgreementStateRule != null)
                            {
                                agreement.Rules.UnRegisterStateRule(_transferSingleAgreementStateRule, TransferSingleAgreementStates, true);
                                _transferSingleAgreementStateRule = null;
                            }
                        }
                        else if (agreement is RecurringAgreement)
                        {
                            agreement.Rules.UnRegisterStateRule(_commomRecurringAgreementStateRule, AgreementStates, true);
                            agreement.Rules.UnRegisterStateRule(_recurringAgreementStateRule, RecurringAgreementStates, true);
                        }
                    }

                    // A second pass over the same agreements removes remuneration rules. Only
                    // remunerations marked Included are visited, since rules are registered only
                    // on remunerations the Add methods mark Included.
                    foreach (Agreement agreement in product.Agreements)
                    {
                        foreach (Remuneration remuneration in agreement.Remunerations)
                        {
                            if (remuneration.Included)
                            {
                                remuneration.Rules.UnRegisterStateRule(_remunerationStateRule, RemunerationStates, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Contract built or reused by the last CreateWork call; WorkItemDisposed reads it to find
        /// what to unregister.
        /// </summary>
        private Contract _contract;

        /// <summary>
        /// Returns the built contract alone, or with the work item's contracts whose info id is 9
        /// when allowAdditionalProducts is true. Category, ProductCode and, when set, ProductCode2
        /// are used as lookup keys into the static info tables, so they must be set before the
        /// call.
        /// </summary>
        public IEnumerable<Contract> CreateWork(IUnityContainer iocContainer, bool allowAdditionalProducts)
        {
            CategoryInfo category = CategoryInfos.Items[Category];

            IRepository<BrandInfo, int> brandInfoRepository = iocContainer.Resolve<IRepository<BrandInfo, int>>();
            // The brand info fetched by the category's InfoId supplies the product and contract
            // info for both products.
            BrandInfo brandInfo = brandInfoRepository.GetById(category.InfoId);

            ProductCode productCodeInfo = ProductCodes.Items[ProductCode];
            ProductInfo productInfo = brandInfo.GetProductInfo(productCodeInfo);

            ContractInfo contractInfo = brandInfo.GetContractForProduct(productInfo);

            // Reuses the contract whose UniqueId equals ContractId; when none matches, a new
            // contract is added from the brand's contract info for this product.
            _contract = _workItem.Contracts.FirstOrDefault(cntr => cntr.UniqueId == ContractId) 
                ?? _workItem.AddContract(contractInfo);

            // Roles are cleared so the selected parties below replace the contracting parties from
            // an earlier run instead of being added a second time.
            _contract.Roles.Clear();
            _contract.Description = _workItem.Description;

            _contractStateRule = _contract.Rules.CreateStateRule<Contract>(ContractState);
            _contract.Rules.RegisterStateRule(_contractStateRule, ContractStates, true);

            Product product = null;
            //We are modifying the original product and not adding a new one.
            product = _contract.Products.Count == 0 ? _contract.AddProduct(productInfo) : _contract.Products[0];

            SetProductDetails(product, productCodeInfo);


            _contract.ExistingFundValue = 0;

            IPartyService partyService = iocContainer.Resolve<IPartyService>();

            foreach (String selectedParty in SelectedParties)
            {
                // Each party is fetched by its parsed Guid and added as a contracting party in the
                // order of SelectedParties.
                PartyCore party = partyService.GetById(new Guid(selectedParty));
                _contract.AddRole(RoleType.ContractingParty, party);
            }

            // we need a unique reference for Agreements. Take the first one found,
            // for both the Single and Recurring Agreements, to avoid the new ones being added repeatedly
            var recurringAgreement =
               product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring) as RecurringAgreement;
            if (recurringAgreement != null)
            {
                //This is a recurring agreement.
                SetRecurringAgreementDetails(recurringAgreement, productCodeInfo);
            }

            // Only the first agreement typed Single is used for the first product; Consolidation
            // agreements are not picked here, unlike for the second product.
            var singleAgreement =
                product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single) as
                SingleAgreement;

            // With IsTransfer set, the plain single agreement is not filled on its own path. Both
            // a transfer agreement and a single agreement must exist, otherwise neither is
            // touched.
            if (IsTransfer)
            {
                //NOTE: Transfer Agreement is always single (seen as recurring in gui).    
                var transferAgreement =
               product.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Transfer) as
               TransferAgreement;

                if (transferAgreement != null && singleAgreement != null)
                {
                    SetTransferAgreementDetails(transferAgreement, singleAgreement, productCodeInfo);
                }
            }
            else if (singleAgreement != null)
            {
                //This is a single agreement.
                SetSingleAgreementDetails(singleAgreement, productCodeInfo);
            }


            // A second product is handled only when ProductCode2 is non-empty, and its agreements
            // read from the second pair of interops.
            if (!string.IsNullOrEmpty(ProductCode2))
            {
                var productCodeInfo2 = ProductCodes.Items[ProductCode2];
                var productInfo2 = brandInfo.GetProductInfo(productCodeInfo2);

                Product product2 = null;

                //We are modifying the original product and not adding a new one.
                product2 = _contract.Products.Count == 1 ? _contract.AddProduct(productInfo2) : _contract.Products[1];

                SetProductDetails(product2, productCodeInfo2);

                var recurringAgreement2 = product2.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Recurring);
                var recurringAgreement2Check = recurringAgreement2 as RecurringAgreement;
                if (recurringAgreement2Check != null)
                {
                    SetRecurringAgreementDetails2(recurringAgreement2Check);
                }

                // Consolidation agreements are accepted alongside Single ones here, and whichever
                // comes first is used only if it is a SingleAgreement.
                var singleAgreement2 = product2.Agreements.FirstOrDefault(agr => agr.Info.Type == AgreementType.Single || agr.Info.Type == AgreementType.Consolidation);
                var singleAgreement2Check = singleAgreement2 as SingleAgreement;
                if (singleAgreement2Check != null)
                {
                    //This is a single agreement.
                    SetSingleAgreementDetails2(singleAgreement2Check, productCodeInfo2);
                }
            }

            // Where is deferred, so this filter over WorkItem.Contracts runs again each time
            // contracts is enumerated, by Count, First or Union below.
            var contracts = WorkItem.Contracts.Where(cntr => cntr.Info.Id == 9);

            // if asked not to add additional products, check if workitem contains money market, or if there is only one product 
            if (contracts == null || contracts.Count() == 0)
            {
                return new List<Contract> { _contract };
            }
            // When additional products are not allowed, only the first matching contract is
            // removed from the work item. The message is shown only when Remove returns true.
            if (allowAdditionalProducts == false)
            {
                var contr = contracts.First();
                if (contr!=null && _workItem.Contracts.Remove(contr))
                {
                    //the fcash is removed
                    IMessagingService messagingService = iocContainer.Resolve<IMessagingService>();
                    messagingService.Show("The FCash Money Market Account previously selected has been removed. You may only add the FCash Money Market Account via this module when there is ONE Dalrebex Capital product selected in your analysis.");
                }
                return new List<Contract> { _contract };
            }
            else 
            {
                // Union is deferred and drops duplicates, so if _contract itself has info id 9 it
                // appears once; the matching contracts come first in the result.
                return contracts.Union(new List<Contract> { _contract });
            }    
        }

        #region SetAgreementsInFirstProduct

        #region IATGoals

        /// <summary>
        /// Enum.IsDefined is checked first, so an IATGoal holding an int with no IATGoals member
        /// gives false before any comparison.
        /// </summary>
        private bool IsIATGoalTheSameAsTypeSpecified(IATGoals iatGoal)
        {
            return Enum.IsDefined(typeof(IATGoals), IATGoal) && IATGoal == (int)iatGoal;
        }

        #endregion IATGoals

        #region SetSingleAgreementDetails

        /// <summary>
        /// Registers the common and single rules, then copies Included from the first single
        /// interop. When Included is false nothing else is written, so the stored payment, funds
        /// and fees stay as they were.
        /// </summary>
        private void SetSingleAgreementDetails(SingleAgreement singleAgreement, ProductCode productCode)
        {
            //State rules
            _commomSingleAgreementStateRule = singleAgreement.Rules.CreateStateRule<Agreement>(AgreementState);
            singleAgreement.Rules.RegisterStateRule(_commomSingleAgreementStateRule, AgreementStates, true);

            _singleAgreementStateRule = singleAgreement.Rules.CreateStateRule<SingleAgreement>(SingleAgreementState);
            singleAgreement.Rules.RegisterStateRule(_singleAgreementStateRule, SingleAgreementStates, true);

            singleAgreement.Included = _singleAgreementInterop.Included;

            if (singleAgreement.Included)
            {
                AgreementInfo singleAgreementInfo = singleAgreement.Info;

                singleAgreement.Payment = (decimal)_singleAgreementInterop.Payment;
                // The interop's Profile is the key into the strategy table.
                singleAgreement.EvvaRexInvStrategy = TELRIVIOStrategies.Items[_singleAgreementInterop.Profile];

                // Funds are cleared and rebuilt from the interop, skipping zero or negative
                // splits. Each fund id is resolved through the agreement info's FindByCoreFundId,
                // and the split is scaled by 100, so a split of 0.25 is selected as 25.
                singleAgreement.Funds.Clear();
                foreach (IFund selectedFund in _singleAgreementInterop.SelectedFunds)
                {
                    if (selectedFund.Split > 0)
                    {
                        singleAgreement.SelectFund(singleAgreementInfo.FindByCoreFundId(selectedFund.FundId), (selectedFund.Split * 100));
                    }
                }

                if (singleAgreement.DateOfEntry != _singleAgreementInterop.DateOfEntry)
                { singleAgreement.DateOfEntry = _singleAgreementInterop.DateOfEntry; }

                // No remuneration is written for SA_LISP_TELRIVIO.
                if (productCode != ProductCodes.SA_LISP_TELRIVIO)
                {
                    AddAnnualRemuneration(singleAgreement, (decimal)_singleAgreementInterop.AnnualRemunerationFee);
                    AddUpfrontRemuneration(singleAgreement, (decimal)_singleAgreementInterop.UpfrontRemunerationFee);
                }
            }
        }

        #endregion SetSingleAgreementDetails

        #region SetTransferAgreementDetails

        /// <summary>
        /// The transfer agreement goes through SetSingleAgreementDetails, so it gets the common and
        /// single rules and every value from the first single interop. The plain single agreement
        /// gets only the Included rule here. CurrentYearContribution is written after that call
        /// whether or not the transfer agreement is included.
        /// </summary>
        private void SetTransferAgreementDetails(TransferAgreement transferAgreement, SingleAgreement singleAgreement, ProductCode productCode)
        {
            //State rules
            _transferSingleAgreementStateRule = singleAgreement.Rules.CreateStateRule<SingleAgreement>(SingleAgreementState);
            singleAgreement.Rules.RegisterStateRule(_transferSingleAgreementStateRule, TransferSingleAgreementStates, true);

            _transferAgreementStateRule = transferAgreement.Rules.CreateStateRule<TransferAgreement>(SingleAgreementState);
            transferAgreement.Rules.RegisterStateRule(_transferAgreementStateRule, TransferAgreementStates, true);

            SetSingleAgreementDetails(transferAgreement, productCode);

            //Only available for Transfers
            transferAgreement.CurrentYearContribution = (decimal)_singleAgreementInterop.CurrentYearContributions;
        }

        #endregion SetTransferAgreementDetails

        #region SetSingleAgreementDetails

        /// <summary>
        /// Second-product form of SetSingleAgreementDetails. It reads the second single interop and
        /// registers the common rule without DateOfEntry. It changes the date of entry only for a
        /// new contract and writes no remunerations.
        /// </summary>
        private void SetSingleAgreementDetails2(SingleAgreement singleAgreement, ProductCode productCode)
        {
            //State rules
            _commomSingleAgreementStateRule = singleAgreement.Rules.CreateStateRule<Agreement>(AgreementState);
            singleAgreement.Rules.RegisterStateRule(_commomSingleAgreementStateRule, AgreementStatesLISPwithLIFE, true);

            _singleAgreementStateRule = singleAgreement.Rules.CreateStateRule<SingleAgreement>(SingleAgreementState);
            singleAgreement.Rules.RegisterStateRule(_singleAgreementStateRule, SingleAgreementStates, true);

            singleAgreement.Included = _singleAgreementInterop2.Included;

            if (singleAgreement.Included)
            {
                AgreementInfo singleAgreementInfo = singleAgreement.Info;

                singleAgreement.Payment = (decimal)_singleAgreementInterop2.Payment;
                singleAgreement.EvvaRexInvStrategy = TELRIVIOStrategies.Items[_singleAgreementInterop2.Profile];

                singleAgreement.Funds.Clear();
                foreach (IFund selectedFund in _singleAgreementInterop2.SelectedFunds)
                {
                    if (selectedFund.Split > 0)
                    {
                        singleAgreement.SelectFund(singleAgreementInfo.FindByCoreFundId(selectedFund.FundId), (selectedFund.Split * 100));
                    }
                }

                if (!_existingContract)
                {
                    if (singleAgreement.DateOfEntry != _singleAgreementInterop2.DateOfEntry)
                    { singleAgreement.DateOfEntry = _singleAgreementInterop2.DateOfEntry; }
                }
            }
        }


        #endregion SetSingleAgreementDetails

        #region SetRecurringAgreementDetails

        /// <summary>
        /// Registers the common and recurring rules. When Included, it copies payment, strategy,
        /// funds, date of entry, premium increase and frequency from the first recurring interop.
        /// Payment method, the annual, upfront and ongoing fees, and the premium increase date are
        /// written only for product codes other than the excluded one.
        /// </summary>
        private void SetRecurringAgreementDetails(RecurringAgreement recurringAgreement, ProductCode productCode)
        {
            //State rules
            _commomRecurringAgreementStateRule = recurringAgreement.Rules.CreateStateRule<Agreement>(AgreementState);
            recurringAgreement.Rules.RegisterStateRule(_commomRecurringAgreementStateRule, AgreementStates, true);

            _recurringAgreementStateRule = recurringAgreement.Rules.CreateStateRule<RecurringAgreement>(RecurringAgreementState);
            recurringAgreement.Rules.RegisterStateRule(_recurringAgreementStateRule, RecurringAgreementStates, true);

            recurringAgreement.Included = _recurringAgreementInterop.Included;

            if (recurringAgreement.Included)
            {
                var recurringAgreementInfo = recurringAgreement.Info;

                recurringAgreement.Payment = (decimal)_recurringAgreementInterop.Payment;
                recurringAgreement.EvvaRexInvStrategy = TELRIVIOStrategies.Items[_recurringAgreementInterop.Profile];

                recurringAgreement.Funds.Clear();
                foreach (IFund selectedFund in _recurringAgreementInterop.SelectedFunds)
                {
                    if (selectedFund.Split > 0)
                    {
                        recurringAgreement.SelectFund(recurringAgreementInfo.FindByCoreFundId(selectedFund.FundId), (selectedFund.Split * 100));
                    }
                }

                if (recurringAgreement.DateOfEntry != _recurringAgreementInterop.DateOfEntry)
                { recurringAgreement.DateOfEntry = _recurringAgreementInterop.DateOfEntry; }

                // For SA_LISP_TELRIVIO, the payment method, fees and premium increase date are all
                // left unchanged.
                if (productCode != ProductCodes.SA_LISP_TELRIVIO)
                {
                    recurringAgreement.PaymentMethod = PaymentMethodTypes.Items[_recurringAgreementInterop.PaymentMethod];

                    AddAnnualRemuneration(recurringAgreement, (decimal)_recurringAgreementInterop.AnnualRemunerationFee);
                    AddUpfrontRemuneration(recurringAgreement, (decimal)_recurringAgreementInterop.UpfrontRemunerationFee);
                    AddOngoingRemuneration(recurringAgreement, (decimal)_recurringAgreementInterop.FinPlanningFee, _recurringAgreementInterop.FPFPaidFromPremium);

                    recurringAgreement.PremiumIncreaseDate = _recurringAgreementInterop.PremiumIncreaseDate;
                }

                // premium increase settings
                if (_recurringAgreementInterop.ApiIsCPI)
                { recurringAgreement.PremiumIncrease = PremiumIncreases.CPI; }
                else if (_recurringAgreementInterop.ApiIsEDU)
                { recurringAgreement.EducationInflation = _recurringAgreementInterop.ApiIsEDU; }
                else { recurringAgreement.PremiumIncreaseRate = (decimal)_recurringAgreementInterop.PremiumIncreaseRate; }

                //frequency
                recurringAgreement.Frequency = Frequencies.Items.FirstOrDefault(freq => freq.Id == _recurringAgreementInterop.PaymentFrequency);
            }
        }

        /// <summary>
        /// Second-product form that reads the second recurring interop and registers the common
        /// rule without DateOfEntry. For a new contract only, it sets the date of entry and the
        /// financial planning fee. It writes no payment method, premium increase date or annual and
        /// upfront fees, and does not mark the fee remuneration Included or give it a rule.
        /// </summary>
        private void SetRecurringAgreementDetails2(RecurringAgreement recurringAgreement)
        {
            //State rules
            _commomRecurringAgreementStateRule = recurringAgreement.Rules.CreateStateRule<Agreement>(AgreementState);
            recurringAgreement.Rules.RegisterStateRule(_commomRecurringAgreementStateRule, AgreementStatesLISPwithLIFE, true);

            _recurringAgreementStateRule = recurringAgreement.Rules.CreateStateRule<RecurringAgreement>(RecurringAgreementState);
            recurringAgreement.Rules.RegisterStateRule(_recurringAgreementStateRule, RecurringAgreementStates, true);

            recurringAgreement.Included = _recurringAgreementInterop2.Included;

            if (recurringAgreement.Included)
            {
                var recurringAgreementInfo = recurringAgreement.Info;

                if (!_existingContract)

                {
                    if (recurringAgreement.DateOfEntry != _recurringAgreementInterop2.DateOfEntry)
                    { recurringAgreement.DateOfEntry = _recurringAgreementInterop2.DateOfEntry; }
                }

                recurringAgreement.Payment = (decimal)_recurringAgreementInterop2.Payment;
                recurringAgreement.EvvaRexInvStrategy = TELRIVIOStrategies.Items[_recurringAgreementInterop2.Profile];

                recurringAgreement.Funds.Clear();
                foreach (IFund selectedFund in _recurringAgreementInterop2.SelectedFunds)
                {
                    if (selectedFund.Split > 0)
                    {
                        recurringAgreement.SelectFund(recurringAgreementInfo.FindByCoreFundId(selectedFund.FundId), (selectedFund.Split * 100));
                    }
                }

                if (!_existingContract)
                {
                    // Only the first remuneration with the financial planning fee code is updated;
                    // the loop stops after it.
                    foreach (Remuneration remuneration in recurringAgreement.Remunerations)
                    {
                        if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.FinancialPlanningFee)
                        {
                            remuneration.FinancialPlanningFee = (decimal)_recurringAgreementInterop2.FinPlanningFee;
                            remuneration.FPFPremiumOption = _recurringAgreementInterop2.FPFPaidFromPremium;
                            break;
                        }
                    }
                }

                // premium increase settings
                if (_recurringAgreementInterop2.ApiIsCPI)
                { recurringAgreement.PremiumIncrease = PremiumIncreases.CPI; }
                else if (_recurringAgreementInterop2.ApiIsEDU)
                { recurringAgreement.EducationInflation = _recurringAgreementInterop2.ApiIsEDU; }
                else { recurringAgreement.PremiumIncreaseRate = (decimal)_recurringAgreementInterop2.PremiumIncreaseRate; }

                //frequency
                recurringAgreement.Frequency = Frequencies.Items.FirstOrDefault(freq => freq.Id == _recurringAgreementInterop2.PaymentFrequency);
            }
        }

        #endregion SetRecurringAgreementDetails

        #region Remuneration

        /// <summary>
        /// Every remuneration coded as upfront or as-and-when is marked Included, given the fee as
        /// its percentage and gets a newly created remuneration rule, so WorkItemDisposed will
        /// visit it.
        /// </summary>
        private void AddUpfrontRemuneration(Agreement single, decimal upfrontRemunerationFee)
        {
            foreach (var remuneration in single.Remunerations)
            {
                if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.UpfrontRemunerationFee || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.AsAndWhenRemuneration)
                {
                    remuneration.Included = true;
                    remuneration.Percentage = upfrontRemunerationFee;

                    _remunerationStateRule = remuneration.Rules.CreateStateRule<Remuneration>(RemunerationState);
                    remuneration.Rules.RegisterStateRule(_remunerationStateRule, RemunerationStates, true);
                }
            }
        }

        /// <summary>
        /// Matches the standard trail and asset remuneration codes and marks each Included even on
        /// an existing contract; unlike the upfront and ongoing methods it registers no state rule.
        /// </summary>
        private void AddAnnualRemuneration(Agreement agreement, decimal annualFee)
        {
            foreach (Remuneration remuneration in agreement.Remunerations)
            {
                if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.TrailRemunerationFee_STANDARD || remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.AssetRemuneration)
                {
                    remuneration.Included = true;

                    // If we're loading an existing contract, don't overwrite the original values
                    if (!_existingContract)
                    {
                        remuneration.Percentage = annualFee;
                    }
                }
            }
        }

        /// <summary>
        /// Each financial planning fee remuneration is marked Included, given the fee, has the flag
        /// copied into FPFPremiumOption and gets a remuneration rule; the caller passes
        /// FPFPaidFromPremium as the flag.
        /// </summary>
        private void AddOngoingRemuneration(Agreement agreement, decimal fee, bool FPFFromFundValue)
        {
            foreach (Remuneration remuneration in agreement.Remunerations)
            {

                if (remuneration.RemunerationAgreementInfo.Info.Code == RemunerationCodes.FinancialPlanningFee)
                {
                    remuneration.Included = true;
                    remuneration.FinancialPlanningFee = fee;
                    remuneration.FPFPremiumOption = FPFFromFundValue;
                    _remunerationStateRule = remuneration.Rules.CreateStateRule<Remuneration>(RemunerationState);
                    remuneration.Rules.RegisterStateRule(_remunerationStateRule, RemunerationStates, true);
                }
            }
        }

        #endregion Remuneration

        #endregion SetAgreementsInFirstProduct


        /// <summary>
        /// These return the same interop instances CreateWork reads, so values set on them take
        /// effect at the next CreateWork call.
        /// </summary>
        public ISingleAgreementInterop ReturnSingleAgreement()
        {
            return _singleAgreementInterop;
        }

        public IRecurringAgreementInterop ReturnRecurringAgreement()
        {
            return _recurringAgreementInterop;
        }

        public ISingleAgreementInterop ReturnSingleAgreement2()
        {
            return _singleAgreementInterop2;
        }

        public IRecurringAgreementInterop ReturnRecurringAgreement2()
        {
            return _recurringAgreementInterop2;
        }

        /// <summary>
        /// Compares the given source of money's Id with the SourceOfMoney string held on this
        /// object.
        /// </summary>
        private bool IsSelectedSourceOfMoney(SourceOfMoney src)
        {
            return src.Id == SourceOfMoney;
        }
    }
}
