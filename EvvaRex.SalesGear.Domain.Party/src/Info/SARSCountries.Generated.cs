/*
 * Builds a fixed, in-memory reference list of country entries and hands it out. Each entry has a
 * string key, a display name for two cultures, a three-letter CountryCode and a Rate string. The
 * string constants name every key. The private constructor creates one SARSCountry per key, fills
 * it in and appends it to the base class's InnerList, in the same sequence as the constants and
 * the accessors. The static Items property builds that list on first read and keeps the instance.
 * The named accessors and GetItem both go through Items and the base class's key indexer, so
 * whichever runs first triggers construction.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Globalization;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	/// <summary>
	/// Read-only list of tax-authority countries, keyed by string. One country can appear several
	/// times, once per withholding rate, so the key (not CountryCode) is what identifies an entry.
	/// For example, Australia has two entries, "AUS05_00" and "AUS15_00", and both carry
	/// CountryCode "AUS".
	/// </summary>
	public class SARSCountries : ReferenceObjectList<SARSCountry, string>
	{
		/// <summary>
		/// Keys come in two shapes. Most are the bare three-letter code, used for countries that
		/// carry no rate. The other shape is the code followed by the rate with its dot written as
		/// an underscore, used for countries that have one or more rates.
		/// </summary>
		public const string id_AFG = "AFG";
		/// <summary>
		/// These are const fields, so the C# compiler copies their string values into every calling
		/// assembly that uses them. If a value changes here, callers in other assemblies see the
		/// new value only after they are recompiled. Until then they keep passing the old string to
		/// the indexer, and that string no longer matches the key of any entry built by the
		/// constructor.
		/// </summary>
		public const string id_ALA = "ALA";
		/// <summary>
		/// Bare keys such as this one are three characters long and rated keys are eight, as with
		/// "DZA10_00" just below. The length of a key therefore shows which of the two shapes it
		/// has: 3 means an entry built with an empty Rate, and 8 means an entry built with a rate
		/// string.
		/// </summary>
		public const string id_ALB = "ALB";
		/// <summary>
		/// For example, "DZA10_00" is the key of the Algeria entry whose CountryCode is "DZA" and
		/// whose Rate is "10.00". "DZA15_00" is the second Algeria entry at "15.00".
		/// </summary>
		public const string id_DZA10_00 = "DZA10_00";
		/// <summary>
		/// The two Algeria keys differ only in their last five characters. Since the constructor
		/// keys each entry by one of these constants and sets a different Rate on each, looking up
		/// either string returns a distinct object even though both have the same CountryCode and
		/// display name.
		/// </summary>
		public const string id_DZA15_00 = "DZA15_00";
		/// <summary>
		/// For a bare key like this one, the constructor passes the same constant to the
		/// SARSCountry constructor and to CountryCode. Key and CountryCode are one string for every
		/// unrated entry here, so editing the value of this constant changes both together and they
		/// cannot drift apart.
		/// </summary>
		public const string id_ASM = "ASM";
		public const string id_AND = "AND";
		public const string id_AGO = "AGO";
		public const string id_AIA = "AIA";
		public const string id_ATA = "ATA";
		public const string id_ATG = "ATG";
		public const string id_ARG = "ARG";
		public const string id_ARM = "ARM";
		public const string id_ABW = "ABW";
		/// <summary>
		/// The integer part of the rate is padded to two digits in the key, so five percent is
		/// written "05_00" and the whole key is eight characters. A string built from an unpadded
		/// figure, such as "AUS5_00", or one that keeps the dot, such as "AUS05.00", equals none of
		/// these constants.
		/// </summary>
		public const string id_AUS05_00 = "AUS05_00";
		/// <summary>
		/// This is the higher half of the Australia pair. Both constants begin with "AUS", so the
		/// shared prefix groups the pair when keys are sorted as strings. The constructor still
		/// sets CountryCode to "AUS" on each entry, and that CountryCode is the field to group by.
		/// </summary>
		public const string id_AUS15_00 = "AUS15_00";
		public const string id_AUT05_00 = "AUT05_00";
		public const string id_AUT15_00 = "AUT15_00";
		public const string id_AZE = "AZE";
		public const string id_BHS = "BHS";
		public const string id_BHR = "BHR";
		public const string id_BGD = "BGD";
		public const string id_BRB = "BRB";
		public const string id_BLR05_00 = "BLR05_00";
		public const string id_BLR15_00 = "BLR15_00";
		public const string id_BEL05_00 = "BEL05_00";
		public const string id_BEL15_00 = "BEL15_00";
		public const string id_BLZ = "BLZ";
		public const string id_BEN = "BEN";
		public const string id_BMU = "BMU";
		public const string id_BTN = "BTN";
		public const string id_BOL = "BOL";
		public const string id_BIH = "BIH";
		public const string id_BWA10_00 = "BWA10_00";
		public const string id_BWA15_00 = "BWA15_00";
		public const string id_BVT = "BVT";
		public const string id_BRA10_00 = "BRA10_00";
		public const string id_BRA15_00 = "BRA15_00";
		public const string id_IOT = "IOT";
		public const string id_BRN = "BRN";
		public const string id_BGR05_00 = "BGR05_00";
		public const string id_BGR15_00 = "BGR15_00";
		public const string id_BFA = "BFA";
		public const string id_BDI = "BDI";
		public const string id_KHM = "KHM";
		public const string id_CMR = "CMR";
		/// <summary>
		/// Canada follows the most frequent pairing in the list, "05.00" with "15.00". No constant
		/// holds a bare "CAN" and no entry is stored under that string, so the only keys that reach
		/// a Canada entry are these two rated ones.
		/// </summary>
		public const string id_CAN05_00 = "CAN05_00";
		public const string id_CAN15_00 = "CAN15_00";
		public const string id_CPV = "CPV";
		public const string id_CYM = "CYM";
		public const string id_CAF = "CAF";
		public const string id_TCD = "TCD";
		public const string id_CHL = "CHL";
		/// <summary>
		/// China has a single rated entry and no bare-code entry. A country with one rate still
		/// gets the eight-character code-plus-rate key, so "CHN" on its own is not a key in this
		/// list. Stored data that refers to China has to hold "CHN05_00".
		/// </summary>
		public const string id_CHN05_00 = "CHN05_00";
		public const string id_CXR = "CXR";
		public const string id_CCK = "CCK";
		public const string id_COL = "COL";
		public const string id_COM = "COM";
		public const string id_COG = "COG";
		public const string id_COK = "COK";
		public const string id_CRI = "CRI";
		public const string id_CIV05_00 = "CIV05_00";
		public const string id_HRV10_00 = "HRV10_00";
		public const string id_CUB = "CUB";
		/// <summary>
		/// A zero rate still produces a rated key. "CYP00_00" is eight characters and is a
		/// different string from a bare "CYP", which no constant holds. Cyprus therefore has
		/// exactly one entry, and that entry reports Rate "00.00", not an empty Rate.
		/// </summary>
		public const string id_CYP00_00 = "CYP00_00";
		public const string id_CZE05_00 = "CZE05_00";
		public const string id_CZE15_00 = "CZE15_00";
		/// <summary>
		/// The two Korea-named families are kept apart by their codes. "PRK" has this 05/15 rated
		/// pair, while "KOR" further down has only a bare, unrated key. The two share neither a key
		/// nor a CountryCode.
		/// </summary>
		public const string id_PRK05_00 = "PRK05_00";
		public const string id_PRK15_00 = "PRK15_00";
		public const string id_COD = "COD";
		/// <summary>
		/// Denmark is one of many countries whose pair is "05.00" and "15.00". The lower-rate
		/// constant is declared first, in the same order the constructor adds the two entries and
		/// the accessors list them.
		/// </summary>
		public const string id_DNK05_00 = "DNK05_00";
		public const string id_DNK15_00 = "DNK15_00";
		public const string id_DJI = "DJI";
		public const string id_DMA = "DMA";
		public const string id_DOM = "DOM";
		public const string id_ECU = "ECU";
		/// <summary>
		/// Egypt has only the "15.00" constant and no lower-rate counterpart. A search for a lower
		/// Egypt rate among the keys finds nothing. Grouping the list by CountryCode "EGY" yields
		/// one entry.
		/// </summary>
		public const string id_EGY15_00 = "EGY15_00";
		public const string id_SLV = "SLV";
		public const string id_GNQ = "GNQ";
		public const string id_ERI = "ERI";
		public const string id_EST = "EST";
		/// <summary>
		/// Ethiopia has a single entry at "10.00". As with other single-rated countries, its only
		/// key keeps the rate suffix rather than being the bare code.
		/// </summary>
		public const string id_ETH10_00 = "ETH10_00";
		public const string id_FLK = "FLK";
		public const string id_FRO = "FRO";
		public const string id_FJI = "FJI";
		public const string id_FIN05_00 = "FIN05_00";
		public const string id_FIN15_00 = "FIN15_00";
		public const string id_FRA05_00 = "FRA05_00";
		public const string id_FRA15_00 = "FRA15_00";
		/// <summary>
		/// This bare key is separate from the two "FRA" keys. Its entry has its own display name,
		/// its own CountryCode and an empty Rate, so choosing "FXX" never selects either of the
		/// rated France entries.
		/// </summary>
		public const string id_FXX = "FXX";
		public const string id_GUF = "GUF";
		public const string id_PYF = "PYF";
		public const string id_ATF = "ATF";
		public const string id_GAB = "GAB";
		public const string id_GMB = "GMB";
		public const string id_GEO = "GEO";
		/// <summary>
		/// The key keeps the fractional part of the rate: the last five characters "07_50" become
		/// the Rate "07.50" when the underscore is read as a dot. A key rounded to "DEU08_00" would
		/// match no constant, because the lower German rate is stored with its fraction.
		/// </summary>
		public const string id_DEU07_50 = "DEU07_50";
		public const string id_DEU15_00 = "DEU15_00";
		public const string id_GHA05_00 = "GHA05_00";
		public const string id_GHA15_00 = "GHA15_00";
		public const string id_GIB = "GIB";
		public const string id_GRC05_00 = "GRC05_00";
		public const string id_GRC15_00 = "GRC15_00";
		public const string id_GRL = "GRL";
		public const string id_GRD = "GRD";
		public const string id_GLP = "GLP";
		public const string id_GUM = "GUM";
		public const string id_GTM = "GTM";
		public const string id_GGY = "GGY";
		public const string id_GIN = "GIN";
		public const string id_GNB = "GNB";
		public const string id_GUY = "GUY";
		public const string id_HTI = "HTI";
		public const string id_HMD = "HMD";
		public const string id_HND = "HND";
		public const string id_HKG = "HKG";
		public const string id_HUN05_00 = "HUN05_00";
		public const string id_HUN15_00 = "HUN15_00";
		public const string id_ISL = "ISL";
		/// <summary>
		/// India has one entry, at "10.00", and no bare "IND" key. Grouping by CountryCode "IND"
		/// yields that one entry.
		/// </summary>
		public const string id_IND10_00 = "IND10_00";
		public const string id_IDN10_00 = "IDN10_00";
		public const string id_IDN15_00 = "IDN15_00";
		public const string id_IRN10_00 = "IRN10_00";
		public const string id_IRQ = "IRQ";
		/// <summary>
		/// The constructor stores the entry for this key with CountryCode "IRL" and Rate "05.00",
		/// and stores the one for "IRL00_10" with Rate "10.00". Code that needs an entry's rate
		/// should read its Rate property rather than work it out from the characters of the key.
		/// </summary>
		public const string id_IRL00_05 = "IRL00_05";
		public const string id_IRL00_10 = "IRL00_10";
		public const string id_IMN = "IMN";
		/// <summary>
		/// Israel has a single entry, at a rate of "25.00".
		/// </summary>
		public const string id_ISR25_00 = "ISR25_00";
		public const string id_ITA05_00 = "ITA05_00";
		/// <summary>
		/// Each constant holds the string the constructor keys its entry by and the string its
		/// accessor looks up, so the two stay in step. Change the string here and both sides
		/// follow.
		/// </summary>
		public const string id_ITA15_00 = "ITA15_00";
		/// <summary>
		/// Ivory Coast has its own bare key and an empty Rate. Its constant comes after the Italy
		/// constants because the constants follow the display-name order used in the constructor.
		/// </summary>
		public const string id_CIV = "CIV";
		public const string id_JAM = "JAM";
		public const string id_JPN05_00 = "JPN05_00";
		public const string id_JPN15_00 = "JPN15_00";
		public const string id_JEY = "JEY";
		public const string id_JOR = "JOR";
		public const string id_KAZ = "KAZ";
		public const string id_KEN = "KEN";
		public const string id_KIR = "KIR";
		/// <summary>
		/// Kuwait's only entry is the zero-rate one. No bare "KWT" key exists, so there is no
		/// unrated Kuwait entry to choose instead of "00.00".
		/// </summary>
		public const string id_KWT00_00 = "KWT00_00";
		public const string id_KGZ = "KGZ";
		public const string id_LAO = "LAO";
		public const string id_LVA = "LVA";
		public const string id_LBN = "LBN";
		/// <summary>
		/// Lesotho has a single entry, at "15.00", keyed with the rate suffix.
		/// </summary>
		public const string id_LSO15_00 = "LSO15_00";
		public const string id_LBR = "LBR";
		public const string id_LBY = "LBY";
		public const string id_LIE = "LIE";
		public const string id_LTU = "LTU";
		public const string id_LUX05_00 = "LUX05_00";
		public const string id_LUX15_00 = "LUX15_00";
		public const string id_MAC = "MAC";
		public const string id_MDG = "MDG";
		/// <summary>
		/// The Malawi entry's Rate is set to "15.00" in the constructor.
		/// </summary>
		public const string id_MWI00_15 = "MWI00_15";
		/// <summary>
		/// Malaysia's pair is "05.00" and "10.00" rather than the more frequent "05.00" and
		/// "15.00". Mexico and Saudi Arabia use the same pairing, so the higher rate of a pair is
		/// not "15.00" in every case.
		/// </summary>
		public const string id_MYS05_00 = "MYS05_00";
		public const string id_MYS10_00 = "MYS10_00";
		public const string id_MDV = "MDV";
		public const string id_MLI = "MLI";
		/// <summary>
		/// Malta has only the "05.00" entry, with no higher-rate partner.
		/// </summary>
		public const string id_MLT05_00 = "MLT05_00";
		public const string id_MHL = "MHL";
		public const string id_MTQ = "MTQ";
		public const string id_MRT = "MRT";
		public const string id_MUS05_00 = "MUS05_00";
		public const string id_MUS15_00 = "MUS15_00";
		public const string id_MYT = "MYT";
		public const string id_MEX05_00 = "MEX05_00";
		public const string id_MEX10_00 = "MEX10_00";
		public const string id_FSM = "FSM";
		public const string id_MDA = "MDA";
		public const string id_MCO = "MCO";
		public const string id_MNG = "MNG";
		public const string id_MNE = "MNE";
		public const string id_MSR = "MSR";
		public const string id_MAR = "MAR";
		/// <summary>
		/// "08.00" appears only on this Mozambique entry. No other constant or Rate in the list
		/// uses eight percent. Mozambique's higher entry is the usual "15.00".
		/// </summary>
		public const string id_MOZ08_00 = "MOZ08_00";
		public const string id_MOZ15_00 = "MOZ15_00";
		public const string id_MMR = "MMR";
		public const string id_NAM05_00 = "NAM05_00";
		public const string id_NAM15_00 = "NAM15_00";
		public const string id_NRU = "NRU";
		public const string id_NPL = "NPL";
		public const string id_NLD05_00 = "NLD05_00";
		public const string id_NLD15_00 = "NLD15_00";
		public const string id_ANT = "ANT";
		/// <summary>
		/// This is one of several codes in the list that are not current country codes. Such codes
		/// still have entries and accessors and can be stored on records.
		/// </summary>
		public const string id_NTZ = "NTZ";
		public const string id_NCL = "NCL";
		public const string id_NZL05_00 = "NZL05_00";
		public const string id_NZL15_00 = "NZL15_00";
		public const string id_NIC = "NIC";
		public const string id_NER = "NER";
		/// <summary>
		/// Like the lower German entry, this key keeps the "50" fraction. "NGA07_50" and "NGA08_00"
		/// are different strings, and only the first is a constant here.
		/// </summary>
		public const string id_NGA07_50 = "NGA07_50";
		public const string id_NGA15_00 = "NGA15_00";
		public const string id_NIU = "NIU";
		public const string id_NFK = "NFK";
		public const string id_MNP = "MNP";
		public const string id_NOR05_00 = "NOR05_00";
		public const string id_NOR15_00 = "NOR15_00";
		public const string id_PSE = "PSE";
		/// <summary>
		/// Oman, like Cyprus, Kuwait and Seychelles, has a single entry with the explicit zero rate
		/// and no bare-code key.
		/// </summary>
		public const string id_OMN00_00 = "OMN00_00";
		/// <summary>
		/// This entry is a catch-all for any country not on the list. It has no rate.
		/// </summary>
		public const string id_ZNC = "ZNC";
		public const string id_PAK10_00 = "PAK10_00";
		public const string id_PAK15_00 = "PAK15_00";
		public const string id_PLW = "PLW";
		public const string id_PAN = "PAN";
		public const string id_PNG = "PNG";
		public const string id_PRY = "PRY";
		public const string id_PER = "PER";
		public const string id_PHL = "PHL";
		public const string id_PCN = "PCN";
		public const string id_POL05_00 = "POL05_00";
		public const string id_POL15_00 = "POL15_00";
		/// <summary>
		/// Portugal pairs "10.00" with "15.00". Algeria, Botswana, Brazil, Indonesia, Pakistan,
		/// Russia, Rwanda, Swaziland, Tanzania, Thailand, Turkey and Uganda use the same pairing.
		/// </summary>
		public const string id_PRT10_00 = "PRT10_00";
		public const string id_PRT15_00 = "PRT15_00";
		public const string id_PRI = "PRI";
		public const string id_QAT = "QAT";
		/// <summary>
		/// The Republic of Korea has only this bare key and an empty Rate. The rated "PRK" pair
		/// earlier in the list is a separate family with a different CountryCode.
		/// </summary>
		public const string id_KOR = "KOR";
		public const string id_REU = "REU";
		/// <summary>
		/// Romania has a single entry, at "15.00", with no lower-rate partner.
		/// </summary>
		public const string id_ROU15_00 = "ROU15_00";
		public const string id_RUS10_00 = "RUS10_00";
		public const string id_RUS15_00 = "RUS15_00";
		public const string id_RWA10_00 = "RWA10_00";
		public const string id_RWA15_00 = "RWA15_00";
		public const string id_SHN = "SHN";
		public const string id_KNA = "KNA";
		public const string id_LCA = "LCA";
		public const string id_SPM = "SPM";
		public const string id_VCT = "VCT";
		public const string id_WSM = "WSM";
		public const string id_SMR = "SMR";
		public const string id_STP = "STP";
		public const string id_SAU05_00 = "SAU05_00";
		public const string id_SAU10_00 = "SAU10_00";
		public const string id_SEN = "SEN";
		public const string id_SRB = "SRB";
		public const string id_SYC00_00 = "SYC00_00";
		public const string id_SLE = "SLE";
		public const string id_SGP05_00 = "SGP05_00";
		public const string id_SGP15_00 = "SGP15_00";
		public const string id_SVK05_00 = "SVK05_00";
		public const string id_SVK15_00 = "SVK15_00";
		public const string id_SVN = "SVN";
		public const string id_SLB = "SLB";
		public const string id_SOM = "SOM";
		/// <summary>
		/// South Africa's own entry is unrated and keyed by the bare code, the same shape as the
		/// other entries without a rate.
		/// </summary>
		public const string id_ZAF = "ZAF";
		public const string id_SGS = "SGS";
		public const string id_ESP05_00 = "ESP05_00";
		public const string id_ESP15_00 = "ESP15_00";
		public const string id_LKA = "LKA";
		public const string id_SDN = "SDN";
		public const string id_SUR = "SUR";
		public const string id_SJM = "SJM";
		public const string id_SWZ10_00 = "SWZ10_00";
		public const string id_SWZ15_00 = "SWZ15_00";
		public const string id_SWE05_00 = "SWE05_00";
		public const string id_SWE15_00 = "SWE15_00";
		public const string id_CHE05_00 = "CHE05_00";
		public const string id_CHE15_00 = "CHE15_00";
		public const string id_SYR = "SYR";
		public const string id_TZA10_00 = "TZA10_00";
		public const string id_TZA15_00 = "TZA15_00";
		public const string id_TWN05_00 = "TWN05_00";
		public const string id_TWN15_00 = "TWN15_00";
		public const string id_TJK = "TJK";
		public const string id_THA10_00 = "THA10_00";
		public const string id_THA15_00 = "THA15_00";
		public const string id_MKD = "MKD";
		public const string id_TLS = "TLS";
		public const string id_TGO = "TGO";
		public const string id_TKL = "TKL";
		public const string id_TON = "TON";
		public const string id_TTO = "TTO";
		public const string id_TUN10_00 = "TUN10_00";
		public const string id_TUR10_00 = "TUR10_00";
		public const string id_TUR15_00 = "TUR15_00";
		public const string id_TKM = "TKM";
		public const string id_TCA = "TCA";
		public const string id_TUV = "TUV";
		public const string id_UGA10_00 = "UGA10_00";
		public const string id_UGA15_00 = "UGA15_00";
		public const string id_UKR05_00 = "UKR05_00";
		public const string id_UKR15_00 = "UKR15_00";
		public const string id_ARE = "ARE";
		/// <summary>
		/// These three keys share the prefix "GBR". None of them is stored under "GBR" alone, so
		/// reaching all three United Kingdom citizen rates takes all three full keys, or a scan of
		/// the list for CountryCode "GBR".
		/// </summary>
		public const string id_GBR05_00 = "GBR05_00";
		public const string id_GBR10_00 = "GBR10_00";
		public const string id_GBR15_00 = "GBR15_00";
		/// <summary>
		/// This constant and the four after it give the United Kingdom status variants their own
		/// codes. None of them has a rate; only the "GBR" entries carry rates.
		/// </summary>
		public const string id_GBD = "GBD";
		public const string id_GBN = "GBN";
		public const string id_GBO = "GBO";
		public const string id_GBP = "GBP";
		public const string id_GBS = "GBS";
		/// <summary>
		/// The United States has the common 05/15 pair. Both entries have CountryCode "USA" and the
		/// display name "United States of America".
		/// </summary>
		public const string id_USA05_00 = "USA05_00";
		public const string id_USA15_00 = "USA15_00";
		/// <summary>
		/// This entry means "Unknown". Like "ZNC", it is a selectable entry with an empty rate.
		/// </summary>
		public const string id_ZZZ = "ZZZ";
		public const string id_URY = "URY";
		public const string id_UMI = "UMI";
		public const string id_UZB = "UZB";
		public const string id_VUT = "VUT";
		public const string id_VAT = "VAT";
		public const string id_VEN = "VEN";
		public const string id_VNM = "VNM";
		public const string id_VGB = "VGB";
		public const string id_VIR = "VIR";
		public const string id_WLF = "WLF";
		public const string id_ESH = "ESH";
		public const string id_YEM = "YEM";
		/// <summary>
		/// The last two constants, for Zambia and Zimbabwe, are each the only entry for their
		/// country, and both are at "15.00".
		/// </summary>
		public const string id_ZMB15_00 = "ZMB15_00";
		public const string id_ZWE15_00 = "ZWE15_00";

		/// <summary>
		/// The single shared instance, created on the first read of Items.
		/// </summary>
		static SARSCountries _default;
		/// <summary>
		/// The constructor is private, so Items is the only way to obtain the list. The entries are
		/// fixed here and nothing in this class adds or removes any later.
		/// </summary>
		SARSCountries()
			: base()
		{
			// This one variable is reused for every entry, and each entry is added to InnerList
			// before the variable is pointed at the next one.
			SARSCountry e;

			// Every entry follows the same steps: construct it with its key, set its display name
			// for the invariant culture ("") and for "af-ZA", set CountryCode, set Rate, then add
			// it. The English and Afrikaans names are identical strings in every entry.
			e = new SARSCountry(id_AFG);
			// This name is registered under the empty culture name, so it is the text available
			// when no specific culture is asked for.
			e.set_Value(@"", @"Afghanistan");
			// Only the invariant name and the "af-ZA" name are set on any entry in this
			// constructor. No name for any other culture is registered here.
			e.set_Value(@"af-ZA", @"Afghanistan");
			// For entries without a rate, CountryCode is the same string as the key.
			e.CountryCode = id_AFG;
			// An empty Rate means no withholding rate is attached to this entry. Code that reads
			// Rate has to handle "" as well as a number.
			e.Rate = @"";
		    // Each entry is fully filled in before it is added, and after the Add the variable
		    // moves on to a new object. Once the constructor returns, no entry in the list is left
		    // half-filled.
		    InnerList.Add(e);

			// Every entry repeats the same five steps. A new entry should copy this shape, using
			// its own id_ constant both in the constructor call and, for an unrated entry, as
			// CountryCode.
			e = new SARSCountry(id_ALA);
			e.set_Value(@"", @"Aland Islands");
			e.set_Value(@"af-ZA", @"Aland Islands");
			e.CountryCode = id_ALA;
			// The empty Rate is a zero-length string, not null. String methods can be called on it
			// without a null check, and a test for "no rate" compares against "".
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ALB);
			e.set_Value(@"", @"Albania");
			e.set_Value(@"af-ZA", @"Albania");
			e.CountryCode = id_ALB;
			e.Rate = @"";
		    InnerList.Add(e);

			// This is the first multi-rate country. Each of its entries sets CountryCode to the
			// bare three-letter code and puts the rate in Rate. Its key is that code with the rate
			// appended.
			e = new SARSCountry(id_DZA10_00);
			e.set_Value(@"", @"Algeria");
			e.set_Value(@"af-ZA", @"Algeria");
			// Rated entries take CountryCode from a literal, because the class defines no id_
			// constant for a bare code such as "DZA". This literal is repeated in each Algeria
			// block, and matching literals are what tie the two entries to one country.
			e.CountryCode = @"DZA";
			// Rates are strings holding two integer digits and two decimals, for example "05.00",
			// "07.50" and "15.00". A value of "00.00" is a present rate of zero, which is
			// different from the empty string.
			e.Rate = @"10.00";
		    // After this Add, e is pointed at a new object. The entry just stored keeps Rate
		    // "10.00" even though the next block sets "15.00" on the variable.
		    InnerList.Add(e);

			// This is a new SARSCountry with its own key. Both Algeria entries sit in the list
			// side by side, and the key indexer tells them apart by key, not by name or
			// CountryCode.
			e = new SARSCountry(id_DZA15_00);
			e.set_Value(@"", @"Algeria");
			e.set_Value(@"af-ZA", @"Algeria");
			e.CountryCode = @"DZA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ASM);
			e.set_Value(@"", @"American Samoa");
			e.set_Value(@"af-ZA", @"American Samoa");
			e.CountryCode = id_ASM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_AND);
			e.set_Value(@"", @"Andorra");
			e.set_Value(@"af-ZA", @"Andorra");
			e.CountryCode = id_AND;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_AGO);
			e.set_Value(@"", @"Angola");
			e.set_Value(@"af-ZA", @"Angola");
			e.CountryCode = id_AGO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_AIA);
			e.set_Value(@"", @"Anguilla");
			e.set_Value(@"af-ZA", @"Anguilla");
			e.CountryCode = id_AIA;
			e.Rate = @"";
		    InnerList.Add(e);

			// Places without residents, such as Antarctica, are built the same way as any other
			// entry: a bare key, the same text for both culture names, and an empty Rate.
			e = new SARSCountry(id_ATA);
			e.set_Value(@"", @"Antarctica");
			e.set_Value(@"af-ZA", @"Antarctica");
			e.CountryCode = id_ATA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ATG);
			e.set_Value(@"", @"Antigua and Barbuda");
			e.set_Value(@"af-ZA", @"Antigua and Barbuda");
			e.CountryCode = id_ATG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ARG);
			e.set_Value(@"", @"Argentina");
			e.set_Value(@"af-ZA", @"Argentina");
			e.CountryCode = id_ARG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ARM);
			e.set_Value(@"", @"Armenia");
			e.set_Value(@"af-ZA", @"Armenia");
			e.CountryCode = id_ARM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ABW);
			e.set_Value(@"", @"Aruba");
			e.set_Value(@"af-ZA", @"Aruba");
			e.CountryCode = id_ABW;
			e.Rate = @"";
		    InnerList.Add(e);

			// The lower-rate entry of a pair is added before the higher one. This holds for every
			// country in the list that has more than one rate.
			e = new SARSCountry(id_AUS05_00);
			// Both Australia entries get the same display name. A list that shows only names would
			// show "Australia" twice, and the key or the Rate is what tells the two apart.
			e.set_Value(@"", @"Australia");
			e.set_Value(@"af-ZA", @"Australia");
			// Both Australia entries set CountryCode to "AUS". Grouping the list by CountryCode
			// gathers the pair, while their keys keep each one separately addressable.
			e.CountryCode = @"AUS";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			// The second entry of the pair is added straight after the first. For every rated
			// pair, the two entries are neighbours in the list.
			e = new SARSCountry(id_AUS15_00);
			e.set_Value(@"", @"Australia");
			e.set_Value(@"af-ZA", @"Australia");
			e.CountryCode = @"AUS";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_AUT05_00);
			e.set_Value(@"", @"Austria");
			e.set_Value(@"af-ZA", @"Austria");
			e.CountryCode = @"AUT";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_AUT15_00);
			e.set_Value(@"", @"Austria");
			e.set_Value(@"af-ZA", @"Austria");
			e.CountryCode = @"AUT";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_AZE);
			e.set_Value(@"", @"Azerbaijan");
			e.set_Value(@"af-ZA", @"Azerbaijan");
			e.CountryCode = id_AZE;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BHS);
			e.set_Value(@"", @"Bahamas");
			e.set_Value(@"af-ZA", @"Bahamas");
			e.CountryCode = id_BHS;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BHR);
			e.set_Value(@"", @"Bahrain");
			e.set_Value(@"af-ZA", @"Bahrain");
			e.CountryCode = id_BHR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BGD);
			e.set_Value(@"", @"Bangladesh");
			e.set_Value(@"af-ZA", @"Bangladesh");
			e.CountryCode = id_BGD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BRB);
			e.set_Value(@"", @"Barbados");
			e.set_Value(@"af-ZA", @"Barbados");
			e.CountryCode = id_BRB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BLR05_00);
			e.set_Value(@"", @"Belarus");
			e.set_Value(@"af-ZA", @"Belarus");
			e.CountryCode = @"BLR";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BLR15_00);
			e.set_Value(@"", @"Belarus");
			e.set_Value(@"af-ZA", @"Belarus");
			e.CountryCode = @"BLR";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BEL05_00);
			e.set_Value(@"", @"Belgium");
			e.set_Value(@"af-ZA", @"Belgium");
			e.CountryCode = @"BEL";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BEL15_00);
			e.set_Value(@"", @"Belgium");
			e.set_Value(@"af-ZA", @"Belgium");
			e.CountryCode = @"BEL";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BLZ);
			e.set_Value(@"", @"Belize");
			e.set_Value(@"af-ZA", @"Belize");
			e.CountryCode = id_BLZ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BEN);
			e.set_Value(@"", @"Benin");
			e.set_Value(@"af-ZA", @"Benin");
			e.CountryCode = id_BEN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BMU);
			e.set_Value(@"", @"Bermuda");
			e.set_Value(@"af-ZA", @"Bermuda");
			e.CountryCode = id_BMU;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BTN);
			e.set_Value(@"", @"Bhutan");
			e.set_Value(@"af-ZA", @"Bhutan");
			e.CountryCode = id_BTN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BOL);
			e.set_Value(@"", @"Bolivia");
			e.set_Value(@"af-ZA", @"Bolivia");
			e.CountryCode = id_BOL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BIH);
			e.set_Value(@"", @"Bosnia and Herzegovina");
			e.set_Value(@"af-ZA", @"Bosnia and Herzegovina");
			e.CountryCode = id_BIH;
			e.Rate = @"";
		    InnerList.Add(e);

			// Botswana's pair starts at "10.00", not "05.00". The lower entry is still the one
			// added first.
			e = new SARSCountry(id_BWA10_00);
			e.set_Value(@"", @"Botswana");
			e.set_Value(@"af-ZA", @"Botswana");
			e.CountryCode = @"BWA";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BWA15_00);
			e.set_Value(@"", @"Botswana");
			e.set_Value(@"af-ZA", @"Botswana");
			e.CountryCode = @"BWA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BVT);
			e.set_Value(@"", @"Bouvet Island");
			e.set_Value(@"af-ZA", @"Bouvet Island");
			e.CountryCode = id_BVT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BRA10_00);
			e.set_Value(@"", @"Brazil");
			e.set_Value(@"af-ZA", @"Brazil");
			e.CountryCode = @"BRA";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BRA15_00);
			e.set_Value(@"", @"Brazil");
			e.set_Value(@"af-ZA", @"Brazil");
			e.CountryCode = @"BRA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			// Territories are built like countries here: a bare key equal to CountryCode, the same
			// text in both cultures, and an empty Rate.
			e = new SARSCountry(id_IOT);
			e.set_Value(@"", @"British Indian Ocean Territory");
			e.set_Value(@"af-ZA", @"British Indian Ocean Territory");
			e.CountryCode = id_IOT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BRN);
			e.set_Value(@"", @"Brunei Darussalam");
			e.set_Value(@"af-ZA", @"Brunei Darussalam");
			e.CountryCode = id_BRN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BGR05_00);
			e.set_Value(@"", @"Bulgaria");
			e.set_Value(@"af-ZA", @"Bulgaria");
			e.CountryCode = @"BGR";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BGR15_00);
			e.set_Value(@"", @"Bulgaria");
			e.set_Value(@"af-ZA", @"Bulgaria");
			e.CountryCode = @"BGR";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_BFA);
			e.set_Value(@"", @"Burkina Faso");
			e.set_Value(@"af-ZA", @"Burkina Faso");
			e.CountryCode = id_BFA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_BDI);
			e.set_Value(@"", @"Burundi");
			e.set_Value(@"af-ZA", @"Burundi");
			e.CountryCode = id_BDI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_KHM);
			e.set_Value(@"", @"Cambodia");
			e.set_Value(@"af-ZA", @"Cambodia");
			e.CountryCode = id_KHM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CMR);
			e.set_Value(@"", @"Cameroon");
			e.set_Value(@"af-ZA", @"Cameroon");
			e.CountryCode = id_CMR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CAN05_00);
			e.set_Value(@"", @"Canada");
			e.set_Value(@"af-ZA", @"Canada");
			e.CountryCode = @"CAN";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CAN15_00);
			e.set_Value(@"", @"Canada");
			e.set_Value(@"af-ZA", @"Canada");
			e.CountryCode = @"CAN";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CPV);
			e.set_Value(@"", @"Cape Verde");
			e.set_Value(@"af-ZA", @"Cape Verde");
			e.CountryCode = id_CPV;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CYM);
			e.set_Value(@"", @"Cayman Islands");
			e.set_Value(@"af-ZA", @"Cayman Islands");
			e.CountryCode = id_CYM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CAF);
			e.set_Value(@"", @"Central African Republic");
			e.set_Value(@"af-ZA", @"Central African Republic");
			e.CountryCode = id_CAF;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TCD);
			e.set_Value(@"", @"Chad");
			e.set_Value(@"af-ZA", @"Chad");
			e.CountryCode = id_TCD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CHL);
			e.set_Value(@"", @"Chile");
			e.set_Value(@"af-ZA", @"Chile");
			e.CountryCode = id_CHL;
			e.Rate = @"";
		    InnerList.Add(e);

			// China is added once, so grouping the list by CountryCode "CHN" yields a single entry
			// with Rate "05.00".
			e = new SARSCountry(id_CHN05_00);
			e.set_Value(@"", @"China");
			e.set_Value(@"af-ZA", @"China");
			e.CountryCode = @"CHN";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CXR);
			e.set_Value(@"", @"Christmas Island");
			e.set_Value(@"af-ZA", @"Christmas Island");
			e.CountryCode = id_CXR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CCK);
			e.set_Value(@"", @"Cocos (Keeling) Island");
			e.set_Value(@"af-ZA", @"Cocos (Keeling) Island");
			e.CountryCode = id_CCK;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_COL);
			e.set_Value(@"", @"Colombia");
			e.set_Value(@"af-ZA", @"Colombia");
			e.CountryCode = id_COL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_COM);
			e.set_Value(@"", @"Comoros");
			e.set_Value(@"af-ZA", @"Comoros");
			e.CountryCode = id_COM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_COG);
			e.set_Value(@"", @"Congo");
			e.set_Value(@"af-ZA", @"Congo");
			e.CountryCode = id_COG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_COK);
			e.set_Value(@"", @"Cook Islands");
			e.set_Value(@"af-ZA", @"Cook Islands");
			e.CountryCode = id_COK;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CRI);
			e.set_Value(@"", @"Costa Rica");
			e.set_Value(@"af-ZA", @"Costa Rica");
			e.CountryCode = id_CRI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_CIV05_00);
			e.set_Value(@"", @"Croatia");
			e.set_Value(@"af-ZA", @"Croatia");
			e.CountryCode = @"HRV";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_HRV10_00);
			e.set_Value(@"", @"Croatia");
			e.set_Value(@"af-ZA", @"Croatia");
			e.CountryCode = @"HRV";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CUB);
			e.set_Value(@"", @"Cuba");
			e.set_Value(@"af-ZA", @"Cuba");
			e.CountryCode = id_CUB;
			e.Rate = @"";
		    InnerList.Add(e);

			// "00.00" here is an explicit zero rate. The entries for Kuwait, Oman and Seychelles
			// use the same value.
			e = new SARSCountry(id_CYP00_00);
			e.set_Value(@"", @"Cyprus");
			e.set_Value(@"af-ZA", @"Cyprus");
			e.CountryCode = @"CYP";
			e.Rate = @"00.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CZE05_00);
			e.set_Value(@"", @"Czech Republic");
			e.set_Value(@"af-ZA", @"Czech Republic");
			e.CountryCode = @"CZE";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CZE15_00);
			e.set_Value(@"", @"Czech Republic");
			e.set_Value(@"af-ZA", @"Czech Republic");
			e.CountryCode = @"CZE";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PRK05_00);
			// Both culture names are stored as written here, without an apostrophe. Code that
			// matches entries by display name has to use this exact text.
			e.set_Value(@"", @"Democratic Peoples Republic of Korea");
			e.set_Value(@"af-ZA", @"Democratic Peoples Republic of Korea");
			e.CountryCode = @"PRK";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PRK15_00);
			e.set_Value(@"", @"Democratic Peoples Republic of Korea");
			e.set_Value(@"af-ZA", @"Democratic Peoples Republic of Korea");
			e.CountryCode = @"PRK";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_COD);
			e.set_Value(@"", @"Democratic Republic of the Congo");
			e.set_Value(@"af-ZA", @"Democratic Republic of the Congo");
			e.CountryCode = id_COD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_DNK05_00);
			e.set_Value(@"", @"Denmark");
			e.set_Value(@"af-ZA", @"Denmark");
			e.CountryCode = @"DNK";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_DNK15_00);
			e.set_Value(@"", @"Denmark");
			e.set_Value(@"af-ZA", @"Denmark");
			e.CountryCode = @"DNK";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_DJI);
			e.set_Value(@"", @"Djibouti");
			e.set_Value(@"af-ZA", @"Djibouti");
			e.CountryCode = id_DJI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_DMA);
			e.set_Value(@"", @"Dominica");
			e.set_Value(@"af-ZA", @"Dominica");
			e.CountryCode = id_DMA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_DOM);
			e.set_Value(@"", @"Dominican Republic");
			e.set_Value(@"af-ZA", @"Dominican Republic");
			e.CountryCode = id_DOM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ECU);
			e.set_Value(@"", @"Ecuador");
			e.set_Value(@"af-ZA", @"Ecuador");
			e.CountryCode = id_ECU;
			e.Rate = @"";
		    InnerList.Add(e);

			// Egypt's only entry is at "15.00". Unlike most rated countries, no lower-rate entry
			// is added before it.
			e = new SARSCountry(id_EGY15_00);
			e.set_Value(@"", @"Egypt");
			e.set_Value(@"af-ZA", @"Egypt");
			e.CountryCode = @"EGY";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SLV);
			e.set_Value(@"", @"El Salvador");
			e.set_Value(@"af-ZA", @"El Salvador");
			e.CountryCode = id_SLV;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GNQ);
			e.set_Value(@"", @"Equatorial Guinea");
			e.set_Value(@"af-ZA", @"Equatorial Guinea");
			e.CountryCode = id_GNQ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ERI);
			e.set_Value(@"", @"Eritrea");
			e.set_Value(@"af-ZA", @"Eritrea");
			e.CountryCode = id_ERI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_EST);
			e.set_Value(@"", @"Estonia");
			e.set_Value(@"af-ZA", @"Estonia");
			e.CountryCode = id_EST;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ETH10_00);
			e.set_Value(@"", @"Ethiopia");
			e.set_Value(@"af-ZA", @"Ethiopia");
			e.CountryCode = @"ETH";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_FLK);
			e.set_Value(@"", @"Falkland Islands (Malvinas)");
			e.set_Value(@"af-ZA", @"Falkland Islands (Malvinas)");
			e.CountryCode = id_FLK;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_FRO);
			e.set_Value(@"", @"Faroe Islands");
			e.set_Value(@"af-ZA", @"Faroe Islands");
			e.CountryCode = id_FRO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_FJI);
			e.set_Value(@"", @"Fiji");
			e.set_Value(@"af-ZA", @"Fiji");
			e.CountryCode = id_FJI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_FIN05_00);
			e.set_Value(@"", @"Finland");
			e.set_Value(@"af-ZA", @"Finland");
			e.CountryCode = @"FIN";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_FIN15_00);
			e.set_Value(@"", @"Finland");
			e.set_Value(@"af-ZA", @"Finland");
			e.CountryCode = @"FIN";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_FRA05_00);
			e.set_Value(@"", @"France");
			e.set_Value(@"af-ZA", @"France");
			e.CountryCode = @"FRA";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_FRA15_00);
			e.set_Value(@"", @"France");
			e.set_Value(@"af-ZA", @"France");
			e.CountryCode = @"FRA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			// This entry comes right after the two France rated entries. It is a separate, unrated
			// entry with its own code, and it does not share CountryCode "FRA".
			e = new SARSCountry(id_FXX);
			e.set_Value(@"", @"France (Metropolitan)");
			e.set_Value(@"af-ZA", @"France (Metropolitan)");
			e.CountryCode = id_FXX;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GUF);
			e.set_Value(@"", @"French Guiana");
			e.set_Value(@"af-ZA", @"French Guiana");
			e.CountryCode = id_GUF;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PYF);
			e.set_Value(@"", @"French Polynesia");
			e.set_Value(@"af-ZA", @"French Polynesia");
			e.CountryCode = id_PYF;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ATF);
			// This display name contains a non-ASCII dash character. The text stored at run time
			// depends on the encoding this source file is saved and compiled with, so re-saving it
			// under another encoding can change the name.
			e.set_Value(@"", @"French Southern Territories – TF");
			e.set_Value(@"af-ZA", @"French Southern Territories – TF");
			e.CountryCode = id_ATF;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GAB);
			e.set_Value(@"", @"Gabon");
			e.set_Value(@"af-ZA", @"Gabon");
			e.CountryCode = id_GAB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GMB);
			e.set_Value(@"", @"Gambia");
			e.set_Value(@"af-ZA", @"Gambia");
			e.CountryCode = id_GMB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GEO);
			e.set_Value(@"", @"Georgia");
			e.set_Value(@"af-ZA", @"Georgia");
			e.CountryCode = id_GEO;
			e.Rate = @"";
		    InnerList.Add(e);

			// The German and Nigerian entries are the only ones whose lower rate has a non-zero
			// fraction: "07.50".
			e = new SARSCountry(id_DEU07_50);
			e.set_Value(@"", @"Germany");
			e.set_Value(@"af-ZA", @"Germany");
			e.CountryCode = @"DEU";
			e.Rate = @"07.50";
		    InnerList.Add(e);

			e = new SARSCountry(id_DEU15_00);
			e.set_Value(@"", @"Germany");
			e.set_Value(@"af-ZA", @"Germany");
			e.CountryCode = @"DEU";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GHA05_00);
			e.set_Value(@"", @"Ghana");
			e.set_Value(@"af-ZA", @"Ghana");
			e.CountryCode = @"GHA";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GHA15_00);
			e.set_Value(@"", @"Ghana");
			e.set_Value(@"af-ZA", @"Ghana");
			e.CountryCode = @"GHA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GIB);
			e.set_Value(@"", @"Gibraltar");
			e.set_Value(@"af-ZA", @"Gibraltar");
			e.CountryCode = id_GIB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GRC05_00);
			e.set_Value(@"", @"Greece");
			e.set_Value(@"af-ZA", @"Greece");
			e.CountryCode = @"GRC";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GRC15_00);
			e.set_Value(@"", @"Greece");
			e.set_Value(@"af-ZA", @"Greece");
			e.CountryCode = @"GRC";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GRL);
			e.set_Value(@"", @"Greenland");
			e.set_Value(@"af-ZA", @"Greenland");
			e.CountryCode = id_GRL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GRD);
			e.set_Value(@"", @"Grenada");
			e.set_Value(@"af-ZA", @"Grenada");
			e.CountryCode = id_GRD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GLP);
			e.set_Value(@"", @"Guadeloupe");
			e.set_Value(@"af-ZA", @"Guadeloupe");
			e.CountryCode = id_GLP;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GUM);
			e.set_Value(@"", @"Guam");
			e.set_Value(@"af-ZA", @"Guam");
			e.CountryCode = id_GUM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GTM);
			e.set_Value(@"", @"Guatemala");
			e.set_Value(@"af-ZA", @"Guatemala");
			e.CountryCode = id_GTM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GGY);
			e.set_Value(@"", @"Guernsey");
			e.set_Value(@"af-ZA", @"Guernsey");
			e.CountryCode = id_GGY;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GIN);
			e.set_Value(@"", @"Guinea");
			e.set_Value(@"af-ZA", @"Guinea");
			e.CountryCode = id_GIN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GNB);
			e.set_Value(@"", @"Guinea-Bissau");
			e.set_Value(@"af-ZA", @"Guinea-Bissau");
			e.CountryCode = id_GNB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GUY);
			e.set_Value(@"", @"Guyana");
			e.set_Value(@"af-ZA", @"Guyana");
			e.CountryCode = id_GUY;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_HTI);
			e.set_Value(@"", @"Haiti");
			e.set_Value(@"af-ZA", @"Haiti");
			e.CountryCode = id_HTI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_HMD);
			// Display names are stored exactly as written, including the lower-case "islands"
			// here. Nothing in this class normalises capitalisation.
			e.set_Value(@"", @"Heard and McDonald islands");
			e.set_Value(@"af-ZA", @"Heard and McDonald islands");
			e.CountryCode = id_HMD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_HND);
			e.set_Value(@"", @"Honduras");
			e.set_Value(@"af-ZA", @"Honduras");
			e.CountryCode = id_HND;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_HKG);
			// Long names like this are stored in full. Nothing here shortens them for display.
			e.set_Value(@"", @"Hong Kong Special Administrative Region of China");
			e.set_Value(@"af-ZA", @"Hong Kong Special Administrative Region of China");
			e.CountryCode = id_HKG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_HUN05_00);
			e.set_Value(@"", @"Hungary");
			e.set_Value(@"af-ZA", @"Hungary");
			e.CountryCode = @"HUN";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_HUN15_00);
			e.set_Value(@"", @"Hungary");
			e.set_Value(@"af-ZA", @"Hungary");
			e.CountryCode = @"HUN";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ISL);
			e.set_Value(@"", @"Iceland");
			e.set_Value(@"af-ZA", @"Iceland");
			e.CountryCode = id_ISL;
			e.Rate = @"";
		    InnerList.Add(e);

			// India's only entry is at "10.00", and no bare "IND" entry exists alongside it.
			e = new SARSCountry(id_IND10_00);
			e.set_Value(@"", @"India");
			e.set_Value(@"af-ZA", @"India");
			e.CountryCode = @"IND";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_IDN10_00);
			e.set_Value(@"", @"Indonesia");
			e.set_Value(@"af-ZA", @"Indonesia");
			e.CountryCode = @"IDN";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_IDN15_00);
			e.set_Value(@"", @"Indonesia");
			e.set_Value(@"af-ZA", @"Indonesia");
			e.CountryCode = @"IDN";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_IRN10_00);
			e.set_Value(@"", @"Iran (Islamic Republic Of)");
			e.set_Value(@"af-ZA", @"Iran (Islamic Republic Of)");
			e.CountryCode = @"IRN";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_IRQ);
			e.set_Value(@"", @"Iraq");
			e.set_Value(@"af-ZA", @"Iraq");
			e.CountryCode = id_IRQ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_IRL00_05);
			e.set_Value(@"", @"Ireland");
			e.set_Value(@"af-ZA", @"Ireland");
			e.CountryCode = @"IRL";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_IRL00_10);
			e.set_Value(@"", @"Ireland");
			e.set_Value(@"af-ZA", @"Ireland");
			e.CountryCode = @"IRL";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_IMN);
			e.set_Value(@"", @"Isle of Man");
			e.set_Value(@"af-ZA", @"Isle of Man");
			e.CountryCode = id_IMN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ISR25_00);
			e.set_Value(@"", @"Israel");
			e.set_Value(@"af-ZA", @"Israel");
			e.CountryCode = @"ISR";
			// "25.00" is the highest rate string in the list. All rates are written with two
			// integer digits, so comparing them as strings gives the numeric order, for example
			// "00.00" < "07.50" < "15.00" < "25.00". The empty Rate of unrated entries sorts
			// before all of them.
			e.Rate = @"25.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ITA05_00);
			e.set_Value(@"", @"Italy");
			e.set_Value(@"af-ZA", @"Italy");
			e.CountryCode = @"ITA";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ITA15_00);
			e.set_Value(@"", @"Italy");
			e.set_Value(@"af-ZA", @"Italy");
			e.CountryCode = @"ITA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			// The Ivory Coast entry is placed after the Italy entries, following its display name,
			// not its code.
			e = new SARSCountry(id_CIV);
			e.set_Value(@"", @"Ivory Coast");
			e.set_Value(@"af-ZA", @"Ivory Coast");
			e.CountryCode = id_CIV;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_JAM);
			e.set_Value(@"", @"Jamaica");
			e.set_Value(@"af-ZA", @"Jamaica");
			e.CountryCode = id_JAM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_JPN05_00);
			e.set_Value(@"", @"Japan");
			e.set_Value(@"af-ZA", @"Japan");
			e.CountryCode = @"JPN";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_JPN15_00);
			e.set_Value(@"", @"Japan");
			e.set_Value(@"af-ZA", @"Japan");
			e.CountryCode = @"JPN";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_JEY);
			e.set_Value(@"", @"Jersey");
			e.set_Value(@"af-ZA", @"Jersey");
			e.CountryCode = id_JEY;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_JOR);
			e.set_Value(@"", @"Jordan");
			e.set_Value(@"af-ZA", @"Jordan");
			e.CountryCode = id_JOR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_KAZ);
			e.set_Value(@"", @"Kazakhstan");
			e.set_Value(@"af-ZA", @"Kazakhstan");
			e.CountryCode = id_KAZ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_KEN);
			e.set_Value(@"", @"Kenya");
			e.set_Value(@"af-ZA", @"Kenya");
			e.CountryCode = id_KEN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_KIR);
			e.set_Value(@"", @"Kiribati");
			e.set_Value(@"af-ZA", @"Kiribati");
			e.CountryCode = id_KIR;
			e.Rate = @"";
		    InnerList.Add(e);

			// Kuwait is added once, with the explicit zero rate, so code that sorts Kuwait among
			// the rated countries sees "00.00" rather than an empty Rate.
			e = new SARSCountry(id_KWT00_00);
			e.set_Value(@"", @"Kuwait");
			e.set_Value(@"af-ZA", @"Kuwait");
			e.CountryCode = @"KWT";
			e.Rate = @"00.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_KGZ);
			e.set_Value(@"", @"Kyrgyzstan");
			e.set_Value(@"af-ZA", @"Kyrgyzstan");
			e.CountryCode = id_KGZ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LAO);
			e.set_Value(@"", @"Lao Peoples Democratic Republic");
			e.set_Value(@"af-ZA", @"Lao Peoples Democratic Republic");
			e.CountryCode = id_LAO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LVA);
			e.set_Value(@"", @"Latvia");
			e.set_Value(@"af-ZA", @"Latvia");
			e.CountryCode = id_LVA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LBN);
			e.set_Value(@"", @"Lebanon");
			e.set_Value(@"af-ZA", @"Lebanon");
			e.CountryCode = id_LBN;
			e.Rate = @"";
		    InnerList.Add(e);

			// Lesotho has one entry at "15.00" and no lower-rate partner.
			e = new SARSCountry(id_LSO15_00);
			e.set_Value(@"", @"Lesotho");
			e.set_Value(@"af-ZA", @"Lesotho");
			e.CountryCode = @"LSO";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_LBR);
			e.set_Value(@"", @"Liberia");
			e.set_Value(@"af-ZA", @"Liberia");
			e.CountryCode = id_LBR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LBY);
			e.set_Value(@"", @"Libyan Arab Jamahiriya");
			e.set_Value(@"af-ZA", @"Libyan Arab Jamahiriya");
			e.CountryCode = id_LBY;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LIE);
			e.set_Value(@"", @"Liechtenstein");
			e.set_Value(@"af-ZA", @"Liechtenstein");
			e.CountryCode = id_LIE;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LTU);
			e.set_Value(@"", @"Lithuania");
			e.set_Value(@"af-ZA", @"Lithuania");
			e.CountryCode = id_LTU;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LUX05_00);
			e.set_Value(@"", @"Luxembourg");
			e.set_Value(@"af-ZA", @"Luxembourg");
			e.CountryCode = @"LUX";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_LUX15_00);
			e.set_Value(@"", @"Luxembourg");
			e.set_Value(@"af-ZA", @"Luxembourg");
			e.CountryCode = @"LUX";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MAC);
			e.set_Value(@"", @"Macao Special Administrative Region of China");
			e.set_Value(@"af-ZA", @"Macao Special Administrative Region of China");
			e.CountryCode = id_MAC;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MDG);
			e.set_Value(@"", @"Madagascar");
			e.set_Value(@"af-ZA", @"Madagascar");
			e.CountryCode = id_MDG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MWI00_15);
			e.set_Value(@"", @"Malawi");
			e.set_Value(@"af-ZA", @"Malawi");
			e.CountryCode = @"MWI";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MYS05_00);
			e.set_Value(@"", @"Malaysia");
			e.set_Value(@"af-ZA", @"Malaysia");
			e.CountryCode = @"MYS";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MYS10_00);
			e.set_Value(@"", @"Malaysia");
			e.set_Value(@"af-ZA", @"Malaysia");
			e.CountryCode = @"MYS";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MDV);
			e.set_Value(@"", @"Maldives");
			e.set_Value(@"af-ZA", @"Maldives");
			e.CountryCode = id_MDV;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MLI);
			e.set_Value(@"", @"Mali");
			e.set_Value(@"af-ZA", @"Mali");
			e.CountryCode = id_MLI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MLT05_00);
			e.set_Value(@"", @"Malta");
			e.set_Value(@"af-ZA", @"Malta");
			e.CountryCode = @"MLT";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MHL);
			e.set_Value(@"", @"Marshall Islands");
			e.set_Value(@"af-ZA", @"Marshall Islands");
			e.CountryCode = id_MHL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MTQ);
			e.set_Value(@"", @"Martinique");
			e.set_Value(@"af-ZA", @"Martinique");
			e.CountryCode = id_MTQ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MRT);
			e.set_Value(@"", @"Mauritania");
			e.set_Value(@"af-ZA", @"Mauritania");
			e.CountryCode = id_MRT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MUS05_00);
			e.set_Value(@"", @"Mauritius");
			e.set_Value(@"af-ZA", @"Mauritius");
			e.CountryCode = @"MUS";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MUS15_00);
			e.set_Value(@"", @"Mauritius");
			e.set_Value(@"af-ZA", @"Mauritius");
			e.CountryCode = @"MUS";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MYT);
			e.set_Value(@"", @"Mayotte");
			e.set_Value(@"af-ZA", @"Mayotte");
			e.CountryCode = id_MYT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MEX05_00);
			e.set_Value(@"", @"Mexico");
			e.set_Value(@"af-ZA", @"Mexico");
			e.CountryCode = @"MEX";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MEX10_00);
			e.set_Value(@"", @"Mexico");
			e.set_Value(@"af-ZA", @"Mexico");
			e.CountryCode = @"MEX";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_FSM);
			e.set_Value(@"", @"Micronesia (Federated States of)");
			e.set_Value(@"af-ZA", @"Micronesia (Federated States of)");
			e.CountryCode = id_FSM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MDA);
			e.set_Value(@"", @"Moldova");
			e.set_Value(@"af-ZA", @"Moldova");
			e.CountryCode = id_MDA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MCO);
			e.set_Value(@"", @"Monaco");
			e.set_Value(@"af-ZA", @"Monaco");
			e.CountryCode = id_MCO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MNG);
			e.set_Value(@"", @"Mongolia");
			e.set_Value(@"af-ZA", @"Mongolia");
			e.CountryCode = id_MNG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MNE);
			e.set_Value(@"", @"Montenegro");
			e.set_Value(@"af-ZA", @"Montenegro");
			e.CountryCode = id_MNE;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MSR);
			e.set_Value(@"", @"Montserrat");
			e.set_Value(@"af-ZA", @"Montserrat");
			e.CountryCode = id_MSR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MAR);
			e.set_Value(@"", @"Morocco");
			e.set_Value(@"af-ZA", @"Morocco");
			e.CountryCode = id_MAR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MOZ08_00);
			e.set_Value(@"", @"Mozambique");
			e.set_Value(@"af-ZA", @"Mozambique");
			e.CountryCode = @"MOZ";
			// The single-digit rate is written with a leading zero so it keeps the five-character
			// format of the other rates.
			e.Rate = @"08.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MOZ15_00);
			e.set_Value(@"", @"Mozambique");
			e.set_Value(@"af-ZA", @"Mozambique");
			e.CountryCode = @"MOZ";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MMR);
			e.set_Value(@"", @"Myanmar");
			e.set_Value(@"af-ZA", @"Myanmar");
			e.CountryCode = id_MMR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NAM05_00);
			e.set_Value(@"", @"Namibia");
			e.set_Value(@"af-ZA", @"Namibia");
			e.CountryCode = @"NAM";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NAM15_00);
			e.set_Value(@"", @"Namibia");
			e.set_Value(@"af-ZA", @"Namibia");
			e.CountryCode = @"NAM";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NRU);
			e.set_Value(@"", @"Nauru");
			e.set_Value(@"af-ZA", @"Nauru");
			e.CountryCode = id_NRU;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NPL);
			e.set_Value(@"", @"Nepal");
			e.set_Value(@"af-ZA", @"Nepal");
			e.CountryCode = id_NPL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NLD05_00);
			e.set_Value(@"", @"Netherlands");
			e.set_Value(@"af-ZA", @"Netherlands");
			e.CountryCode = @"NLD";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NLD15_00);
			e.set_Value(@"", @"Netherlands");
			e.set_Value(@"af-ZA", @"Netherlands");
			e.CountryCode = @"NLD";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			// Like the other bare-key entries, this one has an empty Rate and its key as its
			// CountryCode. It can still be looked up and stored even though the code is no longer
			// current.
			e = new SARSCountry(id_ANT);
			e.set_Value(@"", @"Netherlands Antilles");
			e.set_Value(@"af-ZA", @"Netherlands Antilles");
			e.CountryCode = id_ANT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NTZ);
			e.set_Value(@"", @"Neutral Zone");
			e.set_Value(@"af-ZA", @"Neutral Zone");
			e.CountryCode = id_NTZ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NCL);
			e.set_Value(@"", @"New Caledonia");
			e.set_Value(@"af-ZA", @"New Caledonia");
			e.CountryCode = id_NCL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NZL05_00);
			e.set_Value(@"", @"New Zealand");
			e.set_Value(@"af-ZA", @"New Zealand");
			e.CountryCode = @"NZL";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NZL15_00);
			e.set_Value(@"", @"New Zealand");
			e.set_Value(@"af-ZA", @"New Zealand");
			e.CountryCode = @"NZL";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NIC);
			e.set_Value(@"", @"Nicaragua");
			e.set_Value(@"af-ZA", @"Nicaragua");
			e.CountryCode = id_NIC;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NER);
			e.set_Value(@"", @"Niger");
			e.set_Value(@"af-ZA", @"Niger");
			e.CountryCode = id_NER;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NGA07_50);
			e.set_Value(@"", @"Nigeria");
			e.set_Value(@"af-ZA", @"Nigeria");
			e.CountryCode = @"NGA";
			e.Rate = @"07.50";
		    InnerList.Add(e);

			e = new SARSCountry(id_NGA15_00);
			e.set_Value(@"", @"Nigeria");
			e.set_Value(@"af-ZA", @"Nigeria");
			e.CountryCode = @"NGA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NIU);
			e.set_Value(@"", @"Niue");
			e.set_Value(@"af-ZA", @"Niue");
			e.CountryCode = id_NIU;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NFK);
			e.set_Value(@"", @"Norfolk Island");
			e.set_Value(@"af-ZA", @"Norfolk Island");
			e.CountryCode = id_NFK;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_MNP);
			e.set_Value(@"", @"Northern Mariana Islands");
			e.set_Value(@"af-ZA", @"Northern Mariana Islands");
			e.CountryCode = id_MNP;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_NOR05_00);
			e.set_Value(@"", @"Norway");
			e.set_Value(@"af-ZA", @"Norway");
			e.CountryCode = @"NOR";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_NOR15_00);
			e.set_Value(@"", @"Norway");
			e.set_Value(@"af-ZA", @"Norway");
			e.CountryCode = @"NOR";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			// This entry sits between Norway and Oman because its display name starts with
			// "Occupied".
			e = new SARSCountry(id_PSE);
			e.set_Value(@"", @"Occupied Palestinian Territory");
			e.set_Value(@"af-ZA", @"Occupied Palestinian Territory");
			e.CountryCode = id_PSE;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_OMN00_00);
			e.set_Value(@"", @"Oman");
			e.set_Value(@"af-ZA", @"Oman");
			e.CountryCode = @"OMN";
			e.Rate = @"00.00";
		    InnerList.Add(e);

			// This catch-all entry is placed where its "ZNC" code falls in the order, not where
			// its display name ("Any Country Not on this List") would sort alphabetically.
			e = new SARSCountry(id_ZNC);
			e.set_Value(@"", @"Any Country Not on this List");
			e.set_Value(@"af-ZA", @"Any Country Not on this List");
			e.CountryCode = id_ZNC;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PAK10_00);
			e.set_Value(@"", @"Pakistan");
			e.set_Value(@"af-ZA", @"Pakistan");
			e.CountryCode = @"PAK";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PAK15_00);
			e.set_Value(@"", @"Pakistan");
			e.set_Value(@"af-ZA", @"Pakistan");
			e.CountryCode = @"PAK";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PLW);
			e.set_Value(@"", @"Palau");
			e.set_Value(@"af-ZA", @"Palau");
			e.CountryCode = id_PLW;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PAN);
			e.set_Value(@"", @"Panama");
			e.set_Value(@"af-ZA", @"Panama");
			e.CountryCode = id_PAN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PNG);
			e.set_Value(@"", @"Papua New Guinea");
			e.set_Value(@"af-ZA", @"Papua New Guinea");
			e.CountryCode = id_PNG;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PRY);
			e.set_Value(@"", @"Paraguay");
			e.set_Value(@"af-ZA", @"Paraguay");
			e.CountryCode = id_PRY;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PER);
			e.set_Value(@"", @"Peru");
			e.set_Value(@"af-ZA", @"Peru");
			e.CountryCode = id_PER;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PHL);
			e.set_Value(@"", @"Philippines");
			e.set_Value(@"af-ZA", @"Philippines");
			e.CountryCode = id_PHL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_PCN);
			e.set_Value(@"", @"Pitcairn");
			e.set_Value(@"af-ZA", @"Pitcairn");
			e.CountryCode = id_PCN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_POL05_00);
			e.set_Value(@"", @"Poland");
			e.set_Value(@"af-ZA", @"Poland");
			e.CountryCode = @"POL";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_POL15_00);
			e.set_Value(@"", @"Poland");
			e.set_Value(@"af-ZA", @"Poland");
			e.CountryCode = @"POL";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PRT10_00);
			e.set_Value(@"", @"Portugal");
			e.set_Value(@"af-ZA", @"Portugal");
			e.CountryCode = @"PRT";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PRT15_00);
			e.set_Value(@"", @"Portugal");
			e.set_Value(@"af-ZA", @"Portugal");
			e.CountryCode = @"PRT";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_PRI);
			e.set_Value(@"", @"Puerto Rico");
			e.set_Value(@"af-ZA", @"Puerto Rico");
			e.CountryCode = id_PRI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_QAT);
			e.set_Value(@"", @"Qatar");
			e.set_Value(@"af-ZA", @"Qatar");
			e.CountryCode = id_QAT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_KOR);
			// Korea, named "Republic of Korea", sits among the "R" names and is unrated. The rated
			// "PRK" entries are under "Democratic Peoples Republic of Korea" further up.
			e.set_Value(@"", @"Republic of Korea");
			e.set_Value(@"af-ZA", @"Republic of Korea");
			e.CountryCode = id_KOR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_REU);
			e.set_Value(@"", @"Reunion");
			e.set_Value(@"af-ZA", @"Reunion");
			e.CountryCode = id_REU;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ROU15_00);
			e.set_Value(@"", @"Romania");
			e.set_Value(@"af-ZA", @"Romania");
			e.CountryCode = @"ROU";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_RUS10_00);
			e.set_Value(@"", @"Russian Federation");
			e.set_Value(@"af-ZA", @"Russian Federation");
			e.CountryCode = @"RUS";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_RUS15_00);
			e.set_Value(@"", @"Russian Federation");
			e.set_Value(@"af-ZA", @"Russian Federation");
			e.CountryCode = @"RUS";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_RWA10_00);
			e.set_Value(@"", @"Rwanda");
			e.set_Value(@"af-ZA", @"Rwanda");
			e.CountryCode = @"RWA";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_RWA15_00);
			e.set_Value(@"", @"Rwanda");
			e.set_Value(@"af-ZA", @"Rwanda");
			e.CountryCode = @"RWA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SHN);
			e.set_Value(@"", @"Saint Helena");
			e.set_Value(@"af-ZA", @"Saint Helena");
			e.CountryCode = id_SHN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_KNA);
			e.set_Value(@"", @"Saint Kitts and Nevis");
			e.set_Value(@"af-ZA", @"Saint Kitts and Nevis");
			e.CountryCode = id_KNA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_LCA);
			e.set_Value(@"", @"Saint Lucia");
			e.set_Value(@"af-ZA", @"Saint Lucia");
			e.CountryCode = id_LCA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SPM);
			e.set_Value(@"", @"Saint Pierre and Miquelon");
			e.set_Value(@"af-ZA", @"Saint Pierre and Miquelon");
			e.CountryCode = id_SPM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_VCT);
			e.set_Value(@"", @"Saint Vincent and the Grenadines");
			e.set_Value(@"af-ZA", @"Saint Vincent and the Grenadines");
			e.CountryCode = id_VCT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_WSM);
			e.set_Value(@"", @"Samoa");
			e.set_Value(@"af-ZA", @"Samoa");
			e.CountryCode = id_WSM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SMR);
			e.set_Value(@"", @"San Marino");
			e.set_Value(@"af-ZA", @"San Marino");
			e.CountryCode = id_SMR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_STP);
			e.set_Value(@"", @"Sao Tome and Principe");
			e.set_Value(@"af-ZA", @"Sao Tome and Principe");
			e.CountryCode = id_STP;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SAU05_00);
			e.set_Value(@"", @"Saudi Arabia");
			e.set_Value(@"af-ZA", @"Saudi Arabia");
			e.CountryCode = @"SAU";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SAU10_00);
			e.set_Value(@"", @"Saudi Arabia");
			e.set_Value(@"af-ZA", @"Saudi Arabia");
			e.CountryCode = @"SAU";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SEN);
			e.set_Value(@"", @"Senegal");
			e.set_Value(@"af-ZA", @"Senegal");
			e.CountryCode = id_SEN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SRB);
			e.set_Value(@"", @"Serbia");
			e.set_Value(@"af-ZA", @"Serbia");
			e.CountryCode = id_SRB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SYC00_00);
			e.set_Value(@"", @"Seychelles");
			e.set_Value(@"af-ZA", @"Seychelles");
			e.CountryCode = @"SYC";
			e.Rate = @"00.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SLE);
			e.set_Value(@"", @"Sierra Leone");
			e.set_Value(@"af-ZA", @"Sierra Leone");
			e.CountryCode = id_SLE;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SGP05_00);
			e.set_Value(@"", @"Singapore");
			e.set_Value(@"af-ZA", @"Singapore");
			e.CountryCode = @"SGP";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SGP15_00);
			e.set_Value(@"", @"Singapore");
			e.set_Value(@"af-ZA", @"Singapore");
			e.CountryCode = @"SGP";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SVK05_00);
			e.set_Value(@"", @"Slovakia");
			e.set_Value(@"af-ZA", @"Slovakia");
			e.CountryCode = @"SVK";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SVK15_00);
			e.set_Value(@"", @"Slovakia");
			e.set_Value(@"af-ZA", @"Slovakia");
			e.CountryCode = @"SVK";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SVN);
			e.set_Value(@"", @"Slovenia");
			e.set_Value(@"af-ZA", @"Slovenia");
			e.CountryCode = id_SVN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SLB);
			e.set_Value(@"", @"Solomon Islands");
			e.set_Value(@"af-ZA", @"Solomon Islands");
			e.CountryCode = id_SLB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SOM);
			e.set_Value(@"", @"Somalia");
			e.set_Value(@"af-ZA", @"Somalia");
			e.CountryCode = id_SOM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ZAF);
			e.set_Value(@"", @"South Africa");
			e.set_Value(@"af-ZA", @"South Africa");
			e.CountryCode = id_ZAF;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SGS);
			e.set_Value(@"", @"South Georgia and South Sandwich Is.");
			e.set_Value(@"af-ZA", @"South Georgia and South Sandwich Is.");
			e.CountryCode = id_SGS;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ESP05_00);
			e.set_Value(@"", @"Spain");
			e.set_Value(@"af-ZA", @"Spain");
			e.CountryCode = @"ESP";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ESP15_00);
			e.set_Value(@"", @"Spain");
			e.set_Value(@"af-ZA", @"Spain");
			e.CountryCode = @"ESP";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_LKA);
			e.set_Value(@"", @"Sri Lanka");
			e.set_Value(@"af-ZA", @"Sri Lanka");
			e.CountryCode = id_LKA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SDN);
			e.set_Value(@"", @"Sudan");
			e.set_Value(@"af-ZA", @"Sudan");
			e.CountryCode = id_SDN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SUR);
			e.set_Value(@"", @"Suriname");
			e.set_Value(@"af-ZA", @"Suriname");
			e.CountryCode = id_SUR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SJM);
			e.set_Value(@"", @"Svalbard and Jan Mayen Islands");
			e.set_Value(@"af-ZA", @"Svalbard and Jan Mayen Islands");
			e.CountryCode = id_SJM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_SWZ10_00);
			e.set_Value(@"", @"Swaziland");
			e.set_Value(@"af-ZA", @"Swaziland");
			e.CountryCode = @"SWZ";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SWZ15_00);
			e.set_Value(@"", @"Swaziland");
			e.set_Value(@"af-ZA", @"Swaziland");
			e.CountryCode = @"SWZ";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SWE05_00);
			e.set_Value(@"", @"Sweden");
			e.set_Value(@"af-ZA", @"Sweden");
			e.CountryCode = @"SWE";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SWE15_00);
			e.set_Value(@"", @"Sweden");
			e.set_Value(@"af-ZA", @"Sweden");
			e.CountryCode = @"SWE";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CHE05_00);
			e.set_Value(@"", @"Switzerland");
			e.set_Value(@"af-ZA", @"Switzerland");
			e.CountryCode = @"CHE";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_CHE15_00);
			e.set_Value(@"", @"Switzerland");
			e.set_Value(@"af-ZA", @"Switzerland");
			e.CountryCode = @"CHE";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_SYR);
			e.set_Value(@"", @"Syrian Arab Republic");
			e.set_Value(@"af-ZA", @"Syrian Arab Republic");
			e.CountryCode = id_SYR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TZA10_00);
			// This display name begins with "United", yet the two entries sit between Syria and
			// Taiwan rather than among the other "United" names.
			e.set_Value(@"", @"United Republic of Tanzania");
			e.set_Value(@"af-ZA", @"United Republic of Tanzania");
			e.CountryCode = @"TZA";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TZA15_00);
			e.set_Value(@"", @"United Republic of Tanzania");
			e.set_Value(@"af-ZA", @"United Republic of Tanzania");
			e.CountryCode = @"TZA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TWN05_00);
			e.set_Value(@"", @"Taiwan (Province of China)");
			e.set_Value(@"af-ZA", @"Taiwan (Province of China)");
			e.CountryCode = @"TWN";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TWN15_00);
			e.set_Value(@"", @"Taiwan (Province of China)");
			e.set_Value(@"af-ZA", @"Taiwan (Province of China)");
			e.CountryCode = @"TWN";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TJK);
			e.set_Value(@"", @"Tajikistan");
			e.set_Value(@"af-ZA", @"Tajikistan");
			e.CountryCode = id_TJK;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_THA10_00);
			e.set_Value(@"", @"Thailand");
			e.set_Value(@"af-ZA", @"Thailand");
			e.CountryCode = @"THA";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_THA15_00);
			e.set_Value(@"", @"Thailand");
			e.set_Value(@"af-ZA", @"Thailand");
			e.CountryCode = @"THA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_MKD);
			e.set_Value(@"", @"The Former Yugoslav Republic of Macedonia");
			e.set_Value(@"af-ZA", @"The Former Yugoslav Republic of Macedonia");
			e.CountryCode = id_MKD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TLS);
			e.set_Value(@"", @"Timor-Leste");
			e.set_Value(@"af-ZA", @"Timor-Leste");
			e.CountryCode = id_TLS;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TGO);
			e.set_Value(@"", @"Togo");
			e.set_Value(@"af-ZA", @"Togo");
			e.CountryCode = id_TGO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TKL);
			e.set_Value(@"", @"Tokelau");
			e.set_Value(@"af-ZA", @"Tokelau");
			e.CountryCode = id_TKL;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TON);
			e.set_Value(@"", @"Tonga");
			e.set_Value(@"af-ZA", @"Tonga");
			e.CountryCode = id_TON;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TTO);
			e.set_Value(@"", @"Trinidad and Tobago");
			e.set_Value(@"af-ZA", @"Trinidad and Tobago");
			e.CountryCode = id_TTO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TUN10_00);
			e.set_Value(@"", @"Tunisia");
			e.set_Value(@"af-ZA", @"Tunisia");
			e.CountryCode = @"TUN";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TUR10_00);
			e.set_Value(@"", @"Turkey");
			e.set_Value(@"af-ZA", @"Turkey");
			e.CountryCode = @"TUR";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TUR15_00);
			e.set_Value(@"", @"Turkey");
			e.set_Value(@"af-ZA", @"Turkey");
			e.CountryCode = @"TUR";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_TKM);
			e.set_Value(@"", @"Turkmenistan");
			e.set_Value(@"af-ZA", @"Turkmenistan");
			e.CountryCode = id_TKM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TCA);
			e.set_Value(@"", @"Turks and Caicos islands");
			e.set_Value(@"af-ZA", @"Turks and Caicos islands");
			e.CountryCode = id_TCA;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_TUV);
			e.set_Value(@"", @"Tuvalu");
			e.set_Value(@"af-ZA", @"Tuvalu");
			e.CountryCode = id_TUV;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_UGA10_00);
			e.set_Value(@"", @"Uganda");
			e.set_Value(@"af-ZA", @"Uganda");
			e.CountryCode = @"UGA";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_UGA15_00);
			e.set_Value(@"", @"Uganda");
			e.set_Value(@"af-ZA", @"Uganda");
			e.CountryCode = @"UGA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_UKR05_00);
			e.set_Value(@"", @"Ukraine");
			e.set_Value(@"af-ZA", @"Ukraine");
			e.CountryCode = @"UKR";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_UKR15_00);
			e.set_Value(@"", @"Ukraine");
			e.set_Value(@"af-ZA", @"Ukraine");
			e.CountryCode = @"UKR";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ARE);
			e.set_Value(@"", @"United Arab Emirates");
			e.set_Value(@"af-ZA", @"United Arab Emirates");
			e.CountryCode = id_ARE;
			e.Rate = @"";
		    InnerList.Add(e);

			// The United Kingdom is the only country with three rated entries: "05.00", "10.00"
			// and "15.00". All three share the display name and the CountryCode "GBR".
			e = new SARSCountry(id_GBR05_00);
			e.set_Value(@"", @"United Kingdom of Great Britain (Citizen)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Citizen)");
			e.CountryCode = @"GBR";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GBR10_00);
			e.set_Value(@"", @"United Kingdom of Great Britain (Citizen)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Citizen)");
			e.CountryCode = @"GBR";
			e.Rate = @"10.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GBR15_00);
			e.set_Value(@"", @"United Kingdom of Great Britain (Citizen)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Citizen)");
			e.CountryCode = @"GBR";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_GBD);
			// The five status variants differ from the citizen entries in both key and
			// CountryCode, so matching on CountryCode "GBR" does not pick them up.
			e.set_Value(@"", @"United Kingdom of Great Britain (Dep Territories Citizen)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Dep Territories Citizen)");
			e.CountryCode = id_GBD;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GBN);
			e.set_Value(@"", @"United Kingdom of Great Britain (National Overseas)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (National Overseas)");
			e.CountryCode = id_GBN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GBO);
			e.set_Value(@"", @"United Kingdom of Great Britain (Overseas citizen)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Overseas citizen)");
			e.CountryCode = id_GBO;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_GBP);
			e.set_Value(@"", @"United Kingdom of Great Britain (Protected Person)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Protected Person)");
			e.CountryCode = id_GBP;
			e.Rate = @"";
		    InnerList.Add(e);

			// This is the last of the five unrated United Kingdom status variants. Each of them
			// uses its own bare key as CountryCode.
			e = new SARSCountry(id_GBS);
			e.set_Value(@"", @"United Kingdom of Great Britain (Subject)");
			e.set_Value(@"af-ZA", @"United Kingdom of Great Britain (Subject)");
			e.CountryCode = id_GBS;
			e.Rate = @"";
		    InnerList.Add(e);

			// The United States pair is added after the United Kingdom variants and before the
			// "Unknown" entry.
			e = new SARSCountry(id_USA05_00);
			e.set_Value(@"", @"United States of America");
			e.set_Value(@"af-ZA", @"United States of America");
			e.CountryCode = @"USA";
			e.Rate = @"05.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_USA15_00);
			e.set_Value(@"", @"United States of America");
			e.set_Value(@"af-ZA", @"United States of America");
			e.CountryCode = @"USA";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			// This "Unknown" entry sits among the "U" names in the order and has no rate.
			e = new SARSCountry(id_ZZZ);
			e.set_Value(@"", @"Unknown");
			e.set_Value(@"af-ZA", @"Unknown");
			e.CountryCode = id_ZZZ;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_URY);
			e.set_Value(@"", @"Uruguay");
			e.set_Value(@"af-ZA", @"Uruguay");
			e.CountryCode = id_URY;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_UMI);
			// The name begins with "US", and the entry is placed after Uruguay.
			e.set_Value(@"", @"US Minor Outlying Islands");
			e.set_Value(@"af-ZA", @"US Minor Outlying Islands");
			e.CountryCode = id_UMI;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_UZB);
			e.set_Value(@"", @"Uzbekistan");
			e.set_Value(@"af-ZA", @"Uzbekistan");
			e.CountryCode = id_UZB;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_VUT);
			e.set_Value(@"", @"Vanuatu");
			e.set_Value(@"af-ZA", @"Vanuatu");
			e.CountryCode = id_VUT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_VAT);
			e.set_Value(@"", @"Vatican City State (Holy See)");
			e.set_Value(@"af-ZA", @"Vatican City State (Holy See)");
			e.CountryCode = id_VAT;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_VEN);
			e.set_Value(@"", @"Venezuela");
			e.set_Value(@"af-ZA", @"Venezuela");
			e.CountryCode = id_VEN;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_VNM);
			e.set_Value(@"", @"Vietnam");
			e.set_Value(@"af-ZA", @"Vietnam");
			e.CountryCode = id_VNM;
			e.Rate = @"";
		    InnerList.Add(e);

			// The British and the US Virgin Islands are two separate unrated entries with
			// different bare keys.
			e = new SARSCountry(id_VGB);
			e.set_Value(@"", @"Virgin Islands (British)");
			e.set_Value(@"af-ZA", @"Virgin Islands (British)");
			e.CountryCode = id_VGB;
			e.Rate = @"";
		    InnerList.Add(e);

			// This entry is unrated and separate from the United States pair. It does not share
			// CountryCode "USA".
			e = new SARSCountry(id_VIR);
			e.set_Value(@"", @"Virgin Islands (United States)");
			e.set_Value(@"af-ZA", @"Virgin Islands (United States)");
			e.CountryCode = id_VIR;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_WLF);
			e.set_Value(@"", @"Wallis and Futuna Islands");
			e.set_Value(@"af-ZA", @"Wallis and Futuna Islands");
			e.CountryCode = id_WLF;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ESH);
			e.set_Value(@"", @"Western Sahara");
			e.set_Value(@"af-ZA", @"Western Sahara");
			e.CountryCode = id_ESH;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_YEM);
			e.set_Value(@"", @"Yemen");
			e.set_Value(@"af-ZA", @"Yemen");
			e.CountryCode = id_YEM;
			e.Rate = @"";
		    InnerList.Add(e);

			e = new SARSCountry(id_ZMB15_00);
			e.set_Value(@"", @"Zambia");
			e.set_Value(@"af-ZA", @"Zambia");
			e.CountryCode = @"ZMB";
			e.Rate = @"15.00";
		    InnerList.Add(e);

			e = new SARSCountry(id_ZWE15_00);
			e.set_Value(@"", @"Zimbabwe");
			e.set_Value(@"af-ZA", @"Zimbabwe");
			e.CountryCode = @"ZWE";
			e.Rate = @"15.00";
		    // After this last Add the constructor returns with the list complete. Items stores the
		    // result, and nothing later in this class adds to it or removes from it.
		    InnerList.Add(e);

		}

		/// <summary>
		/// The shared list instance. It is built in full on the first read, and every later read
		/// returns that same object.
		/// </summary>
		public static SARSCountries Items
		{
			// Apart from the first call, the getter only returns the stored reference.
			get
			{
				// The list is built lazily, so its construction cost is paid only when the list is
				// first used.
				if (_default == null) {
				    // Until this assignment completes, _default stays null. If the constructor
				    // throws, nothing is stored, and the next read of Items runs the constructor
				    // again from the start.
				    _default = new SARSCountries();
				}
				// Every caller receives the same object, so a change to one of its entries, such
				// as a new Rate value, would be seen by every other caller.
				return _default;
			}
		}

		/// <summary>
		/// Each accessor reads through Items, so the first call to any of them also builds the
		/// list. Each one returns the entry stored under its matching id_ constant.
		/// </summary>
		public static SARSCountry AFG { get { return Items[id_AFG]; } }
		/// <summary>
		/// Each accessor does a fresh key lookup on every call instead of keeping the entry in a
		/// field of its own. The object returned is still the one held in the shared list.
		/// </summary>
		public static SARSCountry ALA { get { return Items[id_ALA]; } }
		public static SARSCountry ALB { get { return Items[id_ALB]; } }
		/// <summary>
		/// A rated country has one accessor per rate and no accessor named by its bare code.
		/// Algeria has DZA10_00 and DZA15_00 but no DZA.
		/// </summary>
		public static SARSCountry DZA10_00 { get { return Items[id_DZA10_00]; } }
		public static SARSCountry DZA15_00 { get { return Items[id_DZA15_00]; } }
		public static SARSCountry ASM { get { return Items[id_ASM]; } }
		public static SARSCountry AND { get { return Items[id_AND]; } }
		public static SARSCountry AGO { get { return Items[id_AGO]; } }
		public static SARSCountry AIA { get { return Items[id_AIA]; } }
		public static SARSCountry ATA { get { return Items[id_ATA]; } }
		public static SARSCountry ATG { get { return Items[id_ATG]; } }
		public static SARSCountry ARG { get { return Items[id_ARG]; } }
		public static SARSCountry ARM { get { return Items[id_ARM]; } }
		public static SARSCountry ABW { get { return Items[id_ABW]; } }
		public static SARSCountry AUS05_00 { get { return Items[id_AUS05_00]; } }
		public static SARSCountry AUS15_00 { get { return Items[id_AUS15_00]; } }
		public static SARSCountry AUT05_00 { get { return Items[id_AUT05_00]; } }
		public static SARSCountry AUT15_00 { get { return Items[id_AUT15_00]; } }
		public static SARSCountry AZE { get { return Items[id_AZE]; } }
		public static SARSCountry BHS { get { return Items[id_BHS]; } }
		public static SARSCountry BHR { get { return Items[id_BHR]; } }
		public static SARSCountry BGD { get { return Items[id_BGD]; } }
		public static SARSCountry BRB { get { return Items[id_BRB]; } }
		public static SARSCountry BLR05_00 { get { return Items[id_BLR05_00]; } }
		public static SARSCountry BLR15_00 { get { return Items[id_BLR15_00]; } }
		public static SARSCountry BEL05_00 { get { return Items[id_BEL05_00]; } }
		public static SARSCountry BEL15_00 { get { return Items[id_BEL15_00]; } }
		public static SARSCountry BLZ { get { return Items[id_BLZ]; } }
		public static SARSCountry BEN { get { return Items[id_BEN]; } }
		public static SARSCountry BMU { get { return Items[id_BMU]; } }
		public static SARSCountry BTN { get { return Items[id_BTN]; } }
		public static SARSCountry BOL { get { return Items[id_BOL]; } }
		public static SARSCountry BIH { get { return Items[id_BIH]; } }
		public static SARSCountry BWA10_00 { get { return Items[id_BWA10_00]; } }
		public static SARSCountry BWA15_00 { get { return Items[id_BWA15_00]; } }
		public static SARSCountry BVT { get { return Items[id_BVT]; } }
		public static SARSCountry BRA10_00 { get { return Items[id_BRA10_00]; } }
		public static SARSCountry BRA15_00 { get { return Items[id_BRA15_00]; } }
		public static SARSCountry IOT { get { return Items[id_IOT]; } }
		public static SARSCountry BRN { get { return Items[id_BRN]; } }
		public static SARSCountry BGR05_00 { get { return Items[id_BGR05_00]; } }
		public static SARSCountry BGR15_00 { get { return Items[id_BGR15_00]; } }
		public static SARSCountry BFA { get { return Items[id_BFA]; } }
		public static SARSCountry BDI { get { return Items[id_BDI]; } }
		public static SARSCountry KHM { get { return Items[id_KHM]; } }
		public static SARSCountry CMR { get { return Items[id_CMR]; } }
		public static SARSCountry CAN05_00 { get { return Items[id_CAN05_00]; } }
		public static SARSCountry CAN15_00 { get { return Items[id_CAN15_00]; } }
		public static SARSCountry CPV { get { return Items[id_CPV]; } }
		public static SARSCountry CYM { get { return Items[id_CYM]; } }
		public static SARSCountry CAF { get { return Items[id_CAF]; } }
		public static SARSCountry TCD { get { return Items[id_TCD]; } }
		public static SARSCountry CHL { get { return Items[id_CHL]; } }
		/// <summary>
		/// Even single-rated China is reached through a rate-suffixed name. No accessor is called
		/// CHN.
		/// </summary>
		public static SARSCountry CHN05_00 { get { return Items[id_CHN05_00]; } }
		public static SARSCountry CXR { get { return Items[id_CXR]; } }
		public static SARSCountry CCK { get { return Items[id_CCK]; } }
		public static SARSCountry COL { get { return Items[id_COL]; } }
		public static SARSCountry COM { get { return Items[id_COM]; } }
		public static SARSCountry COG { get { return Items[id_COG]; } }
		public static SARSCountry COK { get { return Items[id_COK]; } }
		public static SARSCountry CRI { get { return Items[id_CRI]; } }
		public static SARSCountry CIV05_00 { get { return Items[id_CIV05_00]; } }
		public static SARSCountry HRV10_00 { get { return Items[id_HRV10_00]; } }
		public static SARSCountry CUB { get { return Items[id_CUB]; } }
		/// <summary>
		/// Returns the Cyprus entry whose Rate is "00.00", not an entry with an empty Rate.
		/// </summary>
		public static SARSCountry CYP00_00 { get { return Items[id_CYP00_00]; } }
		public static SARSCountry CZE05_00 { get { return Items[id_CZE05_00]; } }
		public static SARSCountry CZE15_00 { get { return Items[id_CZE15_00]; } }
		public static SARSCountry PRK05_00 { get { return Items[id_PRK05_00]; } }
		public static SARSCountry PRK15_00 { get { return Items[id_PRK15_00]; } }
		public static SARSCountry COD { get { return Items[id_COD]; } }
		public static SARSCountry DNK05_00 { get { return Items[id_DNK05_00]; } }
		public static SARSCountry DNK15_00 { get { return Items[id_DNK15_00]; } }
		public static SARSCountry DJI { get { return Items[id_DJI]; } }
		public static SARSCountry DMA { get { return Items[id_DMA]; } }
		public static SARSCountry DOM { get { return Items[id_DOM]; } }
		public static SARSCountry ECU { get { return Items[id_ECU]; } }
		public static SARSCountry EGY15_00 { get { return Items[id_EGY15_00]; } }
		public static SARSCountry SLV { get { return Items[id_SLV]; } }
		public static SARSCountry GNQ { get { return Items[id_GNQ]; } }
		public static SARSCountry ERI { get { return Items[id_ERI]; } }
		public static SARSCountry EST { get { return Items[id_EST]; } }
		public static SARSCountry ETH10_00 { get { return Items[id_ETH10_00]; } }
		public static SARSCountry FLK { get { return Items[id_FLK]; } }
		public static SARSCountry FRO { get { return Items[id_FRO]; } }
		public static SARSCountry FJI { get { return Items[id_FJI]; } }
		public static SARSCountry FIN05_00 { get { return Items[id_FIN05_00]; } }
		public static SARSCountry FIN15_00 { get { return Items[id_FIN15_00]; } }
		public static SARSCountry FRA05_00 { get { return Items[id_FRA05_00]; } }
		public static SARSCountry FRA15_00 { get { return Items[id_FRA15_00]; } }
		public static SARSCountry FXX { get { return Items[id_FXX]; } }
		public static SARSCountry GUF { get { return Items[id_GUF]; } }
		public static SARSCountry PYF { get { return Items[id_PYF]; } }
		public static SARSCountry ATF { get { return Items[id_ATF]; } }
		public static SARSCountry GAB { get { return Items[id_GAB]; } }
		public static SARSCountry GMB { get { return Items[id_GMB]; } }
		public static SARSCountry GEO { get { return Items[id_GEO]; } }
		/// <summary>
		/// Returns the Germany entry with Rate "07.50". DEU15_00 below returns its higher-rate
		/// partner.
		/// </summary>
		public static SARSCountry DEU07_50 { get { return Items[id_DEU07_50]; } }
		public static SARSCountry DEU15_00 { get { return Items[id_DEU15_00]; } }
		public static SARSCountry GHA05_00 { get { return Items[id_GHA05_00]; } }
		public static SARSCountry GHA15_00 { get { return Items[id_GHA15_00]; } }
		public static SARSCountry GIB { get { return Items[id_GIB]; } }
		public static SARSCountry GRC05_00 { get { return Items[id_GRC05_00]; } }
		public static SARSCountry GRC15_00 { get { return Items[id_GRC15_00]; } }
		public static SARSCountry GRL { get { return Items[id_GRL]; } }
		public static SARSCountry GRD { get { return Items[id_GRD]; } }
		public static SARSCountry GLP { get { return Items[id_GLP]; } }
		public static SARSCountry GUM { get { return Items[id_GUM]; } }
		public static SARSCountry GTM { get { return Items[id_GTM]; } }
		public static SARSCountry GGY { get { return Items[id_GGY]; } }
		public static SARSCountry GIN { get { return Items[id_GIN]; } }
		public static SARSCountry GNB { get { return Items[id_GNB]; } }
		public static SARSCountry GUY { get { return Items[id_GUY]; } }
		public static SARSCountry HTI { get { return Items[id_HTI]; } }
		public static SARSCountry HMD { get { return Items[id_HMD]; } }
		public static SARSCountry HND { get { return Items[id_HND]; } }
		public static SARSCountry HKG { get { return Items[id_HKG]; } }
		public static SARSCountry HUN05_00 { get { return Items[id_HUN05_00]; } }
		public static SARSCountry HUN15_00 { get { return Items[id_HUN15_00]; } }
		public static SARSCountry ISL { get { return Items[id_ISL]; } }
		public static SARSCountry IND10_00 { get { return Items[id_IND10_00]; } }
		public static SARSCountry IDN10_00 { get { return Items[id_IDN10_00]; } }
		public static SARSCountry IDN15_00 { get { return Items[id_IDN15_00]; } }
		public static SARSCountry IRN10_00 { get { return Items[id_IRN10_00]; } }
		public static SARSCountry IRQ { get { return Items[id_IRQ]; } }
		/// <summary>
		/// Returns the Ireland entry that the constructor gave Rate "05.00". IRL00_10 returns the
		/// one with "10.00".
		/// </summary>
		public static SARSCountry IRL00_05 { get { return Items[id_IRL00_05]; } }
		public static SARSCountry IRL00_10 { get { return Items[id_IRL00_10]; } }
		public static SARSCountry IMN { get { return Items[id_IMN]; } }
		public static SARSCountry ISR25_00 { get { return Items[id_ISR25_00]; } }
		public static SARSCountry ITA05_00 { get { return Items[id_ITA05_00]; } }
		public static SARSCountry ITA15_00 { get { return Items[id_ITA15_00]; } }
		public static SARSCountry CIV { get { return Items[id_CIV]; } }
		public static SARSCountry JAM { get { return Items[id_JAM]; } }
		public static SARSCountry JPN05_00 { get { return Items[id_JPN05_00]; } }
		public static SARSCountry JPN15_00 { get { return Items[id_JPN15_00]; } }
		public static SARSCountry JEY { get { return Items[id_JEY]; } }
		public static SARSCountry JOR { get { return Items[id_JOR]; } }
		public static SARSCountry KAZ { get { return Items[id_KAZ]; } }
		public static SARSCountry KEN { get { return Items[id_KEN]; } }
		public static SARSCountry KIR { get { return Items[id_KIR]; } }
		public static SARSCountry KWT00_00 { get { return Items[id_KWT00_00]; } }
		public static SARSCountry KGZ { get { return Items[id_KGZ]; } }
		public static SARSCountry LAO { get { return Items[id_LAO]; } }
		public static SARSCountry LVA { get { return Items[id_LVA]; } }
		public static SARSCountry LBN { get { return Items[id_LBN]; } }
		public static SARSCountry LSO15_00 { get { return Items[id_LSO15_00]; } }
		public static SARSCountry LBR { get { return Items[id_LBR]; } }
		public static SARSCountry LBY { get { return Items[id_LBY]; } }
		public static SARSCountry LIE { get { return Items[id_LIE]; } }
		public static SARSCountry LTU { get { return Items[id_LTU]; } }
		public static SARSCountry LUX05_00 { get { return Items[id_LUX05_00]; } }
		public static SARSCountry LUX15_00 { get { return Items[id_LUX15_00]; } }
		public static SARSCountry MAC { get { return Items[id_MAC]; } }
		public static SARSCountry MDG { get { return Items[id_MDG]; } }
		/// <summary>
		/// Returns Malawi's single entry, whose Rate is "15.00".
		/// </summary>
		public static SARSCountry MWI00_15 { get { return Items[id_MWI00_15]; } }
		public static SARSCountry MYS05_00 { get { return Items[id_MYS05_00]; } }
		public static SARSCountry MYS10_00 { get { return Items[id_MYS10_00]; } }
		public static SARSCountry MDV { get { return Items[id_MDV]; } }
		public static SARSCountry MLI { get { return Items[id_MLI]; } }
		public static SARSCountry MLT05_00 { get { return Items[id_MLT05_00]; } }
		public static SARSCountry MHL { get { return Items[id_MHL]; } }
		public static SARSCountry MTQ { get { return Items[id_MTQ]; } }
		public static SARSCountry MRT { get { return Items[id_MRT]; } }
		public static SARSCountry MUS05_00 { get { return Items[id_MUS05_00]; } }
		public static SARSCountry MUS15_00 { get { return Items[id_MUS15_00]; } }
		public static SARSCountry MYT { get { return Items[id_MYT]; } }
		public static SARSCountry MEX05_00 { get { return Items[id_MEX05_00]; } }
		public static SARSCountry MEX10_00 { get { return Items[id_MEX10_00]; } }
		public static SARSCountry FSM { get { return Items[id_FSM]; } }
		public static SARSCountry MDA { get { return Items[id_MDA]; } }
		public static SARSCountry MCO { get { return Items[id_MCO]; } }
		public static SARSCountry MNG { get { return Items[id_MNG]; } }
		public static SARSCountry MNE { get { return Items[id_MNE]; } }
		public static SARSCountry MSR { get { return Items[id_MSR]; } }
		public static SARSCountry MAR { get { return Items[id_MAR]; } }
		public static SARSCountry MOZ08_00 { get { return Items[id_MOZ08_00]; } }
		public static SARSCountry MOZ15_00 { get { return Items[id_MOZ15_00]; } }
		public static SARSCountry MMR { get { return Items[id_MMR]; } }
		public static SARSCountry NAM05_00 { get { return Items[id_NAM05_00]; } }
		public static SARSCountry NAM15_00 { get { return Items[id_NAM15_00]; } }
		public static SARSCountry NRU { get { return Items[id_NRU]; } }
		public static SARSCountry NPL { get { return Items[id_NPL]; } }
		public static SARSCountry NLD05_00 { get { return Items[id_NLD05_00]; } }
		public static SARSCountry NLD15_00 { get { return Items[id_NLD15_00]; } }
		public static SARSCountry ANT { get { return Items[id_ANT]; } }
		public static SARSCountry NTZ { get { return Items[id_NTZ]; } }
		public static SARSCountry NCL { get { return Items[id_NCL]; } }
		public static SARSCountry NZL05_00 { get { return Items[id_NZL05_00]; } }
		public static SARSCountry NZL15_00 { get { return Items[id_NZL15_00]; } }
		public static SARSCountry NIC { get { return Items[id_NIC]; } }
		public static SARSCountry NER { get { return Items[id_NER]; } }
		public static SARSCountry NGA07_50 { get { return Items[id_NGA07_50]; } }
		public static SARSCountry NGA15_00 { get { return Items[id_NGA15_00]; } }
		public static SARSCountry NIU { get { return Items[id_NIU]; } }
		public static SARSCountry NFK { get { return Items[id_NFK]; } }
		public static SARSCountry MNP { get { return Items[id_MNP]; } }
		public static SARSCountry NOR05_00 { get { return Items[id_NOR05_00]; } }
		public static SARSCountry NOR15_00 { get { return Items[id_NOR15_00]; } }
		public static SARSCountry PSE { get { return Items[id_PSE]; } }
		public static SARSCountry OMN00_00 { get { return Items[id_OMN00_00]; } }
		/// <summary>
		/// Returns the catch-all entry for countries not listed. Its place among the accessors
		/// matches its place in the list, between Oman and Pakistan.
		/// </summary>
		public static SARSCountry ZNC { get { return Items[id_ZNC]; } }
		public static SARSCountry PAK10_00 { get { return Items[id_PAK10_00]; } }
		public static SARSCountry PAK15_00 { get { return Items[id_PAK15_00]; } }
		public static SARSCountry PLW { get { return Items[id_PLW]; } }
		public static SARSCountry PAN { get { return Items[id_PAN]; } }
		public static SARSCountry PNG { get { return Items[id_PNG]; } }
		public static SARSCountry PRY { get { return Items[id_PRY]; } }
		public static SARSCountry PER { get { return Items[id_PER]; } }
		public static SARSCountry PHL { get { return Items[id_PHL]; } }
		public static SARSCountry PCN { get { return Items[id_PCN]; } }
		public static SARSCountry POL05_00 { get { return Items[id_POL05_00]; } }
		public static SARSCountry POL15_00 { get { return Items[id_POL15_00]; } }
		public static SARSCountry PRT10_00 { get { return Items[id_PRT10_00]; } }
		public static SARSCountry PRT15_00 { get { return Items[id_PRT15_00]; } }
		public static SARSCountry PRI { get { return Items[id_PRI]; } }
		public static SARSCountry QAT { get { return Items[id_QAT]; } }
		public static SARSCountry KOR { get { return Items[id_KOR]; } }
		public static SARSCountry REU { get { return Items[id_REU]; } }
		public static SARSCountry ROU15_00 { get { return Items[id_ROU15_00]; } }
		public static SARSCountry RUS10_00 { get { return Items[id_RUS10_00]; } }
		public static SARSCountry RUS15_00 { get { return Items[id_RUS15_00]; } }
		public static SARSCountry RWA10_00 { get { return Items[id_RWA10_00]; } }
		public static SARSCountry RWA15_00 { get { return Items[id_RWA15_00]; } }
		public static SARSCountry SHN { get { return Items[id_SHN]; } }
		public static SARSCountry KNA { get { return Items[id_KNA]; } }
		public static SARSCountry LCA { get { return Items[id_LCA]; } }
		public static SARSCountry SPM { get { return Items[id_SPM]; } }
		public static SARSCountry VCT { get { return Items[id_VCT]; } }
		public static SARSCountry WSM { get { return Items[id_WSM]; } }
		public static SARSCountry SMR { get { return Items[id_SMR]; } }
		public static SARSCountry STP { get { return Items[id_STP]; } }
		public static SARSCountry SAU05_00 { get { return Items[id_SAU05_00]; } }
		public static SARSCountry SAU10_00 { get { return Items[id_SAU10_00]; } }
		public static SARSCountry SEN { get { return Items[id_SEN]; } }
		public static SARSCountry SRB { get { return Items[id_SRB]; } }
		public static SARSCountry SYC00_00 { get { return Items[id_SYC00_00]; } }
		public static SARSCountry SLE { get { return Items[id_SLE]; } }
		public static SARSCountry SGP05_00 { get { return Items[id_SGP05_00]; } }
		public static SARSCountry SGP15_00 { get { return Items[id_SGP15_00]; } }
		public static SARSCountry SVK05_00 { get { return Items[id_SVK05_00]; } }
		public static SARSCountry SVK15_00 { get { return Items[id_SVK15_00]; } }
		public static SARSCountry SVN { get { return Items[id_SVN]; } }
		public static SARSCountry SLB { get { return Items[id_SLB]; } }
		public static SARSCountry SOM { get { return Items[id_SOM]; } }
		/// <summary>
		/// Returns the unrated South Africa entry, keyed and coded "ZAF".
		/// </summary>
		public static SARSCountry ZAF { get { return Items[id_ZAF]; } }
		public static SARSCountry SGS { get { return Items[id_SGS]; } }
		public static SARSCountry ESP05_00 { get { return Items[id_ESP05_00]; } }
		public static SARSCountry ESP15_00 { get { return Items[id_ESP15_00]; } }
		public static SARSCountry LKA { get { return Items[id_LKA]; } }
		public static SARSCountry SDN { get { return Items[id_SDN]; } }
		public static SARSCountry SUR { get { return Items[id_SUR]; } }
		public static SARSCountry SJM { get { return Items[id_SJM]; } }
		public static SARSCountry SWZ10_00 { get { return Items[id_SWZ10_00]; } }
		public static SARSCountry SWZ15_00 { get { return Items[id_SWZ15_00]; } }
		public static SARSCountry SWE05_00 { get { return Items[id_SWE05_00]; } }
		public static SARSCountry SWE15_00 { get { return Items[id_SWE15_00]; } }
		public static SARSCountry CHE05_00 { get { return Items[id_CHE05_00]; } }
		public static SARSCountry CHE15_00 { get { return Items[id_CHE15_00]; } }
		public static SARSCountry SYR { get { return Items[id_SYR]; } }
		public static SARSCountry TZA10_00 { get { return Items[id_TZA10_00]; } }
		public static SARSCountry TZA15_00 { get { return Items[id_TZA15_00]; } }
		public static SARSCountry TWN05_00 { get { return Items[id_TWN05_00]; } }
		public static SARSCountry TWN15_00 { get { return Items[id_TWN15_00]; } }
		public static SARSCountry TJK { get { return Items[id_TJK]; } }
		public static SARSCountry THA10_00 { get { return Items[id_THA10_00]; } }
		public static SARSCountry THA15_00 { get { return Items[id_THA15_00]; } }
		public static SARSCountry MKD { get { return Items[id_MKD]; } }
		public static SARSCountry TLS { get { return Items[id_TLS]; } }
		public static SARSCountry TGO { get { return Items[id_TGO]; } }
		public static SARSCountry TKL { get { return Items[id_TKL]; } }
		public static SARSCountry TON { get { return Items[id_TON]; } }
		public static SARSCountry TTO { get { return Items[id_TTO]; } }
		public static SARSCountry TUN10_00 { get { return Items[id_TUN10_00]; } }
		public static SARSCountry TUR10_00 { get { return Items[id_TUR10_00]; } }
		public static SARSCountry TUR15_00 { get { return Items[id_TUR15_00]; } }
		public static SARSCountry TKM { get { return Items[id_TKM]; } }
		public static SARSCountry TCA { get { return Items[id_TCA]; } }
		public static SARSCountry TUV { get { return Items[id_TUV]; } }
		public static SARSCountry UGA10_00 { get { return Items[id_UGA10_00]; } }
		public static SARSCountry UGA15_00 { get { return Items[id_UGA15_00]; } }
		public static SARSCountry UKR05_00 { get { return Items[id_UKR05_00]; } }
		public static SARSCountry UKR15_00 { get { return Items[id_UKR15_00]; } }
		public static SARSCountry ARE { get { return Items[id_ARE]; } }
		/// <summary>
		/// The three GBR accessors return three distinct entries. They share CountryCode "GBR" and
		/// the display name and differ only in Rate.
		/// </summary>
		public static SARSCountry GBR05_00 { get { return Items[id_GBR05_00]; } }
		public static SARSCountry GBR10_00 { get { return Items[id_GBR10_00]; } }
		public static SARSCountry GBR15_00 { get { return Items[id_GBR15_00]; } }
		public static SARSCountry GBD { get { return Items[id_GBD]; } }
		public static SARSCountry GBN { get { return Items[id_GBN]; } }
		public static SARSCountry GBO { get { return Items[id_GBO]; } }
		public static SARSCountry GBP { get { return Items[id_GBP]; } }
		public static SARSCountry GBS { get { return Items[id_GBS]; } }
		public static SARSCountry USA05_00 { get { return Items[id_USA05_00]; } }
		public static SARSCountry USA15_00 { get { return Items[id_USA15_00]; } }
		/// <summary>
		/// Returns the "Unknown" entry. Like ZNC it has an empty Rate, so code that treats "" as
		/// "no rate" handles both the same way.
		/// </summary>
		public static SARSCountry ZZZ { get { return Items[id_ZZZ]; } }
		public static SARSCountry URY { get { return Items[id_URY]; } }
		public static SARSCountry UMI { get { return Items[id_UMI]; } }
		public static SARSCountry UZB { get { return Items[id_UZB]; } }
		public static SARSCountry VUT { get { return Items[id_VUT]; } }
		public static SARSCountry VAT { get { return Items[id_VAT]; } }
		public static SARSCountry VEN { get { return Items[id_VEN]; } }
		public static SARSCountry VNM { get { return Items[id_VNM]; } }
		public static SARSCountry VGB { get { return Items[id_VGB]; } }
		public static SARSCountry VIR { get { return Items[id_VIR]; } }
		public static SARSCountry WLF { get { return Items[id_WLF]; } }
		public static SARSCountry ESH { get { return Items[id_ESH]; } }
		public static SARSCountry YEM { get { return Items[id_YEM]; } }
		public static SARSCountry ZMB15_00 { get { return Items[id_ZMB15_00]; } }
		/// <summary>
		/// This is the last accessor. Adding an entry takes three matching edits: an id_ constant,
		/// a constructor block that uses it, and an accessor that reads it.
		/// </summary>
		public static SARSCountry ZWE15_00 { get { return Items[id_ZWE15_00]; } }

		/// <summary>
		/// Looks up an entry by its full key, such as "AUS05_00" or "AFG". Passing a bare code like
		/// "AUS" for a country that has rates does not match any of that country's rated entries,
		/// because those are stored only under code-plus-rate keys. What happens for a key that is
		/// not in the list is decided by the base class indexer.
		/// </summary>
		public static SARSCountry GetItem(string key)
		{
		    // Passes the key straight to Items, so the first call also builds the list. Nothing
		    // here checks or trims the key, and a null or unknown key goes to the base class
		    // indexer as it is. For a rated country the full key must be supplied, for example
		    // "GBR10_00" rather than "GBR".
		    return Items[key];
		}		
	}
}
