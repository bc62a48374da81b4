using EvvaRex.SalesGear.Core;
namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// Fixed reference list of the countries where a client can be registered for tax. Entries are
    /// keyed by a three-letter code string and built once, on first access to Items. Every named
    /// property and GetItem read from that one shared instance, so all callers see the same entry
    /// objects.
    /// </summary>
    public class CountriesOfTaxRegistration : ReferenceObjectList<CountryOfTaxRegistration, string>
	{
		/// <summary>
		/// Each id_ constant is both the key stored on its entry and the key the matching static
		/// property looks up. Renaming a constant's value changes what gets stored, so the
		/// constructor and the property stay in step automatically, but any persisted codes would
		/// no longer match.
		/// </summary>
		public const string id_ZAF = "ZAF";
		public const string id_ABW = "ABW";
		/// <summary>
		/// The value here is four characters with a trailing space, unlike the three-character
		/// codes around it. That exact string is what is stored on the entry, so look it up through
		/// this constant or the AFG_ property rather than a typed literal.
		/// </summary>
		public const string id_AFG_ = "AFG ";
		public const string id_AGO = "AGO";
		public const string id_AIA = "AIA";
		public const string id_ALA = "ALA";
		public const string id_ALB = "ALB";
		public const string id_AND = "AND";
		public const string id_ANT = "ANT";
		public const string id_ARE = "ARE";
		public const string id_ARG = "ARG";
		public const string id_ARM = "ARM";
		public const string id_ASM = "ASM";
		public const string id_ATA = "ATA";
		public const string id_ATF = "ATF";
		public const string id_ATG = "ATG";
		public const string id_AUS = "AUS";
		public const string id_AUT = "AUT";
		public const string id_AZE = "AZE";
		public const string id_BDI = "BDI";
		public const string id_BEL = "BEL";
		public const string id_BEN = "BEN";
		public const string id_BFA = "BFA";
		public const string id_BGD = "BGD";
		public const string id_BGR = "BGR";
		public const string id_BHR = "BHR";
		public const string id_BHS = "BHS";
		public const string id_BIH = "BIH";
		public const string id_BLR = "BLR";
		public const string id_BLZ = "BLZ";
		public const string id_BMU = "BMU";
		public const string id_BOL = "BOL";
		public const string id_BRA = "BRA";
		public const string id_BRB = "BRB";
		public const string id_BRN = "BRN";
		public const string id_BTN = "BTN";
		public const string id_BVT = "BVT";
		public const string id_BWA = "BWA";
		public const string id_CAF = "CAF";
		public const string id_CAN = "CAN";
		public const string id_CCK = "CCK";
		public const string id_CHE = "CHE";
		public const string id_CHL = "CHL";
		public const string id_CHN = "CHN";
		public const string id_CIV = "CIV";
		public const string id_CMR = "CMR";
		public const string id_COD = "COD";
		public const string id_COG = "COG";
		public const string id_COK = "COK";
		public const string id_COL = "COL";
		public const string id_COM = "COM";
		public const string id_CPV = "CPV";
		public const string id_CRI = "CRI";
		public const string id_CUB = "CUB";
		public const string id_CXR = "CXR";
		public const string id_CYM = "CYM";
		public const string id_CYP = "CYP";
		public const string id_CZE = "CZE";
		public const string id_DEU = "DEU";
		public const string id_DJI = "DJI";
		public const string id_DMA = "DMA";
		public const string id_DNK = "DNK";
		public const string id_DOM = "DOM";
		public const string id_DZA = "DZA";
		public const string id_ECU = "ECU";
		public const string id_EGY = "EGY";
		public const string id_ERI = "ERI";
		public const string id_ESH = "ESH";
		public const string id_ESP = "ESP";
		public const string id_EST = "EST";
		public const string id_ETH = "ETH";
		public const string id_FIN = "FIN";
		public const string id_FJI = "FJI";
		public const string id_FLK = "FLK";
		public const string id_FRA = "FRA";
		public const string id_FRO = "FRO";
		public const string id_FSM = "FSM";
		public const string id_FXX = "FXX";
		public const string id_GAB = "GAB";
		public const string id_GBD = "GBD";
		public const string id_GBN = "GBN";
		public const string id_GBO = "GBO";
		public const string id_GBP = "GBP";
		public const string id_GBR = "GBR";
		public const string id_GBS = "GBS";
		public const string id_GEO = "GEO";
		public const string id_GGY = "GGY";
		public const string id_GHA = "GHA";
		public const string id_GIB = "GIB";
		public const string id_GIN = "GIN";
		public const string id_GLP = "GLP";
		public const string id_GMB = "GMB";
		public const string id_GNB = "GNB";
		public const string id_GNQ = "GNQ";
		/// <summary>
		/// This value also carries a trailing space, like id_AFG_. The stored key and the GRC_
		/// lookup both use the four-character string.
		/// </summary>
		public const string id_GRC_ = "GRC ";
		public const string id_GRD = "GRD";
		public const string id_GRL = "GRL";
		public const string id_GTM = "GTM";
		public const string id_GUF = "GUF";
		public const string id_GUM = "GUM";
		public const string id_GUY = "GUY";
		public const string id_HKG = "HKG";
		public const string id_HMD = "HMD";
		public const string id_HND = "HND";
		public const string id_HRV = "HRV";
		public const string id_HTI = "HTI";
		public const string id_HUN = "HUN";
		public const string id_IDN = "IDN";
		public const string id_IMN = "IMN";
		public const string id_IND = "IND";
		public const string id_IOT = "IOT";
		public const string id_IRL = "IRL";
		public const string id_IRN = "IRN";
		public const string id_IRQ = "IRQ";
		public const string id_ISL = "ISL";
		public const string id_ISR = "ISR";
		public const string id_ITA = "ITA";
		public const string id_JAM = "JAM";
		public const string id_JEY = "JEY";
		public const string id_JOR = "JOR";
		public const string id_JPN = "JPN";
		public const string id_KAZ = "KAZ";
		public const string id_KEN = "KEN";
		public const string id_KGZ = "KGZ";
		public const string id_KHM = "KHM";
		public const string id_KIR = "KIR";
		public const string id_KNA = "KNA";
		public const string id_KOR = "KOR";
		public const string id_KWT = "KWT";
		public const string id_LAO = "LAO";
		public const string id_LBN = "LBN";
		public const string id_LBR = "LBR";
		public const string id_LBY = "LBY";
		public const string id_LCA = "LCA";
		public const string id_LIE = "LIE";
		public const string id_LKA = "LKA";
		public const string id_LSO = "LSO";
		public const string id_LTU = "LTU";
		public const string id_LUX = "LUX";
		public const string id_LVA = "LVA";
		public const string id_MAC = "MAC";
		public const string id_MAR = "MAR";
		public const string id_MCO = "MCO";
		public const string id_MDA = "MDA";
		public const string id_MDG = "MDG";
		public const string id_MDV = "MDV";
		public const string id_MEX = "MEX";
		public const string id_MHL = "MHL";
		public const string id_MKD = "MKD";
		public const string id_MLI = "MLI";
		public const string id_MLT = "MLT";
		public const string id_MMR = "MMR";
		public const string id_MNE = "MNE";
		public const string id_MNG = "MNG";
		public const string id_MNP = "MNP";
		public const string id_MOZ = "MOZ";
		public const string id_MRT = "MRT";
		public const string id_MSR = "MSR";
		public const string id_MTQ = "MTQ";
		public const string id_MUS = "MUS";
		public const string id_MWI = "MWI";
		public const string id_MYS = "MYS";
		public const string id_MYT = "MYT";
		public const string id_NAM = "NAM";
		public const string id_NCL = "NCL";
		public const string id_NER = "NER";
		public const string id_NFK = "NFK";
		public const string id_NGA = "NGA";
		public const string id_NIC = "NIC";
		public const string id_NIU = "NIU";
		public const string id_NLD = "NLD";
		public const string id_NOR = "NOR";
		public const string id_NPL = "NPL";
		public const string id_NRU = "NRU";
		public const string id_NTZ = "NTZ";
		public const string id_NZL = "NZL";
		public const string id_OMN = "OMN";
		public const string id_PAK = "PAK";
		public const string id_PAN = "PAN";
		public const string id_PCN = "PCN";
		public const string id_PER = "PER";
		public const string id_PHL = "PHL";
		public const string id_PLW = "PLW";
		/// <summary>
		/// This value also carries a trailing space, like id_AFG_. The stored key and the PNG_
		/// lookup both use the four-character string.
		/// </summary>
		public const string id_PNG_ = "PNG ";
		public const string id_POL = "POL";
		public const string id_PRI = "PRI";
		public const string id_PRK = "PRK";
		public const string id_PRT = "PRT";
		public const string id_PRY = "PRY";
		public const string id_PSE = "PSE";
		public const string id_PYF = "PYF";
		public const string id_QAT = "QAT";
		public const string id_REU = "REU";
		public const string id_ROU = "ROU";
		public const string id_RUS = "RUS";
		public const string id_RWA = "RWA";
		public const string id_SAU = "SAU";
		public const string id_SDN = "SDN";
		public const string id_SEN = "SEN";
		public const string id_SGP = "SGP";
		public const string id_SGS = "SGS";
		public const string id_SHN = "SHN";
		public const string id_SJM = "SJM";
		public const string id_SLB = "SLB";
		public const string id_SLE = "SLE";
		public const string id_SLV = "SLV";
		public const string id_SMR = "SMR";
		public const string id_SOM = "SOM";
		public const string id_SPM = "SPM";
		public const string id_SRB = "SRB";
		public const string id_STP = "STP";
		public const string id_SUR = "SUR";
		public const string id_SVK = "SVK";
		public const string id_SVN = "SVN";
		public const string id_SWE = "SWE";
		public const string id_SWZ = "SWZ";
		public const string id_SYC = "SYC";
		public const string id_SYR = "SYR";
		public const string id_TCA = "TCA";
		public const string id_TCD = "TCD";
		public const string id_TGO = "TGO";
		public const string id_THA = "THA";
		public const string id_TJK = "TJK";
		public const string id_TKL = "TKL";
		public const string id_TKM = "TKM";
		public const string id_TLS = "TLS";
		public const string id_TON = "TON";
		public const string id_TTO = "TTO";
		public const string id_TUN = "TUN";
		public const string id_TUR = "TUR";
		public const string id_TUV = "TUV";
		public const string id_TWN = "TWN";
		public const string id_TZA = "TZA";
		public const string id_UGA = "UGA";
		public const string id_UKR = "UKR";
		public const string id_UMI = "UMI";
		public const string id_URY = "URY";
		public const string id_USA = "USA";
		public const string id_UZB = "UZB";
		public const string id_VAT = "VAT";
		public const string id_VCT = "VCT";
		public const string id_VEN = "VEN";
		public const string id_VGB = "VGB";
		public const string id_VIR = "VIR";
		public const string id_VNM = "VNM";
		public const string id_VUT = "VUT";
		public const string id_WLF = "WLF";
		public const string id_WSM = "WSM";
		public const string id_YEM = "YEM";
		public const string id_ZMB = "ZMB";
		/// <summary>
		/// This code is the catch-all entry, shown as "Any country not on this list", for
		/// registrations that match none of the other codes.
		/// </summary>
		public const string id_ZNC = "ZNC";
		public const string id_ZWE = "ZWE";
		/// <summary>
		/// Holds the single shared list. It stays null until Items is first read.
		/// </summary>
		private static CountriesOfTaxRegistration _default;
		/// <summary>
		/// Private so the only instance comes from Items. Nothing else can build a second list
		/// whose entries differ from the shared one.
		/// </summary>
		private CountriesOfTaxRegistration()
        {
			// Each statement builds one entry. The first set_Value gives the default-culture name
			// and the second gives the "af-ZA" name, and both are the same text throughout this
			// list. The entry is then appended to InnerList. Entries go in this order, with ZAF
			// ahead of the alphabetical run that follows.
			var value = new CountryOfTaxRegistration(id_ZAF);value.set_Value("", "South Africa");value.set_Value("af-ZA", "South Africa");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ABW);value.set_Value("", "Aruba");value.set_Value("af-ZA", "Aruba");this.InnerList.Add(value);
			// Built with the space-padded id_AFG_, so the stored key has the trailing space.
			value = new CountryOfTaxRegistration(id_AFG_);value.set_Value("", "Afghanistan");value.set_Value("af-ZA", "Afghanistan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_AGO);value.set_Value("", "Angola");value.set_Value("af-ZA", "Angola");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_AIA);value.set_Value("", "Anguilla");value.set_Value("af-ZA", "Anguilla");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ALA);value.set_Value("", "Åland Islands");value.set_Value("af-ZA", "Åland Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ALB);value.set_Value("", "Albania");value.set_Value("af-ZA", "Albania");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_AND);value.set_Value("", "Andorra");value.set_Value("af-ZA", "Andorra");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ANT);value.set_Value("", "Netherlands Antilles");value.set_Value("af-ZA", "Netherlands Antilles");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ARE);value.set_Value("", "United Arab Emirates");value.set_Value("af-ZA", "United Arab Emirates");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ARG);value.set_Value("", "Argentina");value.set_Value("af-ZA", "Argentina");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ARM);value.set_Value("", "Armenia");value.set_Value("af-ZA", "Armenia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ASM);value.set_Value("", "American Samoa");value.set_Value("af-ZA", "American Samoa");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ATA);value.set_Value("", "Antarctica");value.set_Value("af-ZA", "Antarctica");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ATF);value.set_Value("", "French Southern Territories - TF");value.set_Value("af-ZA", "French Southern Territories - TF");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ATG);value.set_Value("", "Antigua and Barbuda");value.set_Value("af-ZA", "Antigua and Barbuda");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_AUS);value.set_Value("", "Australia");value.set_Value("af-ZA", "Australia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_AUT);value.set_Value("", "Austria");value.set_Value("af-ZA", "Austria");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_AZE);value.set_Value("", "Azerbaijan");value.set_Value("af-ZA", "Azerbaijan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BDI);value.set_Value("", "Burundi");value.set_Value("af-ZA", "Burundi");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BEL);value.set_Value("", "Belgium");value.set_Value("af-ZA", "Belgium");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BEN);value.set_Value("", "Benin");value.set_Value("af-ZA", "Benin");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BFA);value.set_Value("", "Burkina Faso");value.set_Value("af-ZA", "Burkina Faso");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BGD);value.set_Value("", "Bangladesh");value.set_Value("af-ZA", "Bangladesh");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BGR);value.set_Value("", "Bulgaria");value.set_Value("af-ZA", "Bulgaria");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BHR);value.set_Value("", "Bahrain");value.set_Value("af-ZA", "Bahrain");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BHS);value.set_Value("", "Bahamas");value.set_Value("af-ZA", "Bahamas");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BIH);value.set_Value("", "Bosnia and Herzegovina");value.set_Value("af-ZA", "Bosnia and Herzegovina");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BLR);value.set_Value("", "Belarus");value.set_Value("af-ZA", "Belarus");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BLZ);value.set_Value("", "Belize");value.set_Value("af-ZA", "Belize");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BMU);value.set_Value("", "Bermuda");value.set_Value("af-ZA", "Bermuda");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BOL);value.set_Value("", "Bolivia");value.set_Value("af-ZA", "Bolivia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BRA);value.set_Value("", "Brazil");value.set_Value("af-ZA", "Brazil");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BRB);value.set_Value("", "Barbados");value.set_Value("af-ZA", "Barbados");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BRN);value.set_Value("", "Brunei Darussalam");value.set_Value("af-ZA", "Brunei Darussalam");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BTN);value.set_Value("", "Bhutan");value.set_Value("af-ZA", "Bhutan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BVT);value.set_Value("", "Bouvet Island");value.set_Value("af-ZA", "Bouvet Island");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_BWA);value.set_Value("", "Botswana");value.set_Value("af-ZA", "Botswana");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CAF);value.set_Value("", "Central African Republic");value.set_Value("af-ZA", "Central African Republic");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CAN);value.set_Value("", "Canada");value.set_Value("af-ZA", "Canada");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CCK);value.set_Value("", "Cocos (Keeling) Island");value.set_Value("af-ZA", "Cocos (Keeling) Island");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CHE);value.set_Value("", "Switzerland");value.set_Value("af-ZA", "Switzerland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CHL);value.set_Value("", "Chile");value.set_Value("af-ZA", "Chile");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CHN);value.set_Value("", "China");value.set_Value("af-ZA", "China");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CIV);value.set_Value("", "Côte d'Ivoire");value.set_Value("af-ZA", "Côte d'Ivoire");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CMR);value.set_Value("", "Cameroon");value.set_Value("af-ZA", "Cameroon");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_COD);value.set_Value("", "Democratic Republic of the Congo");value.set_Value("af-ZA", "Democratic Republic of the Congo");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_COG);value.set_Value("", "Congo");value.set_Value("af-ZA", "Congo");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_COK);value.set_Value("", "Cook Islands");value.set_Value("af-ZA", "Cook Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_COL);value.set_Value("", "Colombia");value.set_Value("af-ZA", "Colombia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_COM);value.set_Value("", "Comoros");value.set_Value("af-ZA", "Comoros");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CPV);value.set_Value("", "Cape Verde");value.set_Value("af-ZA", "Cape Verde");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CRI);value.set_Value("", "Costa Rica");value.set_Value("af-ZA", "Costa Rica");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CUB);value.set_Value("", "Cuba");value.set_Value("af-ZA", "Cuba");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CXR);value.set_Value("", "Christmas Island");value.set_Value("af-ZA", "Christmas Island");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CYM);value.set_Value("", "Cayman Islands");value.set_Value("af-ZA", "Cayman Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CYP);value.set_Value("", "Cyprus");value.set_Value("af-ZA", "Cyprus");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_CZE);value.set_Value("", "Czech Republic");value.set_Value("af-ZA", "Czech Republic");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_DEU);value.set_Value("", "Germany");value.set_Value("af-ZA", "Germany");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_DJI);value.set_Value("", "Djibouti");value.set_Value("af-ZA", "Djibouti");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_DMA);value.set_Value("", "Dominica");value.set_Value("af-ZA", "Dominica");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_DNK);value.set_Value("", "Denmark");value.set_Value("af-ZA", "Denmark");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_DOM);value.set_Value("", "Dominican Republic");value.set_Value("af-ZA", "Dominican Republic");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_DZA);value.set_Value("", "Algeria");value.set_Value("af-ZA", "Algeria");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ECU);value.set_Value("", "Ecuador");value.set_Value("af-ZA", "Ecuador");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_EGY);value.set_Value("", "Egypt");value.set_Value("af-ZA", "Egypt");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ERI);value.set_Value("", "Eritrea");value.set_Value("af-ZA", "Eritrea");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ESH);value.set_Value("", "Western Sahara");value.set_Value("af-ZA", "Western Sahara");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ESP);value.set_Value("", "Spain");value.set_Value("af-ZA", "Spain");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_EST);value.set_Value("", "Estonia");value.set_Value("af-ZA", "Estonia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ETH);value.set_Value("", "Ethiopia");value.set_Value("af-ZA", "Ethiopia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FIN);value.set_Value("", "Finland");value.set_Value("af-ZA", "Finland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FJI);value.set_Value("", "Fiji");value.set_Value("af-ZA", "Fiji");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FLK);value.set_Value("", "Falkland Islands (Malvinas)");value.set_Value("af-ZA", "Falkland Islands (Malvinas)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FRA);value.set_Value("", "France");value.set_Value("af-ZA", "France");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FRO);value.set_Value("", "Faroe Islands");value.set_Value("af-ZA", "Faroe Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FSM);value.set_Value("", "Micronesia, Federated States of");value.set_Value("af-ZA", "Micronesia, Federated States of");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_FXX);value.set_Value("", "France, Metropolitan");value.set_Value("af-ZA", "France, Metropolitan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GAB);value.set_Value("", "Gabon");value.set_Value("af-ZA", "Gabon");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GBD);value.set_Value("", "United Kingdom of Great Britain (Dependent Territories Citizen)");value.set_Value("af-ZA", "United Kingdom of Great Britain (Dependent Territories Citizen)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GBN);value.set_Value("", "United Kingdom of Great Britain (National Overseas)");value.set_Value("af-ZA", "United Kingdom of Great Britain (National Overseas)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GBO);value.set_Value("", "United Kingdom of Great Britain (Overseas citizen)");value.set_Value("af-ZA", "United Kingdom of Great Britain (Overseas citizen)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GBP);value.set_Value("", "United Kingdom of Great Britain (Protected person)");value.set_Value("af-ZA", "United Kingdom of Great Britain (Protected person)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GBR);value.set_Value("", "United Kingdom of Great Britain (Citizen)");value.set_Value("af-ZA", "United Kingdom of Great Britain (Citizen)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GBS);value.set_Value("", "United Kingdom of Great Britain (Subject)");value.set_Value("af-ZA", "United Kingdom of Great Britain (Subject)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GEO);value.set_Value("", "Georgia");value.set_Value("af-ZA", "Georgia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GGY);value.set_Value("", "Guernsey");value.set_Value("af-ZA", "Guernsey");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GHA);value.set_Value("", "Ghana");value.set_Value("af-ZA", "Ghana");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GIB);value.set_Value("", "Gibraltar");value.set_Value("af-ZA", "Gibraltar");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GIN);value.set_Value("", "Guinea");value.set_Value("af-ZA", "Guinea");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GLP);value.set_Value("", "Guadeloupe");value.set_Value("af-ZA", "Guadeloupe");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GMB);value.set_Value("", "Gambia");value.set_Value("af-ZA", "Gambia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GNB);value.set_Value("", "Guinea-Bissau");value.set_Value("af-ZA", "Guinea-Bissau");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GNQ);value.set_Value("", "Equatorial Guinea");value.set_Value("af-ZA", "Equatorial Guinea");this.InnerList.Add(value);
			// Built with the space-padded id_GRC_, so the stored key has the trailing space.
			value = new CountryOfTaxRegistration(id_GRC_);value.set_Value("", "Greece");value.set_Value("af-ZA", "Greece");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GRD);value.set_Value("", "Grenada");value.set_Value("af-ZA", "Grenada");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GRL);value.set_Value("", "Greenland");value.set_Value("af-ZA", "Greenland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GTM);value.set_Value("", "Guatemala");value.set_Value("af-ZA", "Guatemala");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GUF);value.set_Value("", "French Guiana");value.set_Value("af-ZA", "French Guiana");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GUM);value.set_Value("", "Guam");value.set_Value("af-ZA", "Guam");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_GUY);value.set_Value("", "Guyana");value.set_Value("af-ZA", "Guyana");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_HKG);value.set_Value("", "Hong Kong Special Administrative Region of China");value.set_Value("af-ZA", "Hong Kong Special Administrative Region of China");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_HMD);value.set_Value("", "Heard and McDonald Islands");value.set_Value("af-ZA", "Heard and McDonald Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_HND);value.set_Value("", "Honduras");value.set_Value("af-ZA", "Honduras");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_HRV);value.set_Value("", "Croatia");value.set_Value("af-ZA", "Croatia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_HTI);value.set_Value("", "Haiti");value.set_Value("af-ZA", "Haiti");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_HUN);value.set_Value("", "Hungary");value.set_Value("af-ZA", "Hungary");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IDN);value.set_Value("", "Indonesia");value.set_Value("af-ZA", "Indonesia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IMN);value.set_Value("", "Isle of Man");value.set_Value("af-ZA", "Isle of Man");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IND);value.set_Value("", "India");value.set_Value("af-ZA", "India");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IOT);value.set_Value("", "British Indian Ocean Territory");value.set_Value("af-ZA", "British Indian Ocean Territory");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IRL);value.set_Value("", "Ireland");value.set_Value("af-ZA", "Ireland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IRN);value.set_Value("", "Iran, Islamic Republic of");value.set_Value("af-ZA", "Iran, Islamic Republic of");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_IRQ);value.set_Value("", "Iraq");value.set_Value("af-ZA", "Iraq");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ISL);value.set_Value("", "Iceland");value.set_Value("af-ZA", "Iceland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ISR);value.set_Value("", "Israel");value.set_Value("af-ZA", "Israel");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ITA);value.set_Value("", "Italy");value.set_Value("af-ZA", "Italy");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_JAM);value.set_Value("", "Jamaica");value.set_Value("af-ZA", "Jamaica");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_JEY);value.set_Value("", "Jersey");value.set_Value("af-ZA", "Jersey");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_JOR);value.set_Value("", "Jordan");value.set_Value("af-ZA", "Jordan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_JPN);value.set_Value("", "Japan");value.set_Value("af-ZA", "Japan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KAZ);value.set_Value("", "Kazakhstan");value.set_Value("af-ZA", "Kazakhstan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KEN);value.set_Value("", "Kenya");value.set_Value("af-ZA", "Kenya");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KGZ);value.set_Value("", "Kyrgyzstan");value.set_Value("af-ZA", "Kyrgyzstan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KHM);value.set_Value("", "Cambodia");value.set_Value("af-ZA", "Cambodia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KIR);value.set_Value("", "Kiribati");value.set_Value("af-ZA", "Kiribati");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KNA);value.set_Value("", "Saint Kitts and Nevis");value.set_Value("af-ZA", "Saint Kitts and Nevis");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KOR);value.set_Value("", "Republic of Korea");value.set_Value("af-ZA", "Republic of Korea");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_KWT);value.set_Value("", "Kuwait");value.set_Value("af-ZA", "Kuwait");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LAO);value.set_Value("", "Lao People's Democratic Republic");value.set_Value("af-ZA", "Lao People's Democratic Republic");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LBN);value.set_Value("", "Lebanon");value.set_Value("af-ZA", "Lebanon");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LBR);value.set_Value("", "Liberia");value.set_Value("af-ZA", "Liberia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LBY);value.set_Value("", "Libyan Arab Jamahiriya");value.set_Value("af-ZA", "Libyan Arab Jamahiriya");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LCA);value.set_Value("", "Saint Lucia");value.set_Value("af-ZA", "Saint Lucia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LIE);value.set_Value("", "Liechtenstein");value.set_Value("af-ZA", "Liechtenstein");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LKA);value.set_Value("", "Sri Lanka");value.set_Value("af-ZA", "Sri Lanka");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LSO);value.set_Value("", "Lesotho");value.set_Value("af-ZA", "Lesotho");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LTU);value.set_Value("", "Lithuania");value.set_Value("af-ZA", "Lithuania");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LUX);value.set_Value("", "Luxembourg");value.set_Value("af-ZA", "Luxembourg");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_LVA);value.set_Value("", "Latvia");value.set_Value("af-ZA", "Latvia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MAC);value.set_Value("", "Macao Special Administrative Region of China");value.set_Value("af-ZA", "Macao Special Administrative Region of China");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MAR);value.set_Value("", "Morocco");value.set_Value("af-ZA", "Morocco");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MCO);value.set_Value("", "Monaco");value.set_Value("af-ZA", "Monaco");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MDA);value.set_Value("", "Moldova");value.set_Value("af-ZA", "Moldova");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MDG);value.set_Value("", "Madagascar");value.set_Value("af-ZA", "Madagascar");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MDV);value.set_Value("", "Maldives");value.set_Value("af-ZA", "Maldives");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MEX);value.set_Value("", "Mexico");value.set_Value("af-ZA", "Mexico");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MHL);value.set_Value("", "Marshall Islands");value.set_Value("af-ZA", "Marshall Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MKD);value.set_Value("", "The former Yugoslav Republic of Macedonia");value.set_Value("af-ZA", "The former Yugoslav Republic of Macedonia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MLI);value.set_Value("", "Mali");value.set_Value("af-ZA", "Mali");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MLT);value.set_Value("", "Malta");value.set_Value("af-ZA", "Malta");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MMR);value.set_Value("", "Myanmar");value.set_Value("af-ZA", "Myanmar");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MNE);value.set_Value("", "Montenegro");value.set_Value("af-ZA", "Montenegro");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MNG);value.set_Value("", "Mongolia");value.set_Value("af-ZA", "Mongolia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MNP);value.set_Value("", "Northern Mariana Islands");value.set_Value("af-ZA", "Northern Mariana Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MOZ);value.set_Value("", "Mozambique");value.set_Value("af-ZA", "Mozambique");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MRT);value.set_Value("", "Mauritania");value.set_Value("af-ZA", "Mauritania");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MSR);value.set_Value("", "Montserrat");value.set_Value("af-ZA", "Montserrat");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MTQ);value.set_Value("", "Martinique");value.set_Value("af-ZA", "Martinique");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MUS);value.set_Value("", "Mauritius");value.set_Value("af-ZA", "Mauritius");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MWI);value.set_Value("", "Malawi");value.set_Value("af-ZA", "Malawi");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MYS);value.set_Value("", "Malaysia");value.set_Value("af-ZA", "Malaysia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_MYT);value.set_Value("", "Mayotte");value.set_Value("af-ZA", "Mayotte");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NAM);value.set_Value("", "Namibia");value.set_Value("af-ZA", "Namibia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NCL);value.set_Value("", "New Caledonia");value.set_Value("af-ZA", "New Caledonia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NER);value.set_Value("", "Niger");value.set_Value("af-ZA", "Niger");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NFK);value.set_Value("", "Norfolk Island");value.set_Value("af-ZA", "Norfolk Island");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NGA);value.set_Value("", "Nigeria");value.set_Value("af-ZA", "Nigeria");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NIC);value.set_Value("", "Nicaragua");value.set_Value("af-ZA", "Nicaragua");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NIU);value.set_Value("", "Niue");value.set_Value("af-ZA", "Niue");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NLD);value.set_Value("", "Netherlands");value.set_Value("af-ZA", "Netherlands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NOR);value.set_Value("", "Norway");value.set_Value("af-ZA", "Norway");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NPL);value.set_Value("", "Nepal");value.set_Value("af-ZA", "Nepal");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NRU);value.set_Value("", "Nauru");value.set_Value("af-ZA", "Nauru");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NTZ);value.set_Value("", "Neutral Zone");value.set_Value("af-ZA", "Neutral Zone");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_NZL);value.set_Value("", "New Zealand");value.set_Value("af-ZA", "New Zealand");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_OMN);value.set_Value("", "Oman");value.set_Value("af-ZA", "Oman");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PAK);value.set_Value("", "Pakistan");value.set_Value("af-ZA", "Pakistan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PAN);value.set_Value("", "Panama");value.set_Value("af-ZA", "Panama");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PCN);value.set_Value("", "Pitcairn");value.set_Value("af-ZA", "Pitcairn");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PER);value.set_Value("", "Peru");value.set_Value("af-ZA", "Peru");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PHL);value.set_Value("", "Philippines");value.set_Value("af-ZA", "Philippines");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PLW);value.set_Value("", "Palau");value.set_Value("af-ZA", "Palau");this.InnerList.Add(value);
			// Built with the space-padded id_PNG_, so the stored key has the trailing space.
			value = new CountryOfTaxRegistration(id_PNG_);value.set_Value("", "Papua New Guinea");value.set_Value("af-ZA", "Papua New Guinea");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_POL);value.set_Value("", "Poland");value.set_Value("af-ZA", "Poland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PRI);value.set_Value("", "Puerto Rico");value.set_Value("af-ZA", "Puerto Rico");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PRK);value.set_Value("", "Democratic People's Republic of Korea");value.set_Value("af-ZA", "Democratic People's Republic of Korea");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PRT);value.set_Value("", "Portugal");value.set_Value("af-ZA", "Portugal");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PRY);value.set_Value("", "Paraguay");value.set_Value("af-ZA", "Paraguay");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PSE);value.set_Value("", "Occupied Palestinian Territory");value.set_Value("af-ZA", "Occupied Palestinian Territory");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_PYF);value.set_Value("", "French Polynesia");value.set_Value("af-ZA", "French Polynesia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_QAT);value.set_Value("", "Qatar");value.set_Value("af-ZA", "Qatar");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_REU);value.set_Value("", "Réunion");value.set_Value("af-ZA", "Réunion");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ROU);value.set_Value("", "Romania");value.set_Value("af-ZA", "Romania");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_RUS);value.set_Value("", "Russian Federation");value.set_Value("af-ZA", "Russian Federation");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_RWA);value.set_Value("", "Rwanda");value.set_Value("af-ZA", "Rwanda");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SAU);value.set_Value("", "Saudi Arabia");value.set_Value("af-ZA", "Saudi Arabia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SDN);value.set_Value("", "Sudan");value.set_Value("af-ZA", "Sudan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SEN);value.set_Value("", "Senegal");value.set_Value("af-ZA", "Senegal");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SGP);value.set_Value("", "Singapore");value.set_Value("af-ZA", "Singapore");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SGS);value.set_Value("", "South Georgia and South Sandwich Is.");value.set_Value("af-ZA", "South Georgia and South Sandwich Is.");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SHN);value.set_Value("", "Saint Helena");value.set_Value("af-ZA", "Saint Helena");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SJM);value.set_Value("", "Svalbard and Jan Mayen Islands");value.set_Value("af-ZA", "Svalbard and Jan Mayen Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SLB);value.set_Value("", "Solomon Islands");value.set_Value("af-ZA", "Solomon Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SLE);value.set_Value("", "Sierra Leone");value.set_Value("af-ZA", "Sierra Leone");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SLV);value.set_Value("", "El Salvador");value.set_Value("af-ZA", "El Salvador");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SMR);value.set_Value("", "San Marino");value.set_Value("af-ZA", "San Marino");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SOM);value.set_Value("", "Somalia");value.set_Value("af-ZA", "Somalia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SPM);value.set_Value("", "Saint Pierre and Miquelon");value.set_Value("af-ZA", "Saint Pierre and Miquelon");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SRB);value.set_Value("", "Serbia");value.set_Value("af-ZA", "Serbia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_STP);value.set_Value("", "Sao Tome and Principe");value.set_Value("af-ZA", "Sao Tome and Principe");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SUR);value.set_Value("", "Suriname");value.set_Value("af-ZA", "Suriname");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SVK);value.set_Value("", "Slovakia");value.set_Value("af-ZA", "Slovakia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SVN);value.set_Value("", "Slovenia");value.set_Value("af-ZA", "Slovenia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SWE);value.set_Value("", "Sweden");value.set_Value("af-ZA", "Sweden");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SWZ);value.set_Value("", "Swaziland");value.set_Value("af-ZA", "Swaziland");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SYC);value.set_Value("", "Seychelles");value.set_Value("af-ZA", "Seychelles");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_SYR);value.set_Value("", "Syrian Arab Republic");value.set_Value("af-ZA", "Syrian Arab Republic");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TCA);value.set_Value("", "Turks and Caicos Islands");value.set_Value("af-ZA", "Turks and Caicos Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TCD);value.set_Value("", "Chad");value.set_Value("af-ZA", "Chad");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TGO);value.set_Value("", "Togo");value.set_Value("af-ZA", "Togo");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_THA);value.set_Value("", "Thailand");value.set_Value("af-ZA", "Thailand");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TJK);value.set_Value("", "Tajikistan");value.set_Value("af-ZA", "Tajikistan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TKL);value.set_Value("", "Tokelau");value.set_Value("af-ZA", "Tokelau");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TKM);value.set_Value("", "Turkmenistan");value.set_Value("af-ZA", "Turkmenistan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TLS);value.set_Value("", "Timor-Leste");value.set_Value("af-ZA", "Timor-Leste");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TON);value.set_Value("", "Tonga");value.set_Value("af-ZA", "Tonga");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TTO);value.set_Value("", "Trinidad and Tobago");value.set_Value("af-ZA", "Trinidad and Tobago");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TUN);value.set_Value("", "Tunisia");value.set_Value("af-ZA", "Tunisia");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TUR);value.set_Value("", "Turkey");value.set_Value("af-ZA", "Turkey");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TUV);value.set_Value("", "Tuvalu");value.set_Value("af-ZA", "Tuvalu");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TWN);value.set_Value("", "Taiwan, Province of China");value.set_Value("af-ZA", "Taiwan, Province of China");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_TZA);value.set_Value("", "United Republic of Tanzania");value.set_Value("af-ZA", "United Republic of Tanzania");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_UGA);value.set_Value("", "Uganda");value.set_Value("af-ZA", "Uganda");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_UKR);value.set_Value("", "Ukraine");value.set_Value("af-ZA", "Ukraine");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_UMI);value.set_Value("", "US Minor Outlying Islands");value.set_Value("af-ZA", "US Minor Outlying Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_URY);value.set_Value("", "Uruguay");value.set_Value("af-ZA", "Uruguay");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_USA);value.set_Value("", "United States of America");value.set_Value("af-ZA", "United States of America");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_UZB);value.set_Value("", "Uzbekistan");value.set_Value("af-ZA", "Uzbekistan");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VAT);value.set_Value("", "Vatican City State (Holy See)");value.set_Value("af-ZA", "Vatican City State (Holy See)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VCT);value.set_Value("", "Saint Vincent and the Grenadines");value.set_Value("af-ZA", "Saint Vincent and the Grenadines");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VEN);value.set_Value("", "Venezuela");value.set_Value("af-ZA", "Venezuela");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VGB);value.set_Value("", "Virgin Islands (British)");value.set_Value("af-ZA", "Virgin Islands (British)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VIR);value.set_Value("", "Virgin Islands (United States)");value.set_Value("af-ZA", "Virgin Islands (United States)");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VNM);value.set_Value("", "Viet Nam");value.set_Value("af-ZA", "Viet Nam");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_VUT);value.set_Value("", "Vanuatu");value.set_Value("af-ZA", "Vanuatu");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_WLF);value.set_Value("", "Wallis and Futuna Islands");value.set_Value("af-ZA", "Wallis and Futuna Islands");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_WSM);value.set_Value("", "Samoa");value.set_Value("af-ZA", "Samoa");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_YEM);value.set_Value("", "Yemen");value.set_Value("af-ZA", "Yemen");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ZMB);value.set_Value("", "Zambia");value.set_Value("af-ZA", "Zambia");this.InnerList.Add(value);
			// The catch-all entry. Its name is not a country, so code that lists or sorts entries
			// by name will show it alongside real countries.
			value = new CountryOfTaxRegistration(id_ZNC);value.set_Value("", "Any country not on this list");value.set_Value("af-ZA", "Any country not on this list");this.InnerList.Add(value);
			value = new CountryOfTaxRegistration(id_ZWE);value.set_Value("", "Zimbabwe");value.set_Value("af-ZA", "Zimbabwe");this.InnerList.Add(value);
		}
        /// <summary>
        /// Builds the list on first read and then returns the same instance every time after. The
        /// named properties below all go through here, so the first of them to be read triggers
        /// construction of the whole list.
        /// </summary>
        public static CountriesOfTaxRegistration Items { get { return _default ?? (_default = new CountriesOfTaxRegistration()); } }/// <summary>
        /// Static property for South Africa
        /// </summary>
public static CountryOfTaxRegistration ZAF { get { return Items[id_ZAF]; } }/// <summary>
        /// Static property for Aruba
        /// </summary>
public static CountryOfTaxRegistration ABW { get { return Items[id_ABW]; } }/// <summary>
        /// Static property for Afghanistan
        /// </summary>
public static CountryOfTaxRegistration AFG_ { get { return Items[id_AFG_]; } }/// <summary>
        /// Static property for Angola
        /// </summary>
public static CountryOfTaxRegistration AGO { get { return Items[id_AGO]; } }/// <summary>
        /// Static property for Anguilla
        /// </summary>
public static CountryOfTaxRegistration AIA { get { return Items[id_AIA]; } }/// <summary>
        /// Static property for Åland Islands
        /// </summary>
public static CountryOfTaxRegistration ALA { get { return Items[id_ALA]; } }/// <summary>
        /// Static property for Albania
        /// </summary>
public static CountryOfTaxRegistration ALB { get { return Items[id_ALB]; } }/// <summary>
        /// Static property for Andorra
        /// </summary>
public static CountryOfTaxRegistration AND { get { return Items[id_AND]; } }/// <summary>
        /// Static property for Netherlands Antilles
        /// </summary>
public static CountryOfTaxRegistration ANT { get { return Items[id_ANT]; } }/// <summary>
        /// Static property for United Arab Emirates
        /// </summary>
public static CountryOfTaxRegistration ARE { get { return Items[id_ARE]; } }/// <summary>
        /// Static property for Argentina
        /// </summary>
public static CountryOfTaxRegistration ARG { get { return Items[id_ARG]; } }/// <summary>
        /// Static property for Armenia
        /// </summary>
public static CountryOfTaxRegistration ARM { get { return Items[id_ARM]; } }/// <summary>
        /// Static property for American Samoa
        /// </summary>
public static CountryOfTaxRegistration ASM { get { return Items[id_ASM]; } }/// <summary>
        /// Static property for Antarctica
        /// </summary>
public static CountryOfTaxRegistration ATA { get { return Items[id_ATA]; } }/// <summary>
        /// Static property for French Southern Territories - TF
        /// </summary>
public static CountryOfTaxRegistration ATF { get { return Items[id_ATF]; } }/// <summary>
        /// Static property for Antigua and Barbuda
        /// </summary>
public static CountryOfTaxRegistration ATG { get { return Items[id_ATG]; } }/// <summary>
        /// Static property for Australia
        /// </summary>
public static CountryOfTaxRegistration AUS { get { return Items[id_AUS]; } }/// <summary>
        /// Static property for Austria
        /// </summary>
public static CountryOfTaxRegistration AUT { get { return Items[id_AUT]; } }/// <summary>
        /// Static property for Azerbaijan
        /// </summary>
public static CountryOfTaxRegistration AZE { get { return Items[id_AZE]; } }/// <summary>
        /// Static property for Burundi
        /// </summary>
public static CountryOfTaxRegistration BDI { get { return Items[id_BDI]; } }/// <summary>
        /// Static property for Belgium
        /// </summary>
public static CountryOfTaxRegistration BEL { get { return Items[id_BEL]; } }/// <summary>
        /// Static property for Benin
        /// </summary>
public static CountryOfTaxRegistration BEN { get { return Items[id_BEN]; } }/// <summary>
        /// Static property for Burkina Faso
        /// </summary>
public static CountryOfTaxRegistration BFA { get { return Items[id_BFA]; } }/// <summary>
        /// Static property for Bangladesh
        /// </summary>
public static CountryOfTaxRegistration BGD { get { return Items[id_BGD]; } }/// <summary>
        /// Static property for Bulgaria
        /// </summary>
public static CountryOfTaxRegistration BGR { get { return Items[id_BGR]; } }/// <summary>
        /// Static property for Bahrain
        /// </summary>
public static CountryOfTaxRegistration BHR { get { return Items[id_BHR]; } }/// <summary>
        /// Static property for Bahamas
        /// </summary>
public static CountryOfTaxRegistration BHS { get { return Items[id_BHS]; } }/// <summary>
        /// Static property for Bosnia and Herzegovina
        /// </summary>
public static CountryOfTaxRegistration BIH { get { return Items[id_BIH]; } }/// <summary>
        /// Static property for Belarus
        /// </summary>
public static CountryOfTaxRegistration BLR { get { return Items[id_BLR]; } }/// <summary>
        /// Static property for Belize
        /// </summary>
public static CountryOfTaxRegistration BLZ { get { return Items[id_BLZ]; } }/// <summary>
        /// Static property for Bermuda
        /// </summary>
public static CountryOfTaxRegistration BMU { get { return Items[id_BMU]; } }/// <summary>
        /// Static property for Bolivia
        /// </summary>
public static CountryOfTaxRegistration BOL { get { return Items[id_BOL]; } }/// <summary>
        /// Static property for Brazil
        /// </summary>
public static CountryOfTaxRegistration BRA { get { return Items[id_BRA]; } }/// <summary>
        /// Static property for Barbados
        /// </summary>
public static CountryOfTaxRegistration BRB { get { return Items[id_BRB]; } }/// <summary>
        /// Static property for Brunei Darussalam
        /// </summary>
public static CountryOfTaxRegistration BRN { get { return Items[id_BRN]; } }/// <summary>
        /// Static property for Bhutan
        /// </summary>
public static CountryOfTaxRegistration BTN { get { return Items[id_BTN]; } }/// <summary>
        /// Static property for Bouvet Island
        /// </summary>
public static CountryOfTaxRegistration BVT { get { return Items[id_BVT]; } }/// <summary>
        /// Static property for Botswana
        /// </summary>
public static CountryOfTaxRegistration BWA { get { return Items[id_BWA]; } }/// <summary>
        /// Static property for Central African Republic
        /// </summary>
public static CountryOfTaxRegistration CAF { get { return Items[id_CAF]; } }/// <summary>
        /// Static property for Canada
        /// </summary>
public static CountryOfTaxRegistration CAN { get { return Items[id_CAN]; } }/// <summary>
        /// Static property for Cocos (Keeling) Island
        /// </summary>
public static CountryOfTaxRegistration CCK { get { return Items[id_CCK]; } }/// <summary>
        /// Static property for Switzerland
        /// </summary>
public static CountryOfTaxRegistration CHE { get { return Items[id_CHE]; } }/// <summary>
        /// Static property for Chile
        /// </summary>
public static CountryOfTaxRegistration CHL { get { return Items[id_CHL]; } }/// <summary>
        /// Static property for China
        /// </summary>
public static CountryOfTaxRegistration CHN { get { return Items[id_CHN]; } }/// <summary>
        /// Static property for Côte d'Ivoire
        /// </summary>
public static CountryOfTaxRegistration CIV { get { return Items[id_CIV]; } }/// <summary>
        /// Static property for Cameroon
        /// </summary>
public static CountryOfTaxRegistration CMR { get { return Items[id_CMR]; } }/// <summary>
        /// Static property for Democratic Republic of the Congo
        /// </summary>
public static CountryOfTaxRegistration COD { get { return Items[id_COD]; } }/// <summary>
        /// Static property for Congo
        /// </summary>
public static CountryOfTaxRegistration COG { get { return Items[id_COG]; } }/// <summary>
        /// Static property for Cook Islands
        /// </summary>
public static CountryOfTaxRegistration COK { get { return Items[id_COK]; } }/// <summary>
        /// Static property for Colombia
        /// </summary>
public static CountryOfTaxRegistration COL { get { return Items[id_COL]; } }/// <summary>
        /// Static property for Comoros
        /// </summary>
public static CountryOfTaxRegistration COM { get { return Items[id_COM]; } }/// <summary>
        /// Static property for Cape Verde
        /// </summary>
public static CountryOfTaxRegistration CPV { get { return Items[id_CPV]; } }/// <summary>
        /// Static property for Costa Rica
        /// </summary>
public static CountryOfTaxRegistration CRI { get { return Items[id_CRI]; } }/// <summary>
        /// Static property for Cuba
        /// </summary>
public static CountryOfTaxRegistration CUB { get { return Items[id_CUB]; } }/// <summary>
        /// Static property for Christmas Island
        /// </summary>
public static CountryOfTaxRegistration CXR { get { return Items[id_CXR]; } }/// <summary>
        /// Static property for Cayman Islands
        /// </summary>
public static CountryOfTaxRegistration CYM { get { return Items[id_CYM]; } }/// <summary>
        /// Static property for Cyprus
        /// </summary>
public static CountryOfTaxRegistration CYP { get { return Items[id_CYP]; } }/// <summary>
        /// Static property for Czech Republic
        /// </summary>
public static CountryOfTaxRegistration CZE { get { return Items[id_CZE]; } }/// <summary>
        /// Static property for Germany
        /// </summary>
public static CountryOfTaxRegistration DEU { get { return Items[id_DEU]; } }/// <summary>
        /// Static property for Djibouti
        /// </summary>
public static CountryOfTaxRegistration DJI { get { return Items[id_DJI]; } }/// <summary>
        /// Static property for Dominica
        /// </summary>
public static CountryOfTaxRegistration DMA { get { return Items[id_DMA]; } }/// <summary>
        /// Static property for Denmark
        /// </summary>
public static CountryOfTaxRegistration DNK { get { return Items[id_DNK]; } }/// <summary>
        /// Static property for Dominican Republic
        /// </summary>
public static CountryOfTaxRegistration DOM { get { return Items[id_DOM]; } }/// <summary>
        /// Static property for Algeria
        /// </summary>
public static CountryOfTaxRegistration DZA { get { return Items[id_DZA]; } }/// <summary>
        /// Static property for Ecuador
        /// </summary>
public static CountryOfTaxRegistration ECU { get { return Items[id_ECU]; } }/// <summary>
        /// Static property for Egypt
        /// </summary>
public static CountryOfTaxRegistration EGY { get { return Items[id_EGY]; } }/// <summary>
        /// Static property for Eritrea
        /// </summary>
public static CountryOfTaxRegistration ERI { get { return Items[id_ERI]; } }/// <summary>
        /// Static property for Western Sahara
        /// </summary>
public static CountryOfTaxRegistration ESH { get { return Items[id_ESH]; } }/// <summary>
        /// Static property for Spain
        /// </summary>
public static CountryOfTaxRegistration ESP { get { return Items[id_ESP]; } }/// <summary>
        /// Static property for Estonia
        /// </summary>
public static CountryOfTaxRegistration EST { get { return Items[id_EST]; } }/// <summary>
        /// Static property for Ethiopia
        /// </summary>
public static CountryOfTaxRegistration ETH { get { return Items[id_ETH]; } }/// <summary>
        /// Static property for Finland
        /// </summary>
public static CountryOfTaxRegistration FIN { get { return Items[id_FIN]; } }/// <summary>
        /// Static property for Fiji
        /// </summary>
public static CountryOfTaxRegistration FJI { get { return Items[id_FJI]; } }/// <summary>
        /// Static property for Falkland Islands (Malvinas)
        /// </summary>
public static CountryOfTaxRegistration FLK { get { return Items[id_FLK]; } }/// <summary>
        /// Static property for France
        /// </summary>
public static CountryOfTaxRegistration FRA { get { return Items[id_FRA]; } }/// <summary>
        /// Static property for Faroe Islands
        /// </summary>
public static CountryOfTaxRegistration FRO { get { return Items[id_FRO]; } }/// <summary>
        /// Static property for Micronesia, Federated States of
        /// </summary>
public static CountryOfTaxRegistration FSM { get { return Items[id_FSM]; } }/// <summary>
        /// Static property for France, Metropolitan
        /// </summary>
public static CountryOfTaxRegistration FXX { get { return Items[id_FXX]; } }/// <summary>
        /// Static property for Gabon
        /// </summary>
public static CountryOfTaxRegistration GAB { get { return Items[id_GAB]; } }/// <summary>
        /// Static property for United Kingdom of Great Britain (Dependent Territories Citizen)
        /// </summary>
public static CountryOfTaxRegistration GBD { get { return Items[id_GBD]; } }/// <summary>
        /// Static property for United Kingdom of Great Britain (National Overseas)
        /// </summary>
public static CountryOfTaxRegistration GBN { get { return Items[id_GBN]; } }/// <summary>
        /// Static property for United Kingdom of Great Britain (Overseas citizen)
        /// </summary>
public static CountryOfTaxRegistration GBO { get { return Items[id_GBO]; } }/// <summary>
        /// Static property for United Kingdom of Great Britain (Protected person)
        /// </summary>
public static CountryOfTaxRegistration GBP { get { return Items[id_GBP]; } }/// <summary>
        /// Static property for United Kingdom of Great Britain (Citizen)
        /// </summary>
public static CountryOfTaxRegistration GBR { get { return Items[id_GBR]; } }/// <summary>
        /// Static property for United Kingdom of Great Britain (Subject)
        /// </summary>
public static CountryOfTaxRegistration GBS { get { return Items[id_GBS]; } }/// <summary>
        /// Static property for Georgia
        /// </summary>
public static CountryOfTaxRegistration GEO { get { return Items[id_GEO]; } }/// <summary>
        /// Static property for Guernsey
        /// </summary>
public static CountryOfTaxRegistration GGY { get { return Items[id_GGY]; } }/// <summary>
        /// Static property for Ghana
        /// </summary>
public static CountryOfTaxRegistration GHA { get { return Items[id_GHA]; } }/// <summary>
        /// Static property for Gibraltar
        /// </summary>
public static CountryOfTaxRegistration GIB { get { return Items[id_GIB]; } }/// <summary>
        /// Static property for Guinea
        /// </summary>
public static CountryOfTaxRegistration GIN { get { return Items[id_GIN]; } }/// <summary>
        /// Static property for Guadeloupe
        /// </summary>
public static CountryOfTaxRegistration GLP { get { return Items[id_GLP]; } }/// <summary>
        /// Static property for Gambia
        /// </summary>
public static CountryOfTaxRegistration GMB { get { return Items[id_GMB]; } }/// <summary>
        /// Static property for Guinea-Bissau
        /// </summary>
public static CountryOfTaxRegistration GNB { get { return Items[id_GNB]; } }/// <summary>
        /// Static property for Equatorial Guinea
        /// </summary>
public static CountryOfTaxRegistration GNQ { get { return Items[id_GNQ]; } }/// <summary>
        /// Static property for Greece
        /// </summary>
public static CountryOfTaxRegistration GRC_ { get { return Items[id_GRC_]; } }/// <summary>
        /// Static property for Grenada
        /// </summary>
public static CountryOfTaxRegistration GRD { get { return Items[id_GRD]; } }/// <summary>
        /// Static property for Greenland
        /// </summary>
public static CountryOfTaxRegistration GRL { get { return Items[id_GRL]; } }/// <summary>
        /// Static property for Guatemala
        /// </summary>
public static CountryOfTaxRegistration GTM { get { return Items[id_GTM]; } }/// <summary>
        /// Static property for French Guiana
        /// </summary>
public static CountryOfTaxRegistration GUF { get { return Items[id_GUF]; } }/// <summary>
        /// Static property for Guam
        /// </summary>
public static CountryOfTaxRegistration GUM { get { return Items[id_GUM]; } }/// <summary>
        /// Static property for Guyana
        /// </summary>
public static CountryOfTaxRegistration GUY { get { return Items[id_GUY]; } }/// <summary>
        /// Static property for Hong Kong Special Administrative Region of China
        /// </summary>
public static CountryOfTaxRegistration HKG { get { return Items[id_HKG]; } }/// <summary>
        /// Static property for Heard and McDonald Islands
        /// </summary>
public static CountryOfTaxRegistration HMD { get { return Items[id_HMD]; } }/// <summary>
        /// Static property for Honduras
        /// </summary>
public static CountryOfTaxRegistration HND { get { return Items[id_HND]; } }/// <summary>
        /// Static property for Croatia
        /// </summary>
public static CountryOfTaxRegistration HRV { get { return Items[id_HRV]; } }/// <summary>
        /// Static property for Haiti
        /// </summary>
public static CountryOfTaxRegistration HTI { get { return Items[id_HTI]; } }/// <summary>
        /// Static property for Hungary
        /// </summary>
public static CountryOfTaxRegistration HUN { get { return Items[id_HUN]; } }/// <summary>
        /// Static property for Indonesia
        /// </summary>
public static CountryOfTaxRegistration IDN { get { return Items[id_IDN]; } }/// <summary>
        /// Static property for Isle of Man
        /// </summary>
public static CountryOfTaxRegistration IMN { get { return Items[id_IMN]; } }/// <summary>
        /// Static property for India
        /// </summary>
public static CountryOfTaxRegistration IND { get { return Items[id_IND]; } }/// <summary>
        /// Static property for British Indian Ocean Territory
        /// </summary>
public static CountryOfTaxRegistration IOT { get { return Items[id_IOT]; } }/// <summary>
        /// Static property for Ireland
        /// </summary>
public static CountryOfTaxRegistration IRL { get { return Items[id_IRL]; } }/// <summary>
        /// Static property for Iran, Islamic Republic of
        /// </summary>
public static CountryOfTaxRegistration IRN { get { return Items[id_IRN]; } }/// <summary>
        /// Static property for Iraq
        /// </summary>
public static CountryOfTaxRegistration IRQ { get { return Items[id_IRQ]; } }/// <summary>
        /// Static property for Iceland
        /// </summary>
public static CountryOfTaxRegistration ISL { get { return Items[id_ISL]; } }/// <summary>
        /// Static property for Israel
        /// </summary>
public static CountryOfTaxRegistration ISR { get { return Items[id_ISR]; } }/// <summary>
        /// Static property for Italy
        /// </summary>
public static CountryOfTaxRegistration ITA { get { return Items[id_ITA]; } }/// <summary>
        /// Static property for Jamaica
        /// </summary>
public static CountryOfTaxRegistration JAM { get { return Items[id_JAM]; } }/// <summary>
        /// Static property for Jersey
        /// </summary>
public static CountryOfTaxRegistration JEY { get { return Items[id_JEY]; } }/// <summary>
        /// Static property for Jordan
        /// </summary>
public static CountryOfTaxRegistration JOR { get { return Items[id_JOR]; } }/// <summary>
        /// Static property for Japan
        /// </summary>
public static CountryOfTaxRegistration JPN { get { return Items[id_JPN]; } }/// <summary>
        /// Static property for Kazakhstan
        /// </summary>
public static CountryOfTaxRegistration KAZ { get { return Items[id_KAZ]; } }/// <summary>
        /// Static property for Kenya
        /// </summary>
public static CountryOfTaxRegistration KEN { get { return Items[id_KEN]; } }/// <summary>
        /// Static property for Kyrgyzstan
        /// </summary>
public static CountryOfTaxRegistration KGZ { get { return Items[id_KGZ]; } }/// <summary>
        /// Static property for Cambodia
        /// </summary>
public static CountryOfTaxRegistration KHM { get { return Items[id_KHM]; } }/// <summary>
        /// Static property for Kiribati
        /// </summary>
public static CountryOfTaxRegistration KIR { get { return Items[id_KIR]; } }/// <summary>
        /// Static property for Saint Kitts and Nevis
        /// </summary>
public static CountryOfTaxRegistration KNA { get { return Items[id_KNA]; } }/// <summary>
        /// Static property for Republic of Korea
        /// </summary>
public static CountryOfTaxRegistration KOR { get { return Items[id_KOR]; } }/// <summary>
        /// Static property for Kuwait
        /// </summary>
public static CountryOfTaxRegistration KWT { get { return Items[id_KWT]; } }/// <summary>
        /// Static property for Lao People's Democratic Republic
        /// </summary>
public static CountryOfTaxRegistration LAO { get { return Items[id_LAO]; } }/// <summary>
        /// Static property for Lebanon
        /// </summary>
public static CountryOfTaxRegistration LBN { get { return Items[id_LBN]; } }/// <summary>
        /// Static property for Liberia
        /// </summary>
public static CountryOfTaxRegistration LBR { get { return Items[id_LBR]; } }/// <summary>
        /// Static property for Libyan Arab Jamahiriya
        /// </summary>
public static CountryOfTaxRegistration LBY { get { return Items[id_LBY]; } }/// <summary>
        /// Static property for Saint Lucia
        /// </summary>
public static CountryOfTaxRegistration LCA { get { return Items[id_LCA]; } }/// <summary>
        /// Static property for Liechtenstein
        /// </summary>
public static CountryOfTaxRegistration LIE { get { return Items[id_LIE]; } }/// <summary>
        /// Static property for Sri Lanka
        /// </summary>
public static CountryOfTaxRegistration LKA { get { return Items[id_LKA]; } }/// <summary>
        /// Static property for Lesotho
        /// </summary>
public static CountryOfTaxRegistration LSO { get { return Items[id_LSO]; } }/// <summary>
        /// Static property for Lithuania
        /// </summary>
public static CountryOfTaxRegistration LTU { get { return Items[id_LTU]; } }/// <summary>
        /// Static property for Luxembourg
        /// </summary>
public static CountryOfTaxRegistration LUX { get { return Items[id_LUX]; } }/// <summary>
        /// Static property for Latvia
        /// </summary>
public static CountryOfTaxRegistration LVA { get { return Items[id_LVA]; } }/// <summary>
        /// Static property for Macao Special Administrative Region of China
        /// </summary>
public static CountryOfTaxRegistration MAC { get { return Items[id_MAC]; } }/// <summary>
        /// Static property for Morocco
        /// </summary>
public static CountryOfTaxRegistration MAR { get { return Items[id_MAR]; } }/// <summary>
        /// Static property for Monaco
        /// </summary>
public static CountryOfTaxRegistration MCO { get { return Items[id_MCO]; } }/// <summary>
        /// Static property for Moldova
        /// </summary>
public static CountryOfTaxRegistration MDA { get { return Items[id_MDA]; } }/// <summary>
        /// Static property for Madagascar
        /// </summary>
public static CountryOfTaxRegistration MDG { get { return Items[id_MDG]; } }/// <summary>
        /// Static property for Maldives
        /// </summary>
public static CountryOfTaxRegistration MDV { get { return Items[id_MDV]; } }/// <summary>
        /// Static property for Mexico
        /// </summary>
public static CountryOfTaxRegistration MEX { get { return Items[id_MEX]; } }/// <summary>
        /// Static property for Marshall Islands
        /// </summary>
public static CountryOfTaxRegistration MHL { get { return Items[id_MHL]; } }/// <summary>
        /// Static property for The former Yugoslav Republic of Macedonia
        /// </summary>
public static CountryOfTaxRegistration MKD { get { return Items[id_MKD]; } }/// <summary>
        /// Static property for Mali
        /// </summary>
public static CountryOfTaxRegistration MLI { get { return Items[id_MLI]; } }/// <summary>
        /// Static property for Malta
        /// </summary>
public static CountryOfTaxRegistration MLT { get { return Items[id_MLT]; } }/// <summary>
        /// Static property for Myanmar
        /// </summary>
public static CountryOfTaxRegistration MMR { get { return Items[id_MMR]; } }/// <summary>
        /// Static property for Montenegro
        /// </summary>
public static CountryOfTaxRegistration MNE { get { return Items[id_MNE]; } }/// <summary>
        /// Static property for Mongolia
        /// </summary>
public static CountryOfTaxRegistration MNG { get { return Items[id_MNG]; } }/// <summary>
        /// Static property for Northern Mariana Islands
        /// </summary>
public static CountryOfTaxRegistration MNP { get { return Items[id_MNP]; } }/// <summary>
        /// Static property for Mozambique
        /// </summary>
public static CountryOfTaxRegistration MOZ { get { return Items[id_MOZ]; } }/// <summary>
        /// Static property for Mauritania
        /// </summary>
public static CountryOfTaxRegistration MRT { get { return Items[id_MRT]; } }/// <summary>
        /// Static property for Montserrat
        /// </summary>
public static CountryOfTaxRegistration MSR { get { return Items[id_MSR]; } }/// <summary>
        /// Static property for Martinique
        /// </summary>
public static CountryOfTaxRegistration MTQ { get { return Items[id_MTQ]; } }/// <summary>
        /// Static property for Mauritius
        /// </summary>
public static CountryOfTaxRegistration MUS { get { return Items[id_MUS]; } }/// <summary>
        /// Static property for Malawi
        /// </summary>
public static CountryOfTaxRegistration MWI { get { return Items[id_MWI]; } }/// <summary>
        /// Static property for Malaysia
        /// </summary>
public static CountryOfTaxRegistration MYS { get { return Items[id_MYS]; } }/// <summary>
        /// Static property for Mayotte
        /// </summary>
public static CountryOfTaxRegistration MYT { get { return Items[id_MYT]; } }/// <summary>
        /// Static property for Namibia
        /// </summary>
public static CountryOfTaxRegistration NAM { get { return Items[id_NAM]; } }/// <summary>
        /// Static property for New Caledonia
        /// </summary>
public static CountryOfTaxRegistration NCL { get { return Items[id_NCL]; } }/// <summary>
        /// Static property for Niger
        /// </summary>
public static CountryOfTaxRegistration NER { get { return Items[id_NER]; } }/// <summary>
        /// Static property for Norfolk Island
        /// </summary>
public static CountryOfTaxRegistration NFK { get { return Items[id_NFK]; } }/// <summary>
        /// Static property for Nigeria
        /// </summary>
public static CountryOfTaxRegistration NGA { get { return Items[id_NGA]; } }/// <summary>
        /// Static property for Nicaragua
        /// </summary>
public static CountryOfTaxRegistration NIC { get { return Items[id_NIC]; } }/// <summary>
        /// Static property for Niue
        /// </summary>
public static CountryOfTaxRegistration NIU { get { return Items[id_NIU]; } }/// <summary>
        /// Static property for Netherlands
        /// </summary>
public static CountryOfTaxRegistration NLD { get { return Items[id_NLD]; } }/// <summary>
        /// Static property for Norway
        /// </summary>
public static CountryOfTaxRegistration NOR { get { return Items[id_NOR]; } }/// <summary>
        /// Static property for Nepal
        /// </summary>
public static CountryOfTaxRegistration NPL { get { return Items[id_NPL]; } }/// <summary>
        /// Static property for Nauru
        /// </summary>
public static CountryOfTaxRegistration NRU { get { return Items[id_NRU]; } }/// <summary>
        /// Static property for Neutral Zone
        /// </summary>
public static CountryOfTaxRegistration NTZ { get { return Items[id_NTZ]; } }/// <summary>
        /// Static property for New Zealand
        /// </summary>
public static CountryOfTaxRegistration NZL { get { return Items[id_NZL]; } }/// <summary>
        /// Static property for Oman
        /// </summary>
public static CountryOfTaxRegistration OMN { get { return Items[id_OMN]; } }/// <summary>
        /// Static property for Pakistan
        /// </summary>
public static CountryOfTaxRegistration PAK { get { return Items[id_PAK]; } }/// <summary>
        /// Static property for Panama
        /// </summary>
public static CountryOfTaxRegistration PAN { get { return Items[id_PAN]; } }/// <summary>
        /// Static property for Pitcairn
        /// </summary>
public static CountryOfTaxRegistration PCN { get { return Items[id_PCN]; } }/// <summary>
        /// Static property for Peru
        /// </summary>
public static CountryOfTaxRegistration PER { get { return Items[id_PER]; } }/// <summary>
        /// Static property for Philippines
        /// </summary>
public static CountryOfTaxRegistration PHL { get { return Items[id_PHL]; } }/// <summary>
        /// Static property for Palau
        /// </summary>
public static CountryOfTaxRegistration PLW { get { return Items[id_PLW]; } }/// <summary>
        /// Static property for Papua New Guinea
        /// </summary>
public static CountryOfTaxRegistration PNG_ { get { return Items[id_PNG_]; } }/// <summary>
        /// Static property for Poland
        /// </summary>
public static CountryOfTaxRegistration POL { get { return Items[id_POL]; } }/// <summary>
        /// Static property for Puerto Rico
        /// </summary>
public static CountryOfTaxRegistration PRI { get { return Items[id_PRI]; } }/// <summary>
        /// Static property for Democratic People's Republic of Korea
        /// </summary>
public static CountryOfTaxRegistration PRK { get { return Items[id_PRK]; } }/// <summary>
        /// Static property for Portugal
        /// </summary>
public static CountryOfTaxRegistration PRT { get { return Items[id_PRT]; } }/// <summary>
        /// Static property for Paraguay
        /// </summary>
public static CountryOfTaxRegistration PRY { get { return Items[id_PRY]; } }/// <summary>
        /// Static property for Occupied Palestinian Territory
        /// </summary>
public static CountryOfTaxRegistration PSE { get { return Items[id_PSE]; } }/// <summary>
        /// Static property for French Polynesia
        /// </summary>
public static CountryOfTaxRegistration PYF { get { return Items[id_PYF]; } }/// <summary>
        /// Static property for Qatar
        /// </summary>
public static CountryOfTaxRegistration QAT { get { return Items[id_QAT]; } }/// <summary>
        /// Static property for Réunion
        /// </summary>
public static CountryOfTaxRegistration REU { get { return Items[id_REU]; } }/// <summary>
        /// Static property for Romania
        /// </summary>
public static CountryOfTaxRegistration ROU { get { return Items[id_ROU]; } }/// <summary>
        /// Static property for Russian Federation
        /// </summary>
public static CountryOfTaxRegistration RUS { get { return Items[id_RUS]; } }/// <summary>
        /// Static property for Rwanda
        /// </summary>
public static CountryOfTaxRegistration RWA { get { return Items[id_RWA]; } }/// <summary>
        /// Static property for Saudi Arabia
        /// </summary>
public static CountryOfTaxRegistration SAU { get { return Items[id_SAU]; } }/// <summary>
        /// Static property for Sudan
        /// </summary>
public static CountryOfTaxRegistration SDN { get { return Items[id_SDN]; } }/// <summary>
        /// Static property for Senegal
        /// </summary>
public static CountryOfTaxRegistration SEN { get { return Items[id_SEN]; } }/// <summary>
        /// Static property for Singapore
        /// </summary>
public static CountryOfTaxRegistration SGP { get { return Items[id_SGP]; } }/// <summary>
        /// Static property for South Georgia and South Sandwich Is.
        /// </summary>
public static CountryOfTaxRegistration SGS { get { return Items[id_SGS]; } }/// <summary>
        /// Static property for Saint Helena
        /// </summary>
public static CountryOfTaxRegistration SHN { get { return Items[id_SHN]; } }/// <summary>
        /// Static property for Svalbard and Jan Mayen Islands
        /// </summary>
public static CountryOfTaxRegistration SJM { get { return Items[id_SJM]; } }/// <summary>
        /// Static property for Solomon Islands
        /// </summary>
public static CountryOfTaxRegistration SLB { get { return Items[id_SLB]; } }/// <summary>
        /// Static property for Sierra Leone
        /// </summary>
public static CountryOfTaxRegistration SLE { get { return Items[id_SLE]; } }/// <summary>
        /// Static property for El Salvador
        /// </summary>
public static CountryOfTaxRegistration SLV { get { return Items[id_SLV]; } }/// <summary>
        /// Static property for San Marino
        /// </summary>
public static CountryOfTaxRegistration SMR { get { return Items[id_SMR]; } }/// <summary>
        /// Static property for Somalia
        /// </summary>
public static CountryOfTaxRegistration SOM { get { return Items[id_SOM]; } }/// <summary>
        /// Static property for Saint Pierre and Miquelon
        /// </summary>
public static CountryOfTaxRegistration SPM { get { return Items[id_SPM]; } }/// <summary>
        /// Static property for Serbia
        /// </summary>
public static CountryOfTaxRegistration SRB { get { return Items[id_SRB]; } }/// <summary>
        /// Static property for Sao Tome and Principe
        /// </summary>
public static CountryOfTaxRegistration STP { get { return Items[id_STP]; } }/// <summary>
        /// Static property for Suriname
        /// </summary>
public static CountryOfTaxRegistration SUR { get { return Items[id_SUR]; } }/// <summary>
        /// Static property for Slovakia
        /// </summary>
public static CountryOfTaxRegistration SVK { get { return Items[id_SVK]; } }/// <summary>
        /// Static property for Slovenia
        /// </summary>
public static CountryOfTaxRegistration SVN { get { return Items[id_SVN]; } }/// <summary>
        /// Static property for Sweden
        /// </summary>
public static CountryOfTaxRegistration SWE { get { return Items[id_SWE]; } }/// <summary>
        /// Static property for Swaziland
        /// </summary>
public static CountryOfTaxRegistration SWZ { get { return Items[id_SWZ]; } }/// <summary>
        /// Static property for Seychelles
        /// </summary>
public static CountryOfTaxRegistration SYC { get { return Items[id_SYC]; } }/// <summary>
        /// Static property for Syrian Arab Republic
        /// </summary>
public static CountryOfTaxRegistration SYR { get { return Items[id_SYR]; } }/// <summary>
        /// Static property for Turks and Caicos Islands
        /// </summary>
public static CountryOfTaxRegistration TCA { get { return Items[id_TCA]; } }/// <summary>
        /// Static property for Chad
        /// </summary>
public static CountryOfTaxRegistration TCD { get { return Items[id_TCD]; } }/// <summary>
        /// Static property for Togo
        /// </summary>
public static CountryOfTaxRegistration TGO { get { return Items[id_TGO]; } }/// <summary>
        /// Static property for Thailand
        /// </summary>
public static CountryOfTaxRegistration THA { get { return Items[id_THA]; } }/// <summary>
        /// Static property for Tajikistan
        /// </summary>
public static CountryOfTaxRegistration TJK { get { return Items[id_TJK]; } }/// <summary>
        /// Static property for Tokelau
        /// </summary>
public static CountryOfTaxRegistration TKL { get { return Items[id_TKL]; } }/// <summary>
        /// Static property for Turkmenistan
        /// </summary>
public static CountryOfTaxRegistration TKM { get { return Items[id_TKM]; } }/// <summary>
        /// Static property for Timor-Leste
        /// </summary>
public static CountryOfTaxRegistration TLS { get { return Items[id_TLS]; } }/// <summary>
        /// Static property for Tonga
        /// </summary>
public static CountryOfTaxRegistration TON { get { return Items[id_TON]; } }/// <summary>
        /// Static property for Trinidad and Tobago
        /// </summary>
public static CountryOfTaxRegistration TTO { get { return Items[id_TTO]; } }/// <summary>
        /// Static property for Tunisia
        /// </summary>
public static CountryOfTaxRegistration TUN { get { return Items[id_TUN]; } }/// <summary>
        /// Static property for Turkey
        /// </summary>
public static CountryOfTaxRegistration TUR { get { return Items[id_TUR]; } }/// <summary>
        /// Static property for Tuvalu
        /// </summary>
public static CountryOfTaxRegistration TUV { get { return Items[id_TUV]; } }/// <summary>
        /// Static property for Taiwan, Province of China
        /// </summary>
public static CountryOfTaxRegistration TWN { get { return Items[id_TWN]; } }/// <summary>
        /// Static property for United Republic of Tanzania
        /// </summary>
public static CountryOfTaxRegistration TZA { get { return Items[id_TZA]; } }/// <summary>
        /// Static property for Uganda
        /// </summary>
public static CountryOfTaxRegistration UGA { get { return Items[id_UGA]; } }/// <summary>
        /// Static property for Ukraine
        /// </summary>
public static CountryOfTaxRegistration UKR { get { return Items[id_UKR]; } }/// <summary>
        /// Static property for US Minor Outlying Islands
        /// </summary>
public static CountryOfTaxRegistration UMI { get { return Items[id_UMI]; } }/// <summary>
        /// Static property for Uruguay
        /// </summary>
public static CountryOfTaxRegistration URY { get { return Items[id_URY]; } }/// <summary>
        /// Static property for United States of America
        /// </summary>
public static CountryOfTaxRegistration USA { get { return Items[id_USA]; } }/// <summary>
        /// Static property for Uzbekistan
        /// </summary>
public static CountryOfTaxRegistration UZB { get { return Items[id_UZB]; } }/// <summary>
        /// Static property for Vatican City State (Holy See)
        /// </summary>
public static CountryOfTaxRegistration VAT { get { return Items[id_VAT]; } }/// <summary>
        /// Static property for Saint Vincent and the Grenadines
        /// </summary>
public static CountryOfTaxRegistration VCT { get { return Items[id_VCT]; } }/// <summary>
        /// Static property for Venezuela
        /// </summary>
public static CountryOfTaxRegistration VEN { get { return Items[id_VEN]; } }/// <summary>
        /// Static property for Virgin Islands (British)
        /// </summary>
public static CountryOfTaxRegistration VGB { get { return Items[id_VGB]; } }/// <summary>
        /// Static property for Virgin Islands (United States)
        /// </summary>
public static CountryOfTaxRegistration VIR { get { return Items[id_VIR]; } }/// <summary>
        /// Static property for Viet Nam
        /// </summary>
public static CountryOfTaxRegistration VNM { get { return Items[id_VNM]; } }/// <summary>
        /// Static property for Vanuatu
        /// </summary>
public static CountryOfTaxRegistration VUT { get { return Items[id_VUT]; } }/// <summary>
        /// Static property for Wallis and Futuna Islands
        /// </summary>
public static CountryOfTaxRegistration WLF { get { return Items[id_WLF]; } }/// <summary>
        /// Static property for Samoa
        /// </summary>
public static CountryOfTaxRegistration WSM { get { return Items[id_WSM]; } }/// <summary>
        /// Static property for Yemen
        /// </summary>
public static CountryOfTaxRegistration YEM { get { return Items[id_YEM]; } }/// <summary>
        /// Static property for Zambia
        /// </summary>
public static CountryOfTaxRegistration ZMB { get { return Items[id_ZMB]; } }/// <summary>
        /// Static property for Any country not on this list
        /// </summary>
public static CountryOfTaxRegistration ZNC { get { return Items[id_ZNC]; } }/// <summary>
        /// Static property for Zimbabwe
        /// </summary>
public static CountryOfTaxRegistration ZWE { get { return Items[id_ZWE]; } }
        /// <summary>
        /// Looks up an entry by code through the same indexer the named properties use. The key
        /// must match the stored code exactly, including the trailing space on the AFG, GRC and PNG
        /// codes. Whatever the indexer does with an unknown or null key also happens here.
        /// </summary>
        public static CountryOfTaxRegistration GetItem(string key)
        {
			return Items[key];
		}
}
}
