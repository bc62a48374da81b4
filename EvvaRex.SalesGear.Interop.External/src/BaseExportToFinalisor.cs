/*
 * Builds a quote for an external quote server from a sales work item and its contract, through the
 * F4QuoteServer interop types. Populate stores the server, work item and contract in properties,
 * then adds the adviser, the quote header fields, the contract parties and one block of benefits
 * per included product. Clients are matched to existing quote clients by a key made from the
 * party's Guid, so a party is added only once. Subclasses supply the actual benefits by overriding
 * CreateBenefit and the other virtual hooks, and call the protected helpers for commissions, funds
 * and client roles.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using F4QuoteServer;
using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Domain.Work.Agreements;
using EvvaRex.SalesGear.Domain.Work.Contracts;
using EvvaRex.SalesGear.Domain.Work.Funds;
using EvvaRex.SalesGear.Domain.Work.Products;
using EvvaRex.SalesGear.Domain.Work.Roles;
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals;
using EvvaRex.SalesGear.Interop.External.Properties;
using EvvaRex.SalesGear.Process.Work;
using EvvaRex.SalesGear.Reference.Shared;
using EvvaRex.SalesGear.Reference.Work;
using Unity;
using EvvaRex.SalesGear.Domain.Work.Funds.Info;
using EvvaRex.SalesGear.Domain.Work.Roles.Info;
using EvvaRex.SalesGear.Domain.Work.Withdrawals.Info;
using EvvaRex.SalesGear.Domain.Work;
using EvvaRex.SalesGear.Domain.Work.Remunerations;

namespace EvvaRex.SalesGear.Interop.External
{
	using CoreFundInfo = EvvaRex.SalesGear.Domain.Work.Funds.Info.CoreFundInfo;

	public partial class BaseExportToFinalisor
	{
		/// <summary>
		/// Exposed read-only through MessagingService; no other shown member uses it.
		/// </summary>
		private readonly IMessagingService _messagingService;
		/// <summary>
		/// Used to resolve a BondExtra for each portfolio in SetFundsSingle and SetFundsRecurring.
		/// </summary>
		protected readonly IUnityContainer _iocContainer;

		public BaseExportToFinalisor(IMessagingService messagingService, IUnityContainer container)
		{
			_messagingService = messagingService;
			_iocContainer = container;
		}

		public Contract Contract { get; protected set; }
		public WorkItem WorkItem { get; protected set; }
		public IQuoteServer QuoteServer { get; protected set; }
		public IMessagingService MessagingService { get { return _messagingService; } }

		/// <summary>
		/// Lazily creates the quote product on first read, so every later read returns the same
		/// product; returns null only before Populate has set QuoteServer.
		/// </summary>
		public IQuoteProduct2 CurrentQuoteProduct
		{
			get
			{
				if (QuoteServer == null) return null;
				if (QuoteServer.QuoteData.Product == null) QuoteServer.QuoteData.CreateQuoteProduct();
				return QuoteServer.QuoteData.Product as IQuoteProduct2;
			}
		}

		/// <summary>
		/// Empty in the base; Populate calls it after the quote details and before any product is
		/// processed.
		/// </summary>
		protected virtual void AddContractParties()
		{
		}

		/// <summary>
		/// Only benefits implementing ILivesCovered get parties: each LifeCovered role's party is
		/// added as a client with role "LC" and that client's number is recorded on the benefit.
		/// </summary>
		protected virtual void AddProductParties(Product product, IBaseBenefit benefit)
		{
			ILivesCovered livesCoveredBenefit = benefit as ILivesCovered;
			if (livesCoveredBenefit != null)
			{
				var roles = product.Roles.Where(r => r.Info.Type == RoleType.LifeCovered);
				foreach (var role in roles)
				{
					ICustomClient client = AddClient("LC", role.Party);
					livesCoveredBenefit.Add(client.ClientNo);
				}
			}
		}

		/// <summary>
		/// Returns null for a null party or one that is neither Person nor Institution. The role is
		/// added before the client is put in the quote, so a reused client gains the new role too.
		/// </summary>
		protected virtual ICustomClient AddClient(string role, PartyCore party)
		{
			if (party == null) return null;

			if (party is Person)
			{
				var person = (Person)party;
				IQuoteClient quoteClient = PopulatePerson(person);

				AddRole(role, quoteClient.Roles);

				// The client is added to the quote's list only when no client with its number is
				// already there.
				if (QuoteServer.QuoteData.Clients.ClientByNo(quoteClient.ClientNo) == null)
					QuoteServer.QuoteData.Clients.Add(quoteClient);
				return quoteClient;
			}

			if (party is Institution)
			{
				var institution = (Institution)party;

				IQuoteCompany quoteCompany = PopulateInstitution(institution);

				AddRole(role, quoteCompany.Roles);

				if (QuoteServer.QuoteData.Clients.ClientByNo(quoteCompany.ClientNo) == null)
					QuoteServer.QuoteData.Clients.Add(quoteCompany);
				return quoteCompany;
			}
			return null;
		}

		/// <summary>
		/// Looks the party up by PersonKey, the same braced upper-case Guid string that
		/// PopulatePerson and PopulateInstitution write when they create a client.
		/// </summary>
		protected ICustomClient FindClient(PartyCore party)
		{
			return QuoteServer.QuoteData.Clients.ClientByPersonKey(this.GetClientExternalClientNo(party.Id));
		}

		/// <summary>
		/// Returns the existing quote client for this party if one is found; otherwise builds a new
		/// individual client that is not yet added to the quote, which AddClient then does.
		/// </summary>
		protected virtual IQuoteClient PopulatePerson(Person person)
		{
			IQuoteClient quoteClient = null;

			var existingClient = FindClient(person);

			if (existingClient == null)
			{
				//Add extra info on person
				quoteClient = QuoteServer.QuoteData.Clients.CreateStdClient();
				quoteClient.ClientType = TxClientType.TxClientTypeIndividual;
				quoteClient.Title = person.Title.Name;
				quoteClient.FirstName = person.FirstNames;
				quoteClient.Surname = person.Surname;
				// A missing date of birth falls back to today's date.
				quoteClient.DOB = person.DateOfBirth ?? DateTime.Today;
				// Any gender other than Female is sent as male.
				quoteClient.Gender = person.Gender == Genders.Female ? TxGenderGroup.TxGenderFemale : TxGenderGroup.TxGenderMale;
				quoteClient.ExternalSource = "FrontOffice";
				quoteClient.PersonKey = GetClientExternalClientNo(person.Id);
                quoteClient.OriginalExternalSource = person.ExternalSystem;
                quoteClient.TaxRate = person.Tax.MarignalTaxRate;
			}
			else
			{
				// Fields of an existing client are not refreshed from the person.
				quoteClient = existingClient as IQuoteClient;
			}
			return quoteClient;
		}

		/// <summary>
		/// Same reuse rule as PopulatePerson, but a new company is created directly as a
		/// QuoteCompanyClass rather than through the client collection.
		/// </summary>
		protected virtual IQuoteCompany PopulateInstitution(Institution institution)
		{
			IQuoteCompany quoteCompany = null;

			var existingClient = FindClient(institution);
			if (existingClient == null)
			{
				//Add extra info on institution
				quoteCompany = new QuoteCompanyClass();
				quoteCompany.ClientType = TxClientType.TxClientTypeCompany;
				quoteCompany.CompanyName = institution.LegalName;
				quoteCompany.RegNo = institution.RegistrationCode;
                quoteCompany.CompanyType = "S5";
                quoteCompany.CompanyTypeDescr = "Corporate";
				quoteCompany.ExternalSource = "FrontOffice";
				quoteCompany.PersonKey = GetClientExternalClientNo(institution.Id);				
                quoteCompany.OriginalExternalSource = institution.ExternalSystem;
            }
			else
			{
				quoteCompany = existingClient as IQuoteCompany;
			}
			return quoteCompany;
		}

		/// <summary>
		/// Format "B" gives braces around the hyphenated Guid, e.g.
		/// {3f2504e0-4f89-11d3-9a0c-0305e82c3301} becomes {3F2504E0-4F89-11D3-9A0C-0305E82C3301}.
		/// </summary>
		private string GetClientExternalClientNo(Guid clientID)
		{
			return clientID.ToString("B").ToUpper();	
        }

		/// <summary>
		/// Adds the role code only when the collection does not already hold it, so calling twice
		/// with "LC" leaves one role.
		/// </summary>
		protected void AddRole(string role, IQuoteRoles quoteRoles)
		{
			QuoteRoleClass existingQuoteRole = new QuoteRoleClass();
			existingQuoteRole.RoleCode = role;

			if (quoteRoles.FindByCode(role) == null)
			{
				quoteRoles.Add(existingQuoteRole);
			}
		}

		/// <summary>
		/// Adds one adviser built from the work item's primary intermediary each time it is called.
		/// </summary>
		protected virtual void AddAdviser()
		{
			QuoteAdvisor quoteAvisor = new QuoteAdvisorClass();
			int intermCode = 0;
			// A code that is not a whole number, such as "12AB", leaves intermCode at 0.
			int.TryParse(WorkItem.PrimaryIntermediary.Code, out intermCode);
			quoteAvisor.IntermCode = intermCode;
			quoteAvisor.Surname = WorkItem.PrimaryIntermediary.Person.Surname;
			quoteAvisor.FixedBondSpecRate = WorkItem.PrimaryIntermediary.Profile.FixedBondSpecialRate;
			QuoteServer.QuoteData.Advisors.Add(quoteAvisor);
		}

		/// <summary>
		/// Maps the agreement's payment method id onto the benefit; an id not listed leaves
		/// PayMethod unchanged.
		/// </summary>
		protected void SetPaymentMethod(Agreement source, IBaseSaveBenefit destination)
		{
            switch (source.PaymentMethod.Id)
            {
                case "DebitOrder":
                    destination.PayMethod = TxPayMethod.TxPayByDebitOrder;
                    break;
                case "OnceOffDebitOrder":
                    destination.PayMethod = TxPayMethod.TxPayByOnceOffDebitOrder;
                    break;
                case "Deposit":
					destination.PayMethod = TxPayMethod.TxPayByDeposit;
                    break;
                case "StopOrder":
                    destination.PayMethod = TxPayMethod.TxPayBySubscription;
                    // Stop-order company details are copied only when the agreement is recurring
                    // and the benefit takes regular premiums.
                    RecurringAgreement socqual = source as RecurringAgreement;
                    IRegularPremSaveBen regprem = destination as IRegularPremSaveBen;

                    if (socqual != null && regprem != null)
                    {
                        regprem.SOCompany = socqual.StopOrderCompany.Name;
                        regprem.SOCompanyCode = socqual.StopOrderCompany.Id;
                    }
                    break;
            }
		}

		/// <summary>
		/// Writes product-level codes on the shared quote product, then adds one benefit per
		/// included agreement that CreateBenefit returns.
		/// </summary>
		protected virtual void SetProductDetails(Product product)
		{
			CurrentQuoteProduct.ProviderID = WorkItem.Category.Provider;
            CurrentQuoteProduct.BusinessCode = WorkItem.Category.BusinessCode;
			CurrentQuoteProduct.ProductCode = Contract.Info.FinalisorCode;
			IQuoteBaseFinBenefitWithSubBenefits parentBenefit = null;

			// Count() includes excluded agreements; with two or more, benefits become sub-benefits
			// of one parent keyed by the back-end code, which is found or created once and shared
			// across calls for the same code.
			if (product.Agreements.Count() > 1)
			{
				parentBenefit = CurrentQuoteProduct.Benefits.BenefitByCode(product.Info.ProductCode.BackEndCode) as IQuoteBaseFinBenefitWithSubBenefits;

                if (parentBenefit == null)
                {
                    parentBenefit = CreateNewParentBenefit(product);
                    AddProductParties(product, parentBenefit);
                    CurrentQuoteProduct.Benefits.Add(parentBenefit);
                }
			}

			// With the base CreateBenefit returning null, this loop adds nothing unless a subclass
			// overrides it.
			foreach (Agreement agreement in product.Agreements)
			{
				if (agreement.Included)
				{
					IBaseBenefit newBenefit = CreateBenefit(agreement);
					if (newBenefit != null)
					{
						AssignBenefitValues(agreement, newBenefit);

						if (newBenefit != null)
						{
							// The UI culture is swapped only while the benefit is named and added,
							// and restored in finally even if adding throws.
							var culture = Thread.CurrentThread.CurrentUICulture;
							Thread.CurrentThread.CurrentUICulture = ApplicationCulture(); 
							try
							{
								if (parentBenefit == null)
								{
									var finBenefit = newBenefit as IQuoteBaseFin4Benefit;
									if (finBenefit != null)
									{
										finBenefit.BenefitName = product.Info.Name;
									}
									CurrentQuoteProduct.Benefits.Add(newBenefit);
								}
								else
								{
									var baseFinBenefit = parentBenefit as IQuoteBaseFin4Benefit;
									if (baseFinBenefit != null) { baseFinBenefit.BenefitName = product.Info.Name; }
									parentBenefit.BenefitList.Add(newBenefit);
								}
							}
							finally
							{
								Thread.CurrentThread.CurrentUICulture = culture;
							}
						    // Each included agreement with a date of entry overwrites the
						    // product's; the last one in order wins.
						    if (agreement.DateOfEntry != null)
						    {
						        CurrentQuoteProduct.DateOfEntry = agreement.DateOfEntry.Value;
						    }
						}
					}
				}
			}
		}

		/// <summary>
		/// Takes the product's first role, or the parent contract's first role when the product has
		/// none, and asks General for the tax status from the sell type and, for institutions, the
		/// institution type.
		/// </summary>
		private string GetTaxClass(Product product)
		{
			ClientTaxStatus clientTaxStatus;			
			Role role = null;
            if (product.Roles.Count == 0)
            {
                Contract con = product.GetParent<Contract>();
                role = con.Roles[0];
            }
            else
            {
			    role = product.Roles[0];
            }
			Institution institution = role.Party as Institution;
			
			bool isCompany = institution != null;
			if (isCompany)
			{
				// isCompany is always true on this branch.
				clientTaxStatus = General.GetClientTaxStatus(product.Info.ProductCode.SellType, isCompany, institution.InstitutionType);
			}
			else
			{
				clientTaxStatus = General.GetClientTaxStatus(product.Info.ProductCode.SellType, false, null);
			}
			return clientTaxStatus.ToString();

		}

		/// <summary>
		/// Same role choice as GetTaxClass. Individuals always get "I"; institutions get a code
		/// from the product or, failing that, from their institution type.
		/// </summary>
		private string GetTaxType(Product product)
		{
			Role role = null;
            if (product.Roles.Count == 0)
            {
                Contract con = product.GetParent<Contract>();
                role = con.Roles[0];
            }
            else
            {
			    role = product.Roles[0];
            }

			Institution institution = role.Party as Institution;

			bool isCompany = institution != null;
			if (isCompany)
			{
				InstitutionType clientType = institution.InstitutionType;

				// These three product codes decide the result before the institution type is
				// checked.
				if (product.Info.ProductCode == ProductCodes.SA_LISP_PRP02_PRESPEN)
					return "PN";
				if (product.Info.ProductCode == ProductCodes.SA_LISP_PRV02_PRESPRO)
					return "PR";
				if (product.Info.ProductCode == ProductCodes.SA_LISP_RAP02_RA)
					return "RF";

                switch (clientType.Id)
				{
                    case "Corporate":
						return "CO";
                    case "TaxExemptInstitution":
						return "CN";
                    case "TrustIndividual":
						return "TI";
                    case "TrustTaxExemptInstitution":
						return "TN";
                    case "TrustCorporation":
						return "TP";
				}
			}
			else
			{
				// Any party that is not an Institution lands here, including a Person.
				return "I";
			}
			// Reached only for an institution whose type id is none of the five listed, e.g. an
			// unlisted type id returns an empty tax type.
			return string.Empty;
		}

		/// <summary>
		/// Called for each new benefit before it is placed in the quote; adds the product's covered
		/// lives and, for IQuoteBaseFin4Benefit, the tax class and type.
		/// </summary>
		protected virtual void AssignBenefitValues(Agreement agreement, IBaseBenefit newBenefit)
		{
			Product product = agreement.GetParent<Product>();

			AddProductParties(product, newBenefit);

            IQuoteBaseFin4Benefit fin = newBenefit as IQuoteBaseFin4Benefit;
            if (fin != null)
            {
                fin.TaxClass = GetTaxClass(product);
                fin.TaxType = GetTaxType(product);
            }
		}

		/// <summary>
		/// The benefit that holds a product's agreements as sub-benefits when it has more than one,
		/// identified by the product's back-end code.
		/// </summary>
		protected virtual IQuoteBaseFinBenefitWithSubBenefits CreateNewParentBenefit(Product product)
		{
			var parentBenefit = new QuoteSavingsBenefitWithSubBenefitsClass();
			parentBenefit.BenefitCode = product.Info.ProductCode.BackEndCode;
			return parentBenefit;
		}

		/// <summary>
		/// Base returns null, so no benefit is created for any agreement unless overridden.
		/// </summary>
		public virtual IBaseBenefit CreateBenefit(Agreement agreement)
		{
			return null;
		}

		/// <summary>
		/// Base keeps the thread's current culture; an override changes the culture used during
		/// Populate, the UI culture in SetProductDetails and the language code in SetQuoteDetails.
		/// </summary>
		public virtual CultureInfo ApplicationCulture()
		{
			return Thread.CurrentThread.CurrentCulture;
		}

		/// <summary>
		/// Properties are set before any step runs because every later step reads them. Calling it
		/// again on the same server adds another adviser and reuses clients and parent benefits
		/// already present.
		/// </summary>
		public virtual void Populate(WorkItem workItem, Contract contract, IQuoteServer server)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			QuoteServer = server;
			WorkItem = workItem;
			Contract = contract;
			// Culture is swapped for the whole build and restored in finally, so formatting inside
			// follows ApplicationCulture.
			Thread.CurrentThread.CurrentCulture = ApplicationCulture(); 
			try
			{
				// Order matters: the adviser and header go first, then contract parties, then each
				// included product in contract order.
				AddAdviser();
				SetQuoteDetails();
				AddContractParties();
				foreach (var product in Contract.Products)
				{
					if (product.Included)
					{
						SetProductDetails(product);
					}
				}
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		protected virtual void SetQuoteDetails()
		{
			// Only an application culture equal to af-ZA gives "AF"; every other culture gives
			// "EN".
			QuoteServer.QuoteData.LangID = CultureInfo.GetCultureInfo("af-ZA").Equals(ApplicationCulture()) ? "AF" : "EN";
			QuoteServer.QuoteData.QuoteDate = WorkItem.SaveDate ?? DateTime.Today;
			QuoteServer.QuoteData.QuoteExpireDate = WorkItem.ValidityDate ?? DateTime.Today.AddDays(1);
			// WorkNumber is padded to five digits, e.g. 42 with description "Home" gives "QR00042
			// - Home".
			QuoteServer.QuoteData.QuoteNo = "QR" + WorkItem.WorkNumber.ToString("00000") + " - " + WorkItem.Description;
            int index = Settings.Default.Version.LastIndexOf(".");
            QuoteServer.QuoteData.QuoteVersion = Settings.Default.Version.Substring(0, index);


		    // An already set category is kept; otherwise only a Normal sub-type work item writes
		    // its category id.
		    if (string.IsNullOrEmpty(QuoteServer.QuoteData.WorkItemCategory)
                && WorkItem.Category.SubType == CategorySubType.Normal)
		    {
		        QuoteServer.QuoteData.WorkItemCategory = WorkItem.Category.Id;
		    }

            // Any stage other than exactly "Production" marks the quote as a test version.
            QuoteServer.QuoteData.TestQuoteVersion = Settings.Default.Stage != "Production";

            // An existing contract number, when chosen, fills PolicyNo with leading zeros removed,
            // e.g. "000123" gives "123"; otherwise the proposal number and check digit are used.
            if (Contract.ExistingContractNumberSelected)
            {
                if (Contract.ExistingContractNumber != null)
                    QuoteServer.QuoteData.PolicyNo = Contract.ExistingContractNumber.TrimStart(new char[] { '0' });
            }
            else
            {
                QuoteServer.QuoteData.ProposalNo = Contract.ProposalNumber;
                QuoteServer.QuoteData.PropChkDigit = Contract.ProposalNumberCheckDigit;
            }

		}

		//Client Advice
		protected bool IsClientAdviceApplicable()
		{
            // South Africa qualifies for channels PFA, PFDirect, PWM and AFD; Namibia for PFA and
            // BD; every other territory returns false.
            if (WorkItem.PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica)
			{
								return WorkItem.PrimaryIntermediary.SalesOffice.Territory == Territories.SouthAfrica && (
												(WorkItem.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA) ||
												(WorkItem.PrimaryIntermediary.SalesOffice.Channel == Channels.PFDirect) ||
												(WorkItem.PrimaryIntermediary.SalesOffice.Channel == Channels.PWM) ||
												(WorkItem.PrimaryIntermediary.SalesOffice.Channel == Channels.AFD));
			}
			else
			{
				return
                    WorkItem.PrimaryIntermediary.SalesOffice.Territory == Territories.Namibia && (
						WorkItem.PrimaryIntermediary.SalesOffice.Territory == Territories.Namibia && (
							(WorkItem.PrimaryIntermediary.SalesOffice.Channel == Channels.PFA) ||
                            (WorkItem.PrimaryIntermediary.SalesOffice.Channel == Channels.BD)));
			}
		}

		/// <summary>
		/// Individuals get role "AC" whenever client advice applies; companies get it only in
		/// Namibia.
		/// </summary>
		protected void AddClientAdviceRoleToClient(ICustomClient customQuoteClient)
		{
			if (customQuoteClient != null && IsClientAdviceApplicable())
			{
				IQuoteClient client = customQuoteClient as IQuoteClient;
				if (client != null)
				{
					AddRole("AC", client.Roles);
				}

				IQuoteCompany company = customQuoteClient as IQuoteCompany;
				if (company != null && WorkItem.PrimaryIntermediary.SalesOffice.Territory == Territories.Namibia)
				{
					AddRole("AC", company.Roles);
				}
			}
		}
		
		//Joint Life Role
		protected void AddClientJointLifeRoleToClient(ICustomClient customQuoteClient)
		{
			// Adds "JL" only to individuals, under the same territory and channel test as client
			// advice.
			if (customQuoteClient != null && IsClientAdviceApplicable())
			{
				IQuoteClient client = customQuoteClient as IQuoteClient;
				if (client != null)
				{
					AddRole("JL", client.Roles);
				}
			}
		}

		/// <summary>
		/// Builds one commission item; it is attached only to IQuoteBaseFin4Benefit benefits and
		/// dropped for any other benefit type.
		/// </summary>
		protected void AddCommission(string code, string description, string otherDescription, decimal percentage, decimal actualPercentage, bool applyFPFToPrem, IBaseBenefit benefit)
		{
			ICommissionItem commissionItem = new CommissionItemClass();
			commissionItem.CommissionCode = code;
			commissionItem.Description = description;
			commissionItem.DescriptionOtherLang = otherDescription;
			commissionItem.Percentage = percentage;
			commissionItem.ActualPercentage = actualPercentage;
			commissionItem.ApplyFPFToPrem = applyFPFToPrem;

			IQuoteBaseFin4Benefit baseFinBenefit4 = benefit as IQuoteBaseFin4Benefit;
			if (baseFinBenefit4 != null)
			{
                // The list takes the item as an IDispatch pointer, so the managed object is passed
                // through Marshal rather than directly.
                IntPtr dispatchIUnknown = Marshal.GetIDispatchForObject(commissionItem);
				baseFinBenefit4.CommissionLst.Add(dispatchIUnknown);
			}
		}

		/// <summary>
		/// Only included remunerations count, and only the two codes below add a commission; any
		/// other code is ignored.
		/// </summary>
		protected void PopulateCommission(IBaseBenefit benefit, Agreement agreement, Contract contract)
		{
			foreach (Remuneration remuneration in agreement.Remunerations)
			{
				if (remuneration.Included)
				{
					// Upfront uses the stored percentage, or 0 when missing; trail uses a total
					// worked out by CalcWrapper from the intermediary, contract, product and
					// agreement, capped input being the stored maximum.
					switch (remuneration.RemunerationAgreementInfo.Info.Code.Id)
					{
						case "UpfrontRemunerationFee":

							AddCommission("INIT_ADV_FEE",
											FinalisorTranslations.UpfrontRemuneration.Name,
											FinalisorTranslations.UpfrontRemuneration.Name,
											remuneration.Percentage ?? 0,
											0,
											false,
											benefit);

							break;
						case "TrailRemunerationFee_STANDARD":

							var product = agreement.GetParent<Product>();

							// The intermediary comes from the contract's parent work item, not
							// from the WorkItem property.
							var intermediary = ((BaseWorkItem)contract.GetParent<WorkItem>()).PrimaryIntermediary;
							decimal? totalTrailRemunerationFee = CalcWrapper.CalcTotalTrailRemunerationFeePerc(intermediary,
																			contract, product, agreement, remuneration.Percentage ?? 0, remuneration.MaximumPercent);

							AddCommission("ANN_ADV_FEE",
												FinalisorTranslations.TrailRemuneration.Name,
												FinalisorTranslations.TrailRemuneration.Name,
												totalTrailRemunerationFee ?? 0,
												0,
												false,
												benefit);

							break;
					}
				}
			}
		}

		/// <summary>
		/// Default fund code for SetFundsSingle and SetFundsRecurring; the income fund methods pick
		/// JSE or ILBD codes themselves and do not call this.
		/// </summary>
		protected virtual string GetFundCode(CoreFundInfo coreFundInfo)
		{
			return coreFundInfo.ILBDCode;
		}

		/// <summary>
		/// Adds one portfolio per fund with the fund's split as the lump-sum percentage, or 0 when
		/// missing.
		/// </summary>
		protected void SetFundsSingle(IQuotePortfolios portfolios, IEntityCollection<Fund> funds)
		{
			foreach (var fund in funds)
			{
				QuotePortfolio newPortfolio = portfolios.CreateStdPortfolio();
				newPortfolio.LsiPercent = fund.Split ?? 0;
				newPortfolio.FundDescr = fund.Info.ContractGroupFundInfo.CoreFund.Name;
				newPortfolio.FundCode = GetFundCode(fund.Info.ContractGroupFundInfo.CoreFund);
                // The type label depends on the guarantee type; a value not listed leaves FundType
                // unset.
                switch (fund.Info.ContractGroupFundInfo.CoreFund.GuaranteedType)
                {
                    case FundGuaranteedType.Any:
                        newPortfolio.FundType = fund.Info.ContractGroupFundInfo.ContractGroup.Name;
                        break;
                    case FundGuaranteedType.Bond:
                        newPortfolio.FundType = "Fixed Bonds";
                        break;
                        
                    case FundGuaranteedType.Smooth:
                        newPortfolio.FundType = "Smooth Funds";
                        break;
                    case FundGuaranteedType.SmoothPreserver:
                        newPortfolio.FundType = "Growth Preserver";
                        break;
                    case FundGuaranteedType.SmoothBalance:
                        newPortfolio.FundType = "Optimised Balance";
                        break;
                }
			    // A BondExtra is resolved per fund, and the special rate comes from it and the
			    // intermediary's profile rate.
			    var bondExtraReference = _iocContainer.Resolve<BondExtra>();
                newPortfolio.SpecialBondRate = GuaranteedProjections.GetFixedBondSpecialRate(bondExtraReference, WorkItem.PrimaryIntermediary.Profile.FixedBondSpecialRate);
				portfolios.Add(newPortfolio);
			}
		}

		/// <summary>
		/// Same as SetFundsSingle but the split goes to RecurringPercent and the type is always the
		/// contract group name.
		/// </summary>
		protected void SetFundsRecurring(IQuotePortfolios portfolios, IEntityCollection<Fund> funds)
		{
			foreach (var fund in funds)
			{
				QuotePortfolio newPortfolio = portfolios.CreateStdPortfolio();
				newPortfolio.RecurringPercent = fund.Split ?? 0;
				newPortfolio.FundDescr = fund.Info.ContractGroupFundInfo.CoreFund.Name;
				newPortfolio.FundCode = GetFundCode(fund.Info.ContractGroupFundInfo.CoreFund);
                newPortfolio.FundType = fund.Info.ContractGroupFundInfo.ContractGroup.Name;
                var bondExtraReference = _iocContainer.Resolve<BondExtra>();
                newPortfolio.SpecialBondRate = GuaranteedProjections.GetFixedBondSpecialRate(bondExtraReference, WorkItem.PrimaryIntermediary.Profile.FixedBondSpecialRate);

				portfolios.Add(newPortfolio);
			}
		}

		/// <summary>
		/// Only investment withdrawals are handled; any other withdrawal adds no portfolios.
		/// </summary>
		protected void SetIncomeFunds(IQuotePortfolios portfolios, Product product, Withdrawal withdrawal)
		{
		    var investmentWithdrawal = withdrawal as InvestmentWithdrawal;
		    if (investmentWithdrawal != null)
		    {
		        foreach (var fundWithdrawal in investmentWithdrawal.FundWithdrawals)
		        {
		            if (fundWithdrawal.Included)
		            {
		                QuotePortfolio portfolio = portfolios.CreateStdPortfolio();
		                // Simple investment products send an amount unless the allocation is by
		                // percentage of fund; all other products send the split percentage.
		                if (product is SimpleInvestmentProduct)
		                {
		                    if (investmentWithdrawal.AllocationType == AllocationTypes.PercentageOfFund)
		                    {
		                        portfolio.LsiPercent = fundWithdrawal.Split ?? 0;
		                    }
		                    else
		                    {
		                        portfolio.LsiAmt = fundWithdrawal.Amount ?? 0;
		                    }
		                }
		                else
		                {
		                    portfolio.LsiPercent = fundWithdrawal.Split ?? 0;
		                }
		                portfolio.FundDescr = fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.Name;
		                // Only an exactly empty JSE code falls back to the ILBD code; any other
		                // value, null included, is used as the fund code.
		                portfolio.FundCode = fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.JSECode == string.Empty
		                                         ? fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode
		                                         : fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.JSECode;
		                portfolios.Add(portfolio);
		            }
		        }
		    }
		}

		/// <summary>
		/// Takes the fund withdrawals directly, with no allocation-type check, and fills portfolios
		/// the same way as SetIncomeFunds otherwise.
		/// </summary>
		protected void SetIncomeFundsOld(IQuotePortfolios portfolios, Product product, IEntityCollection<FundWithdrawal> withdrawalFunds)
		{
			foreach (var fundWithdrawal in withdrawalFunds)
			{
				if (fundWithdrawal.Included)
				{
					QuotePortfolio portfolio = portfolios.CreateStdPortfolio();
					// Simple investment products here always send the amount, whatever the
					// allocation type.
					if (product is SimpleInvestmentProduct)
					{
						portfolio.LsiAmt = fundWithdrawal.Amount ?? 0;
					}
					else
					{
						portfolio.LsiPercent = fundWithdrawal.Split ?? 0;
					}
				    portfolio.FundDescr = fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.Name;
				    
                    portfolio.FundCode = fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.JSECode == string.Empty
                                             ? fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.ILBDCode
                                             : fundWithdrawal.Fund.Info.ContractGroupFundInfo.CoreFund.JSECode;
					portfolios.Add(portfolio);
				}
			}
		}
	}
}
