/*
 * Holds a fixed, in-memory catalogue of nature-of-business reference entries, each stored under a
 * lower-case string key and given an upper-case Code and a display Description. The catalogue is
 * built by the private constructor the first time Items is read. GetItem and all the named static
 * properties then read that same instance. The string constants are the keys. Callers pass a
 * constant to GetItem or use the matching named property, which indexes Items with that constant,
 * so a key and its Add call must stay in step.
 */
namespace EvvaRex.SalesGear.Reference.Shared
{
    /// <summary>
    /// Gets its indexer and InnerList from ReferenceObjectList, typed here as NatureOfBusiness
    /// items with string keys. This class only fills the list once and adds static ways to reach
    /// the shared instance and its entries.
    /// </summary>
    public class NatureOfBusinessList
        : EvvaRex.SalesGear.Core.ReferenceObjectList<NatureOfBusiness, string>
    {
        /// <summary>
        /// Key of the placeholder entry, which is added first. Unlike every other entry, its Code
        /// is this same lower-case string rather than an upper-case code, and its Description is an
        /// empty string.
        /// </summary>
        public const string id_None = "none";
        /// <summary>
        /// Each id string is passed to the NatureOfBusiness constructor and used as the lookup key,
        /// so renaming one changes the value that stored or incoming keys must match. The Code set
        /// in the constructor is a separate string and is not always the id in upper case.
        /// </summary>
        public const string id_AdminSupport = "admin_support";
        public const string id_AgricultureForestryFishing = "agriculture_forestry_fishing";
        /// <summary>
        /// No named static property returns this entry. Reach it with
        /// GetItem(id_AnimalsConservation) or by indexing Items with this constant.
        /// </summary>
        public const string id_AnimalsConservation = "animals_and_conservation";
        public const string id_ArtsEntertainmentRecreation = "arts_entertainment_recreation";
        public const string id_ConstructionInfrastructure = "construction_infrastructure";
        public const string id_EducationHealthcareSocialWork = "education_healthcare_socialwork";
        public const string id_FinancialInsurance = "financial_insurance";
        public const string id_Hospitality = "hospitality";
        public const string id_InformationCommunicationTechnology = "information_communication_technology";
        public const string id_Manufacturing = "manufacturing";
        /// <summary>
        /// This key is given to the entry described as regulated/registered charities, non-profit
        /// organisations and NGOs that generate high cash, with Code
        /// REGULATED_CHAR_NON_PROFIT_ORG_NGO_HI_CASH_GEN. The plain non-profit entry uses
        /// id_NonProfitOrganisationNGOEtc instead.
        /// </summary>
        public const string id_NonProfitOrganisationNGO = "regulated_char_non_profit_org_ngo_hi_cash_gen";
        public const string id_ProfessionalServices = "professional_services";
        public const string id_PublicSectorDefenseSafety = "public_sector_defense_safety";
        /// <summary>
        /// The matching entry's Code is cut short to
        /// PUBLIC_SECTOR_PROCUREMENT_INFRASTRUCTURE_ADMIN, so here Code and key differ by more than
        /// letter case. Code cannot be rebuilt from the key.
        /// </summary>
        public const string id_PublicSectorProcurementInfrastructureAdministration = "public_sector_procurement_infrastructure_administration";
        public const string id_RealEstateAndProperty = "real_estate_and_property";
        public const string id_ScienceLaboratories = "science_laboratories";
        public const string id_TransportingStorageLogistics = "transporting_storage_logistics";
        public const string id_Utilities = "utilities";
        public const string id_WholesaleRetailTrade = "wholesale_retail_trade";
        /// <summary>
        /// Key of the entry whose Code is the short NON_PROFIT rather than this key in upper case.
        /// The NonProfitOrganisationNGOEtc property reads it.
        /// </summary>
        public const string id_NonProfitOrganisationNGOEtc = "non_profit_org_NGO_etc";
        public const string id_AdultEntertainment = "adult_entertainment";
        public const string id_ArmsManufacturersAndDealers = "arms_manufacturers_and_dealers";
        public const string id_ArtDealer = "art_dealer";
        public const string id_AtomicNuclearPowerGeneration = "atomic_nuclear_power_generation";
        public const string id_CryptocurrencyAssets = "cryptocurrency_assets";
        public const string id_GamblingIndustryCasinoSlotMachinesBetting = "gambling_industry_casino_slot_machines_betting";
        public const string id_ManufacturingImportExport = "manufacturing_import_export";
        public const string id_ManufacturingNonImportExport = "manufacturing_non_import_export";
        public const string id_MiningExtractionOfPreciousMetalsAndMinerals = "mining_extraction_of_precious_metals_and_minerals";
        public const string id_MotorTradeDealership = "motor_trade_dealership";
        public const string id_RealEstateDevelopmentSalesAndOrLetting = "real_estate_development_sales_and_or_letting";
        public const string id_RegulatedRegisteredCharitiesNpoNgo = "regulated_registered_charities_npo_ngo";
        public const string id_ImportExportAgricultureForestryandFishing = "import_export_agriculture_forestry_and_fishing";
        public const string id_RedlightAdultentertainmentIndustry = "red_light_adult_entertainment_industry";
        public const string id_ArtDealerofhighvaluegoods = "art_dealer_of_high_value_goods";
        public const string id_VirtualAssetServiceProviders = "virtual_asset_service_providers";
        public const string id_Miningpreciousmetalsmineralsimportsexports = "mining_precious_metals_minerals_imports_exports";
        public const string id_Miningpreciousmetalsmineralshighvaluegoods = "mining_precious_metals_minerals_high_value_goods";
        public const string id_MiningprecioumetalsmineralExtractiveindustrie = "mining_preciou_metals_mineral_extractive_industrie";
        public const string id_Motortradedealershipimportsexports = "motor_trade_dealership_imports_exports";
        public const string id_Motortradedealershiphighcashvalue = "motor_trade_dealership_high_cash_value";
        public const string id_UnregulatedUnregisteredNonProfitOrgNGO = "unregulated_unregistered_non_profit_org_ngo";
        public const string id_UnregulatedUnregNonProOrgNGOhighcashgene = "unregulated_unreg_non_pro_org_ngo_high_cash_gene";
        public const string id_RealEstateDevelSaleLettinghighcashgen = "real_estate_devel_sale_letting_high_cash_gen";
        public const string id_WholesaleandRetailtradehighvaluegoods = "wholesale_and_retail_trade_high_value_goods";
        public const string id_WholesaleandRetailtradehighcashgenerating = "wholesale_and_retail_trade_high_cash_generating";
        /// <summary>
        /// Keys of the three import/export entries whose descriptions end with "(please specify)",
        /// asking the user for more detail alongside the choice.
        /// </summary>
        public const string id_ImportsExportsHighValueGoodProvideDetBelow = "imports_exports_high_value_good_provide_det_below";
        public const string id_ImportsExportsHighCashGenProvidDetBelow = "imports_exports_high_cash_gen_provid_det_below";
        public const string id_ImportsExportsOtherProvideDetailsBelow = "imports_exports_other_provide_details_below";

        /// <summary>
        /// Holds the list built on the first read of Items and returned by every later read.
        /// Nothing in this class sets it back to null.
        /// </summary>
        private static NatureOfBusinessList _default;
        /// <summary>
        /// Private, so outside code cannot create a second catalogue and all access goes through
        /// Items. The Add calls below run in a fixed order that does not follow the declaration
        /// order of the constants.
        /// </summary>
        private NatureOfBusinessList()
        {
            // Each entry is built with its key and then given Code and Description through an
            // object initializer. Adding a category takes a constant, an Add call here and, if
            // wanted, a named property. Without the Add call, the list holds no entry for the new
            // key.
            this.InnerList.Add(new NatureOfBusiness(id_None) { Code = id_None, Description = "" });
            // Worked example: the key "admin_support" is stored with Code ADMIN_SUPPORT and
            // Description "Administrative and Support services". Code and Description are set only
            // here, so data that refers to an entry should keep its key, which the lookups use.
            this.InnerList.Add(new NatureOfBusiness(id_AdminSupport) { Code = "ADMIN_SUPPORT", Description = "Administrative and Support services" });
            this.InnerList.Add(new NatureOfBusiness(id_AdultEntertainment) { Code = "ADULT_ENTERTAINMENT", Description = "Adult entertainment" });
            this.InnerList.Add(new NatureOfBusiness(id_AgricultureForestryFishing) { Code = "AGRICULTURE_FORESTRY_FISHING", Description = "Agriculture, Forestry and Fishing" });
            this.InnerList.Add(new NatureOfBusiness(id_AnimalsConservation) { Code = "ANIMALS_AND_CONSERVATION", Description = "Animals & Conservation" });
            this.InnerList.Add(new NatureOfBusiness(id_ArtsEntertainmentRecreation) { Code = "ARTS_ENTERTAINMENT_RECREATION", Description = "Arts, Entertainment and Recreation" });
            this.InnerList.Add(new NatureOfBusiness(id_ArtDealer) { Code = "ART_DEALER", Description = "Art Dealer" });
            this.InnerList.Add(new NatureOfBusiness(id_ArtDealerofhighvaluegoods) { Code = "ART_DEALER_OF_HIGH_VALUE_GOODS", Description = "Art Dealer of high value goods" });
            this.InnerList.Add(new NatureOfBusiness(id_ArmsManufacturersAndDealers) { Code = "ARMS_MANUFACTURERS_AND_DEALERS", Description = "Arms Manufacturers and Dealers" });
            this.InnerList.Add(new NatureOfBusiness(id_AtomicNuclearPowerGeneration) { Code = "ATOMIC_NUCLEAR_POWER_GENERATION", Description = "Atomic/Nuclear power generation" });
            this.InnerList.Add(new NatureOfBusiness(id_ConstructionInfrastructure) { Code = "CONSTRUCTION_INFRASTRUCTURE", Description = "Construction and Infrastructure" });
            this.InnerList.Add(new NatureOfBusiness(id_CryptocurrencyAssets) { Code = "CRYPTOCURRENCY_ASSETS", Description = "Cryptocurrency assets" });
            this.InnerList.Add(new NatureOfBusiness(id_EducationHealthcareSocialWork) { Code = "EDUCATION_HEALTHCARE_SOCIALWORK", Description = "Education, Healthcare and Social work" });
            this.InnerList.Add(new NatureOfBusiness(id_FinancialInsurance) { Code = "FINANCIAL_INSURANCE", Description = "Financial and Insurance" });
            this.InnerList.Add(new NatureOfBusiness(id_GamblingIndustryCasinoSlotMachinesBetting) { Code = "GAMBLING_INDUSTRY_CASINO_SLOT_MACHINES_BETTING", Description = "Gambling Industry (Casino, slot machines, betting)" });
            this.InnerList.Add(new NatureOfBusiness(id_Hospitality) { Code = "HOSPITALITY", Description = "Hospitality" });
            this.InnerList.Add(new NatureOfBusiness(id_ImportsExportsHighValueGoodProvideDetBelow) { Code = "IMPORTS_EXPORTS_HIGH_VALUE_GOOD_PROVIDE_DET_BELOW", Description = "Imports/Exports: high value goods (please specify)" });
            this.InnerList.Add(new NatureOfBusiness(id_ImportsExportsHighCashGenProvidDetBelow) { Code = "IMPORTS_EXPORTS_HIGH_CASH_GEN_PROVID_DET_BELOW", Description = "Imports/Exports: high cash generating (please specify)" });
            this.InnerList.Add(new NatureOfBusiness(id_ImportsExportsOtherProvideDetailsBelow) { Code = "IMPORTS_EXPORTS_OTHER_PROVIDE_DETAILS_BELOW", Description = "Imports/Exports: Other (please specify)" });
            this.InnerList.Add(new NatureOfBusiness(id_ImportExportAgricultureForestryandFishing) { Code = "IMPORT_EXPORT_AGRICULTURE_FORESTRY_AND_FISHING", Description = "Import/Export Agriculture/Forestry and Fishing" });
            this.InnerList.Add(new NatureOfBusiness(id_InformationCommunicationTechnology) { Code = "INFORMATION_COMMUNICATION_TECHNOLOGY", Description = "Information, Communication and Technology" });
            this.InnerList.Add(new NatureOfBusiness(id_Manufacturing) { Code = "MANUFACTURING", Description = "Manufacturing" });
            this.InnerList.Add(new NatureOfBusiness(id_ManufacturingImportExport) { Code = "MANUFACTURING_IMPORT_EXPORT", Description = "Manufacturing (Import/Export)" });
            this.InnerList.Add(new NatureOfBusiness(id_ManufacturingNonImportExport) { Code = "MANUFACTURING_NON_IMPORT_EXPORT", Description = "Manufacturing (Non-Import/Export)" });
            this.InnerList.Add(new NatureOfBusiness(id_MiningExtractionOfPreciousMetalsAndMinerals) { Code = "MINING_EXTRACTION_OF_PRECIOUS_METALS_AND_MINERALS", Description = "Mining/Extraction of precious metals and minerals" });
            this.InnerList.Add(new NatureOfBusiness(id_Miningpreciousmetalsmineralsimportsexports) { Code = "MINING_PRECIOUS_METALS_MINERALS_IMPORTS_EXPORTS", Description = "Mining/Extraction of precious metals and minerals - imports/exports" });
            this.InnerList.Add(new NatureOfBusiness(id_Miningpreciousmetalsmineralshighvaluegoods) { Code = "MINING_PRECIOUS_METALS_MINERALS_HIGH_VALUE_GOODS", Description = "Mining/Extraction of precious metals and minerals - high value goods" });
            this.InnerList.Add(new NatureOfBusiness(id_MiningprecioumetalsmineralExtractiveindustrie) { Code = "MINING_PRECIOU_METALS_MINERAL_EXTRACTIVE_INDUSTRIE", Description = "Mining/Extraction of precious metals and minerals - extractive industries" });
            this.InnerList.Add(new NatureOfBusiness(id_MotorTradeDealership) { Code = "MOTOR_TRADE_DEALERSHIP", Description = "Motor trade/dealership" });
            this.InnerList.Add(new NatureOfBusiness(id_Motortradedealershipimportsexports) { Code = "MOTOR_TRADE_DEALERSHIP_IMPORTS_EXPORTS", Description = "Motor trade/dealership (Import/Export)" });
            this.InnerList.Add(new NatureOfBusiness(id_Motortradedealershiphighcashvalue) { Code = "MOTOR_TRADE_DEALERSHIP_HIGH_CASH_VALUE", Description = "Motor trade/dealership - high cash value" });
            // Stored under id_NonProfitOrganisationNGOEtc with the short Code NON_PROFIT. It is
            // separate from the regulated, unregulated and high-cash charity entries added further
            // down.
            this.InnerList.Add(new NatureOfBusiness(id_NonProfitOrganisationNGOEtc) { Code = "NON_PROFIT", Description = "Non-Profit Organisation NGO etc." });
            this.InnerList.Add(new NatureOfBusiness(id_ProfessionalServices) { Code = "PROFESSIONAL_SERVICES", Description = "Professional Services" });
            this.InnerList.Add(new NatureOfBusiness(id_PublicSectorDefenseSafety) { Code = "PUBLIC_SECTOR_DEFENSE_SAFETY", Description = "Public Sector: Defense and Safety" });
            this.InnerList.Add(new NatureOfBusiness(id_PublicSectorProcurementInfrastructureAdministration) { Code = "PUBLIC_SECTOR_PROCUREMENT_INFRASTRUCTURE_ADMIN", Description = "Public Sector: Procurement, Infrastructure and Administration" });
            this.InnerList.Add(new NatureOfBusiness(id_RealEstateAndProperty) { Code = "REAL_ESATE_AND_PROPERTY", Description = "Real Estate and Property" });
            this.InnerList.Add(new NatureOfBusiness(id_RedlightAdultentertainmentIndustry) { Code = "RED_LIGHT_ADULT_ENTERTAINMENT_INDUSTRY", Description = "Red light/Adult entertainment Industry" });
            this.InnerList.Add(new NatureOfBusiness(id_RegulatedRegisteredCharitiesNpoNgo) { Code = "REGULATED_REGISTERED_CHARITIES_NPO_NGO", Description = "Regulated/Registered charities/NPO/NGO" });
            this.InnerList.Add(new NatureOfBusiness(id_NonProfitOrganisationNGO) { Code = "REGULATED_CHAR_NON_PROFIT_ORG_NGO_HI_CASH_GEN", Description = "Regulated/Registered charities/Non-Profit Organisation/NGO - high cash generating" });
            this.InnerList.Add(new NatureOfBusiness(id_RealEstateDevelopmentSalesAndOrLetting) { Code = "REAL_ESTATE_DEVELOPMENT_SALES_AND_OR_LETTING", Description = "Real Estate : Development, Sales and/or Letting" });
            this.InnerList.Add(new NatureOfBusiness(id_RealEstateDevelSaleLettinghighcashgen) { Code = "REAL_ESTATE_DEVEL_SALE_LETTING_HIGH_CASH_GEN", Description = "Real Estate: Development, Sales and/or Letting - high cash generating" });
            this.InnerList.Add(new NatureOfBusiness(id_ScienceLaboratories) { Code = "SCIENCE_LABORATORIES", Description = "Science and Laboratories" });
            this.InnerList.Add(new NatureOfBusiness(id_TransportingStorageLogistics) { Code = "TRANSPORTING_STORAGE_LOGISTICS", Description = "Transporting, Storage amd Logistics (excluding imports/exports)" });
            this.InnerList.Add(new NatureOfBusiness(id_Utilities) { Code = "UTILITIES", Description = "Utilities" });
            this.InnerList.Add(new NatureOfBusiness(id_UnregulatedUnregisteredNonProfitOrgNGO) { Code = "UNREGULATED_UNREGISTERED_NON_PROFIT_ORG_NGO", Description = "Unregulated/Unregistered charities/Non-Profit Organisation/NGO" });
            this.InnerList.Add(new NatureOfBusiness(id_UnregulatedUnregNonProOrgNGOhighcashgene) { Code = "UNREGULATED_UNREG_NON_PRO_ORG_NGO_HIGH_CASH_GENE", Description = "Unregulated/Unregistered charities/Non-Profit Organisation/NGO - high cash generating" });
            this.InnerList.Add(new NatureOfBusiness(id_VirtualAssetServiceProviders) { Code = "VIRTUAL_ASSET_SERVICE_PROVIDERS", Description = "Virtual Asset Service Providers" });
            this.InnerList.Add(new NatureOfBusiness(id_WholesaleRetailTrade) { Code = "WHOLESALE_RETAIL_TRADE", Description = "Wholesale and Retail trade" });
            this.InnerList.Add(new NatureOfBusiness(id_WholesaleandRetailtradehighvaluegoods) { Code = "WHOLESALE_AND_RETAIL_TRADE_HIGH_VALUE_GOODS", Description = "Wholesale and Retail trade: High value goods" });
            // This is the last of fifty Add calls, one for each constant declared above, with no
            // key repeated.
            this.InnerList.Add(new NatureOfBusiness(id_WholesaleandRetailtradehighcashgenerating) { Code = "WHOLESALE_AND_RETAIL_TRADE_HIGH_CASH_GENERATING", Description = "Wholesale and Retail trade - high cash generating" });
        }

        /// <summary>
        /// Returns the entry for key by indexing the shared Items instance, so the first call to
        /// any static member builds the catalogue. What happens for a key that was never added, or
        /// for a null key, depends on the inherited indexer. Example: GetItem(id_Hospitality)
        /// returns the entry with Code HOSPITALITY.
        /// </summary>
        public static NatureOfBusiness GetItem(string key)
        {
            return Items[key];
        }

        public static NatureOfBusinessList Items
        {
            get
            {
                // The constructor runs only while _default is still null. Later reads return the
                // same object, so every caller shares the same NatureOfBusiness instances. A
                // change made to one entry's Code or Description through any reference is seen by
                // all callers.
                if (_default == null)
                {
                    _default = new NatureOfBusinessList();
                }

                return _default;
            }
        }

        /// <summary>
        /// Each named property below is a shortcut for Items indexed with the matching constant. It
        /// keeps no reference of its own, so every read goes through the Items getter and the
        /// inherited indexer again.
        /// </summary>
        public static NatureOfBusiness None
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_None]; }
        }

        public static NatureOfBusiness AdminSupport
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_AdminSupport]; }
        }

        public static NatureOfBusiness AgricultureForestryFishing
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_AgricultureForestryFishing]; }
        }

        public static NatureOfBusiness ArtsEntertainmentRecreation
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_ArtsEntertainmentRecreation]; }
        }

        public static NatureOfBusiness ConstructionInfrastructure
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_ConstructionInfrastructure]; }
        }

        public static NatureOfBusiness EducationHealthcareSocialWork
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_EducationHealthcareSocialWork]; }
        }

        public static NatureOfBusiness FinancialInsurance
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_FinancialInsurance]; }
        }

        public static NatureOfBusiness Hospitality
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_Hospitality]; }
        }

        public static NatureOfBusiness InformationCommunicationTechnology
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_InformationCommunicationTechnology]; }
        }

        public static NatureOfBusiness Manufacturing
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_Manufacturing]; }
        }

        /// <summary>
        /// Returns the entry stored under id_NonProfitOrganisationNGO: the regulated/registered
        /// charities entry with the high cash generating description. Use
        /// NonProfitOrganisationNGOEtc for the entry whose Code is NON_PROFIT.
        /// </summary>
        public static NatureOfBusiness NonProfitOrganisationNGO
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_NonProfitOrganisationNGO]; }
        }

        public static NatureOfBusiness ProfessionalServices
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_ProfessionalServices]; }
        }

        public static NatureOfBusiness PublicSectorDefenseSafety
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_PublicSectorDefenseSafety]; }
        }

        public static NatureOfBusiness PublicSectorProcurementInfrastructureAdministration
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_PublicSectorProcurementInfrastructureAdministration]; }
        }

        public static NatureOfBusiness RealEstateAndProperty
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_RealEstateAndProperty]; }
        }

        public static NatureOfBusiness ScienceLaboratories
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_ScienceLaboratories]; }
        }

        public static NatureOfBusiness TransportingStorageLogistics
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_TransportingStorageLogistics]; }
        }

        public static NatureOfBusiness Utilities
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_Utilities]; }
        }

        public static NatureOfBusiness WholesaleRetailTrade
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_WholesaleRetailTrade]; }
        }

        /// <summary>
        /// Returns the entry with Code NON_PROFIT and Description "Non-Profit Organisation NGO
        /// etc.".
        /// </summary>
        public static NatureOfBusiness NonProfitOrganisationNGOEtc
        {
            get { return NatureOfBusinessList.Items[NatureOfBusinessList.id_NonProfitOrganisationNGOEtc]; }
        }

        /// <summary>
        /// From here down, the properties cover the remaining constants in their declaration order,
        /// one property per key. As above, each holds no state and simply reads Items.
        /// </summary>
        public static NatureOfBusiness AdultEntertainment
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_AdultEntertainment];}
        }

        public static NatureOfBusiness ArmsManufacturersAndDealers
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_ArmsManufacturersAndDealers];}
        }

        public static NatureOfBusiness ArtDealer
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_ArtDealer];}
        }

        public static NatureOfBusiness AtomicNuclearPowerGeneration
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_AtomicNuclearPowerGeneration];}
        }

        public static NatureOfBusiness CryptocurrencyAssets
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_CryptocurrencyAssets];}
        }

        public static NatureOfBusiness GamblingIndustryCasinoSlotMachinesBetting
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_GamblingIndustryCasinoSlotMachinesBetting];}
        }

        public static NatureOfBusiness ManufacturingImportExport
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_ManufacturingImportExport];}
        }

        public static NatureOfBusiness ManufacturingNonImportExport
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_ManufacturingNonImportExport];}
        }

        public static NatureOfBusiness MiningExtractionOfPreciousMetalsAndMinerals
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_MiningExtractionOfPreciousMetalsAndMinerals];}
        }

        public static NatureOfBusiness MotorTradeDealership
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_MotorTradeDealership];}
        }

        public static NatureOfBusiness RealEstateDevelopmentSalesAndOrLetting
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_RealEstateDevelopmentSalesAndOrLetting];}
        }

        public static NatureOfBusiness RegulatedRegisteredCharitiesNpoNgo
        {
            get { return NatureOfBusinessList.Items[ NatureOfBusinessList.id_RegulatedRegisteredCharitiesNpoNgo];}
        }

        public static NatureOfBusiness ImportExportAgricultureForestryandFishing
        {
            get{return NatureOfBusinessList.Items[NatureOfBusinessList.id_ImportExportAgricultureForestryandFishing];}
        }

       /// <summary>
       /// Several categories come as a base entry plus variants, such as import/export, high value
       /// goods or high cash generating. Each variant has its own key, entry and property, and
       /// nothing here links a variant to its base entry.
       /// </summary>
       public static NatureOfBusiness RedlightAdultentertainmentIndustry
        {
           get
           {
               return NatureOfBusinessList.Items[NatureOfBusinessList.id_RedlightAdultentertainmentIndustry];
           }

        }

        public static NatureOfBusiness ArtDealerofhighvaluegoods
        {
            get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_ArtDealerofhighvaluegoods];
            }

        }

        public static NatureOfBusiness VirtualAssetServiceProviders
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_VirtualAssetServiceProviders];
            }

        }

        /// <summary>
        /// The mining variants share one Description prefix and differ only in the part after the
        /// dash. Choose among them by property or key rather than by reading the Description text.
        /// </summary>
        public static NatureOfBusiness Miningpreciousmetalsmineralsimportsexports
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_Miningpreciousmetalsmineralsimportsexports];
            }

        }

        public static NatureOfBusiness Miningpreciousmetalsmineralshighvaluegoods
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_Miningpreciousmetalsmineralshighvaluegoods];
            }

        }

        public static NatureOfBusiness MiningprecioumetalsmineralExtractiveindustrie
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_MiningprecioumetalsmineralExtractiveindustrie];
            }

        }

        public static NatureOfBusiness Motortradedealershipimportsexports
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_Motortradedealershipimportsexports];
            }

        }

        public static NatureOfBusiness Motortradedealershiphighcashvalue
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_Motortradedealershiphighcashvalue];
            }

        }

        public static NatureOfBusiness UnregulatedUnregisteredNonProfitOrgNGO
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_UnregulatedUnregisteredNonProfitOrgNGO];
            }

        }

        public static NatureOfBusiness UnregulatedUnregNonProOrgNGOhighcashgene
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_UnregulatedUnregNonProOrgNGOhighcashgene];
            }

        }

         public static NatureOfBusiness RealEstateDevelSaleLettinghighcashgen
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_RealEstateDevelSaleLettinghighcashgen];
            }

        }

         public static NatureOfBusiness WholesaleandRetailtradehighvaluegoods
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_WholesaleandRetailtradehighvaluegoods];
            }

        }

         public static NatureOfBusiness WholesaleandRetailtradehighcashgenerating
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_WholesaleandRetailtradehighcashgenerating];
            }

        }

         /// <summary>
         /// These three properties return the import/export entries whose descriptions ask for more
         /// detail. Their keys are the constants declared last, and all three are added together in
         /// the constructor.
         /// </summary>
         public static NatureOfBusiness ImportsExportsHighValueGoodProvideDetBelow
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_ImportsExportsHighValueGoodProvideDetBelow];
            }

        }

         public static NatureOfBusiness ImportsExportsHighCashGenProvidDetBelow
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_ImportsExportsHighCashGenProvidDetBelow];
            }

        }

         public static NatureOfBusiness ImportsExportsOtherProvideDetailsBelow
        {
             get
            {
                return NatureOfBusinessList.Items[NatureOfBusinessList.id_ImportsExportsOtherProvideDetailsBelow];
            }

        }

    }
}
