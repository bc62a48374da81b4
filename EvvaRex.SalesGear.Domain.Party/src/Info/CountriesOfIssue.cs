/*
 * Builds one shared, lazily created list of countries that can issue documents. Each entry is a
 * CountryOfIssue created from a code and given an English and an Afrikaans name. The private
 * constructor calls CreateCountry once per country. CreateCountry keeps the English names it has
 * seen in CountryNameEng and skips any call whose name is already there. The static Items property
 * creates the instance on first read and caches it in _default, and every named static property
 * and GetItem read through Items and then the base list's indexer with a code string. As a result,
 * any static lookup on this class is what triggers the whole build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.SalesGear.Core;
using Unity;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// This is the fixed set of countries that can issue documents, keyed by a string code. Each
    /// entry carries an English and an Afrikaans name. Code lookups go through the indexer of
    /// ReferenceObjectList.
    /// </summary>
    public class CountriesOfIssue : ReferenceObjectList<CountryOfIssue, string>
    {
        /// <summary>
        /// Holds the single instance that Items creates. It stays null until the first read of
        /// Items or of any named shortcut, and nothing in this class resets it or assigns it
        /// anywhere else.
        /// </summary>
        private static CountriesOfIssue _default;
        /// <summary>
        /// This adds one country with its English name under the empty culture key and its
        /// Afrikaans name under af-ZA. A call whose English name was already seen adds nothing.
        /// </summary>
        protected void CreateCountry(string CountryCode, string NameEng, string NameAfr)
        {
            // Entries are deduplicated by English name, not by code. When a later call repeats a
            // name already seen, no country is created for it, even if its code is new.
            if (!CountryNameEng.Contains(NameEng))
            {
                // The code passed here becomes the key that Items[...] and GetItem match against,
                // so it must be written exactly as the callers spell it.
                var country = new CountryOfIssue(CountryCode);
                // The value under the empty culture key is the English name. The af-ZA entry below
                // holds the Afrikaans name for the same country.
                country.set_Value("", NameEng);
                // Both culture values are set before the object is added below. An entry therefore
                // already carries both names by the time it is in InnerList.
                country.set_Value("af-ZA", NameAfr);
                // The entry is created and added only inside this branch. A skipped call leaves
                // InnerList untouched, and nothing here replaces or updates an entry that is
                // already stored under the same English name.
                InnerList.Add(country);
            }
            // The name is recorded whether or not a country was added. The list therefore holds
            // every name passed in, repeats included, and is only ever used for the membership
            // test above.
            CountryNameEng.Add(NameEng);
        }

        /// <summary>
        /// This field initializer runs before the constructor body. It must therefore be in place
        /// before the first CreateCountry call, because CreateCountry reads and appends to it.
        /// </summary>
        List<string> CountryNameEng = new List<string>();
        /// <summary>
        /// The constructor is private, so Items is the only way to get an instance. The constructor
        /// fills InnerList in call order, starting with ZAF, so that order is the order the base
        /// list holds.
        /// </summary>
        private CountriesOfIssue()
        {
            // ZAF is added first, so it sits at index zero of InnerList, ahead of the alphabetical
            // run that follows.
            CreateCountry("ZAF", "South Africa", "Suid-Afrika");
            // Afghanistan comes straight after ZAF, so it is the second entry. The run is sorted
            // by English name, not by code, which is why DZA (Algeria) is added before ASM
            // (American Samoa).
            CreateCountry("AFG", "Afghanistan", "Afganistan");
            // The English name is written as plain Aland. List<string>.Contains compares the exact
            // string with ordinal, case-sensitive equality. A later call spelled with Å, or in a
            // different letter case, would therefore count as a new name and add a second entry.
            CreateCountry("ALA", "Aland Islands", "Åland-eilande");
            CreateCountry("ALB", "Albania", "Albanië");
            CreateCountry("DZA", "Algeria", "Algerië");
            CreateCountry("ASM", "American Samoa", "Amerikaans-Samoa");
            CreateCountry("AND", "Andorra", "Andorra");
            CreateCountry("AGO", "Angola", "Angola");
            CreateCountry("AIA", "Anguilla", "Anguilla");
            CreateCountry("ATA", "Antarctica", "Antarktika");
            CreateCountry("ATG", "Antigua and Barbuda", "Antigua en Barbuda");
            CreateCountry("ARG", "Argentina", "Argentinië");
            CreateCountry("ARM", "Armenia", "Armenië");
            // ABW lands here because Aruba follows Armenia by English name. Its shortcut property
            // near the top of the list below finds it by code, so it does not depend on this
            // position.
            CreateCountry("ABW", "Aruba", "Aruba");
            CreateCountry("AUS", "Australia", "Australië");
            CreateCountry("AUT", "Austria", "Oostenryk");
            CreateCountry("AZE", "Azerbaijan", "Azerbeidjan");
            CreateCountry("BHS", "Bahamas", "Bahamas");
            CreateCountry("BHR", "Bahrain", "Bahrain");
            CreateCountry("BGD", "Bangladesh", "Bangladesj");
            CreateCountry("BRB", "Barbados", "Barbados");
            CreateCountry("BLR", "Belarus", "Belarus");
            CreateCountry("BEL", "Belgium", "België");
            CreateCountry("BLZ", "Belize", "Belize");
            CreateCountry("BEN", "Benin", "Benin");
            CreateCountry("BMU", "Bermuda", "Bermuda");
            CreateCountry("BTN", "Bhutan", "Bhoetan");
            CreateCountry("BOL", "Bolivia", "Bolivia");
            // BES passes the name check and is stored, but no named shortcut property reads it.
            // Callers reach it by code through GetItem or the Items indexer.
            CreateCountry("BES", "Bonaire ST Eustatius and Saba", "Bonaire St Eustatius en Saba");
            CreateCountry("BIH", "Bosnia and Herzegovina", "Bosnië en Herzegowina");
            CreateCountry("BWA", "Botswana", "Botswana");
            // Bouvet Island uses the same text for both cultures. The empty key and af-ZA each
            // still get their own value, so neither is left unset.
            CreateCountry("BVT", "Bouvet Island", "Bouvet Island");
            CreateCountry("BRA", "Brazil", "Brasilië");
            CreateCountry("IOT", "British Indian Ocean Territory", "Britse Indiese Oseaan-gebied");
            CreateCountry("BRN", "Brunei Darussalam", "Brunei Darussalam");
            CreateCountry("BGR", "Bulgaria", "Bulgarye");
            CreateCountry("BFA", "Burkina Faso", "Burkina Faso");
            CreateCountry("BDI", "Burundi", "Burundi");
            CreateCountry("KHM", "Cambodia", "Kambodja");
            CreateCountry("CMR", "Cameroon", "Kameroen");
            CreateCountry("CAN", "Canada", "Kanada");
            CreateCountry("CPV", "Cape Verde", "Kaap Verde");
            // The Afrikaans value holds two forms joined by a slash. It is stored as one string,
            // and nothing in this class splits it.
            CreateCountry("CYM", "Cayman Islands", "Kaaimanseilande / Cayman-eilande");
            CreateCountry("CAF", "Central African Republic", "Sentraal-Afrikaanse Republiek");
            CreateCountry("TCD", "Chad", "Tsjad");
            CreateCountry("CHL", "Chile", "Chili");
            CreateCountry("CHN", "China", "China");
            // Like CYM above, the Afrikaans value here carries two forms in a single string.
            CreateCountry("CXR", "Christmas Island", "Kersfees-eiland / Christmas Island");
            CreateCountry("CCK", "Cocos (Keeling) Island", "Cocos (Keeling) Eilande");
            CreateCountry("COL", "Colombia", "Colombia");
            CreateCountry("COM", "Comoros", "Comore");
            // Congo and Democratic Republic of the Congo differ in their English text, so COG and
            // COD both pass the name check as separate entries.
            CreateCountry("COG", "Congo", "Kongo");
            CreateCountry("COK", "Cook Islands", "Cook-eilande");
            CreateCountry("CRI", "Costa Rica", "Costa Rica");
            CreateCountry("HRV", "Croatia", "Kroasië");
            CreateCountry("CUB", "Cuba", "Kuba");
            // CUW is stored, but no shortcut property below reads it. It is reached by code
            // through GetItem or Items.
            CreateCountry("CUW", "Curacao", "Curacao");
            CreateCountry("CYP", "Cyprus", "Siprus");
            CreateCountry("CZE", "Czech Republic", "Tsjeggiese Republiek");
            // The English name has no apostrophe in Peoples. Because the name check matches exact
            // text, a spelling with an apostrophe would be treated as a different country.
            CreateCountry("PRK", "Democratic Peoples Republic of Korea", "Demokratiese Volksrepubliek van Korea");
            CreateCountry("COD", "Democratic Republic of the Congo", "Demokratiese Republiek van die Kongo");
            CreateCountry("DNK", "Denmark", "Denemarke");
            CreateCountry("DJI", "Djibouti", "Djiboeti");
            CreateCountry("DMA", "Dominica", "Dominika");
            // Only DOM_1 is stored. DOM_2 and DOM_3 below carry the same English name, so the name
            // check in CreateCountry skips them and their codes never reach the list.
            CreateCountry("DOM_1", "Dominican Republic", "Dominikaanse Republiek");
            // This call stops at the name check, so neither the DOM_2 code nor its af-ZA text is
            // used. Its English name is still appended to CountryNameEng.
            CreateCountry("DOM_2", "Dominican Republic", "Dominikaanse Republiek");
            // After this call, "Dominican Republic" appears three times in CountryNameEng, while
            // InnerList holds one entry for it, under DOM_1.
            CreateCountry("DOM_3", "Dominican Republic", "Dominikaanse Republiek");
            CreateCountry("ECU", "Ecuador", "Ecuador");
            CreateCountry("EGY", "Egypt", "Egipte");
            CreateCountry("SLV", "El Salvador", "El Salvador");
            CreateCountry("GNQ", "Equatorial Guinea", "Ekwatoriaal-Guinee");
            CreateCountry("ERI", "Eritrea", "Eritrea");
            CreateCountry("EST", "Estonia", "Estland");
            CreateCountry("ETH", "Ethiopia", "Etiopië");
            CreateCountry("FLK", "Falkland Islands (Malvinas)", "Falkland-eilande (Malvinas)");
            CreateCountry("FRO", "Faroe Islands", "Faroe-eilande");
            CreateCountry("FJI", "Fiji", "Fidji");
            CreateCountry("FIN", "Finland", "Finland");
            CreateCountry("FRA", "France", "Frankryk");
            // France (Metropolitan) differs from France in its English text. It therefore passes
            // the name check and becomes an entry separate from FRA.
            CreateCountry("FXX", "France (Metropolitan)", "Frankryk, Metropolitaanse");
            CreateCountry("GUF", "French Guiana", "Frans-Guiana");
            CreateCountry("PYF", "French Polynesia", "Frans-Polinesië");
            CreateCountry("ATF", "French Southern Territories - Tf", "Franse Suidelike Gebiede - TF");
            CreateCountry("GAB", "Gabon", "Gaboen");
            CreateCountry("GMB", "Gambia", "Gambië");
            CreateCountry("GEO", "Georgia", "Georgië");
            // DEU is placed by its English name, Germany, so it sits among the G names after
            // Georgia rather than near the other D codes.
            CreateCountry("DEU", "Germany", "Duitsland");
            CreateCountry("GHA", "Ghana", "Ghana");
            CreateCountry("GIB", "Gibraltar", "Gibraltar");
            CreateCountry("GRC", "Greece", "Griekeland");
            CreateCountry("GRL", "Greenland", "Groenland");
            CreateCountry("GRD", "Grenada", "Grenada");
            CreateCountry("GLP", "Guadeloupe", "Guadeloupe");
            CreateCountry("GUM", "Guam", "Guam");
            CreateCountry("GTM", "Guatemala", "Guatemala");
            CreateCountry("GGY", "Guernsey", "Guernsey");
            CreateCountry("GIN", "Guinea", "Guinee");
            CreateCountry("GNB", "Guinea-Bissau", "Guinee-Bissau");
            CreateCountry("GUY", "Guyana", "Guyana");
            CreateCountry("HTI", "Haiti", "Haïti");
            // Heard and McDonald Islands carries identical text for both cultures, as do BVT, NTZ,
            // VAT and ZNC.
            CreateCountry("HMD", "Heard and McDonald Islands", "Heard and McDonald Islands");
            CreateCountry("HND", "Honduras", "Honduras");
            CreateCountry("HKG", "Hong Kong Special Administrative Region of China", "Hongkong Spesiale Administratiewe Streek van China");
            CreateCountry("HUN", "Hungary", "Hongarye");
            CreateCountry("ISL", "Iceland", "Ysland");
            CreateCountry("IND", "India", "Indië");
            CreateCountry("IDN", "Indonesia", "Indonesië");
            CreateCountry("IRN", "Iran (Islamic Republic of)", "Iran, Islamitiese Republiek van");
            CreateCountry("IRQ", "Iraq", "Irak");
            CreateCountry("IRL", "Ireland", "Ierland");
            CreateCountry("IMN", "Isle of Man", "Eiland Man");
            CreateCountry("ISR", "Israel", "Israel");
            CreateCountry("ITA", "Italy", "Italië");
            // CIV is stored under the English name Ivory Coast. It falls between Italy and Jamaica
            // in the list, not near the other C codes.
            CreateCountry("CIV", "Ivory Coast", "Ivoorkus");
            CreateCountry("JAM", "Jamaica", "Jamaika");
            CreateCountry("JPN", "Japan", "Japan");
            CreateCountry("JEY", "Jersey", "Jersey");
            CreateCountry("JOR", "Jordan", "Jordanië");
            CreateCountry("KAZ", "Kazakhstan", "Kazakstan");
            CreateCountry("KEN", "Kenya", "Kenia");
            CreateCountry("KIR", "Kiribati", "Kiribati");
            CreateCountry("KWT", "Kuwait", "Koeweit");
            CreateCountry("KGZ", "Kyrgyzstan", "Kirgisië / Kirgistan");
            CreateCountry("LAO", "Lao Peoples Democratic Republic", "Lao Demokratiese Volksrepubliek");
            CreateCountry("LVA", "Latvia", "Letland");
            CreateCountry("LBN", "Lebanon", "Libanon");
            CreateCountry("LSO", "Lesotho", "Lesotho");
            CreateCountry("LBR", "Liberia", "Liberië");
            CreateCountry("LBY", "Libyan Arab Jamahiriya", "Libies-Arabiese Jamahirija");
            CreateCountry("LIE", "Liechtenstein", "Liechtenstein");
            CreateCountry("LTU", "Lithuania", "Litaue");
            CreateCountry("LUX", "Luxembourg", "Luxemburg");
            CreateCountry("MAC", "Macao Special Administrative Region of China", "Macao Spesiale Administratiewe Streek van China");
            CreateCountry("MDG", "Madagascar", "Madagaskar");
            CreateCountry("MWI", "Malawi", "Malawi");
            CreateCountry("MYS", "Malaysia", "Maleisië");
            CreateCountry("MDV", "Maldives", "Maldive-eilande");
            CreateCountry("MLI", "Mali", "Mali");
            CreateCountry("MLT", "Malta", "Malta");
            CreateCountry("MHL", "Marshall Islands", "Marshall-eilande");
            CreateCountry("MTQ", "Martinique", "Martinique");
            CreateCountry("MRT", "Mauritania", "Mauritanië");
            CreateCountry("MUS", "Mauritius", "Mauritius");
            CreateCountry("MYT", "Mayotte", "Mayotte");
            CreateCountry("MEX", "Mexico", "Mexiko");
            CreateCountry("FSM", "Micronesia (Federated States of)", "Mikronesië, Gefedereerde State van");
            CreateCountry("MDA", "Moldova", "Moldowa");
            CreateCountry("MCO", "Monaco", "Monaco");
            CreateCountry("MNG", "Mongolia", "Mongolië");
            CreateCountry("MNE", "Montenegro", "Montenegro");
            CreateCountry("MSR", "Montserrat", "Montserrat");
            CreateCountry("MAR", "Morocco", "Marokko");
            CreateCountry("MOZ", "Mozambique", "Mosambiek");
            CreateCountry("MMR", "Myanmar", "Mianmar");
            CreateCountry("NAM", "Namibia", "Namibië");
            CreateCountry("NRU", "Nauru", "Nauru");
            CreateCountry("NPL", "Nepal", "Nepal");
            CreateCountry("NLD", "Netherlands", "Nederland");
            CreateCountry("ANT", "Netherlands Antilles", "Nederlands-Antille");
            // Neutral Zone goes through the same name check and storage as every other call. It
            // has both culture values and a named shortcut, NTZ.
            CreateCountry("NTZ", "Neutral Zone", "Neutral Zone");
            CreateCountry("NCL", "New Caledonia", "Nieu-Kaledonië");
            CreateCountry("NZL", "New Zealand", "Nieu-Seeland");
            CreateCountry("NIC", "Nicaragua", "Nicaragua");
            CreateCountry("NER", "Niger", "Niger");
            CreateCountry("NGA", "Nigeria", "Nigerië");
            CreateCountry("NIU", "Niue", "Niue");
            CreateCountry("NFK", "Norfolk Island", "Norfolk-eiland");
            CreateCountry("MNP", "Northern Mariana Islands", "Noord-Mariana-eilande");
            CreateCountry("NOR", "Norway", "Noorweë");
            CreateCountry("PSE", "Occupied Palestinian Territory", "Besette Palestynse Gebied");
            CreateCountry("OMN", "Oman", "Oman");
            CreateCountry("PAK", "Pakistan", "Pakistan");
            CreateCountry("PLW", "Palau", "Palau");
            CreateCountry("PAN", "Panama", "Panama");
            CreateCountry("PNG", "Papua New Guinea", "Papoea-Nieu-Guinee");
            CreateCountry("PRY", "Paraguay", "Paraguay");
            CreateCountry("PER", "Peru", "Peru");
            CreateCountry("PHL", "Philippines", "Filippyne");
            CreateCountry("PCN", "Pitcairn", "Pitcairn");
            CreateCountry("POL", "Poland", "Pole");
            CreateCountry("PRT", "Portugal", "Portugal");
            // Only PRI_1 is stored. PRI_2 repeats the English name "Puerto Rico", so the name
            // check drops it and no entry exists under the PRI_2 code.
            CreateCountry("PRI_1", "Puerto Rico", "Puerto Rico");
            // Puerto Rico already arrived with PRI_1, so this call adds nothing. After it, that
            // name appears twice in CountryNameEng, while one entry exists.
            CreateCountry("PRI_2", "Puerto Rico", "Puerto Rico");
            CreateCountry("QAT", "Qatar", "Katar");
            CreateCountry("KOR", "Republic of Korea", "Republiek van Korea");
            CreateCountry("REU", "Reunion", "Réunion");
            CreateCountry("ROU", "Romania", "Roemenië");
            CreateCountry("RUS", "Russian Federation", "Russiese Federasie");
            CreateCountry("RWA", "Rwanda", "Rwanda");
            // BLM is stored but has no shortcut property. The same holds for MAF further down;
            // both are reached by code through GetItem or Items.
            CreateCountry("BLM", "Saint Barthelemey", "Saint Barthélemy");
            CreateCountry("SHN", "Saint Helena", "Sint Helena");
            CreateCountry("KNA", "Saint Kitts and Nevis", "Sint Kitts en Nevis");
            CreateCountry("LCA", "Saint Lucia", "Sint Lucia");
            CreateCountry("MAF", "Saint Martin (French Part)", "Saint Martin (Franse Deel)");
            CreateCountry("SPM", "Saint Pierre and Miquelon", "Sint Pierre en Miquelon");
            CreateCountry("VCT", "Saint Vincent and the Grenadines", "Sint Vincent en die Grenadine");
            CreateCountry("WSM", "Samoa", "Samoa");
            CreateCountry("SMR", "San Marino", "San Marino");
            CreateCountry("STP", "Sao Tome and Principe", "Sao Tomé en Principe");
            CreateCountry("SAU", "Saudi Arabia", "Saoedi-Arabië");
            CreateCountry("SEN", "Senegal", "Senegal");
            CreateCountry("SRB", "Serbia", "Serbië");
            CreateCountry("SYC", "Seychelles", "Seychelles");
            CreateCountry("SLE", "Sierra Leone", "Sierra Leone");
            CreateCountry("SGP", "Singapore", "Singapoer");
            // Sint Maarten (Dutch Part) and Saint Martin (French Part) differ in their English
            // text, so both pass the name check. Neither SXM nor MAF has a named property below.
            CreateCountry("SXM", "Sint Maarten (Dutch Part)", "Sint Maartin (Nederlandse Deel)");
            CreateCountry("SVK", "Slovakia", "Slowakye");
            CreateCountry("SVN", "Slovenia", "Slowenië");
            CreateCountry("SLB", "Solomon Islands", "Salomonseilande");
            CreateCountry("SOM", "Somalia", "Somalië");
            CreateCountry("SGS", "South Georgia and South Sandwich Is.", "Suid-Georgië en Suid-Sandwich-eilande");
            // SSD is stored but has no named property. Code that needs South Sudan goes through
            // GetItem or the Items indexer with "SSD".
            CreateCountry("SSD", "South Sudan", "Suid Soedan");
            // ESP is placed by its English name, Spain, so it follows South Sudan rather than
            // sitting among the E codes.
            CreateCountry("ESP", "Spain", "Spanje");
            CreateCountry("LKA", "Sri Lanka", "Sri Lanka");
            CreateCountry("SDN", "Sudan", "Soedan");
            CreateCountry("SUR", "Suriname", "Suriname");
            CreateCountry("SJM", "Svalbard and Jan Mayen Islands", "Svalbard en Jan Mayen-eilande");
            CreateCountry("SWZ", "Swaziland", "Swaziland");
            CreateCountry("SWE", "Sweden", "Swede");
            // CHE follows Sweden because its English name is Switzerland. The code itself plays no
            // part in the order.
            CreateCountry("CHE", "Switzerland", "Switserland");
            CreateCountry("SYR", "Syrian Arab Republic", "Siries-Arabiese Republiek");
            CreateCountry("TWN", "Taiwan (Province of China)", "Taiwan, Provinsie van China");
            CreateCountry("TJK", "Tajikistan", "Tadjikistan");
            CreateCountry("THA", "Thailand", "Thailand");
            CreateCountry("MKD", "The Former Yugoslav Republic of Macedonia", "Die voormalige Joegoslawiese Republiek van Masedonië");
            CreateCountry("TLS", "Timor-Leste", "Timor-Leste");
            CreateCountry("TGO", "Togo", "Togo");
            CreateCountry("TKL", "Tokelau", "Tokelau");
            CreateCountry("TON", "Tonga", "Tonga");
            CreateCountry("TTO", "Trinidad and Tobago", "Trinidad en Tobago");
            CreateCountry("TUN", "Tunisia", "Tunisië");
            CreateCountry("TUR", "Turkey", "Turkye");
            CreateCountry("TKM", "Turkmenistan", "Toerkmenistan");
            CreateCountry("TCA", "Turks and Caicos Islands", "Turks- en Caicos-eilande");
            CreateCountry("TUV", "Tuvalu", "Tuvalu");
            CreateCountry("UGA", "Uganda", "Uganda");
            CreateCountry("UKR", "Ukraine", "Oekraïne");
            CreateCountry("ARE", "United Arab Emirates", "Verenigde Arabiese Emirate");
            // The six GB* entries have distinct English names because of their bracketed suffixes,
            // so each passes the name check and all six are stored.
            CreateCountry("GBR", "United Kingdom of Great Britain (Citizen)", "Verenigde Koninkryk van Groot-Brittanje (Burger)");
            CreateCountry("GBD", "United Kingdom of Great Britain (Dep Territories Citizen)", "Verenigde Koninkryk van Groot-Brittanje (Afhanklike Gebiede Burger)");
            CreateCountry("GBN", "United Kingdom of Great Britain (National Overseas)", "Verenigde Koninkryk van Groot-Brittanje (Burger Oorsee)");
            CreateCountry("GBO", "United Kingdom of Great Britain (Overseas Citizen)", "Verenigde Koninkryk van Groot-Brittanje (Oorsese Burger)");
            CreateCountry("GBP", "United Kingdom of Great Britain (Protected Person)", "Verenigde Koninkryk van Groot-Brittanje (Beskermde Persoon)");
            // GBS is the last of the six added here. The shortcut properties below list them in
            // code order, GBD through GBS, unlike this insertion order, which starts with GBR.
            CreateCountry("GBS", "United Kingdom of Great Britain (Subject)", "Verenigde Koninkryk van Groot-Brittanje (Onderdaan)");
            CreateCountry("TZA", "United Republic of Tanzania", "Verenigde Republiek van Tanzanië");
            CreateCountry("USA", "United States of America", "Verenigde State van Amerika");
            CreateCountry("URY", "Uruguay", "Uruguay");
            CreateCountry("UMI", "US Minor Outlying Islands", "VS Kleiner Afgeleë Eilande");
            CreateCountry("UZB", "Uzbekistan", "Oezbekistan");
            CreateCountry("VUT", "Vanuatu", "Vanuatu");
            CreateCountry("VAT", "Vatican City State (Holy See)", "Vatican City State (Holy See)");
            CreateCountry("VEN", "Venezuela", "Venezuela");
            CreateCountry("VNM", "Viet Nam", "Viëtnam");
            CreateCountry("VGB", "Virgin Islands (British)", "Virginiese Eilande (Brits)");
            CreateCountry("VIR", "Virgin Islands (United States)", "Virginiese Eilande (Verenigde State)");
            CreateCountry("WLF", "Wallis And Futuna Islands", "Wallis en Futuna-eilande");
            CreateCountry("ESH", "Western Sahara", "Wes-Sahara");
            CreateCountry("YEM", "Yemen", "Jemen");
            CreateCountry("ZMB", "Zambia", "Zambië");
            CreateCountry("ZWE", "Zimbabwe", "Zimbabwe");
            // ZNC is the last call, so it is the last entry added. Nothing in this class maps an
            // unknown code to it: a lookup with a code not in the list goes through the indexer
            // like any other.
            CreateCountry("ZNC", "Any country not on this list", "Any country not on this list");
        }

        /// <summary>
        /// Items is the entry point for every static member below. _default is assigned only after
        /// the constructor returns, so the instance Items exposes already holds every entry the
        /// constructor added.
        /// </summary>
        public static CountriesOfIssue Items
        {
            // The full list is built on the first read of Items and kept in a static field. Every
            // later read and every named shortcut returns that same instance.
            get { return _default ?? (_default = new CountriesOfIssue()); }
        }

        /// <summary>
        /// ZAF is the first entry in InnerList, but this property finds it by code. Moving the ZAF
        /// call within the constructor would not change what it returns.
        /// </summary>
        public static CountryOfIssue ZAF
        {
            // This returns the entry whose code is "ZAF", looked up on the shared instance from
            // Items.
            get { return Items["ZAF"]; }
        }

        /// <summary>
        /// The shortcuts from here run in code order, not list order. ABW comes first here,
        /// although Aruba is added after Armenia in the constructor.
        /// </summary>
        public static CountryOfIssue ABW
        {
            get
            {
                // Each shortcut reads Items first. Whichever shortcut runs first therefore builds
                // the full list, and every later call reuses the cached instance.
                return Items["ABW"];
            }
        }

        /// <summary>
        /// The property name ends in an underscore, but the lookup key is the plain code "AFG".
        /// </summary>
        public static CountryOfIssue AFG_
        {
            get
            {
                return Items["AFG"];
            }
        }

        public static CountryOfIssue AGO
        {
            get
            {
                return Items["AGO"];
            }
        }

        public static CountryOfIssue AIA
        {
            get
            {
                return Items["AIA"];
            }
        }

        public static CountryOfIssue ALA
        {
            get
            {
                return Items["ALA"];
            }
        }

        public static CountryOfIssue ALB
        {
            get
            {
                return Items["ALB"];
            }
        }

        /// <summary>
        /// The key is the three letters AND as a string. Property name and key match here, as they
        /// do for each shortcut apart from AFG_, DOM, GRC_, PNG_ and PRI.
        /// </summary>
        public static CountryOfIssue AND
        {
            get
            {
                return Items["AND"];
            }
        }

        /// <summary>
        /// ANT reads Netherlands Antilles, which the constructor adds directly after Netherlands
        /// because the run is ordered by English name.
        /// </summary>
        public static CountryOfIssue ANT
        {
            get
            {
                return Items["ANT"];
            }
        }

        public static CountryOfIssue ARE
        {
            get
            {
                return Items["ARE"];
            }
        }

        public static CountryOfIssue ARG
        {
            get
            {
                return Items["ARG"];
            }
        }

        public static CountryOfIssue ARM
        {
            get
            {
                return Items["ARM"];
            }
        }

        /// <summary>
        /// ASM is American Samoa, which the constructor adds before Andorra. The list order is
        /// therefore not the code order seen here, where AND comes first.
        /// </summary>
        public static CountryOfIssue ASM
        {
            get
            {
                return Items["ASM"];
            }
        }

        public static CountryOfIssue ATA
        {
            get
            {
                return Items["ATA"];
            }
        }

        /// <summary>
        /// The stored English name for ATF carries a "- Tf" suffix, but the lookup key is still
        /// just the three-letter code.
        /// </summary>
        public static CountryOfIssue ATF
        {
            get
            {
                return Items["ATF"];
            }
        }

        public static CountryOfIssue ATG
        {
            get
            {
                return Items["ATG"];
            }
        }

        public static CountryOfIssue AUS
        {
            get
            {
                return Items["AUS"];
            }
        }

        public static CountryOfIssue AUT
        {
            get
            {
                return Items["AUT"];
            }
        }

        public static CountryOfIssue AZE
        {
            get
            {
                return Items["AZE"];
            }
        }

        public static CountryOfIssue BDI
        {
            get
            {
                return Items["BDI"];
            }
        }

        public static CountryOfIssue BEL
        {
            get
            {
                return Items["BEL"];
            }
        }

        public static CountryOfIssue BEN
        {
            get
            {
                return Items["BEN"];
            }
        }

        public static CountryOfIssue BFA
        {
            get
            {
                return Items["BFA"];
            }
        }

        public static CountryOfIssue BGD
        {
            get
            {
                return Items["BGD"];
            }
        }

        public static CountryOfIssue BGR
        {
            get
            {
                return Items["BGR"];
            }
        }

        public static CountryOfIssue BHR
        {
            get
            {
                return Items["BHR"];
            }
        }

        public static CountryOfIssue BHS
        {
            get
            {
                return Items["BHS"];
            }
        }

        public static CountryOfIssue BIH
        {
            get
            {
                return Items["BIH"];
            }
        }

        public static CountryOfIssue BLR
        {
            get
            {
                return Items["BLR"];
            }
        }

        public static CountryOfIssue BLZ
        {
            get
            {
                return Items["BLZ"];
            }
        }

        public static CountryOfIssue BMU
        {
            get
            {
                return Items["BMU"];
            }
        }

        public static CountryOfIssue BOL
        {
            get
            {
                return Items["BOL"];
            }
        }

        public static CountryOfIssue BRA
        {
            get
            {
                return Items["BRA"];
            }
        }

        public static CountryOfIssue BRB
        {
            get
            {
                return Items["BRB"];
            }
        }

        public static CountryOfIssue BRN
        {
            get
            {
                return Items["BRN"];
            }
        }

        /// <summary>
        /// BTN returns Bhutan. Its Afrikaans value, Bhoetan, is the one stored under af-ZA for this
        /// entry.
        /// </summary>
        public static CountryOfIssue BTN
        {
            get
            {
                return Items["BTN"];
            }
        }

        public static CountryOfIssue BVT
        {
            get
            {
                return Items["BVT"];
            }
        }

        public static CountryOfIssue BWA
        {
            get
            {
                return Items["BWA"];
            }
        }

        /// <summary>
        /// CAF reads Central African Republic, added after Cayman Islands in the constructor. Its
        /// lookup depends only on the code string matching the one passed to CreateCountry.
        /// </summary>
        public static CountryOfIssue CAF
        {
            get
            {
                return Items["CAF"];
            }
        }

        public static CountryOfIssue CAN
        {
            get
            {
                return Items["CAN"];
            }
        }

        public static CountryOfIssue CCK
        {
            get
            {
                return Items["CCK"];
            }
        }

        /// <summary>
        /// CHE returns Switzerland, stored near the end of the list after Sweden even though this
        /// shortcut sits among the C codes.
        /// </summary>
        public static CountryOfIssue CHE
        {
            get
            {
                return Items["CHE"];
            }
        }

        public static CountryOfIssue CHL
        {
            get
            {
                return Items["CHL"];
            }
        }

        public static CountryOfIssue CHN
        {
            get
            {
                return Items["CHN"];
            }
        }

        public static CountryOfIssue CIV
        {
            get
            {
                return Items["CIV"];
            }
        }

        public static CountryOfIssue CMR
        {
            get
            {
                return Items["CMR"];
            }
        }

        /// <summary>
        /// COD and COG return different entries: COD is the Democratic Republic of the Congo and
        /// COG is Congo. The name check kept both because their English text differs.
        /// </summary>
        public static CountryOfIssue COD
        {
            get
            {
                return Items["COD"];
            }
        }

        public static CountryOfIssue COG
        {
            get
            {
                return Items["COG"];
            }
        }

        public static CountryOfIssue COK
        {
            get
            {
                return Items["COK"];
            }
        }

        public static CountryOfIssue COL
        {
            get
            {
                return Items["COL"];
            }
        }

        public static CountryOfIssue COM
        {
            get
            {
                return Items["COM"];
            }
        }

        public static CountryOfIssue CPV
        {
            get
            {
                return Items["CPV"];
            }
        }

        public static CountryOfIssue CRI
        {
            get
            {
                return Items["CRI"];
            }
        }

        public static CountryOfIssue CUB
        {
            get
            {
                return Items["CUB"];
            }
        }

        public static CountryOfIssue CXR
        {
            get
            {
                return Items["CXR"];
            }
        }

        public static CountryOfIssue CYM
        {
            get
            {
                return Items["CYM"];
            }
        }

        public static CountryOfIssue CYP
        {
            get
            {
                return Items["CYP"];
            }
        }

        public static CountryOfIssue CZE
        {
            get
            {
                return Items["CZE"];
            }
        }

        /// <summary>
        /// DEU returns Germany. The shortcut order follows the code, while the stored order follows
        /// the English name.
        /// </summary>
        public static CountryOfIssue DEU
        {
            get
            {
                return Items["DEU"];
            }
        }

        public static CountryOfIssue DJI
        {
            get
            {
                return Items["DJI"];
            }
        }

        public static CountryOfIssue DMA
        {
            get
            {
                return Items["DMA"];
            }
        }

        public static CountryOfIssue DNK
        {
            get
            {
                return Items["DNK"];
            }
        }

        /// <summary>
        /// The lookup key here is "DOM_1". The codes passed to CreateCountry for this name are DOM_1
        /// to DOM_3.
        /// </summary>
        public static CountryOfIssue DOM
        {
            get
            {
                // This key matches the code given to the first Dominican Republic call. If that
                // call were given another code, this key would no longer match, and the result
                // would be whatever the indexer returns for an absent code.
                return Items["DOM_1"];
            }
        }

        public static CountryOfIssue DZA
        {
            get
            {
                return Items["DZA"];
            }
        }

        public static CountryOfIssue ECU
        {
            get
            {
                return Items["ECU"];
            }
        }

        public static CountryOfIssue EGY
        {
            get
            {
                return Items["EGY"];
            }
        }

        public static CountryOfIssue ERI
        {
            get
            {
                return Items["ERI"];
            }
        }

        public static CountryOfIssue ESH
        {
            get
            {
                return Items["ESH"];
            }
        }

        /// <summary>
        /// ESP returns Spain, stored among the S names in the list.
        /// </summary>
        public static CountryOfIssue ESP
        {
            get
            {
                return Items["ESP"];
            }
        }

        public static CountryOfIssue EST
        {
            get
            {
                return Items["EST"];
            }
        }

        public static CountryOfIssue ETH
        {
            get
            {
                return Items["ETH"];
            }
        }

        public static CountryOfIssue FIN
        {
            get
            {
                return Items["FIN"];
            }
        }

        public static CountryOfIssue FJI
        {
            get
            {
                return Items["FJI"];
            }
        }

        public static CountryOfIssue FLK
        {
            get
            {
                return Items["FLK"];
            }
        }

        public static CountryOfIssue FRA
        {
            get
            {
                return Items["FRA"];
            }
        }

        public static CountryOfIssue FRO
        {
            get
            {
                return Items["FRO"];
            }
        }

        public static CountryOfIssue FSM
        {
            get
            {
                return Items["FSM"];
            }
        }

        /// <summary>
        /// FXX returns the France (Metropolitan) entry, which is a different object from the one
        /// FRA returns.
        /// </summary>
        public static CountryOfIssue FXX
        {
            get
            {
                return Items["FXX"];
            }
        }

        public static CountryOfIssue GAB
        {
            get
            {
                return Items["GAB"];
            }
        }

        /// <summary>
        /// The GB* shortcuts return six separate entries, each found by its own code. GBR is not
        /// grouped with the others and does not stand in for them.
        /// </summary>
        public static CountryOfIssue GBD
        {
            get
            {
                return Items["GBD"];
            }
        }

        public static CountryOfIssue GBN
        {
            get
            {
                return Items["GBN"];
            }
        }

        public static CountryOfIssue GBO
        {
            get
            {
                return Items["GBO"];
            }
        }

        public static CountryOfIssue GBP
        {
            get
            {
                return Items["GBP"];
            }
        }

        /// <summary>
        /// GBR is the first of the six United Kingdom entries added in the constructor. Here it
        /// sits between GBP and GBS because the shortcuts are ordered by code.
        /// </summary>
        public static CountryOfIssue GBR
        {
            get
            {
                return Items["GBR"];
            }
        }

        public static CountryOfIssue GBS
        {
            get
            {
                return Items["GBS"];
            }
        }

        public static CountryOfIssue GEO
        {
            get
            {
                return Items["GEO"];
            }
        }

        public static CountryOfIssue GGY
        {
            get
            {
                return Items["GGY"];
            }
        }

        public static CountryOfIssue GHA
        {
            get
            {
                return Items["GHA"];
            }
        }

        public static CountryOfIssue GIB
        {
            get
            {
                return Items["GIB"];
            }
        }

        public static CountryOfIssue GIN
        {
            get
            {
                return Items["GIN"];
            }
        }

        public static CountryOfIssue GLP
        {
            get
            {
                return Items["GLP"];
            }
        }

        public static CountryOfIssue GMB
        {
            get
            {
                return Items["GMB"];
            }
        }

        public static CountryOfIssue GNB
        {
            get
            {
                return Items["GNB"];
            }
        }

        public static CountryOfIssue GNQ
        {
            get
            {
                return Items["GNQ"];
            }
        }

        /// <summary>
        /// The property name ends in an underscore, but the lookup key is the plain code "GRC".
        /// </summary>
        public static CountryOfIssue GRC_
        {
            get
            {
                return Items["GRC"];
            }
        }

        public static CountryOfIssue GRD
        {
            get
            {
                return Items["GRD"];
            }
        }

        public static CountryOfIssue GRL
        {
            get
            {
                return Items["GRL"];
            }
        }

        public static CountryOfIssue GTM
        {
            get
            {
                return Items["GTM"];
            }
        }

        public static CountryOfIssue GUF
        {
            get
            {
                return Items["GUF"];
            }
        }

        public static CountryOfIssue GUM
        {
            get
            {
                return Items["GUM"];
            }
        }

        public static CountryOfIssue GUY
        {
            get
            {
                return Items["GUY"];
            }
        }

        /// <summary>
        /// HKG returns the entry whose English name is Hong Kong Special Administrative Region of
        /// China. It is a separate entry from CHN.
        /// </summary>
        public static CountryOfIssue HKG
        {
            get
            {
                return Items["HKG"];
            }
        }

        public static CountryOfIssue HMD
        {
            get
            {
                return Items["HMD"];
            }
        }

        public static CountryOfIssue HND
        {
            get
            {
                return Items["HND"];
            }
        }

        public static CountryOfIssue HRV
        {
            get
            {
                return Items["HRV"];
            }
        }

        public static CountryOfIssue HTI
        {
            get
            {
                return Items["HTI"];
            }
        }

        public static CountryOfIssue HUN
        {
            get
            {
                return Items["HUN"];
            }
        }

        public static CountryOfIssue IDN
        {
            get
            {
                return Items["IDN"];
            }
        }

        public static CountryOfIssue IMN
        {
            get
            {
                return Items["IMN"];
            }
        }

        public static CountryOfIssue IND
        {
            get
            {
                return Items["IND"];
            }
        }

        public static CountryOfIssue IOT
        {
            get
            {
                return Items["IOT"];
            }
        }

        public static CountryOfIssue IRL
        {
            get
            {
                return Items["IRL"];
            }
        }

        public static CountryOfIssue IRN
        {
            get
            {
                return Items["IRN"];
            }
        }

        public static CountryOfIssue IRQ
        {
            get
            {
                return Items["IRQ"];
            }
        }

        public static CountryOfIssue ISL
        {
            get
            {
                return Items["ISL"];
            }
        }

        public static CountryOfIssue ISR
        {
            get
            {
                return Items["ISR"];
            }
        }

        public static CountryOfIssue ITA
        {
            get
            {
                return Items["ITA"];
            }
        }

        public static CountryOfIssue JAM
        {
            get
            {
                return Items["JAM"];
            }
        }

        public static CountryOfIssue JEY
        {
            get
            {
                return Items["JEY"];
            }
        }

        public static CountryOfIssue JOR
        {
            get
            {
                return Items["JOR"];
            }
        }

        public static CountryOfIssue JPN
        {
            get
            {
                return Items["JPN"];
            }
        }

        public static CountryOfIssue KAZ
        {
            get
            {
                return Items["KAZ"];
            }
        }

        public static CountryOfIssue KEN
        {
            get
            {
                return Items["KEN"];
            }
        }

        public static CountryOfIssue KGZ
        {
            get
            {
                return Items["KGZ"];
            }
        }

        public static CountryOfIssue KHM
        {
            get
            {
                return Items["KHM"];
            }
        }

        public static CountryOfIssue KIR
        {
            get
            {
                return Items["KIR"];
            }
        }

        public static CountryOfIssue KNA
        {
            get
            {
                return Items["KNA"];
            }
        }

        /// <summary>
        /// KOR and PRK are distinct entries: KOR is Republic of Korea and PRK is Democratic Peoples
        /// Republic of Korea. Each is found by its own code.
        /// </summary>
        public static CountryOfIssue KOR
        {
            get
            {
                return Items["KOR"];
            }
        }

        public static CountryOfIssue KWT
        {
            get
            {
                return Items["KWT"];
            }
        }

        public static CountryOfIssue LAO
        {
            get
            {
                return Items["LAO"];
            }
        }

        public static CountryOfIssue LBN
        {
            get
            {
                return Items["LBN"];
            }
        }

        public static CountryOfIssue LBR
        {
            get
            {
                return Items["LBR"];
            }
        }

        public static CountryOfIssue LBY
        {
            get
            {
                return Items["LBY"];
            }
        }

        public static CountryOfIssue LCA
        {
            get
            {
                return Items["LCA"];
            }
        }

        public static CountryOfIssue LIE
        {
            get
            {
                return Items["LIE"];
            }
        }

        public static CountryOfIssue LKA
        {
            get
            {
                return Items["LKA"];
            }
        }

        public static CountryOfIssue LSO
        {
            get
            {
                return Items["LSO"];
            }
        }

        public static CountryOfIssue LTU
        {
            get
            {
                return Items["LTU"];
            }
        }

        public static CountryOfIssue LUX
        {
            get
            {
                return Items["LUX"];
            }
        }

        public static CountryOfIssue LVA
        {
            get
            {
                return Items["LVA"];
            }
        }

        /// <summary>
        /// MAC returns the Macao entry, which, like HKG, is stored separately from CHN.
        /// </summary>
        public static CountryOfIssue MAC
        {
            get
            {
                return Items["MAC"];
            }
        }

        public static CountryOfIssue MAR
        {
            get
            {
                return Items["MAR"];
            }
        }

        public static CountryOfIssue MCO
        {
            get
            {
                return Items["MCO"];
            }
        }

        public static CountryOfIssue MDA
        {
            get
            {
                return Items["MDA"];
            }
        }

        public static CountryOfIssue MDG
        {
            get
            {
                return Items["MDG"];
            }
        }

        public static CountryOfIssue MDV
        {
            get
            {
                return Items["MDV"];
            }
        }

        public static CountryOfIssue MEX
        {
            get
            {
                return Items["MEX"];
            }
        }

        public static CountryOfIssue MHL
        {
            get
            {
                return Items["MHL"];
            }
        }

        /// <summary>
        /// MKD's stored English name is the long form beginning with The Former, so in the list it
        /// falls among the T names after Thailand.
        /// </summary>
        public static CountryOfIssue MKD
        {
            get
            {
                return Items["MKD"];
            }
        }

        public static CountryOfIssue MLI
        {
            get
            {
                return Items["MLI"];
            }
        }

        public static CountryOfIssue MLT
        {
            get
            {
                return Items["MLT"];
            }
        }

        public static CountryOfIssue MMR
        {
            get
            {
                return Items["MMR"];
            }
        }

        public static CountryOfIssue MNE
        {
            get
            {
                return Items["MNE"];
            }
        }

        public static CountryOfIssue MNG
        {
            get
            {
                return Items["MNG"];
            }
        }

        public static CountryOfIssue MNP
        {
            get
            {
                return Items["MNP"];
            }
        }

        public static CountryOfIssue MOZ
        {
            get
            {
                return Items["MOZ"];
            }
        }

        public static CountryOfIssue MRT
        {
            get
            {
                return Items["MRT"];
            }
        }

        public static CountryOfIssue MSR
        {
            get
            {
                return Items["MSR"];
            }
        }

        public static CountryOfIssue MTQ
        {
            get
            {
                return Items["MTQ"];
            }
        }

        public static CountryOfIssue MUS
        {
            get
            {
                return Items["MUS"];
            }
        }

        public static CountryOfIssue MWI
        {
            get
            {
                return Items["MWI"];
            }
        }

        public static CountryOfIssue MYS
        {
            get
            {
                return Items["MYS"];
            }
        }

        public static CountryOfIssue MYT
        {
            get
            {
                return Items["MYT"];
            }
        }

        public static CountryOfIssue NAM
        {
            get
            {
                return Items["NAM"];
            }
        }

        public static CountryOfIssue NCL
        {
            get
            {
                return Items["NCL"];
            }
        }

        public static CountryOfIssue NER
        {
            get
            {
                return Items["NER"];
            }
        }

        public static CountryOfIssue NFK
        {
            get
            {
                return Items["NFK"];
            }
        }

        public static CountryOfIssue NGA
        {
            get
            {
                return Items["NGA"];
            }
        }

        public static CountryOfIssue NIC
        {
            get
            {
                return Items["NIC"];
            }
        }

        public static CountryOfIssue NIU
        {
            get
            {
                return Items["NIU"];
            }
        }

        /// <summary>
        /// NLD returns Netherlands. Netherlands Antilles is a separate entry reached through ANT.
        /// </summary>
        public static CountryOfIssue NLD
        {
            get
            {
                return Items["NLD"];
            }
        }

        public static CountryOfIssue NOR
        {
            get
            {
                return Items["NOR"];
            }
        }

        public static CountryOfIssue NPL
        {
            get
            {
                return Items["NPL"];
            }
        }

        public static CountryOfIssue NRU
        {
            get
            {
                return Items["NRU"];
            }
        }

        /// <summary>
        /// NTZ reads an entry whose English and Afrikaans values hold the same text.
        /// </summary>
        public static CountryOfIssue NTZ
        {
            get
            {
                return Items["NTZ"];
            }
        }

        public static CountryOfIssue NZL
        {
            get
            {
                return Items["NZL"];
            }
        }

        public static CountryOfIssue OMN
        {
            get
            {
                return Items["OMN"];
            }
        }

        public static CountryOfIssue PAK
        {
            get
            {
                return Items["PAK"];
            }
        }

        public static CountryOfIssue PAN
        {
            get
            {
                return Items["PAN"];
            }
        }

        public static CountryOfIssue PCN
        {
            get
            {
                return Items["PCN"];
            }
        }

        public static CountryOfIssue PER
        {
            get
            {
                return Items["PER"];
            }
        }

        public static CountryOfIssue PHL
        {
            get
            {
                return Items["PHL"];
            }
        }

        public static CountryOfIssue PLW
        {
            get
            {
                return Items["PLW"];
            }
        }

        /// <summary>
        /// The property name ends in an underscore, but the lookup key is the plain code "PNG".
        /// </summary>
        public static CountryOfIssue PNG_
        {
            get
            {
                return Items["PNG"];
            }
        }

        public static CountryOfIssue POL
        {
            get
            {
                return Items["POL"];
            }
        }

        /// <summary>
        /// The lookup key here is "PRI_1". The codes passed to CreateCountry for this name are PRI_1
        /// and PRI_2.
        /// </summary>
        public static CountryOfIssue PRI
        {
            get
            {
                // PRI_1 is the only code stored for Puerto Rico. Reading Items["PRI_2"] or
                // GetItem("PRI_2") yields whatever the indexer returns for an absent code.
                return Items["PRI_1"];
            }
        }

        /// <summary>
        /// PRK is placed in the list by its English name, which starts with Democratic, so it sits
        /// among the D names after Czech Republic.
        /// </summary>
        public static CountryOfIssue PRK
        {
            get
            {
                return Items["PRK"];
            }
        }

        public static CountryOfIssue PRT
        {
            get
            {
                return Items["PRT"];
            }
        }

        public static CountryOfIssue PRY
        {
            get
            {
                return Items["PRY"];
            }
        }

        public static CountryOfIssue PSE
        {
            get
            {
                return Items["PSE"];
            }
        }

        public static CountryOfIssue PYF
        {
            get
            {
                return Items["PYF"];
            }
        }

        public static CountryOfIssue QAT
        {
            get
            {
                return Items["QAT"];
            }
        }

        public static CountryOfIssue REU
        {
            get
            {
                return Items["REU"];
            }
        }

        public static CountryOfIssue ROU
        {
            get
            {
                return Items["ROU"];
            }
        }

        public static CountryOfIssue RUS
        {
            get
            {
                return Items["RUS"];
            }
        }

        public static CountryOfIssue RWA
        {
            get
            {
                return Items["RWA"];
            }
        }

        public static CountryOfIssue SAU
        {
            get
            {
                return Items["SAU"];
            }
        }

        /// <summary>
        /// SDN returns Sudan. South Sudan is stored under SSD, which has no shortcut here.
        /// </summary>
        public static CountryOfIssue SDN
        {
            get
            {
                return Items["SDN"];
            }
        }

        public static CountryOfIssue SEN
        {
            get
            {
                return Items["SEN"];
            }
        }

        public static CountryOfIssue SGP
        {
            get
            {
                return Items["SGP"];
            }
        }

        public static CountryOfIssue SGS
        {
            get
            {
                return Items["SGS"];
            }
        }

        public static CountryOfIssue SHN
        {
            get
            {
                return Items["SHN"];
            }
        }

        public static CountryOfIssue SJM
        {
            get
            {
                return Items["SJM"];
            }
        }

        public static CountryOfIssue SLB
        {
            get
            {
                return Items["SLB"];
            }
        }

        public static CountryOfIssue SLE
        {
            get
            {
                return Items["SLE"];
            }
        }

        public static CountryOfIssue SLV
        {
            get
            {
                return Items["SLV"];
            }
        }

        public static CountryOfIssue SMR
        {
            get
            {
                return Items["SMR"];
            }
        }

        public static CountryOfIssue SOM
        {
            get
            {
                return Items["SOM"];
            }
        }

        public static CountryOfIssue SPM
        {
            get
            {
                return Items["SPM"];
            }
        }

        public static CountryOfIssue SRB
        {
            get
            {
                return Items["SRB"];
            }
        }

        public static CountryOfIssue STP
        {
            get
            {
                return Items["STP"];
            }
        }

        public static CountryOfIssue SUR
        {
            get
            {
                return Items["SUR"];
            }
        }

        public static CountryOfIssue SVK
        {
            get
            {
                return Items["SVK"];
            }
        }

        public static CountryOfIssue SVN
        {
            get
            {
                return Items["SVN"];
            }
        }

        public static CountryOfIssue SWE
        {
            get
            {
                return Items["SWE"];
            }
        }

        /// <summary>
        /// SWZ returns the entry stored under the English name Swaziland. The lookup depends on the
        /// code alone, not on that name.
        /// </summary>
        public static CountryOfIssue SWZ
        {
            get
            {
                return Items["SWZ"];
            }
        }

        public static CountryOfIssue SYC
        {
            get
            {
                return Items["SYC"];
            }
        }

        public static CountryOfIssue SYR
        {
            get
            {
                return Items["SYR"];
            }
        }

        /// <summary>
        /// TCA is Turks and Caicos Islands, stored after Turkmenistan in the list, while here it
        /// comes before TCD by code.
        /// </summary>
        public static CountryOfIssue TCA
        {
            get
            {
                return Items["TCA"];
            }
        }

        public static CountryOfIssue TCD
        {
            get
            {
                return Items["TCD"];
            }
        }

        public static CountryOfIssue TGO
        {
            get
            {
                return Items["TGO"];
            }
        }

        public static CountryOfIssue THA
        {
            get
            {
                return Items["THA"];
            }
        }

        public static CountryOfIssue TJK
        {
            get
            {
                return Items["TJK"];
            }
        }

        public static CountryOfIssue TKL
        {
            get
            {
                return Items["TKL"];
            }
        }

        public static CountryOfIssue TKM
        {
            get
            {
                return Items["TKM"];
            }
        }

        public static CountryOfIssue TLS
        {
            get
            {
                return Items["TLS"];
            }
        }

        public static CountryOfIssue TON
        {
            get
            {
                return Items["TON"];
            }
        }

        public static CountryOfIssue TTO
        {
            get
            {
                return Items["TTO"];
            }
        }

        public static CountryOfIssue TUN
        {
            get
            {
                return Items["TUN"];
            }
        }

        public static CountryOfIssue TUR
        {
            get
            {
                return Items["TUR"];
            }
        }

        public static CountryOfIssue TUV
        {
            get
            {
                return Items["TUV"];
            }
        }

        /// <summary>
        /// TWN reads the entry whose English name is Taiwan (Province of China), added between
        /// Syrian Arab Republic and Tajikistan.
        /// </summary>
        public static CountryOfIssue TWN
        {
            get
            {
                return Items["TWN"];
            }
        }

        public static CountryOfIssue TZA
        {
            get
            {
                return Items["TZA"];
            }
        }

        public static CountryOfIssue UGA
        {
            get
            {
                return Items["UGA"];
            }
        }

        public static CountryOfIssue UKR
        {
            get
            {
                return Items["UKR"];
            }
        }

        /// <summary>
        /// UMI returns US Minor Outlying Islands, which the constructor adds after Uruguay because
        /// of its English name.
        /// </summary>
        public static CountryOfIssue UMI
        {
            get
            {
                return Items["UMI"];
            }
        }

        public static CountryOfIssue URY
        {
            get
            {
                return Items["URY"];
            }
        }

        public static CountryOfIssue USA
        {
            get
            {
                return Items["USA"];
            }
        }

        public static CountryOfIssue UZB
        {
            get
            {
                return Items["UZB"];
            }
        }

        /// <summary>
        /// VAT reads Vatican City State (Holy See), whose Afrikaans value is the same text as the
        /// English one.
        /// </summary>
        public static CountryOfIssue VAT
        {
            get
            {
                return Items["VAT"];
            }
        }

        public static CountryOfIssue VCT
        {
            get
            {
                return Items["VCT"];
            }
        }

        public static CountryOfIssue VEN
        {
            get
            {
                return Items["VEN"];
            }
        }

        /// <summary>
        /// VGB and VIR return two separate entries whose English names differ only in their
        /// bracketed part. That is enough for both to pass the name check.
        /// </summary>
        public static CountryOfIssue VGB
        {
            get
            {
                return Items["VGB"];
            }
        }

        public static CountryOfIssue VIR
        {
            get
            {
                return Items["VIR"];
            }
        }

        public static CountryOfIssue VNM
        {
            get
            {
                return Items["VNM"];
            }
        }

        public static CountryOfIssue VUT
        {
            get
            {
                return Items["VUT"];
            }
        }

        public static CountryOfIssue WLF
        {
            get
            {
                return Items["WLF"];
            }
        }

        public static CountryOfIssue WSM
        {
            get
            {
                return Items["WSM"];
            }
        }

        public static CountryOfIssue YEM
        {
            get
            {
                return Items["YEM"];
            }
        }

        public static CountryOfIssue ZMB
        {
            get
            {
                return Items["ZMB"];
            }
        }

        /// <summary>
        /// ZNC is the last entry added to the list, but it sits before ZWE here because the
        /// shortcuts are ordered by code.
        /// </summary>
        public static CountryOfIssue ZNC
        {
            get
            {
                return Items["ZNC"];
            }
        }

        /// <summary>
        /// ZWE is the last shortcut in code order. Zimbabwe is added just before ZNC in the
        /// constructor.
        /// </summary>
        public static CountryOfIssue ZWE
        {
            get
            {
                return Items["ZWE"];
            }
        }

        /// <summary>
        /// This looks up a country by code through the indexer on the shared instance. The
        /// behaviour for a code that is not in the list is whatever that indexer does.
        /// </summary>
        public static CountryOfIssue GetItem(string key)
        {
            // The key is passed unchanged to the indexer. This method adds no trimming, case
            // folding or null check, so for inputs such as null, "zaf" or "DOM_2" the result is
            // whatever that indexer does. Stored codes without a shortcut, such as SSD, SXM, CUW,
            // BES, BLM and MAF, are found here by their exact code.
            return Items[key];
        }
    }
}
