/*
 * Static lookups that turn raw XPlan API field values (text codes, numeric codes, display names
 * and dates) into SalesGear reference objects, plus one helper that writes activity percentages
 * into a questionnaire. Most methods return null or a fixed fallback for null or empty input, and
 * otherwise look the value up in a dictionary built fresh on each call. The contact-number and
 * email-type tables are static and shared, so callers can test a key with the matching Exists
 * method before mapping it. Lookups match exact case, except in MapGender, MapEducation and
 * MapOccupation. No call order is needed.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using EvvaRex.SalesGear.Core.Types;
using EvvaRex.SalesGear.Domain.Party.Info;
using EvvaRex.SalesGear.Domain.Party;
using EvvaRex.SalesGear.Reference.Shared;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public static class XPlanAPIMappings
    {
        /// <summary>
        /// Returns null when the date wrapper is missing, its text is empty or "0", or the text
        /// does not parse. Parsing uses the invariant culture, so "2019-03-01" gives 1 March 2019
        /// whatever the server locale.
        /// </summary>
        public static DateTime? MapDate(XPlanAPIDate date)
        {
            DateTime? result = null;
            DateTime tmpDate;
            if (date != null && !string.IsNullOrEmpty(date.Value) && (date.Value != "0") && (DateTime.TryParse(date.Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out tmpDate)))
            {
                result = tmpDate;
            }
            return result;
        }

        /// <summary>
        /// Null input gives null, but an empty string or any other unrecognised code gives
        /// Genders.None. Only "1" and "0" are recognised, so "1" maps to Male and "0" maps to
        /// Female.
        /// </summary>
        public static Gender MapGender(string gender)
        {
            if (gender == null) return null;
            if (gender.Equals("1", StringComparison.InvariantCultureIgnoreCase))
            {
                return Genders.Male;
            }
            if (gender.Equals("0", StringComparison.InvariantCultureIgnoreCase))
            {
                return Genders.Female;
            }
            return Genders.None;
        }

        /// <summary>
        /// Returns null for null, empty or unlisted titles.
        /// </summary>
        public static Title MapTitle(string title)
        {
            Title result = null;
            if (!string.IsNullOrEmpty(title))
            {
                IDictionary<string, Title> mappings = new Dictionary<string, Title>()
                {
                    { "Mr", Titles.Mr },
                    { "Mrs", Titles.Mrs },
                    { "Miss", Titles.Miss },
                    { "Ms", Titles.Ms },
                    { "Dr", Titles.Dr },
                    { "Adv", Titles.Adv },
                    { "Judge", Titles.Judge },
                    { "Prof", Titles.Prof },
                    { "Master", Titles.Master },
                    { "Count", Titles.Count },
                    { "Countess", Titles.Countess },
                    { "Bishop", Titles.Bishop },
                    { "Estate Late", Titles.Estate_Late },
                    { "Father", Titles.Father },
                    { "hon Justice", Titles.Hon_Justice },
                    { "King", Titles.King },
                    { "Lady", Titles.Lady },
                    { "Other", Titles.Other },
                    { "Pastor", Titles.Pastor },
                    { "President", Titles.President },
                    { "Prince", Titles.Prince },
                    { "Princess", Titles.Princess },
                    { "Rabbi", Titles.Rabbi },
                    { "Rev", Titles.Rev },
                    { "Sir", Titles.Sir },
                    { "Venerable", Titles.Venerable },
                    { "Queen", Titles.Queen }
                };

                // The dictionary uses the default case-sensitive comparer, so "mr" gives null
                // while "Mr" maps. "hon Justice" must arrive with exactly that casing. On a miss,
                // TryGetValue sets result to null.
                mappings.TryGetValue(title, out result);
            }
            return result;
        }

        /// <summary>
        /// Several XPlan qualifications fold into one status: the four postgraduate or professional
        /// names map to ProfessionalDegree, and the three degree or diploma names map to
        /// DiplomaOrDegree. Matching ignores case, so "matric" maps to Grade12. Any other text, or
        /// empty input, returns null.
        /// </summary>
        public static EducationStatus MapEducation(string education)
        {
            EducationStatus result = null;
            if (!string.IsNullOrEmpty(education))
            {
                if (education.Equals("Doctorate", StringComparison.InvariantCultureIgnoreCase) ||
                    education.Equals("Honours Degree", StringComparison.InvariantCultureIgnoreCase) ||
                    education.Equals("Masters Degree", StringComparison.InvariantCultureIgnoreCase) ||
                    education.Equals("Professional Qualification", StringComparison.InvariantCultureIgnoreCase))
                {
                    return EducationStatuses.ProfessionalDegree;
                }
                else if (education.Equals("Bachelors Degree", StringComparison.InvariantCultureIgnoreCase) ||
                    education.Equals("Teachers Diploma", StringComparison.InvariantCultureIgnoreCase) ||
                    education.Equals("Technikon Diploma", StringComparison.InvariantCultureIgnoreCase))
                {
                    return EducationStatuses.DiplomaOrDegree;
                }
                else if (education.Equals("Matric", StringComparison.InvariantCultureIgnoreCase))
                {
                    return EducationStatuses.Grade12;
                }
                else if (education.Equals("No Matric", StringComparison.InvariantCultureIgnoreCase))
                {
                    return EducationStatuses.NoGrade12;
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the other lookups, this one never returns null. Null, empty or unmatched input
        /// falls back to OccupationInfos.Unknown.
        /// </summary>
        public static OccupationInfo MapOccupation(string occupation)
        {
            if (!string.IsNullOrEmpty(occupation))
            {
                // Compares the input with each occupation's Id, ignoring case. The first match in
                // OccupationInfos.Items order wins.
                var statusQry = OccupationInfos.Items.Where(occ => string.Equals(occ.Id, occupation, StringComparison.InvariantCultureIgnoreCase));
                OccupationInfo status = statusQry.FirstOrDefault();
                if (status != null)
                {
                    return status;
                }
            }
            return OccupationInfos.Unknown;
        }

        /// <summary>
        /// ENG is the result only for null or empty input.
        /// </summary>
        public static Language MapLanguage(string language)
        {
            Language result = Languages.ENG;
            if (!string.IsNullOrEmpty(language))
            {
                IDictionary<string, Language> mappings = new Dictionary<string, Language>()
                {
                    { "English", Languages.ENG },
                    { "Afrikaans", Languages.AFR },
                    { "Ndebele", Languages.NDB },
                    { "Northern Sotho", Languages.NSTH },
                    { "Sotho", Languages.SSTH },
                    { "SignLanguage", Languages.OTH },
                    { "Swazi", Languages.SWT },
                    { "Tsonga", Languages.TSG },
                    { "Tswana", Languages.TSW },
                    { "Venda", Languages.VND },
                    { "Xhosa", Languages.XHO },
                    { "Zulu", Languages.ZUL },
                    { "Other", Languages.OTH }
                };

                // On a miss, TryGetValue overwrites result with null, so an unlisted name such as
                // "French" returns null rather than ENG. "SignLanguage" and "Other" both map to
                // OTH.
                mappings.TryGetValue(language, out result);
            }
            return result;
        }

        /// <summary>
        /// Writes three answers into the questionnaire by position, so Info.Questions must hold at
        /// least three entries in this order. Admin and supervisory time share the first answer.
        /// For example, admin 20 and supervisory 10 store 30 there, while manual 50 and travel 20
        /// go into the second and third answers.
        /// </summary>
        public static void MapDailyActivities(DailyActivites activities, decimal admin, decimal manual, decimal supervisory, decimal travel)
        {
            activities.SetAnswer(activities.Info.Questions[0], (admin + supervisory));
            activities.SetAnswer(activities.Info.Questions[1], manual);
            activities.SetAnswer(activities.Info.Questions[2], travel);
        }

        /// <summary>
        /// NotSpecified is kept only for null or empty input. Codes "1" and "4" both give Indian,
        /// and "6" gives NotSpecified.
        /// </summary>
        public static Race MapRace(string race)
        {
            Race result = Races.NotSpecified;
            if (!string.IsNullOrEmpty(race))
            {
                IDictionary<string, Race> mappings = new Dictionary<string, Race>()
                {
                    { "1", Races.Indian },
                    { "2", Races.Black },
                    { "3", Races.Coloured },
                    { "4", Races.Indian },
                    { "5", Races.White },
                    { "6", Races.NotSpecified }
                };

                // An unlisted code such as "7" makes TryGetValue set result to null, so the caller
                // receives null rather than NotSpecified.
                mappings.TryGetValue(race, out result);
            }
            return result;
        }

        /// <summary>
        /// Several XPlan codes collapse into one status: "5", "6", "7" and "13" all give MARRIED,
        /// and "1", "8", "9" and "12" all give SINGLE. Code "14" is listed but maps to null, so it
        /// gives the same result as an unknown code or empty input.
        /// </summary>
        public static MaritalStatus MapMaritalStatus(string maritalStatus)
        {
            MaritalStatus result = null;
            if (!string.IsNullOrEmpty(maritalStatus))
            {
                IDictionary<string, MaritalStatus> mappings = new Dictionary<string, MaritalStatus>()
                {
                    { "1", MaritalStatusses.SINGLE },
                    { "4", MaritalStatusses.DIVORCED },
                    { "5", MaritalStatusses.MARRIED },
                    { "6", MaritalStatusses.MARRIED },
                    { "7", MaritalStatusses.MARRIED },
                    { "8", MaritalStatusses.SINGLE },
                    { "9", MaritalStatusses.SINGLE },
                    { "11", MaritalStatusses.WIDOWED },
                    { "12", MaritalStatusses.SINGLE },
                    { "13", MaritalStatusses.MARRIED },
                    { "14", null }
                };

                mappings.TryGetValue(maritalStatus, out result);
            }
            return result;
        }

        /// <summary>
        /// Takes an integer code and has no empty-input branch. Codes 1 and 2 both give PASSPORT.
        /// Any code outside 0–3, such as -1 or 4, returns null.
        /// </summary>
        public static IDType MapIdType(int idType)
        {
            IDType result = null;

            IDictionary<int, IDType> mappings = new Dictionary<int, IDType>()
            {
                { 0, IDTypes.RSAID },
                { 1, IDTypes.PASSPORT },
                { 2, IDTypes.PASSPORT },
                { 3, IDTypes.FOREIGN }
            };
            mappings.TryGetValue(idType, out result);

            return result;
        }

        /// <summary>
        /// Matches full English country names exactly as listed, so "south africa" does not match
        /// "South Africa".
        /// </summary>
        public static Nationality MapNationality(string nationality)
        {
            Nationality result = null;
            if (!string.IsNullOrEmpty(nationality))
            {
                IDictionary<string, Nationality> mappings = new Dictionary<string, Nationality>()
                {
                    { "Australia", Nationalities.AUS },
                    { "Bangladesh", Nationalities.BAN },
                    { "Belgium", Nationalities.BEL },
                    { "Brazil", Nationalities.BRA },
                    { "Chile", Nationalities.CHI },
                    { "France", Nationalities.FRA },
                    { "Germany", Nationalities.DEU },
                    { "Greece", Nationalities.GRE },
                    { "Hong Kong", Nationalities.HKG },
                    { "India", Nationalities.IND },
                    { "Indonesia", Nationalities.INA },
                    { "Italy", Nationalities.ITA },
                    { "Japan", Nationalities.JPN },
                    { "Luxembourg", Nationalities.LUX },
                    { "Mexico", Nationalities.MEX },
                    { "Namibia", Nationalities.NAM },
                    { "Netherlands", Nationalities.HOL },
                    { "New Zealand", Nationalities.NZL },
                    { "Pakistan", Nationalities.PAK },
                    { "Portugal", Nationalities.POR },
                    { "Russia", Nationalities.RUS },
                    { "Samoa", Nationalities.SAM },
                    { "Singapore", Nationalities.SIN },
                    { "South Africa", Nationalities.RSA },
                    { "Spain", Nationalities.ESP },
                    { "Sri Lanka", Nationalities.SRI },
                    { "Swaziland", Nationalities.SWI },
                    { "United Kingdom", Nationalities.GBR },
                    { "United States of America", Nationalities.USA }
                };

                mappings.TryGetValue(nationality, out result);
                // The fallback applies only to non-empty input. Null or empty input still returns
                // null.
                if (result == null)
                {
                    result = Nationalities.OTHER; // Default to other if not found.
                }
            }
            return result;
        }

        /// <summary>
        /// Keys are decimal strings without leading zeros, so "01" gives null while "1" gives
        /// TaxOffices._1. Any code not in the table, such as "43", returns null.
        /// </summary>
        public static TaxOffice MapTaxOffice(string taxOffice)
        {
            TaxOffice result = null;
            if (!string.IsNullOrEmpty(taxOffice))
            {
                IDictionary<string, TaxOffice> mappings = new Dictionary<string, TaxOffice>()
                {
                    { "1", TaxOffices._1 },
                    { "2", TaxOffices._2 },
                    { "3", TaxOffices._3 },
                    { "4", TaxOffices._4 },
                    { "5", TaxOffices._5 },
                    { "6", TaxOffices._6 },
                    { "7", TaxOffices._7 },
                    { "8", TaxOffices._8 },
                    { "9", TaxOffices._9 },
                    { "10", TaxOffices._10 },
                    { "11", TaxOffices._11 },
                    { "12", TaxOffices._12 },
                    { "13", TaxOffices._13 },
                    { "14", TaxOffices._14 },
                    { "15", TaxOffices._15 },
                    { "16", TaxOffices._16 },
                    { "17", TaxOffices._17 },
                    { "18", TaxOffices._18 },
                    { "19", TaxOffices._19 },
                    { "20", TaxOffices._20 },
                    { "21", TaxOffices._21 },
                    { "22", TaxOffices._22 },
                    { "23", TaxOffices._23 },
                    { "24", TaxOffices._24 },
                    { "25", TaxOffices._25 },
                    { "26", TaxOffices._26 },
                    { "27", TaxOffices._27 },
                    { "28", TaxOffices._28 },
                    { "29", TaxOffices._29 },
                    { "30", TaxOffices._30 },
                    { "32", TaxOffices._32 },
                    { "33", TaxOffices._33 },
                    { "34", TaxOffices._34 },
                    { "35", TaxOffices._35 },
                    { "36", TaxOffices._36 },
                    { "37", TaxOffices._37 },
                    { "38", TaxOffices._38 },
                    { "39", TaxOffices._39 },
                    { "40", TaxOffices._40 },
                    { "41", TaxOffices._41 },
                    { "42", TaxOffices._42 }
                };


                mappings.TryGetValue(taxOffice, out result);
            }

            return result;
        }

        /// <summary>
        /// Shared by ContactNumberTypeExists and MapContactNumberType, so changing a key here
        /// changes both. Only "p1", "p2", "p3" and "f2" map to specific types; the other five codes
        /// all give Other.
        /// </summary>
        static Dictionary<string, ContactNumberType> contactNumberTypeMap = new Dictionary<string, ContactNumberType>()
        {
            { "p1", ContactNumberTypes.Home },
            { "p2", ContactNumberTypes.Work },
            { "p3", ContactNumberTypes.Cellular },
            { "f2", ContactNumberTypes.WorkFax },
            { "p5", ContactNumberTypes.Other },
            { "f1", ContactNumberTypes.Other },
            { "p4", ContactNumberTypes.Other },
            { "f3", ContactNumberTypes.Other },
            { "f4", ContactNumberTypes.Other }
        };

        /// <summary>
        /// Passing null throws ArgumentNullException from ContainsKey, while MapContactNumberType
        /// returns null for the same input. Check for null before calling this.
        /// </summary>
        public static bool ContactNumberTypeExists(string contactNumberType)
        {
            return contactNumberTypeMap.ContainsKey(contactNumberType);
        }

        /// <summary>
        /// Null, empty and unknown codes all return null.
        /// </summary>
        public static ContactNumberType MapContactNumberType(string contactNumberType)
        {
            ContactNumberType result = null;
            if (!string.IsNullOrEmpty(contactNumberType))
            {
                contactNumberTypeMap.TryGetValue(contactNumberType, out result);
            }

            return result;
        }


        /// <summary>
        /// Shared by EmailAddressTypeExists and MapEmailAddressType. "m3", "mx" and "mg" all give
        /// Other.
        /// </summary>
        static Dictionary<string, EmailAddressType> emailAddressTypeMap = new Dictionary<string, EmailAddressType>()
        {
            { "m1", EmailAddressTypes.Home },
            { "m2", EmailAddressTypes.Work },
            { "m3", EmailAddressTypes.Other },
            { "mx", EmailAddressTypes.Other },
            { "mg", EmailAddressTypes.Other }
        };

        /// <summary>
        /// As with ContactNumberTypeExists, null input throws, because Dictionary.ContainsKey
        /// rejects null keys.
        /// </summary>
        public static bool EmailAddressTypeExists(string emailAddressType)
        {
            return emailAddressTypeMap.ContainsKey(emailAddressType);
        }

        /// <summary>
        /// Null, empty and unknown codes all return null.
        /// </summary>
        public static EmailAddressType MapEmailAddressType(string emailAddressType)
        {
            EmailAddressType result = null;
            if (!string.IsNullOrEmpty(emailAddressType))
            {
                emailAddressTypeMap.TryGetValue(emailAddressType, out result);
            }
            return result;
        }

        /// <summary>
        /// Only "0" and "5" give Postal. Every other non-empty code, listed or not, ends up
        /// Physical, so "9" is also Physical. Null or empty input returns null.
        /// </summary>
        public static AddressSubType MapAddressType(string addressType)
        {
            AddressSubType result = null;
            if (!string.IsNullOrEmpty(addressType))
            {
                Dictionary<string, AddressSubType> mappings = new Dictionary<string, AddressSubType>()
                {
                    { "0",AddressSubTypes.Postal },
                    { "1",AddressSubTypes.Physical },
                    { "2", AddressSubTypes.Physical },
                    { "3", AddressSubTypes.Physical },
                    { "4", AddressSubTypes.Physical },
                    { "5", AddressSubTypes.Postal }
                };

                mappings.TryGetValue(addressType, out result);
                if (result == null)
                {
                    result = AddressSubTypes.Physical; // Default to physical as its 1, 2, 3 and 4.
                }
            }
            return result;
        }

        /// <summary>
        /// "Credit" is listed but maps to null, so it is treated the same as an unknown or empty
        /// account type.
        /// </summary>
        public static AccountType MapAccountType(string accountType)
        {
            AccountType result = null;
            if (!string.IsNullOrEmpty(accountType))
            {
                IDictionary<string, AccountType> mappings = new Dictionary<string, AccountType>()
                {
                    { "Current", AccountTypes.CUR },
                    { "Transmission", AccountTypes.TRANS },
                    { "Savings", AccountTypes.SAV },
                    { "Credit", null },
                    { "Bond", AccountTypes.BOND }
                };

                mappings.TryGetValue(accountType, out result);
            }
            return result;
        }

        /// <summary>
        /// Returns the enum value whose number is 0 for empty or unknown text, because both the
        /// initial value and a TryGetValue miss give default(ScenarioInvestmentStrategy). The keys
        /// are compared exactly, including the slash, spaces and percent signs.
        /// </summary>
        public static ScenarioInvestmentStrategy MapInvestmentStrategy(string InvestStrategy)
        {
            ScenarioInvestmentStrategy result = 0;
            if (!string.IsNullOrEmpty(InvestStrategy))
            {
                IDictionary<string, ScenarioInvestmentStrategy> mappings = new Dictionary<string, ScenarioInvestmentStrategy>()
                {
                    { "High Interest / Enhanced Income", ScenarioInvestmentStrategy.EhancedIncome },
                    { "Real Preservation / Inflation plus 2%-3%", ScenarioInvestmentStrategy.InflationPlusTwoToThree },
                    { "Stable Growth / Inflation plus 3%-4%", ScenarioInvestmentStrategy.InflationPlusThreeToFour },
                    { "Balanced Growth / Inflation plus 4%-5%", ScenarioInvestmentStrategy.InflationPlusFourToFive },
                    { "High Growth / Inflation plus 5%-7", ScenarioInvestmentStrategy.InflationPlusFiveToSeven }
                };
                mappings.TryGetValue(InvestStrategy, out result);
            }
            return result;
        }

        /// <summary>
        /// Turns an XPlan bank code into a bank display name. Null or empty input gives
        /// string.Empty.
        /// </summary>
        public static string MapBankingDetails(string Bankcode)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(Bankcode))
            {
                IDictionary<string, string> mappings = new Dictionary<string, string>()
                {
                    { "UNITEDBS", "Absa" },
                    { "AFRICANB", "African Bank" },
                    { "ALBARAKA", "Albaraka Bank" },
                    { "ATHENSSA", "Access Bank (South Africa) Limited" },
                    { "WINDHOEK", "Bank Windhoek" },
                    { "RENNIESB", "Bidvest Bank" },
                    { "PARIBASB", "Bnp Paribas Bank" },
                    { "TRANSKEI", "Capitec Bank Limited" },
                    { "CITIBKNA", "Citibank N A" },
                    { "EBANKNAM", "Ebank" },
                    { "EASTPROV", "Fidelity Bank" },
                    { "BARCLESO", "Firstrand Bank Lesotho" },
                    { "BARCLAYS", "Firstrand Bank Limited" },
                    { "BARCSWZI", "Firstrand Bank Swaziland" },
                    { "GRINDROD", "Grindrod Bank" },
                    { "HABIBOVS", "Habib Overseas Bank Limited" },
                    { "HBZBANKL", "Hbz Bank Limited" },
                    { "HONGKONG", "Hongkong And Shanghai Banking Corp" },
                    { "INVESTEC", "Investec Bank Limited" },
                    { "ITHALABK", "Ithala Bank (Absa)" },
                    { "JPMORGAN", "Jp Morgan Chase Bank N.A" },
                    { "LISBONSA", "Mercantile Bank Limited" },
                    { "NEDLESOT", "Ixbezo Lesotho" },
                    { "BANKSWAL", "Ixbezo Namibia Limited" },
                    { "IXBEZOL", "Ixbezo South Africa Limited" },
                    { "NEDSWAZI", "Ixbezo Swaziland" },
                    { "NATALBSC", "Peoples Bank Ltd Inc Nbs" },
                    { "SAPERMBS", "Permanent Bank" },
                    { "SAPOSTOF", "Post Bank" },
                    { "RESEVBNK", "Reserve Bank" },
                    { "SASFINBK", "Sasfin Bank" },
                    { "SME BANK", "Sme Bank" },
                    { "STANDARD", "Standard Bank" },
                    { "STBNKLES", "Standard Bank Lesotho" },
                    { "UNIONBNK", "Standard Bank Swaziland" },
                    { "SAAMBOUB", "Standard Chartered Bank" },
                    { "BNKINDIA", "State Bank Of India" },
                    { "TAIWANBK", "The Royal Bank Of Scotland" },
                    { "TEBABANK", "U Bank Limited" },
                    { "VBSMUTBK", "Vbs Mutual Bank" }

                };

                // An unknown code makes TryGetValue set result to null. Callers can therefore get
                // either an empty string or null when no name is available.
                mappings.TryGetValue(Bankcode, out result);
            }
            return result;
        }
    }
}
