/*
 * Keeps one lazily built list of country entries, each keyed by a short code string and carrying a
 * display text under the empty culture key and under af-ZA. Nothing exists until Items is first
 * read. That read runs the private constructor, which creates every entry, appends it to the
 * inherited InnerList, and has the finished list stored in a static field that every later read
 * returns. The id_ constants, the named static shortcuts and GetItem are three routes into one
 * lookup, the inherited indexer, so all of them hand out the same shared entry objects. Entries
 * are stored with South Africa first, then the rest by code from ABW to ZWE.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// Fixed reference list of countries used to record where a client may be taxed twice. Each
    /// entry is keyed by a three-letter code string and carries a display name for the default
    /// culture and for af-ZA. Entries are built once, in the private constructor, and shared
    /// through Items; callers never create their own instance.
    /// </summary>
    public class CountriesOfDoubleTaxation : ReferenceObjectList<CountryOfDoubleTaxation, string>
    {
        /// <summary>
        /// Each id_ constant is the exact key string used for lookups through Items and GetItem.
        /// Code that stores or compares these keys must use the constant values unchanged.
        /// </summary>
        public const string id_ZAF = "ZAF";
        /// <summary>
        /// These are const fields, so C# copies their values into any assembly that uses them at
        /// compile time. If a value here changes and those assemblies are not rebuilt, they keep
        /// passing the old string. That string then no longer matches the key the constructor
        /// stores, and their lookups for this entry stop matching.
        /// </summary>
        public const string id_ABW = "ABW";
        /// <summary>
        /// This key holds a trailing space, so it is four characters long, not three. A lookup with
        /// the three-letter form without the space is a different key from this one.
        /// </summary>
        public const string id_AFG_ = "AFG ";
        /// <summary>
        /// From here on the keys are three characters again. Only id_AFG_, id_GRC_ and id_PNG_ hold
        /// four characters. Any code that checks, pads or limits key length must allow four, or it
        /// will reject or alter those three keys while accepting the rest. For example, a
        /// three-character limit would turn "AFG " into "AFG", which is a different key.
        /// </summary>
        public const string id_AGO = "AGO";
        public const string id_AIA = "AIA";
        public const string id_ALA = "ALA";
        public const string id_ALB = "ALB";
        public const string id_AND = "AND";
        /// <summary>
        /// ANT has a constant, a constructor block and a shortcut like every other code here.
        /// Nothing in this class marks an entry as retired or hidden, so keeping or removing any
        /// code means changing all three places together. Removing only the block would leave the
        /// constant and the shortcut asking the list for a key it never stored.
        /// </summary>
        public const string id_ANT = "ANT";
        public const string id_ARE = "ARE";
        public const string id_ARG = "ARG";
        public const string id_ARM = "ARM";
        public const string id_ASM = "ASM";
        public const string id_ATA = "ATA";
        /// <summary>
        /// ATF's text carries a " - TF" suffix as part of the literal itself. No code in the class
        /// builds or adjusts any text, so what each block passes to set_Value is exactly what is
        /// stored, for both culture keys. Changing the suffix means editing both literals in that
        /// block.
        /// </summary>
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
        /// <summary>
        /// COD and COG differ only in their last letter, and both of their texts name a Congo. A
        /// one-letter slip between them still finds a valid entry, so no lookup failure would
        /// expose it. When either key is used in new code, check the matching text in the
        /// constructor to be sure the intended entry is the one chosen.
        /// </summary>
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
        /// <summary>
        /// Keys are not built from the English text, and the text cannot be turned back into a key.
        /// For example, DEU's text is Germany and DZA's is Algeria. Code that needs a key for a
        /// display name has to walk the entries and compare texts, because nothing here maps a name
        /// back to its code.
        /// </summary>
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
        /// <summary>
        /// FXX has its own entry, separate from FRA, even though both texts name France. Selecting
        /// one never implies the other, because each lookup matches only its own key string.
        /// Records that hold FXX and records that hold FRA point at two different shared objects.
        /// </summary>
        public const string id_FXX = "FXX";
        public const string id_GAB = "GAB";
        /// <summary>
        /// Six constants share the GB prefix: GBD, GBN, GBO, GBP, GBR and GBS. They differ only in
        /// their final letter, so a typo among them lands on another valid entry instead of
        /// failing. There is no plain two-part GB key for the United Kingdom as a whole, so every
        /// caller has to pick one of the six.
        /// </summary>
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
        /// Like id_AFG_, this value ends in a space, and the member names carry a trailing
        /// underscore to mark that. Any key passed to GetItem for this entry must include the
        /// space.
        /// </summary>
        public const string id_GRC_ = "GRC ";
        public const string id_GRD = "GRD";
        public const string id_GRL = "GRL";
        public const string id_GTM = "GTM";
        public const string id_GUF = "GUF";
        public const string id_GUM = "GUM";
        public const string id_GUY = "GUY";
        /// <summary>
        /// HKG and, further down, MAC are keys separate from CHN, and their texts describe them as
        /// regions of China. The list stores them as three unrelated entries. Code that wants them
        /// treated together has to name all three keys itself, because the class keeps no grouping.
        /// </summary>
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
        /// <summary>
        /// KOR here and PRK further down both have texts that name a Korea. They are separate keys
        /// with separate entries. A record stores just one of them, so swapping the two constants
        /// in calling code would quietly change which entry that record refers to.
        /// </summary>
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
        /// <summary>
        /// NTZ is declared, built, looked up and exposed through a shortcut in the same way as the
        /// country codes around it. Its text names a zone rather than a state, but nothing in this
        /// class treats it differently from the other entries.
        /// </summary>
        public const string id_NTZ = "NTZ";
        public const string id_NZL = "NZL";
        public const string id_OMN = "OMN";
        public const string id_PAK = "PAK";
        public const string id_PAN = "PAN";
        public const string id_PCN = "PCN";
        public const string id_PER = "PER";
        public const string id_PHL = "PHL";
        /// <summary>
        /// PLW is followed directly by the padded PNG key. The three padded constants are spread
        /// through the alphabet, at A, G and P, rather than grouped in one place. Finding them all
        /// therefore means checking the length of every value, not just scanning one region of the
        /// list.
        /// </summary>
        public const string id_PLW = "PLW";
        /// <summary>
        /// The value ends in a space, the same as id_AFG_ and id_GRC_. Trimming keys before lookup
        /// would stop them matching this stored key.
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
        /// <summary>
        /// Here VAT is only the key of the entry whose text names the Vatican City State. Nothing
        /// in this class links it to any tax amount, rate or rule. The same goes for the VAT
        /// shortcut further down, which returns a country entry like every other shortcut.
        /// </summary>
        public const string id_VAT = "VAT";
        public const string id_VCT = "VCT";
        public const string id_VEN = "VEN";
        /// <summary>
        /// VGB and VIR, on the next line, are adjacent codes whose texts both start with "Virgin
        /// Islands". Only the bracketed part of the text tells them apart in a list shown to users,
        /// so that part must not be cut off.
        /// </summary>
        public const string id_VGB = "VGB";
        public const string id_VIR = "VIR";
        public const string id_VNM = "VNM";
        public const string id_VUT = "VUT";
        public const string id_WLF = "WLF";
        public const string id_WSM = "WSM";
        public const string id_YEM = "YEM";
        public const string id_ZMB = "ZMB";
        /// <summary>
        /// ZNC sits in its alphabetical place between ZMB and ZWE, not at the end. In stored order
        /// the catch-all entry is therefore second to last, with ZWE after it. Code that treats the
        /// last entry as the catch-all would get Zimbabwe instead.
        /// </summary>
        public const string id_ZNC = "ZNC";
        /// <summary>
        /// ZWE is the last constant, and the constructor's last block and the last shortcut use it
        /// too. Constants, blocks and shortcuts run in the same order, so the three sections can be
        /// checked against one another side by side when an entry is added or removed.
        /// </summary>
        public const string id_ZWE = "ZWE";

        /// <summary>
        /// Holds the single shared list. It stays null until Items is first read, and the
        /// constructor runs only when it is null.
        /// </summary>
        private static CountriesOfDoubleTaxation _default;

        /// <summary>
        /// Private, so the only way to get the list is through Items. Every entry is added here in
        /// a fixed sequence, and InnerList keeps that sequence, so anything that walks the list
        /// sees entries in this order.
        /// </summary>
        private CountriesOfDoubleTaxation()
        {
            // One variable is reused for every entry. Each block assigns a new object before
            // setting values, so no two entries share state.
            CountryOfDoubleTaxation i;
            // Each block follows the same pattern: create with the key, set the default-culture
            // name under the empty culture key, set the af-ZA name, then add. Adding before both
            // names are set would put an entry in the list with a missing translation.
            i = new CountryOfDoubleTaxation(id_ZAF);
            // South Africa is added before every other entry, ahead of the alphabetical run that
            // starts with ABW. Anything that walks the list in stored order meets ZAF first. A new
            // block placed above this one would take that first place, so keep the order if
            // anything depends on it.
            i.set_Value("", "South Africa");
            // No block sets any culture key other than the empty string and af-ZA. Adding a third
            // culture would mean adding one more set_Value line to every block, before its
            // InnerList.Add, so that no entry enters the list without that text.
            i.set_Value("af-ZA", "South Africa");
            // Once added, this object is part of the shared list. The next block points the
            // variable at a new object, so this entry is not touched again in the constructor.
            // Later changes to it would go through the shared instance that every caller receives.
            InnerList.Add(i);

            // From ABW to ZWE the blocks follow the alphabetical order of their keys. A new entry
            // should go in its code's place so the stored order stays by code. The display texts
            // do not follow this order, so a list shown in stored order is not sorted by name.
            i = new CountryOfDoubleTaxation(id_ABW);
            // The empty string is the culture key for the default text, and af-ZA is the Afrikaans
            // text. Here, as in every entry, both texts are the same.
            i.set_Value("", "Aruba");
            i.set_Value("af-ZA", "Aruba");
            InnerList.Add(i);

            // The key passed here is the space-padded constant. The entry can be found only by
            // that exact string.
            i = new CountryOfDoubleTaxation(id_AFG_);
            // The text has no trailing space; only the key is padded. A search by text finds
            // "Afghanistan" as written, while a search by key needs the four-character "AFG ",
            // space included. Both lead to this same object.
            i.set_Value("", "Afghanistan");
            i.set_Value("af-ZA", "Afghanistan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_AGO);
            i.set_Value("", "Angola");
            i.set_Value("af-ZA", "Angola");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_AIA);
            i.set_Value("", "Anguilla");
            i.set_Value("af-ZA", "Anguilla");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ALA);
            // The first letter of this text is not ASCII. The literal is the stored text for both
            // cultures, so the source must stay in an encoding that keeps the character. If the
            // character is lost, both culture texts change together.
            i.set_Value("", "Åland Islands");
            i.set_Value("af-ZA", "Åland Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ALB);
            i.set_Value("", "Albania");
            i.set_Value("af-ZA", "Albania");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_AND);
            i.set_Value("", "Andorra");
            i.set_Value("af-ZA", "Andorra");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ANT);
            // This text is stored and offered like any current country. The class has no flag for
            // entries that are no longer in use, so whether it can be chosen depends only on
            // whether the block stays here.
            i.set_Value("", "Netherlands Antilles");
            i.set_Value("af-ZA", "Netherlands Antilles");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ARE);
            i.set_Value("", "United Arab Emirates");
            i.set_Value("af-ZA", "United Arab Emirates");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ARG);
            i.set_Value("", "Argentina");
            i.set_Value("af-ZA", "Argentina");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ARM);
            i.set_Value("", "Armenia");
            i.set_Value("af-ZA", "Armenia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ASM);
            i.set_Value("", "American Samoa");
            i.set_Value("af-ZA", "American Samoa");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ATA);
            i.set_Value("", "Antarctica");
            i.set_Value("af-ZA", "Antarctica");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ATF);
            // The " - TF" part is inside both literals, so it shows wherever the text is shown.
            // Editing only one of the two lines would make the default text and the af-ZA text
            // differ for this entry alone.
            i.set_Value("", "French Southern Territories - TF");
            i.set_Value("af-ZA", "French Southern Territories - TF");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ATG);
            i.set_Value("", "Antigua and Barbuda");
            i.set_Value("af-ZA", "Antigua and Barbuda");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_AUS);
            i.set_Value("", "Australia");
            i.set_Value("af-ZA", "Australia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_AUT);
            i.set_Value("", "Austria");
            i.set_Value("af-ZA", "Austria");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_AZE);
            i.set_Value("", "Azerbaijan");
            i.set_Value("af-ZA", "Azerbaijan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BDI);
            i.set_Value("", "Burundi");
            i.set_Value("af-ZA", "Burundi");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BEL);
            i.set_Value("", "Belgium");
            i.set_Value("af-ZA", "Belgium");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BEN);
            i.set_Value("", "Benin");
            i.set_Value("af-ZA", "Benin");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BFA);
            i.set_Value("", "Burkina Faso");
            i.set_Value("af-ZA", "Burkina Faso");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BGD);
            i.set_Value("", "Bangladesh");
            i.set_Value("af-ZA", "Bangladesh");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BGR);
            i.set_Value("", "Bulgaria");
            i.set_Value("af-ZA", "Bulgaria");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BHR);
            i.set_Value("", "Bahrain");
            i.set_Value("af-ZA", "Bahrain");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BHS);
            i.set_Value("", "Bahamas");
            i.set_Value("af-ZA", "Bahamas");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BIH);
            i.set_Value("", "Bosnia and Herzegovina");
            i.set_Value("af-ZA", "Bosnia and Herzegovina");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BLR);
            i.set_Value("", "Belarus");
            i.set_Value("af-ZA", "Belarus");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BLZ);
            i.set_Value("", "Belize");
            i.set_Value("af-ZA", "Belize");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BMU);
            i.set_Value("", "Bermuda");
            i.set_Value("af-ZA", "Bermuda");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BOL);
            i.set_Value("", "Bolivia");
            i.set_Value("af-ZA", "Bolivia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BRA);
            i.set_Value("", "Brazil");
            i.set_Value("af-ZA", "Brazil");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BRB);
            i.set_Value("", "Barbados");
            i.set_Value("af-ZA", "Barbados");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BRN);
            i.set_Value("", "Brunei Darussalam");
            i.set_Value("af-ZA", "Brunei Darussalam");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BTN);
            i.set_Value("", "Bhutan");
            i.set_Value("af-ZA", "Bhutan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BVT);
            i.set_Value("", "Bouvet Island");
            i.set_Value("af-ZA", "Bouvet Island");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_BWA);
            i.set_Value("", "Botswana");
            i.set_Value("af-ZA", "Botswana");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CAF);
            i.set_Value("", "Central African Republic");
            i.set_Value("af-ZA", "Central African Republic");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CAN);
            i.set_Value("", "Canada");
            i.set_Value("af-ZA", "Canada");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CCK);
            // The parentheses are part of the stored text, as in the FLK, VAT, VGB and VIR texts.
            // No code here parses, strips or reads the bracketed part, so it is only display text.
            i.set_Value("", "Cocos (Keeling) Island");
            i.set_Value("af-ZA", "Cocos (Keeling) Island");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CHE);
            i.set_Value("", "Switzerland");
            i.set_Value("af-ZA", "Switzerland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CHL);
            i.set_Value("", "Chile");
            i.set_Value("af-ZA", "Chile");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CHN);
            i.set_Value("", "China");
            i.set_Value("af-ZA", "China");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CIV);
            // Besides a non-ASCII letter, this text holds an apostrophe. Inside a C# double-quoted
            // literal the apostrophe needs no escape, so it can be edited as plain text. The
            // encoding rule from the ALA entry applies to this literal too.
            i.set_Value("", "Côte d'Ivoire");
            i.set_Value("af-ZA", "Côte d'Ivoire");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CMR);
            i.set_Value("", "Cameroon");
            i.set_Value("af-ZA", "Cameroon");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_COD);
            // COD's text is the longer "Democratic Republic of the Congo", while COG's, in the
            // next block, is just "Congo". A substring search for Congo over the texts matches
            // both entries, so the key is what tells them apart.
            i.set_Value("", "Democratic Republic of the Congo");
            i.set_Value("af-ZA", "Democratic Republic of the Congo");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_COG);
            i.set_Value("", "Congo");
            i.set_Value("af-ZA", "Congo");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_COK);
            i.set_Value("", "Cook Islands");
            i.set_Value("af-ZA", "Cook Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_COL);
            i.set_Value("", "Colombia");
            i.set_Value("af-ZA", "Colombia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_COM);
            i.set_Value("", "Comoros");
            i.set_Value("af-ZA", "Comoros");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CPV);
            i.set_Value("", "Cape Verde");
            i.set_Value("af-ZA", "Cape Verde");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CRI);
            i.set_Value("", "Costa Rica");
            i.set_Value("af-ZA", "Costa Rica");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CUB);
            i.set_Value("", "Cuba");
            i.set_Value("af-ZA", "Cuba");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CXR);
            i.set_Value("", "Christmas Island");
            i.set_Value("af-ZA", "Christmas Island");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CYM);
            i.set_Value("", "Cayman Islands");
            i.set_Value("af-ZA", "Cayman Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CYP);
            i.set_Value("", "Cyprus");
            i.set_Value("af-ZA", "Cyprus");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_CZE);
            i.set_Value("", "Czech Republic");
            i.set_Value("af-ZA", "Czech Republic");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_DEU);
            i.set_Value("", "Germany");
            i.set_Value("af-ZA", "Germany");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_DJI);
            i.set_Value("", "Djibouti");
            i.set_Value("af-ZA", "Djibouti");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_DMA);
            i.set_Value("", "Dominica");
            i.set_Value("af-ZA", "Dominica");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_DNK);
            i.set_Value("", "Denmark");
            i.set_Value("af-ZA", "Denmark");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_DOM);
            i.set_Value("", "Dominican Republic");
            i.set_Value("af-ZA", "Dominican Republic");
            InnerList.Add(i);

            // Algeria's block sits among the D keys because the list is ordered by code. Sorted by
            // text it would come near the start, among the A names. For example, DZA Algeria
            // follows DOM Dominican Republic here, which shows that stored order is not name
            // order.
            i = new CountryOfDoubleTaxation(id_DZA);
            i.set_Value("", "Algeria");
            i.set_Value("af-ZA", "Algeria");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ECU);
            i.set_Value("", "Ecuador");
            i.set_Value("af-ZA", "Ecuador");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_EGY);
            i.set_Value("", "Egypt");
            i.set_Value("af-ZA", "Egypt");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ERI);
            i.set_Value("", "Eritrea");
            i.set_Value("af-ZA", "Eritrea");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ESH);
            i.set_Value("", "Western Sahara");
            i.set_Value("af-ZA", "Western Sahara");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ESP);
            i.set_Value("", "Spain");
            i.set_Value("af-ZA", "Spain");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_EST);
            i.set_Value("", "Estonia");
            i.set_Value("af-ZA", "Estonia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ETH);
            i.set_Value("", "Ethiopia");
            i.set_Value("af-ZA", "Ethiopia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FIN);
            i.set_Value("", "Finland");
            i.set_Value("af-ZA", "Finland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FJI);
            i.set_Value("", "Fiji");
            i.set_Value("af-ZA", "Fiji");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FLK);
            // "(Malvinas)" is part of one single text, not a second name. The key is FLK whatever
            // the text says, and a lookup by key never looks at the bracketed part.
            i.set_Value("", "Falkland Islands (Malvinas)");
            i.set_Value("af-ZA", "Falkland Islands (Malvinas)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FRA);
            i.set_Value("", "France");
            i.set_Value("af-ZA", "France");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FRO);
            i.set_Value("", "Faroe Islands");
            i.set_Value("af-ZA", "Faroe Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FSM);
            // The text keeps the "name, qualifier" form with a comma, as the IRN and TWN texts do.
            // The comma is inside one value, so any output that splits text on commas would cut
            // this name in two. A text sort files it under Micronesia.
            i.set_Value("", "Micronesia, Federated States of");
            i.set_Value("af-ZA", "Micronesia, Federated States of");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_FXX);
            // This text and FRA's both start with France, so a prefix search on the texts returns
            // two entries with different keys. Code that needs one of them must pick it by key.
            i.set_Value("", "France, Metropolitan");
            i.set_Value("af-ZA", "France, Metropolitan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GAB);
            i.set_Value("", "Gabon");
            i.set_Value("af-ZA", "Gabon");
            InnerList.Add(i);

            // The GBD, GBN, GBO, GBP, GBR and GBS codes are separate entries with separate keys.
            // Each one has its own bracketed qualifier in the name, so they stay distinct in any
            // list shown to users.
            i = new CountryOfDoubleTaxation(id_GBD);
            i.set_Value("", "United Kingdom of Great Britain (Dependent Territories Citizen)");
            i.set_Value("af-ZA", "United Kingdom of Great Britain (Dependent Territories Citizen)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GBN);
            // All six GB texts begin with the same words, and only the bracketed ending differs. A
            // display that shortens long text could show them all the same, so the ending must
            // stay visible for users to tell which status they are choosing.
            i.set_Value("", "United Kingdom of Great Britain (National Overseas)");
            i.set_Value("af-ZA", "United Kingdom of Great Britain (National Overseas)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GBO);
            i.set_Value("", "United Kingdom of Great Britain (Overseas citizen)");
            i.set_Value("af-ZA", "United Kingdom of Great Britain (Overseas citizen)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GBP);
            i.set_Value("", "United Kingdom of Great Britain (Protected person)");
            i.set_Value("af-ZA", "United Kingdom of Great Britain (Protected person)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GBR);
            // GBR's text ends in (Citizen), and the other five GB entries mark other statuses.
            // Choosing GBR records that one status, not the United Kingdom in general, because the
            // list has no entry for the latter.
            i.set_Value("", "United Kingdom of Great Britain (Citizen)");
            i.set_Value("af-ZA", "United Kingdom of Great Britain (Citizen)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GBS);
            i.set_Value("", "United Kingdom of Great Britain (Subject)");
            i.set_Value("af-ZA", "United Kingdom of Great Britain (Subject)");
            // With GBS the six GB blocks end. They are added one after another, so in stored order
            // they form one run, from GBD to GBS, between GAB and GEO.
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GEO);
            i.set_Value("", "Georgia");
            i.set_Value("af-ZA", "Georgia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GGY);
            i.set_Value("", "Guernsey");
            i.set_Value("af-ZA", "Guernsey");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GHA);
            i.set_Value("", "Ghana");
            i.set_Value("af-ZA", "Ghana");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GIB);
            i.set_Value("", "Gibraltar");
            i.set_Value("af-ZA", "Gibraltar");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GIN);
            i.set_Value("", "Guinea");
            i.set_Value("af-ZA", "Guinea");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GLP);
            i.set_Value("", "Guadeloupe");
            i.set_Value("af-ZA", "Guadeloupe");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GMB);
            i.set_Value("", "Gambia");
            i.set_Value("af-ZA", "Gambia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GNB);
            i.set_Value("", "Guinea-Bissau");
            i.set_Value("af-ZA", "Guinea-Bissau");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GNQ);
            i.set_Value("", "Equatorial Guinea");
            i.set_Value("af-ZA", "Equatorial Guinea");
            InnerList.Add(i);

            // This uses the space-padded key, the same as the AFG and PNG entries.
            i = new CountryOfDoubleTaxation(id_GRC_);
            // Ordinal order by key still puts "GRC " between GNQ and GRD. When "GRC " is compared
            // with "GRD", the third characters, C and D, decide before the space is reached. So
            // this block sits in correct code order despite the padding.
            i.set_Value("", "Greece");
            i.set_Value("af-ZA", "Greece");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GRD);
            i.set_Value("", "Grenada");
            i.set_Value("af-ZA", "Grenada");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GRL);
            i.set_Value("", "Greenland");
            i.set_Value("af-ZA", "Greenland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GTM);
            i.set_Value("", "Guatemala");
            i.set_Value("af-ZA", "Guatemala");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GUF);
            i.set_Value("", "French Guiana");
            i.set_Value("af-ZA", "French Guiana");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GUM);
            i.set_Value("", "Guam");
            i.set_Value("af-ZA", "Guam");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_GUY);
            i.set_Value("", "Guyana");
            i.set_Value("af-ZA", "Guyana");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_HKG);
            i.set_Value("", "Hong Kong Special Administrative Region of China");
            i.set_Value("af-ZA", "Hong Kong Special Administrative Region of China");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_HMD);
            i.set_Value("", "Heard and McDonald Islands");
            i.set_Value("af-ZA", "Heard and McDonald Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_HND);
            i.set_Value("", "Honduras");
            i.set_Value("af-ZA", "Honduras");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_HRV);
            i.set_Value("", "Croatia");
            i.set_Value("af-ZA", "Croatia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_HTI);
            i.set_Value("", "Haiti");
            i.set_Value("af-ZA", "Haiti");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_HUN);
            i.set_Value("", "Hungary");
            i.set_Value("af-ZA", "Hungary");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IDN);
            i.set_Value("", "Indonesia");
            i.set_Value("af-ZA", "Indonesia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IMN);
            i.set_Value("", "Isle of Man");
            i.set_Value("af-ZA", "Isle of Man");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IND);
            i.set_Value("", "India");
            i.set_Value("af-ZA", "India");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IOT);
            i.set_Value("", "British Indian Ocean Territory");
            i.set_Value("af-ZA", "British Indian Ocean Territory");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IRL);
            i.set_Value("", "Ireland");
            i.set_Value("af-ZA", "Ireland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IRN);
            // Iran's text uses the inverted form with a comma. A text sort puts it under I, and a
            // search for "Islamic Republic" finds it only as a substring, not as a prefix.
            i.set_Value("", "Iran, Islamic Republic of");
            i.set_Value("af-ZA", "Iran, Islamic Republic of");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_IRQ);
            i.set_Value("", "Iraq");
            i.set_Value("af-ZA", "Iraq");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ISL);
            i.set_Value("", "Iceland");
            i.set_Value("af-ZA", "Iceland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ISR);
            i.set_Value("", "Israel");
            i.set_Value("af-ZA", "Israel");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ITA);
            i.set_Value("", "Italy");
            i.set_Value("af-ZA", "Italy");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_JAM);
            i.set_Value("", "Jamaica");
            i.set_Value("af-ZA", "Jamaica");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_JEY);
            i.set_Value("", "Jersey");
            i.set_Value("af-ZA", "Jersey");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_JOR);
            i.set_Value("", "Jordan");
            i.set_Value("af-ZA", "Jordan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_JPN);
            i.set_Value("", "Japan");
            i.set_Value("af-ZA", "Japan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KAZ);
            i.set_Value("", "Kazakhstan");
            i.set_Value("af-ZA", "Kazakhstan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KEN);
            i.set_Value("", "Kenya");
            i.set_Value("af-ZA", "Kenya");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KGZ);
            i.set_Value("", "Kyrgyzstan");
            i.set_Value("af-ZA", "Kyrgyzstan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KHM);
            i.set_Value("", "Cambodia");
            i.set_Value("af-ZA", "Cambodia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KIR);
            i.set_Value("", "Kiribati");
            i.set_Value("af-ZA", "Kiribati");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KNA);
            i.set_Value("", "Saint Kitts and Nevis");
            i.set_Value("af-ZA", "Saint Kitts and Nevis");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KOR);
            // KOR and PRK are looked up only by their own keys, so which Korea a record means
            // depends entirely on which of the two keys it stores. The texts are not used to tell
            // them apart anywhere in this class.
            i.set_Value("", "Republic of Korea");
            i.set_Value("af-ZA", "Republic of Korea");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_KWT);
            i.set_Value("", "Kuwait");
            i.set_Value("af-ZA", "Kuwait");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LAO);
            // This is another apostrophe inside a plain double-quoted literal. No escaping is
            // needed here, and the same holds for the PRK text further down.
            i.set_Value("", "Lao People's Democratic Republic");
            i.set_Value("af-ZA", "Lao People's Democratic Republic");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LBN);
            i.set_Value("", "Lebanon");
            i.set_Value("af-ZA", "Lebanon");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LBR);
            i.set_Value("", "Liberia");
            i.set_Value("af-ZA", "Liberia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LBY);
            i.set_Value("", "Libyan Arab Jamahiriya");
            i.set_Value("af-ZA", "Libyan Arab Jamahiriya");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LCA);
            i.set_Value("", "Saint Lucia");
            i.set_Value("af-ZA", "Saint Lucia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LIE);
            i.set_Value("", "Liechtenstein");
            i.set_Value("af-ZA", "Liechtenstein");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LKA);
            i.set_Value("", "Sri Lanka");
            i.set_Value("af-ZA", "Sri Lanka");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LSO);
            i.set_Value("", "Lesotho");
            i.set_Value("af-ZA", "Lesotho");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LTU);
            i.set_Value("", "Lithuania");
            i.set_Value("af-ZA", "Lithuania");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LUX);
            i.set_Value("", "Luxembourg");
            i.set_Value("af-ZA", "Luxembourg");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_LVA);
            i.set_Value("", "Latvia");
            i.set_Value("af-ZA", "Latvia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MAC);
            i.set_Value("", "Macao Special Administrative Region of China");
            i.set_Value("af-ZA", "Macao Special Administrative Region of China");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MAR);
            i.set_Value("", "Morocco");
            i.set_Value("af-ZA", "Morocco");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MCO);
            i.set_Value("", "Monaco");
            i.set_Value("af-ZA", "Monaco");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MDA);
            i.set_Value("", "Moldova");
            i.set_Value("af-ZA", "Moldova");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MDG);
            i.set_Value("", "Madagascar");
            i.set_Value("af-ZA", "Madagascar");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MDV);
            i.set_Value("", "Maldives");
            i.set_Value("af-ZA", "Maldives");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MEX);
            i.set_Value("", "Mexico");
            i.set_Value("af-ZA", "Mexico");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MHL);
            i.set_Value("", "Marshall Islands");
            i.set_Value("af-ZA", "Marshall Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MKD);
            // This text starts with "The", so sorting by text would place it among the T entries,
            // while its key keeps it with the M codes in stored order. A search by prefix for
            // "Macedonia" would also miss it.
            i.set_Value("", "The former Yugoslav Republic of Macedonia");
            i.set_Value("af-ZA", "The former Yugoslav Republic of Macedonia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MLI);
            i.set_Value("", "Mali");
            i.set_Value("af-ZA", "Mali");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MLT);
            i.set_Value("", "Malta");
            i.set_Value("af-ZA", "Malta");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MMR);
            i.set_Value("", "Myanmar");
            i.set_Value("af-ZA", "Myanmar");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MNE);
            i.set_Value("", "Montenegro");
            i.set_Value("af-ZA", "Montenegro");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MNG);
            i.set_Value("", "Mongolia");
            i.set_Value("af-ZA", "Mongolia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MNP);
            i.set_Value("", "Northern Mariana Islands");
            i.set_Value("af-ZA", "Northern Mariana Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MOZ);
            i.set_Value("", "Mozambique");
            i.set_Value("af-ZA", "Mozambique");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MRT);
            i.set_Value("", "Mauritania");
            i.set_Value("af-ZA", "Mauritania");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MSR);
            i.set_Value("", "Montserrat");
            i.set_Value("af-ZA", "Montserrat");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MTQ);
            i.set_Value("", "Martinique");
            i.set_Value("af-ZA", "Martinique");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MUS);
            i.set_Value("", "Mauritius");
            i.set_Value("af-ZA", "Mauritius");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MWI);
            i.set_Value("", "Malawi");
            i.set_Value("af-ZA", "Malawi");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MYS);
            i.set_Value("", "Malaysia");
            i.set_Value("af-ZA", "Malaysia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_MYT);
            i.set_Value("", "Mayotte");
            i.set_Value("af-ZA", "Mayotte");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NAM);
            i.set_Value("", "Namibia");
            i.set_Value("af-ZA", "Namibia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NCL);
            i.set_Value("", "New Caledonia");
            i.set_Value("af-ZA", "New Caledonia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NER);
            i.set_Value("", "Niger");
            i.set_Value("af-ZA", "Niger");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NFK);
            i.set_Value("", "Norfolk Island");
            i.set_Value("af-ZA", "Norfolk Island");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NGA);
            i.set_Value("", "Nigeria");
            i.set_Value("af-ZA", "Nigeria");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NIC);
            i.set_Value("", "Nicaragua");
            i.set_Value("af-ZA", "Nicaragua");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NIU);
            i.set_Value("", "Niue");
            i.set_Value("af-ZA", "Niue");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NLD);
            i.set_Value("", "Netherlands");
            i.set_Value("af-ZA", "Netherlands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NOR);
            i.set_Value("", "Norway");
            i.set_Value("af-ZA", "Norway");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NPL);
            i.set_Value("", "Nepal");
            i.set_Value("af-ZA", "Nepal");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NRU);
            i.set_Value("", "Nauru");
            i.set_Value("af-ZA", "Nauru");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NTZ);
            i.set_Value("", "Neutral Zone");
            // Neutral Zone gets the same pair of culture texts as every country does. No code
            // marks it as anything other than an ordinary entry, so it appears wherever the list
            // is walked.
            i.set_Value("af-ZA", "Neutral Zone");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_NZL);
            i.set_Value("", "New Zealand");
            i.set_Value("af-ZA", "New Zealand");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_OMN);
            i.set_Value("", "Oman");
            i.set_Value("af-ZA", "Oman");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PAK);
            i.set_Value("", "Pakistan");
            i.set_Value("af-ZA", "Pakistan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PAN);
            i.set_Value("", "Panama");
            i.set_Value("af-ZA", "Panama");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PCN);
            i.set_Value("", "Pitcairn");
            i.set_Value("af-ZA", "Pitcairn");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PER);
            i.set_Value("", "Peru");
            i.set_Value("af-ZA", "Peru");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PHL);
            i.set_Value("", "Philippines");
            i.set_Value("af-ZA", "Philippines");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PLW);
            i.set_Value("", "Palau");
            i.set_Value("af-ZA", "Palau");
            InnerList.Add(i);

            // This uses the space-padded key, the same as the AFG and GRC entries.
            i = new CountryOfDoubleTaxation(id_PNG_);
            // As with AFG and GRC, the padding lives only in the key. The text "Papua New Guinea"
            // has no trailing space, so text comparisons behave as they do for every other entry.
            i.set_Value("", "Papua New Guinea");
            i.set_Value("af-ZA", "Papua New Guinea");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_POL);
            i.set_Value("", "Poland");
            i.set_Value("af-ZA", "Poland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PRI);
            i.set_Value("", "Puerto Rico");
            i.set_Value("af-ZA", "Puerto Rico");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PRK);
            // KOR's text, "Republic of Korea", is a substring of this one. A substring search for
            // "Republic of Korea" therefore returns both PRK and KOR, and only the key separates
            // them.
            i.set_Value("", "Democratic People's Republic of Korea");
            i.set_Value("af-ZA", "Democratic People's Republic of Korea");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PRT);
            i.set_Value("", "Portugal");
            i.set_Value("af-ZA", "Portugal");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PRY);
            i.set_Value("", "Paraguay");
            i.set_Value("af-ZA", "Paraguay");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PSE);
            i.set_Value("", "Occupied Palestinian Territory");
            i.set_Value("af-ZA", "Occupied Palestinian Territory");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_PYF);
            i.set_Value("", "French Polynesia");
            i.set_Value("af-ZA", "French Polynesia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_QAT);
            i.set_Value("", "Qatar");
            i.set_Value("af-ZA", "Qatar");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_REU);
            // The é is non-ASCII, like letters in the ALA and CIV texts. The same encoding rule
            // holds: if the character is lost when the source is saved, the stored text changes
            // for both cultures.
            i.set_Value("", "Réunion");
            i.set_Value("af-ZA", "Réunion");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ROU);
            i.set_Value("", "Romania");
            i.set_Value("af-ZA", "Romania");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_RUS);
            i.set_Value("", "Russian Federation");
            i.set_Value("af-ZA", "Russian Federation");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_RWA);
            i.set_Value("", "Rwanda");
            i.set_Value("af-ZA", "Rwanda");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SAU);
            i.set_Value("", "Saudi Arabia");
            i.set_Value("af-ZA", "Saudi Arabia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SDN);
            i.set_Value("", "Sudan");
            i.set_Value("af-ZA", "Sudan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SEN);
            i.set_Value("", "Senegal");
            i.set_Value("af-ZA", "Senegal");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SGP);
            i.set_Value("", "Singapore");
            i.set_Value("af-ZA", "Singapore");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SGS);
            // "Is." is an abbreviation written into the text itself. Other island entries spell
            // the word out, and no code expands or normalises it, so it shows to users exactly as
            // written.
            i.set_Value("", "South Georgia and South Sandwich Is.");
            i.set_Value("af-ZA", "South Georgia and South Sandwich Is.");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SHN);
            i.set_Value("", "Saint Helena");
            i.set_Value("af-ZA", "Saint Helena");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SJM);
            i.set_Value("", "Svalbard and Jan Mayen Islands");
            i.set_Value("af-ZA", "Svalbard and Jan Mayen Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SLB);
            i.set_Value("", "Solomon Islands");
            i.set_Value("af-ZA", "Solomon Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SLE);
            i.set_Value("", "Sierra Leone");
            i.set_Value("af-ZA", "Sierra Leone");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SLV);
            i.set_Value("", "El Salvador");
            i.set_Value("af-ZA", "El Salvador");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SMR);
            i.set_Value("", "San Marino");
            i.set_Value("af-ZA", "San Marino");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SOM);
            i.set_Value("", "Somalia");
            i.set_Value("af-ZA", "Somalia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SPM);
            i.set_Value("", "Saint Pierre and Miquelon");
            i.set_Value("af-ZA", "Saint Pierre and Miquelon");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SRB);
            i.set_Value("", "Serbia");
            i.set_Value("af-ZA", "Serbia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_STP);
            i.set_Value("", "Sao Tome and Principe");
            i.set_Value("af-ZA", "Sao Tome and Principe");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SUR);
            i.set_Value("", "Suriname");
            i.set_Value("af-ZA", "Suriname");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SVK);
            i.set_Value("", "Slovakia");
            i.set_Value("af-ZA", "Slovakia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SVN);
            i.set_Value("", "Slovenia");
            i.set_Value("af-ZA", "Slovenia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SWE);
            i.set_Value("", "Sweden");
            i.set_Value("af-ZA", "Sweden");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SWZ);
            i.set_Value("", "Swaziland");
            i.set_Value("af-ZA", "Swaziland");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SYC);
            i.set_Value("", "Seychelles");
            i.set_Value("af-ZA", "Seychelles");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_SYR);
            i.set_Value("", "Syrian Arab Republic");
            i.set_Value("af-ZA", "Syrian Arab Republic");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TCA);
            i.set_Value("", "Turks and Caicos Islands");
            i.set_Value("af-ZA", "Turks and Caicos Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TCD);
            i.set_Value("", "Chad");
            i.set_Value("af-ZA", "Chad");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TGO);
            i.set_Value("", "Togo");
            i.set_Value("af-ZA", "Togo");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_THA);
            i.set_Value("", "Thailand");
            i.set_Value("af-ZA", "Thailand");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TJK);
            i.set_Value("", "Tajikistan");
            i.set_Value("af-ZA", "Tajikistan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TKL);
            i.set_Value("", "Tokelau");
            i.set_Value("af-ZA", "Tokelau");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TKM);
            i.set_Value("", "Turkmenistan");
            i.set_Value("af-ZA", "Turkmenistan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TLS);
            i.set_Value("", "Timor-Leste");
            i.set_Value("af-ZA", "Timor-Leste");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TON);
            i.set_Value("", "Tonga");
            i.set_Value("af-ZA", "Tonga");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TTO);
            i.set_Value("", "Trinidad and Tobago");
            i.set_Value("af-ZA", "Trinidad and Tobago");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TUN);
            i.set_Value("", "Tunisia");
            i.set_Value("af-ZA", "Tunisia");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TUR);
            i.set_Value("", "Turkey");
            i.set_Value("af-ZA", "Turkey");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TUV);
            i.set_Value("", "Tuvalu");
            i.set_Value("af-ZA", "Tuvalu");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TWN);
            // This is the comma form again, as in FSM and IRN. A text sort files this entry under
            // T, and the part after the comma is just more of the same single value.
            i.set_Value("", "Taiwan, Province of China");
            i.set_Value("af-ZA", "Taiwan, Province of China");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_TZA);
            i.set_Value("", "United Republic of Tanzania");
            i.set_Value("af-ZA", "United Republic of Tanzania");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_UGA);
            i.set_Value("", "Uganda");
            i.set_Value("af-ZA", "Uganda");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_UKR);
            i.set_Value("", "Ukraine");
            i.set_Value("af-ZA", "Ukraine");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_UMI);
            // This text writes the country as "US", while VIR's text spells out United States. A
            // search for "United States" over the texts finds USA and VIR but not UMI.
            i.set_Value("", "US Minor Outlying Islands");
            i.set_Value("af-ZA", "US Minor Outlying Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_URY);
            i.set_Value("", "Uruguay");
            i.set_Value("af-ZA", "Uruguay");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_USA);
            i.set_Value("", "United States of America");
            i.set_Value("af-ZA", "United States of America");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_UZB);
            i.set_Value("", "Uzbekistan");
            i.set_Value("af-ZA", "Uzbekistan");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VAT);
            i.set_Value("", "Vatican City State (Holy See)");
            i.set_Value("af-ZA", "Vatican City State (Holy See)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VCT);
            i.set_Value("", "Saint Vincent and the Grenadines");
            i.set_Value("af-ZA", "Saint Vincent and the Grenadines");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VEN);
            i.set_Value("", "Venezuela");
            i.set_Value("af-ZA", "Venezuela");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VGB);
            i.set_Value("", "Virgin Islands (British)");
            i.set_Value("af-ZA", "Virgin Islands (British)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VIR);
            // VGB and VIR are adjacent codes, so their blocks are neighbours and the two Virgin
            // Islands texts appear one after the other in stored order.
            i.set_Value("", "Virgin Islands (United States)");
            i.set_Value("af-ZA", "Virgin Islands (United States)");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VNM);
            // The text is "Viet Nam", written as two words. A text search for "Vietnam" as one
            // word would not find this entry, so the key VNM is the dependable way to reach it.
            i.set_Value("", "Viet Nam");
            i.set_Value("af-ZA", "Viet Nam");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_VUT);
            i.set_Value("", "Vanuatu");
            i.set_Value("af-ZA", "Vanuatu");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_WLF);
            i.set_Value("", "Wallis and Futuna Islands");
            i.set_Value("af-ZA", "Wallis and Futuna Islands");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_WSM);
            // WSM's text, "Samoa", is contained in ASM's "American Samoa". A substring search for
            // Samoa over the texts therefore returns both keys.
            i.set_Value("", "Samoa");
            i.set_Value("af-ZA", "Samoa");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_YEM);
            i.set_Value("", "Yemen");
            i.set_Value("af-ZA", "Yemen");
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ZMB);
            i.set_Value("", "Zambia");
            i.set_Value("af-ZA", "Zambia");
            InnerList.Add(i);

            // This entry stands for any country not on this list. It has a normal key and is
            // stored like any other entry, so callers that need a catch-all choice select it by
            // id_ZNC.
            i = new CountryOfDoubleTaxation(id_ZNC);
            i.set_Value("", "Any country not on this list");
            i.set_Value("af-ZA", "Any country not on this list");
            // The catch-all is added like any entry, so it appears in every walk of InnerList.
            // Code that wants only real countries has to leave out id_ZNC by key, because no other
            // marker sets it apart.
            InnerList.Add(i);

            i = new CountryOfDoubleTaxation(id_ZWE);
            i.set_Value("", "Zimbabwe");
            i.set_Value("af-ZA", "Zimbabwe");
            // This is the last add. The constructor returns only after every block has run, and
            // Items assigns _default only after that return. The stored reference therefore points
            // to a list that already holds all entries.
            InnerList.Add(i);
        }

        /// <summary>
        /// Returns the shared list, building it on the first read. Later reads return the same
        /// instance, so entry objects taken from it are shared by every caller.
        /// </summary>
        public static CountriesOfDoubleTaxation Items
        {
            // Direct reads, every shortcut and GetItem all pass through this getter. This is the
            // only place where the list comes into existence, and the only place that stores it.
            get
            {
                // The constructor builds every entry, so it is called only when no list exists
                // yet.
                if (_default == null)
                {
                    // If the constructor throws, the assignment never happens and _default stays
                    // null. The next read of Items then starts the whole build again rather than
                    // returning a partial list.
                    _default = new CountriesOfDoubleTaxation();
                }
                // Worked example: the first read of CountriesOfDoubleTaxation.USA finds _default
                // null, builds all entries, stores the list and indexes "USA". A later
                // GetItem("USA") skips the build and returns that same entry object.
                return _default;
            }
        }
        /// <summary>
        /// Every named shortcut below reads Items with its matching id_ constant. The result is
        /// whatever the list's indexer gives for that key.
        /// </summary>
        public static CountryOfDoubleTaxation ZAF
        {
            // Each getter reads Items and repeats the key lookup on every call. No shortcut keeps
            // its own copy of the entry, so each one returns whatever the shared list holds for
            // its key at that moment.
            get { return Items[id_ZAF]; }
        }
        public static CountryOfDoubleTaxation ABW
        {
            get { return Items[id_ABW]; }
        }
        /// <summary>
        /// This shortcut looks up the key that has a trailing space.
        /// </summary>
        public static CountryOfDoubleTaxation AFG_
        {
            // The trailing underscore in the name mirrors the padded constant. There is no AFG
            // shortcut without it, and likewise none for GRC or PNG, so code that expects a plain
            // three-letter property for every code will not find these three.
            get { return Items[id_AFG_]; }
        }
        public static CountryOfDoubleTaxation AGO
        {
            get { return Items[id_AGO]; }
        }
        public static CountryOfDoubleTaxation AIA
        {
            get { return Items[id_AIA]; }
        }
        public static CountryOfDoubleTaxation ALA
        {
            get { return Items[id_ALA]; }
        }
        public static CountryOfDoubleTaxation ALB
        {
            get { return Items[id_ALB]; }
        }
        public static CountryOfDoubleTaxation AND
        {
            get { return Items[id_AND]; }
        }
        public static CountryOfDoubleTaxation ANT
        {
            get { return Items[id_ANT]; }
        }
        public static CountryOfDoubleTaxation ARE
        {
            get { return Items[id_ARE]; }
        }
        public static CountryOfDoubleTaxation ARG
        {
            get { return Items[id_ARG]; }
        }
        public static CountryOfDoubleTaxation ARM
        {
            get { return Items[id_ARM]; }
        }
        public static CountryOfDoubleTaxation ASM
        {
            get { return Items[id_ASM]; }
        }
        public static CountryOfDoubleTaxation ATA
        {
            get { return Items[id_ATA]; }
        }
        public static CountryOfDoubleTaxation ATF
        {
            get { return Items[id_ATF]; }
        }
        public static CountryOfDoubleTaxation ATG
        {
            get { return Items[id_ATG]; }
        }
        public static CountryOfDoubleTaxation AUS
        {
            get { return Items[id_AUS]; }
        }
        public static CountryOfDoubleTaxation AUT
        {
            get { return Items[id_AUT]; }
        }
        public static CountryOfDoubleTaxation AZE
        {
            get { return Items[id_AZE]; }
        }
        public static CountryOfDoubleTaxation BDI
        {
            get { return Items[id_BDI]; }
        }
        public static CountryOfDoubleTaxation BEL
        {
            get { return Items[id_BEL]; }
        }
        public static CountryOfDoubleTaxation BEN
        {
            get { return Items[id_BEN]; }
        }
        public static CountryOfDoubleTaxation BFA
        {
            get { return Items[id_BFA]; }
        }
        public static CountryOfDoubleTaxation BGD
        {
            get { return Items[id_BGD]; }
        }
        public static CountryOfDoubleTaxation BGR
        {
            get { return Items[id_BGR]; }
        }
        public static CountryOfDoubleTaxation BHR
        {
            get { return Items[id_BHR]; }
        }
        public static CountryOfDoubleTaxation BHS
        {
            get { return Items[id_BHS]; }
        }
        public static CountryOfDoubleTaxation BIH
        {
            get { return Items[id_BIH]; }
        }
        public static CountryOfDoubleTaxation BLR
        {
            get { return Items[id_BLR]; }
        }
        public static CountryOfDoubleTaxation BLZ
        {
            get { return Items[id_BLZ]; }
        }
        public static CountryOfDoubleTaxation BMU
        {
            get { return Items[id_BMU]; }
        }
        public static CountryOfDoubleTaxation BOL
        {
            get { return Items[id_BOL]; }
        }
        public static CountryOfDoubleTaxation BRA
        {
            get { return Items[id_BRA]; }
        }
        public static CountryOfDoubleTaxation BRB
        {
            get { return Items[id_BRB]; }
        }
        public static CountryOfDoubleTaxation BRN
        {
            get { return Items[id_BRN]; }
        }
        public static CountryOfDoubleTaxation BTN
        {
            get { return Items[id_BTN]; }
        }
        public static CountryOfDoubleTaxation BVT
        {
            get { return Items[id_BVT]; }
        }
        public static CountryOfDoubleTaxation BWA
        {
            get { return Items[id_BWA]; }
        }
        public static CountryOfDoubleTaxation CAF
        {
            get { return Items[id_CAF]; }
        }
        public static CountryOfDoubleTaxation CAN
        {
            get { return Items[id_CAN]; }
        }
        public static CountryOfDoubleTaxation CCK
        {
            get { return Items[id_CCK]; }
        }
        public static CountryOfDoubleTaxation CHE
        {
            get { return Items[id_CHE]; }
        }
        public static CountryOfDoubleTaxation CHL
        {
            get { return Items[id_CHL]; }
        }
        public static CountryOfDoubleTaxation CHN
        {
            get { return Items[id_CHN]; }
        }
        public static CountryOfDoubleTaxation CIV
        {
            get { return Items[id_CIV]; }
        }
        public static CountryOfDoubleTaxation CMR
        {
            get { return Items[id_CMR]; }
        }
        public static CountryOfDoubleTaxation COD
        {
            // The COD and COG shortcuts sit side by side and differ by one letter, like their
            // keys. Picking the wrong one returns the other Congo without any error, so check the
            // intended text when writing calls.
            get { return Items[id_COD]; }
        }
        public static CountryOfDoubleTaxation COG
        {
            get { return Items[id_COG]; }
        }
        public static CountryOfDoubleTaxation COK
        {
            get { return Items[id_COK]; }
        }
        public static CountryOfDoubleTaxation COL
        {
            get { return Items[id_COL]; }
        }
        public static CountryOfDoubleTaxation COM
        {
            get { return Items[id_COM]; }
        }
        public static CountryOfDoubleTaxation CPV
        {
            get { return Items[id_CPV]; }
        }
        public static CountryOfDoubleTaxation CRI
        {
            get { return Items[id_CRI]; }
        }
        public static CountryOfDoubleTaxation CUB
        {
            get { return Items[id_CUB]; }
        }
        public static CountryOfDoubleTaxation CXR
        {
            get { return Items[id_CXR]; }
        }
        public static CountryOfDoubleTaxation CYM
        {
            get { return Items[id_CYM]; }
        }
        public static CountryOfDoubleTaxation CYP
        {
            get { return Items[id_CYP]; }
        }
        public static CountryOfDoubleTaxation CZE
        {
            get { return Items[id_CZE]; }
        }
        public static CountryOfDoubleTaxation DEU
        {
            get { return Items[id_DEU]; }
        }
        public static CountryOfDoubleTaxation DJI
        {
            get { return Items[id_DJI]; }
        }
        public static CountryOfDoubleTaxation DMA
        {
            get { return Items[id_DMA]; }
        }
        public static CountryOfDoubleTaxation DNK
        {
            get { return Items[id_DNK]; }
        }
        public static CountryOfDoubleTaxation DOM
        {
            get { return Items[id_DOM]; }
        }
        public static CountryOfDoubleTaxation DZA
        {
            get { return Items[id_DZA]; }
        }
        public static CountryOfDoubleTaxation ECU
        {
            get { return Items[id_ECU]; }
        }
        public static CountryOfDoubleTaxation EGY
        {
            get { return Items[id_EGY]; }
        }
        public static CountryOfDoubleTaxation ERI
        {
            get { return Items[id_ERI]; }
        }
        public static CountryOfDoubleTaxation ESH
        {
            get { return Items[id_ESH]; }
        }
        public static CountryOfDoubleTaxation ESP
        {
            get { return Items[id_ESP]; }
        }
        public static CountryOfDoubleTaxation EST
        {
            get { return Items[id_EST]; }
        }
        public static CountryOfDoubleTaxation ETH
        {
            get { return Items[id_ETH]; }
        }
        public static CountryOfDoubleTaxation FIN
        {
            get { return Items[id_FIN]; }
        }
        public static CountryOfDoubleTaxation FJI
        {
            get { return Items[id_FJI]; }
        }
        public static CountryOfDoubleTaxation FLK
        {
            get { return Items[id_FLK]; }
        }
        public static CountryOfDoubleTaxation FRA
        {
            get { return Items[id_FRA]; }
        }
        public static CountryOfDoubleTaxation FRO
        {
            get { return Items[id_FRO]; }
        }
        public static CountryOfDoubleTaxation FSM
        {
            get { return Items[id_FSM]; }
        }
        /// <summary>
        /// FXX is a shortcut like the others. FRA is a separate property that returns a different
        /// object, so comparing the results of the two gives a mismatch even though both texts name
        /// France.
        /// </summary>
        public static CountryOfDoubleTaxation FXX
        {
            get { return Items[id_FXX]; }
        }
        public static CountryOfDoubleTaxation GAB
        {
            get { return Items[id_GAB]; }
        }
        /// <summary>
        /// The GB shortcuts are six separate properties, GBD through GBS. No single property stands
        /// for the United Kingdom, so callers must name the status they mean.
        /// </summary>
        public static CountryOfDoubleTaxation GBD
        {
            get { return Items[id_GBD]; }
        }
        public static CountryOfDoubleTaxation GBN
        {
            get { return Items[id_GBN]; }
        }
        public static CountryOfDoubleTaxation GBO
        {
            get { return Items[id_GBO]; }
        }
        public static CountryOfDoubleTaxation GBP
        {
            get { return Items[id_GBP]; }
        }
        public static CountryOfDoubleTaxation GBR
        {
            get { return Items[id_GBR]; }
        }
        public static CountryOfDoubleTaxation GBS
        {
            get { return Items[id_GBS]; }
        }
        public static CountryOfDoubleTaxation GEO
        {
            get { return Items[id_GEO]; }
        }
        public static CountryOfDoubleTaxation GGY
        {
            get { return Items[id_GGY]; }
        }
        public static CountryOfDoubleTaxation GHA
        {
            get { return Items[id_GHA]; }
        }
        public static CountryOfDoubleTaxation GIB
        {
            get { return Items[id_GIB]; }
        }
        public static CountryOfDoubleTaxation GIN
        {
            get { return Items[id_GIN]; }
        }
        public static CountryOfDoubleTaxation GLP
        {
            get { return Items[id_GLP]; }
        }
        public static CountryOfDoubleTaxation GMB
        {
            get { return Items[id_GMB]; }
        }
        public static CountryOfDoubleTaxation GNB
        {
            get { return Items[id_GNB]; }
        }
        public static CountryOfDoubleTaxation GNQ
        {
            get { return Items[id_GNQ]; }
        }
        /// <summary>
        /// This shortcut looks up the key that has a trailing space.
        /// </summary>
        public static CountryOfDoubleTaxation GRC_
        {
            // A property named GRC without the underscore is not declared, so code that reads GRC
            // will not compile. Only GRC_ exists, and it is tied to the padded key.
            get { return Items[id_GRC_]; }
        }
        public static CountryOfDoubleTaxation GRD
        {
            get { return Items[id_GRD]; }
        }
        public static CountryOfDoubleTaxation GRL
        {
            get { return Items[id_GRL]; }
        }
        public static CountryOfDoubleTaxation GTM
        {
            get { return Items[id_GTM]; }
        }
        public static CountryOfDoubleTaxation GUF
        {
            get { return Items[id_GUF]; }
        }
        public static CountryOfDoubleTaxation GUM
        {
            get { return Items[id_GUM]; }
        }
        public static CountryOfDoubleTaxation GUY
        {
            get { return Items[id_GUY]; }
        }
        public static CountryOfDoubleTaxation HKG
        {
            get { return Items[id_HKG]; }
        }
        public static CountryOfDoubleTaxation HMD
        {
            get { return Items[id_HMD]; }
        }
        public static CountryOfDoubleTaxation HND
        {
            get { return Items[id_HND]; }
        }
        public static CountryOfDoubleTaxation HRV
        {
            get { return Items[id_HRV]; }
        }
        public static CountryOfDoubleTaxation HTI
        {
            get { return Items[id_HTI]; }
        }
        public static CountryOfDoubleTaxation HUN
        {
            get { return Items[id_HUN]; }
        }
        public static CountryOfDoubleTaxation IDN
        {
            get { return Items[id_IDN]; }
        }
        public static CountryOfDoubleTaxation IMN
        {
            get { return Items[id_IMN]; }
        }
        public static CountryOfDoubleTaxation IND
        {
            get { return Items[id_IND]; }
        }
        public static CountryOfDoubleTaxation IOT
        {
            get { return Items[id_IOT]; }
        }
        public static CountryOfDoubleTaxation IRL
        {
            get { return Items[id_IRL]; }
        }
        public static CountryOfDoubleTaxation IRN
        {
            get { return Items[id_IRN]; }
        }
        public static CountryOfDoubleTaxation IRQ
        {
            get { return Items[id_IRQ]; }
        }
        public static CountryOfDoubleTaxation ISL
        {
            get { return Items[id_ISL]; }
        }
        public static CountryOfDoubleTaxation ISR
        {
            get { return Items[id_ISR]; }
        }
        public static CountryOfDoubleTaxation ITA
        {
            get { return Items[id_ITA]; }
        }
        public static CountryOfDoubleTaxation JAM
        {
            get { return Items[id_JAM]; }
        }
        public static CountryOfDoubleTaxation JEY
        {
            get { return Items[id_JEY]; }
        }
        public static CountryOfDoubleTaxation JOR
        {
            get { return Items[id_JOR]; }
        }
        public static CountryOfDoubleTaxation JPN
        {
            get { return Items[id_JPN]; }
        }
        public static CountryOfDoubleTaxation KAZ
        {
            get { return Items[id_KAZ]; }
        }
        public static CountryOfDoubleTaxation KEN
        {
            get { return Items[id_KEN]; }
        }
        public static CountryOfDoubleTaxation KGZ
        {
            get { return Items[id_KGZ]; }
        }
        public static CountryOfDoubleTaxation KHM
        {
            get { return Items[id_KHM]; }
        }
        public static CountryOfDoubleTaxation KIR
        {
            get { return Items[id_KIR]; }
        }
        public static CountryOfDoubleTaxation KNA
        {
            get { return Items[id_KNA]; }
        }
        public static CountryOfDoubleTaxation KOR
        {
            get { return Items[id_KOR]; }
        }
        public static CountryOfDoubleTaxation KWT
        {
            get { return Items[id_KWT]; }
        }
        public static CountryOfDoubleTaxation LAO
        {
            get { return Items[id_LAO]; }
        }
        public static CountryOfDoubleTaxation LBN
        {
            get { return Items[id_LBN]; }
        }
        public static CountryOfDoubleTaxation LBR
        {
            get { return Items[id_LBR]; }
        }
        public static CountryOfDoubleTaxation LBY
        {
            get { return Items[id_LBY]; }
        }
        public static CountryOfDoubleTaxation LCA
        {
            get { return Items[id_LCA]; }
        }
        public static CountryOfDoubleTaxation LIE
        {
            get { return Items[id_LIE]; }
        }
        public static CountryOfDoubleTaxation LKA
        {
            get { return Items[id_LKA]; }
        }
        public static CountryOfDoubleTaxation LSO
        {
            get { return Items[id_LSO]; }
        }
        public static CountryOfDoubleTaxation LTU
        {
            get { return Items[id_LTU]; }
        }
        public static CountryOfDoubleTaxation LUX
        {
            get { return Items[id_LUX]; }
        }
        public static CountryOfDoubleTaxation LVA
        {
            get { return Items[id_LVA]; }
        }
        public static CountryOfDoubleTaxation MAC
        {
            get { return Items[id_MAC]; }
        }
        public static CountryOfDoubleTaxation MAR
        {
            get { return Items[id_MAR]; }
        }
        public static CountryOfDoubleTaxation MCO
        {
            get { return Items[id_MCO]; }
        }
        public static CountryOfDoubleTaxation MDA
        {
            get { return Items[id_MDA]; }
        }
        public static CountryOfDoubleTaxation MDG
        {
            get { return Items[id_MDG]; }
        }
        public static CountryOfDoubleTaxation MDV
        {
            get { return Items[id_MDV]; }
        }
        public static CountryOfDoubleTaxation MEX
        {
            get { return Items[id_MEX]; }
        }
        public static CountryOfDoubleTaxation MHL
        {
            get { return Items[id_MHL]; }
        }
        public static CountryOfDoubleTaxation MKD
        {
            get { return Items[id_MKD]; }
        }
        public static CountryOfDoubleTaxation MLI
        {
            get { return Items[id_MLI]; }
        }
        public static CountryOfDoubleTaxation MLT
        {
            get { return Items[id_MLT]; }
        }
        public static CountryOfDoubleTaxation MMR
        {
            get { return Items[id_MMR]; }
        }
        public static CountryOfDoubleTaxation MNE
        {
            get { return Items[id_MNE]; }
        }
        public static CountryOfDoubleTaxation MNG
        {
            get { return Items[id_MNG]; }
        }
        public static CountryOfDoubleTaxation MNP
        {
            get { return Items[id_MNP]; }
        }
        public static CountryOfDoubleTaxation MOZ
        {
            get { return Items[id_MOZ]; }
        }
        public static CountryOfDoubleTaxation MRT
        {
            get { return Items[id_MRT]; }
        }
        public static CountryOfDoubleTaxation MSR
        {
            get { return Items[id_MSR]; }
        }
        public static CountryOfDoubleTaxation MTQ
        {
            get { return Items[id_MTQ]; }
        }
        public static CountryOfDoubleTaxation MUS
        {
            get { return Items[id_MUS]; }
        }
        public static CountryOfDoubleTaxation MWI
        {
            get { return Items[id_MWI]; }
        }
        public static CountryOfDoubleTaxation MYS
        {
            get { return Items[id_MYS]; }
        }
        public static CountryOfDoubleTaxation MYT
        {
            get { return Items[id_MYT]; }
        }
        public static CountryOfDoubleTaxation NAM
        {
            get { return Items[id_NAM]; }
        }
        public static CountryOfDoubleTaxation NCL
        {
            get { return Items[id_NCL]; }
        }
        public static CountryOfDoubleTaxation NER
        {
            get { return Items[id_NER]; }
        }
        public static CountryOfDoubleTaxation NFK
        {
            get { return Items[id_NFK]; }
        }
        public static CountryOfDoubleTaxation NGA
        {
            get { return Items[id_NGA]; }
        }
        public static CountryOfDoubleTaxation NIC
        {
            get { return Items[id_NIC]; }
        }
        public static CountryOfDoubleTaxation NIU
        {
            get { return Items[id_NIU]; }
        }
        public static CountryOfDoubleTaxation NLD
        {
            get { return Items[id_NLD]; }
        }
        public static CountryOfDoubleTaxation NOR
        {
            get { return Items[id_NOR]; }
        }
        public static CountryOfDoubleTaxation NPL
        {
            get { return Items[id_NPL]; }
        }
        public static CountryOfDoubleTaxation NRU
        {
            get { return Items[id_NRU]; }
        }
        public static CountryOfDoubleTaxation NTZ
        {
            get { return Items[id_NTZ]; }
        }
        public static CountryOfDoubleTaxation NZL
        {
            get { return Items[id_NZL]; }
        }
        public static CountryOfDoubleTaxation OMN
        {
            get { return Items[id_OMN]; }
        }
        public static CountryOfDoubleTaxation PAK
        {
            get { return Items[id_PAK]; }
        }
        public static CountryOfDoubleTaxation PAN
        {
            get { return Items[id_PAN]; }
        }
        public static CountryOfDoubleTaxation PCN
        {
            get { return Items[id_PCN]; }
        }
        public static CountryOfDoubleTaxation PER
        {
            get { return Items[id_PER]; }
        }
        public static CountryOfDoubleTaxation PHL
        {
            get { return Items[id_PHL]; }
        }
        public static CountryOfDoubleTaxation PLW
        {
            get { return Items[id_PLW]; }
        }
        /// <summary>
        /// This shortcut looks up the key that has a trailing space.
        /// </summary>
        public static CountryOfDoubleTaxation PNG_
        {
            // PNG_ returns the same object as GetItem(id_PNG_). GetItem("PNG") passes a different,
            // three-character key, and that key is not one the constructor stores.
            get { return Items[id_PNG_]; }
        }
        public static CountryOfDoubleTaxation POL
        {
            get { return Items[id_POL]; }
        }
        public static CountryOfDoubleTaxation PRI
        {
            get { return Items[id_PRI]; }
        }
        public static CountryOfDoubleTaxation PRK
        {
            get { return Items[id_PRK]; }
        }
        public static CountryOfDoubleTaxation PRT
        {
            get { return Items[id_PRT]; }
        }
        public static CountryOfDoubleTaxation PRY
        {
            get { return Items[id_PRY]; }
        }
        public static CountryOfDoubleTaxation PSE
        {
            get { return Items[id_PSE]; }
        }
        public static CountryOfDoubleTaxation PYF
        {
            get { return Items[id_PYF]; }
        }
        public static CountryOfDoubleTaxation QAT
        {
            get { return Items[id_QAT]; }
        }
        public static CountryOfDoubleTaxation REU
        {
            get { return Items[id_REU]; }
        }
        public static CountryOfDoubleTaxation ROU
        {
            get { return Items[id_ROU]; }
        }
        public static CountryOfDoubleTaxation RUS
        {
            get { return Items[id_RUS]; }
        }
        public static CountryOfDoubleTaxation RWA
        {
            get { return Items[id_RWA]; }
        }
        public static CountryOfDoubleTaxation SAU
        {
            get { return Items[id_SAU]; }
        }
        public static CountryOfDoubleTaxation SDN
        {
            get { return Items[id_SDN]; }
        }
        public static CountryOfDoubleTaxation SEN
        {
            get { return Items[id_SEN]; }
        }
        public static CountryOfDoubleTaxation SGP
        {
            get { return Items[id_SGP]; }
        }
        public static CountryOfDoubleTaxation SGS
        {
            get { return Items[id_SGS]; }
        }
        public static CountryOfDoubleTaxation SHN
        {
            get { return Items[id_SHN]; }
        }
        public static CountryOfDoubleTaxation SJM
        {
            get { return Items[id_SJM]; }
        }
        public static CountryOfDoubleTaxation SLB
        {
            get { return Items[id_SLB]; }
        }
        public static CountryOfDoubleTaxation SLE
        {
            get { return Items[id_SLE]; }
        }
        public static CountryOfDoubleTaxation SLV
        {
            get { return Items[id_SLV]; }
        }
        public static CountryOfDoubleTaxation SMR
        {
            get { return Items[id_SMR]; }
        }
        public static CountryOfDoubleTaxation SOM
        {
            get { return Items[id_SOM]; }
        }
        public static CountryOfDoubleTaxation SPM
        {
            get { return Items[id_SPM]; }
        }
        public static CountryOfDoubleTaxation SRB
        {
            get { return Items[id_SRB]; }
        }
        public static CountryOfDoubleTaxation STP
        {
            get { return Items[id_STP]; }
        }
        public static CountryOfDoubleTaxation SUR
        {
            get { return Items[id_SUR]; }
        }
        public static CountryOfDoubleTaxation SVK
        {
            get { return Items[id_SVK]; }
        }
        public static CountryOfDoubleTaxation SVN
        {
            get { return Items[id_SVN]; }
        }
        public static CountryOfDoubleTaxation SWE
        {
            get { return Items[id_SWE]; }
        }
        public static CountryOfDoubleTaxation SWZ
        {
            get { return Items[id_SWZ]; }
        }
        public static CountryOfDoubleTaxation SYC
        {
            get { return Items[id_SYC]; }
        }
        public static CountryOfDoubleTaxation SYR
        {
            get { return Items[id_SYR]; }
        }
        public static CountryOfDoubleTaxation TCA
        {
            get { return Items[id_TCA]; }
        }
        public static CountryOfDoubleTaxation TCD
        {
            get { return Items[id_TCD]; }
        }
        public static CountryOfDoubleTaxation TGO
        {
            get { return Items[id_TGO]; }
        }
        public static CountryOfDoubleTaxation THA
        {
            get { return Items[id_THA]; }
        }
        public static CountryOfDoubleTaxation TJK
        {
            get { return Items[id_TJK]; }
        }
        public static CountryOfDoubleTaxation TKL
        {
            get { return Items[id_TKL]; }
        }
        public static CountryOfDoubleTaxation TKM
        {
            get { return Items[id_TKM]; }
        }
        public static CountryOfDoubleTaxation TLS
        {
            get { return Items[id_TLS]; }
        }
        public static CountryOfDoubleTaxation TON
        {
            get { return Items[id_TON]; }
        }
        public static CountryOfDoubleTaxation TTO
        {
            get { return Items[id_TTO]; }
        }
        public static CountryOfDoubleTaxation TUN
        {
            get { return Items[id_TUN]; }
        }
        public static CountryOfDoubleTaxation TUR
        {
            get { return Items[id_TUR]; }
        }
        public static CountryOfDoubleTaxation TUV
        {
            get { return Items[id_TUV]; }
        }
        public static CountryOfDoubleTaxation TWN
        {
            get { return Items[id_TWN]; }
        }
        public static CountryOfDoubleTaxation TZA
        {
            get { return Items[id_TZA]; }
        }
        public static CountryOfDoubleTaxation UGA
        {
            get { return Items[id_UGA]; }
        }
        public static CountryOfDoubleTaxation UKR
        {
            get { return Items[id_UKR]; }
        }
        public static CountryOfDoubleTaxation UMI
        {
            get { return Items[id_UMI]; }
        }
        public static CountryOfDoubleTaxation URY
        {
            get { return Items[id_URY]; }
        }
        public static CountryOfDoubleTaxation USA
        {
            get { return Items[id_USA]; }
        }
        public static CountryOfDoubleTaxation UZB
        {
            get { return Items[id_UZB]; }
        }
        /// <summary>
        /// The property named VAT returns a country entry, the one whose text names the Vatican
        /// City State, not a tax value of any kind.
        /// </summary>
        public static CountryOfDoubleTaxation VAT
        {
            get { return Items[id_VAT]; }
        }
        public static CountryOfDoubleTaxation VCT
        {
            get { return Items[id_VCT]; }
        }
        public static CountryOfDoubleTaxation VEN
        {
            get { return Items[id_VEN]; }
        }
        public static CountryOfDoubleTaxation VGB
        {
            get { return Items[id_VGB]; }
        }
        public static CountryOfDoubleTaxation VIR
        {
            get { return Items[id_VIR]; }
        }
        public static CountryOfDoubleTaxation VNM
        {
            get { return Items[id_VNM]; }
        }
        public static CountryOfDoubleTaxation VUT
        {
            get { return Items[id_VUT]; }
        }
        public static CountryOfDoubleTaxation WLF
        {
            get { return Items[id_WLF]; }
        }
        public static CountryOfDoubleTaxation WSM
        {
            get { return Items[id_WSM]; }
        }
        public static CountryOfDoubleTaxation YEM
        {
            get { return Items[id_YEM]; }
        }
        public static CountryOfDoubleTaxation ZMB
        {
            get { return Items[id_ZMB]; }
        }
        /// <summary>
        /// This returns the catch-all entry for countries not on the list.
        /// </summary>
        public static CountryOfDoubleTaxation ZNC
        {
            // The catch-all has no flag of its own in this class. Comparing a stored entry with
            // this shortcut's result, or its key with id_ZNC, is how a caller can tell the
            // catch-all choice apart from a real country.
            get { return Items[id_ZNC]; }
        }
        public static CountryOfDoubleTaxation ZWE
        {
            // Adding an entry takes three edits in step: a constant, a constructor block and a
            // shortcut such as this one. Leaving out the block would leave the constant and the
            // shortcut asking the indexer for a key the list never stored.
            get { return Items[id_ZWE]; }
        }

        /// <summary>
        /// Looks up an entry by a key supplied at run time. The key must match the stored string
        /// exactly, including the trailing space on the three padded codes. Its result is the same
        /// as the matching named shortcut.
        /// </summary>
        public static CountryOfDoubleTaxation GetItem(string key)
        {
            // The key is passed on as given: no trimming, case change or null check happens here,
            // so the caller decides the exact string. For example, GetItem("PNG") and GetItem("PNG
            // ") are different requests, and only the second equals id_PNG_. A null or unknown key
            // is handled by the base list's indexer, not by this method.
            return Items[key];
        }
    }
}
