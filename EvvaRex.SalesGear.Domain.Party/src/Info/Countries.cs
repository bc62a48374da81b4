/*
 * Builds one shared, lazily created list of country entries and offers several ways to reach them.
 * The private constructor creates each Country with a code key, a name under the empty key, an
 * af-ZA name and a dialling code string, and appends it to InnerList in a fixed order. Items
 * creates that instance on its first read, stores it in _default and returns the same instance
 * afterwards. GetItem and the per-key static properties read the list by key through Items, while
 * FindByValue walks it in insertion order and returns the first match or null. Whichever of these
 * is called first triggers the full build.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// Fixed reference list of countries. Each entry is keyed by a code string, carries a name
    /// under the "" key and an "af-ZA" name, and has a dialling code held as a string of digits.
    /// The private constructor means the only instance is the one handed out by Items.
    /// </summary>
    public class Countries : ReferenceObjectList<Country, string>
    {
        /// <summary>
        /// Holds the single shared list. It stays null until Items is first read, so the
        /// constructor's work is paid on first use and not at type load.
        /// </summary>
        static Countries _default;

        #region Constructors

        /// <summary>
        /// Fills the list once. ZAF and NAM come first and everything after them is ordered by
        /// English name. Anything that walks the list in order, such as FindByValue, sees that
        /// order, so moving entries can change which entry a walk reaches first.
        /// </summary>
        Countries()
        {
            // One local is reused for every entry. Each assignment is followed at once by its Add,
            // so the two lines of a pair must stay together when entries are moved or copied.
            Country country;

            // The object initializer sets names through the Country indexer, keyed by "" and
            // "af-ZA", and sets DialingCode as a string. Keeping it a string preserves the exact
            // digits written here.
            country = new Country("ZAF") { [""] = "South Africa", ["af-ZA"] = "Suid-Afrika", DialingCode = "27" };
            // InnerList is the base class's backing list, and each Add appends, so an entry's
            // position is set by where its pair of lines sits in this constructor. Nothing in this
            // class re-sorts the list afterwards, so the order written here is the order any walk
            // sees.
            InnerList.Add(country);
            country = new Country("NAM") { [""] = "Namibia", ["af-ZA"] = "Namibië", DialingCode = "264" };
            // NAM's "264" already differs in length from ZAF's "27". Code that reads DialingCode
            // must not rely on a length taken from the first entries.
            InnerList.Add(country);
            country = new Country("AFG") { [""] = "Afghanistan", ["af-ZA"] = "Afganistan", DialingCode = "93" };
            // From AFG onward, placement follows the English name, not the key. DZA, for example,
            // sits among the A names because its name is Algeria, and KHM later sits among the C
            // names under Cambodia.
            InnerList.Add(country);
            // A dialling code can run longer than three digits. Treat DialingCode as an opaque
            // digit string, not as something with a fixed length.
            country = new Country("ALA") { [""] = "Aland Islands", ["af-ZA"] = "Åland-eilande", DialingCode = "35818" };
            // ALA's "35818" begins with "358", which is FIN's code. A phone number starting 35818
            // therefore starts with both codes, and only comparing all five digits separates ALA
            // from FIN.
            InnerList.Add(country);
            country = new Country("ALB") { [""] = "Albania", ["af-ZA"] = "Albanië", DialingCode = "355" };
            InnerList.Add(country);
            // DZA shows the ordering rule at work. Its key starts with D, but it is placed right
            // after Albania because the English name Algeria decides its position.
            country = new Country("DZA") { [""] = "Algeria", ["af-ZA"] = "Algerië", DialingCode = "213" };
            InnerList.Add(country);
            // "1684" starts with "1", the code shared by CAN, USA, UMI and SXM. A number beginning
            // 1684 begins with both codes, so a shortest-prefix match would stop at the four-entry
            // "1" group before reaching ASM.
            country = new Country("ASM") { [""] = "American Samoa", ["af-ZA"] = "Amerikaans-Samoa", DialingCode = "1684" };
            InnerList.Add(country);
            // AND sets the same text in both name slots. The af-ZA name is filled even where it
            // only repeats the other name, so reading either key gives a value.
            country = new Country("AND") { [""] = "Andorra", ["af-ZA"] = "Andorra", DialingCode = "376" };
            InnerList.Add(country);
            country = new Country("AGO") { [""] = "Angola", ["af-ZA"] = "Angola", DialingCode = "244" };
            InnerList.Add(country);
            // AIA is another four-digit code that starts with "1". Like ASM, it overlaps as a
            // prefix with the shared "1" entries.
            country = new Country("AIA") { [""] = "Anguilla", ["af-ZA"] = "Anguilla", DialingCode = "1264" };
            InnerList.Add(country);
            // ATA's "672" is used again by NFK further down. A lookup by this code alone would
            // meet two entries, Antarctica and Norfolk Island.
            country = new Country("ATA") { [""] = "Antarctica", ["af-ZA"] = "Antarktika", DialingCode = "672" };
            InnerList.Add(country);
            // ATG's "1268" and AIA's "1264" share the first three digits "126". Matching fewer
            // than four digits cannot tell these two apart.
            country = new Country("ATG") { [""] = "Antigua and Barbuda", ["af-ZA"] = "Antigua en Barbuda", DialingCode = "1268" };
            InnerList.Add(country);
            country = new Country("ARG") { [""] = "Argentina", ["af-ZA"] = "Argentinië", DialingCode = "54" };
            InnerList.Add(country);
            country = new Country("ARM") { [""] = "Armenia", ["af-ZA"] = "Armenië", DialingCode = "374" };
            InnerList.Add(country);
            // ABW comes after ARM because Aruba sorts after Armenia by English name. The key order
            // ABW, ARM would give the reverse.
            country = new Country("ABW") { [""] = "Aruba", ["af-ZA"] = "Aruba", DialingCode = "297" };
            InnerList.Add(country);
            // Dialling codes are not unique across entries. "61" is used here and again for CXR
            // and CCK, so a dialling code cannot be used to pick a single Country.
            country = new Country("AUS") { [""] = "Australia", ["af-ZA"] = "Australië", DialingCode = "61" };
            InnerList.Add(country);
            // AUT's af-ZA name "Oostenryk" shares no spelling with "Austria". A text search on one
            // language's name will not reach the entry through the other name.
            country = new Country("AUT") { [""] = "Austria", ["af-ZA"] = "Oostenryk", DialingCode = "43" };
            InnerList.Add(country);
            country = new Country("AZE") { [""] = "Azerbaijan", ["af-ZA"] = "Azerbeidjan", DialingCode = "994" };
            InnerList.Add(country);
            // BHS is the first B entry with a four-digit code starting "1". BRB, BMU and others in
            // this group follow the same pattern.
            country = new Country("BHS") { [""] = "Bahamas", ["af-ZA"] = "Bahamas", DialingCode = "1242" };
            InnerList.Add(country);
            country = new Country("BHR") { [""] = "Bahrain", ["af-ZA"] = "Bahrain", DialingCode = "973" };
            InnerList.Add(country);
            // BGD's af-ZA name "Bangladesj" differs from the English name by a single letter. An
            // ordinal comparison still treats them as different strings.
            country = new Country("BGD") { [""] = "Bangladesh", ["af-ZA"] = "Bangladesj", DialingCode = "880" };
            InnerList.Add(country);
            country = new Country("BRB") { [""] = "Barbados", ["af-ZA"] = "Barbados", DialingCode = "1246" };
            InnerList.Add(country);
            country = new Country("BLR") { [""] = "Belarus", ["af-ZA"] = "Belarus", DialingCode = "375" };
            InnerList.Add(country);
            // The af-ZA name "België" contains a diaeresis. An OrdinalIgnoreCase comparison, as
            // used in FindByValue, treats ë and e as different characters, so "Belgie" would not
            // match this text.
            country = new Country("BEL") { [""] = "Belgium", ["af-ZA"] = "België", DialingCode = "32" };
            InnerList.Add(country);
            country = new Country("BLZ") { [""] = "Belize", ["af-ZA"] = "Belize", DialingCode = "501" };
            InnerList.Add(country);
            country = new Country("BEN") { [""] = "Benin", ["af-ZA"] = "Benin", DialingCode = "229" };
            InnerList.Add(country);
            // BMU's "1441" contains "44" but does not start with it. Only a prefix match from the
            // first digit keeps it separate from the "44" entries.
            country = new Country("BMU") { [""] = "Bermuda", ["af-ZA"] = "Bermuda", DialingCode = "1441" };
            InnerList.Add(country);
            country = new Country("BTN") { [""] = "Bhutan", ["af-ZA"] = "Bhoetan", DialingCode = "975" };
            InnerList.Add(country);
            country = new Country("BOL") { [""] = "Bolivia", ["af-ZA"] = "Bolivia", DialingCode = "591" };
            InnerList.Add(country);
            // BES shares "599" with CUW and ANT. The English name writes "ST" in capitals, and the
            // stored text keeps that exactly as written.
            country = new Country("BES") { [""] = "Bonaire ST Eustatius and Saba", ["af-ZA"] = "Bonaire St Eustatius en Saba", DialingCode = "599" };
            InnerList.Add(country);
            country = new Country("BIH") { [""] = "Bosnia and Herzegovina", ["af-ZA"] = "Bosnië en Herzegowina", DialingCode = "387" };
            InnerList.Add(country);
            country = new Country("BWA") { [""] = "Botswana", ["af-ZA"] = "Botswana", DialingCode = "267" };
            InnerList.Add(country);
            country = new Country("BRA") { [""] = "Brazil", ["af-ZA"] = "Brasilië", DialingCode = "55" };
            InnerList.Add(country);
            // IOT sits among the B names because its English name starts with "British". Its key
            // letters do not follow that position.
            country = new Country("IOT") { [""] = "British Indian Ocean Territory", ["af-ZA"] = "Britse Indiese Oseaan-gebied", DialingCode = "246" };
            InnerList.Add(country);
            country = new Country("BRN") { [""] = "Brunei Darussalam", ["af-ZA"] = "Brunei Darussalam", DialingCode = "673" };
            InnerList.Add(country);
            country = new Country("BGR") { [""] = "Bulgaria", ["af-ZA"] = "Bulgarye", DialingCode = "359" };
            InnerList.Add(country);
            country = new Country("BFA") { [""] = "Burkina Faso", ["af-ZA"] = "Burkina Faso", DialingCode = "226" };
            InnerList.Add(country);
            country = new Country("BDI") { [""] = "Burundi", ["af-ZA"] = "Burundi", DialingCode = "257" };
            InnerList.Add(country);
            // KHM is placed under C for Cambodia. A reader scanning this constructor by key would
            // not find it near other K codes.
            country = new Country("KHM") { [""] = "Cambodia", ["af-ZA"] = "Kambodja", DialingCode = "855" };
            InnerList.Add(country);
            country = new Country("CMR") { [""] = "Cameroon", ["af-ZA"] = "Kameroen", DialingCode = "237" };
            InnerList.Add(country);
            // CAN shares "1" with USA, UMI and SXM. A lookup by dialling code alone would be
            // ambiguous among these.
            country = new Country("CAN") { [""] = "Canada", ["af-ZA"] = "Kanada", DialingCode = "1" };
            // CAN is the first of the four entries whose code is "1". In list order it comes
            // before SXM, USA and UMI, so a walk comparing DialingCode would reach it first.
            InnerList.Add(country);
            country = new Country("CPV") { [""] = "Cape Verde", ["af-ZA"] = "Kaap Verde", DialingCode = "238" };
            InnerList.Add(country);
            // The af-ZA name holds two forms separated by " / " in one string. Nothing here splits
            // it, so the whole text is one name value.
            country = new Country("CYM") { [""] = "Cayman Islands", ["af-ZA"] = "Kaaimanseilande / Cayman-eilande", DialingCode = "1345" };
            InnerList.Add(country);
            country = new Country("CAF") { [""] = "Central African Republic", ["af-ZA"] = "Sentraal-Afrikaanse Republiek", DialingCode = "236" };
            InnerList.Add(country);
            // TCD is placed under C because its English name is Chad, not because of its key.
            country = new Country("TCD") { [""] = "Chad", ["af-ZA"] = "Tsjad", DialingCode = "235" };
            InnerList.Add(country);
            country = new Country("CHL") { [""] = "Chile", ["af-ZA"] = "Chili", DialingCode = "56" };
            InnerList.Add(country);
            country = new Country("CHN") { [""] = "China", ["af-ZA"] = "China", DialingCode = "86" };
            InnerList.Add(country);
            // Same dialling code as AUS. The name keeps these entries apart, not the code.
            country = new Country("CXR") { [""] = "Christmas Island", ["af-ZA"] = "Kersfees-eiland / Christmas Island", DialingCode = "61" };
            // CXR is the second entry with "61". The name strings are the only part of these
            // entries that tells Christmas Island from Australia.
            InnerList.Add(country);
            country = new Country("CCK") { [""] = "Cocos (Keeling) Island", ["af-ZA"] = "Cocos (Keeling) Eilande", DialingCode = "61" };
            // CCK is the third entry with "61". Its English name is singular while its af-ZA name
            // is plural, and both are stored exactly as written.
            InnerList.Add(country);
            country = new Country("COL") { [""] = "Colombia", ["af-ZA"] = "Colombia", DialingCode = "57" };
            InnerList.Add(country);
            country = new Country("COM") { [""] = "Comoros", ["af-ZA"] = "Comore", DialingCode = "269" };
            InnerList.Add(country);
            country = new Country("COG") { [""] = "Congo", ["af-ZA"] = "Kongo", DialingCode = "242" };
            InnerList.Add(country);
            country = new Country("COK") { [""] = "Cook Islands", ["af-ZA"] = "Cook-eilande", DialingCode = "682" };
            InnerList.Add(country);
            country = new Country("CRI") { [""] = "Costa Rica", ["af-ZA"] = "Costa Rica", DialingCode = "506" };
            InnerList.Add(country);
            // HRV sits among the C names under Croatia, which shows again that the key does not
            // decide placement.
            country = new Country("HRV") { [""] = "Croatia", ["af-ZA"] = "Kroasië", DialingCode = "385" };
            InnerList.Add(country);
            country = new Country("CUB") { [""] = "Cuba", ["af-ZA"] = "Kuba", DialingCode = "53" };
            InnerList.Add(country);
            country = new Country("CUW") { [""] = "Curacao", ["af-ZA"] = "Curacao", DialingCode = "599" };
            // CUW is the second of the three "599" entries. It is placed by its English name,
            // Curacao, between Cuba and Cyprus.
            InnerList.Add(country);
            country = new Country("CYP") { [""] = "Cyprus", ["af-ZA"] = "Siprus", DialingCode = "357" };
            InnerList.Add(country);
            country = new Country("CZE") { [""] = "Czech Republic", ["af-ZA"] = "Tsjeggiese Republiek", DialingCode = "420" };
            InnerList.Add(country);
            // PRK is placed under D because its English name starts with "Democratic". Its key's
            // first letter has no effect on where it sits.
            country = new Country("PRK") { [""] = "Democratic Peoples Republic of Korea", ["af-ZA"] = "Demokratiese Volksrepubliek van Korea", DialingCode = "850" };
            InnerList.Add(country);
            country = new Country("COD") { [""] = "Democratic Republic of the Congo", ["af-ZA"] = "Demokratiese Republiek van die Kongo", DialingCode = "243" };
            InnerList.Add(country);
            country = new Country("DNK") { [""] = "Denmark", ["af-ZA"] = "Denemarke", DialingCode = "45" };
            InnerList.Add(country);
            country = new Country("DJI") { [""] = "Djibouti", ["af-ZA"] = "Djiboeti", DialingCode = "253" };
            InnerList.Add(country);
            // DMA's "1767" and the three DOM codes all start with "1". These codes are distinct,
            // but every one of them overlaps as a prefix with the "1" entries.
            country = new Country("DMA") { [""] = "Dominica", ["af-ZA"] = "Dominika", DialingCode = "1767" };
            InnerList.Add(country);
            // The suffixed code lets one country appear under several dialling codes. DOM_1, DOM_2
            // and DOM_3 have identical names in both languages and differ only in key and
            // DialingCode. These keys are not three letters, so code that assumes a three-letter
            // key will not hold for them.
            country = new Country("DOM_1") { [""] = "Dominican Republic", ["af-ZA"] = "Dominikaanse Republiek", DialingCode = "1809" };
            // The suffix sits only in the key. DialingCode "1809" is a plain four-digit string, so
            // anything that reads the code sees no sign of the split.
            InnerList.Add(country);
            // Second entry for the same country under a different dialling code. The key must stay
            // distinct from DOM_1 and DOM_3, or the named accessors further down would resolve to
            // the wrong entry.
            country = new Country("DOM_2") { [""] = "Dominican Republic", ["af-ZA"] = "Dominikaanse Republiek", DialingCode = "1829" };
            InnerList.Add(country);
            // Third entry for the same country. Its names exactly match DOM_1 and DOM_2, so
            // nothing but the key and dialling code tells the three apart.
            country = new Country("DOM_3") { [""] = "Dominican Republic", ["af-ZA"] = "Dominikaanse Republiek", DialingCode = "1849" };
            // After DOM_3 the list goes back to plain name order with ECU. The three DOM entries
            // sit next to each other because their names are equal.
            InnerList.Add(country);
            country = new Country("ECU") { [""] = "Ecuador", ["af-ZA"] = "Ecuador", DialingCode = "593" };
            InnerList.Add(country);
            // EGY's "20" is two digits, and no other code in this list starts with "20". A
            // two-digit prefix match reaches EGY alone.
            country = new Country("EGY") { [""] = "Egypt", ["af-ZA"] = "Egipte", DialingCode = "20" };
            InnerList.Add(country);
            // SLV is placed under E for El Salvador, after Egypt and before Equatorial Guinea.
            country = new Country("SLV") { [""] = "El Salvador", ["af-ZA"] = "El Salvador", DialingCode = "503" };
            InnerList.Add(country);
            country = new Country("GNQ") { [""] = "Equatorial Guinea", ["af-ZA"] = "Ekwatoriaal-Guinee", DialingCode = "240" };
            InnerList.Add(country);
            country = new Country("ERI") { [""] = "Eritrea", ["af-ZA"] = "Eritrea", DialingCode = "291" };
            InnerList.Add(country);
            country = new Country("EST") { [""] = "Estonia", ["af-ZA"] = "Estland", DialingCode = "372" };
            InnerList.Add(country);
            country = new Country("ETH") { [""] = "Ethiopia", ["af-ZA"] = "Etiopië", DialingCode = "251" };
            InnerList.Add(country);
            // FLK shares "500" with SGS. The English name also holds a parenthesised alternative,
            // which stays part of the single name string.
            country = new Country("FLK") { [""] = "Falkland Islands (Malvinas)", ["af-ZA"] = "Falkland-eilande (Malvinas)", DialingCode = "500" };
            InnerList.Add(country);
            country = new Country("FRO") { [""] = "Faroe Islands", ["af-ZA"] = "Faroe-eilande", DialingCode = "298" };
            InnerList.Add(country);
            country = new Country("FJI") { [""] = "Fiji", ["af-ZA"] = "Fidji", DialingCode = "679" };
            InnerList.Add(country);
            country = new Country("FIN") { [""] = "Finland", ["af-ZA"] = "Finland", DialingCode = "358" };
            InnerList.Add(country);
            country = new Country("FRA") { [""] = "France", ["af-ZA"] = "Frankryk", DialingCode = "33" };
            // FRA's "33" is reused by FXX on the next entry. In list order FRA comes first, so a
            // walk comparing DialingCode would stop at FRA.
            InnerList.Add(country);
            // FXX and FRA share the dialling code "33". Their names differ, so the two entries can
            // be told apart by name but not by code.
            country = new Country("FXX") { [""] = "France (Metropolitan)", ["af-ZA"] = "Frankryk, Metropolitaanse", DialingCode = "33" };
            // FXX's names extend FRA's with a qualifier, so a search for text that starts with
            // "France" matches both entries.
            InnerList.Add(country);
            country = new Country("GUF") { [""] = "French Guiana", ["af-ZA"] = "Frans-Guiana", DialingCode = "594" };
            InnerList.Add(country);
            country = new Country("PYF") { [""] = "French Polynesia", ["af-ZA"] = "Frans-Polinesië", DialingCode = "689" };
            InnerList.Add(country);
            // ATF is the first of three entries with "262". MYT and REU come later, so a walk by
            // code reaches ATF first.
            country = new Country("ATF") { [""] = "French Southern Territories - Tf", ["af-ZA"] = "Franse Suidelike Gebiede - TF", DialingCode = "262" };
            InnerList.Add(country);
            country = new Country("GAB") { [""] = "Gabon", ["af-ZA"] = "Gaboen", DialingCode = "241" };
            InnerList.Add(country);
            country = new Country("GMB") { [""] = "Gambia", ["af-ZA"] = "Gambië", DialingCode = "220" };
            InnerList.Add(country);
            country = new Country("GEO") { [""] = "Georgia", ["af-ZA"] = "Georgië", DialingCode = "995" };
            InnerList.Add(country);
            // DEU is placed under G for Germany. Its key starts with D, but name order governs its
            // position.
            country = new Country("DEU") { [""] = "Germany", ["af-ZA"] = "Duitsland", DialingCode = "49" };
            InnerList.Add(country);
            country = new Country("GHA") { [""] = "Ghana", ["af-ZA"] = "Ghana", DialingCode = "233" };
            InnerList.Add(country);
            country = new Country("GIB") { [""] = "Gibraltar", ["af-ZA"] = "Gibraltar", DialingCode = "350" };
            InnerList.Add(country);
            country = new Country("GRC") { [""] = "Greece", ["af-ZA"] = "Griekeland", DialingCode = "30" };
            InnerList.Add(country);
            country = new Country("GRL") { [""] = "Greenland", ["af-ZA"] = "Groenland", DialingCode = "299" };
            InnerList.Add(country);
            // GRD's "1473" is four digits starting with "1". It joins the group whose prefix
            // overlaps the shared "1" entries.
            country = new Country("GRD") { [""] = "Grenada", ["af-ZA"] = "Grenada", DialingCode = "1473" };
            InnerList.Add(country);
            // GLP shares "590" with BLM and MAF, which appear later. A lookup by "590" alone would
            // meet three entries.
            country = new Country("GLP") { [""] = "Guadeloupe", ["af-ZA"] = "Guadeloupe", DialingCode = "590" };
            InnerList.Add(country);
            // GUM's "1671" and MNP's "1670" differ only in the last digit. Any prefix shorter than
            // four digits joins them.
            country = new Country("GUM") { [""] = "Guam", ["af-ZA"] = "Guam", DialingCode = "1671" };
            InnerList.Add(country);
            country = new Country("GTM") { [""] = "Guatemala", ["af-ZA"] = "Guatemala", DialingCode = "502" };
            InnerList.Add(country);
            // GGY, IMN, JEY and the six GB entries all share "44" as their dialling code.
            country = new Country("GGY") { [""] = "Guernsey", ["af-ZA"] = "Guernsey", DialingCode = "44" };
            // GGY is the first of the "44" entries in list order. A walk comparing DialingCode
            // would reach it before IMN, JEY or any GB entry.
            InnerList.Add(country);
            country = new Country("GIN") { [""] = "Guinea", ["af-ZA"] = "Guinee", DialingCode = "224" };
            InnerList.Add(country);
            country = new Country("GNB") { [""] = "Guinea-Bissau", ["af-ZA"] = "Guinee-Bissau", DialingCode = "245" };
            InnerList.Add(country);
            country = new Country("GUY") { [""] = "Guyana", ["af-ZA"] = "Guyana", DialingCode = "592" };
            InnerList.Add(country);
            // The af-ZA name "Haïti" carries a diaeresis. An ordinal comparison treats it as
            // different from the English name "Haiti".
            country = new Country("HTI") { [""] = "Haiti", ["af-ZA"] = "Haïti", DialingCode = "509" };
            InnerList.Add(country);
            country = new Country("HND") { [""] = "Honduras", ["af-ZA"] = "Honduras", DialingCode = "504" };
            InnerList.Add(country);
            // HKG has one of the longest names in the list. Code that shows these names in
            // fixed-width space must allow for that length.
            country = new Country("HKG") { [""] = "Hong Kong Special Administrative Region of China", ["af-ZA"] = "Hongkong Spesiale Administratiewe Streek van China", DialingCode = "852" };
            InnerList.Add(country);
            country = new Country("HUN") { [""] = "Hungary", ["af-ZA"] = "Hongarye", DialingCode = "36" };
            InnerList.Add(country);
            country = new Country("ISL") { [""] = "Iceland", ["af-ZA"] = "Ysland", DialingCode = "354" };
            InnerList.Add(country);
            country = new Country("IND") { [""] = "India", ["af-ZA"] = "Indië", DialingCode = "91" };
            InnerList.Add(country);
            country = new Country("IDN") { [""] = "Indonesia", ["af-ZA"] = "Indonesië", DialingCode = "62" };
            InnerList.Add(country);
            // The af-ZA name contains a comma. Any comma-separated output of this field needs the
            // value quoted, or the one name will split into two.
            country = new Country("IRN") { [""] = "Iran (Islamic Republic of)", ["af-ZA"] = "Iran, Islamitiese Republiek van", DialingCode = "98" };
            InnerList.Add(country);
            country = new Country("IRQ") { [""] = "Iraq", ["af-ZA"] = "Irak", DialingCode = "964" };
            InnerList.Add(country);
            country = new Country("IRL") { [""] = "Ireland", ["af-ZA"] = "Ierland", DialingCode = "353" };
            InnerList.Add(country);
            country = new Country("IMN") { [""] = "Isle of Man", ["af-ZA"] = "Eiland Man", DialingCode = "44" };
            InnerList.Add(country);
            country = new Country("ISR") { [""] = "Israel", ["af-ZA"] = "Israel", DialingCode = "972" };
            InnerList.Add(country);
            country = new Country("ITA") { [""] = "Italy", ["af-ZA"] = "Italië", DialingCode = "39" };
            InnerList.Add(country);
            country = new Country("CIV") { [""] = "Ivory Coast", ["af-ZA"] = "Ivoorkus", DialingCode = "225" };
            InnerList.Add(country);
            country = new Country("JAM") { [""] = "Jamaica", ["af-ZA"] = "Jamaika", DialingCode = "1876" };
            InnerList.Add(country);
            country = new Country("JPN") { [""] = "Japan", ["af-ZA"] = "Japan", DialingCode = "81" };
            InnerList.Add(country);
            // JEY is the third "44" entry before the GB group. Its English and af-ZA names are
            // identical.
            country = new Country("JEY") { [""] = "Jersey", ["af-ZA"] = "Jersey", DialingCode = "44" };
            InnerList.Add(country);
            country = new Country("JOR") { [""] = "Jordan", ["af-ZA"] = "Jordanië", DialingCode = "962" };
            InnerList.Add(country);
            // KAZ's "7" is a single digit. Any number starting with 7 begins with this code, and
            // RUS uses the same "7", so the digit alone cannot pick one entry.
            country = new Country("KAZ") { [""] = "Kazakhstan", ["af-ZA"] = "Kazakstan", DialingCode = "7" };
            InnerList.Add(country);
            country = new Country("KEN") { [""] = "Kenya", ["af-ZA"] = "Kenia", DialingCode = "254" };
            InnerList.Add(country);
            country = new Country("KIR") { [""] = "Kiribati", ["af-ZA"] = "Kiribati", DialingCode = "686" };
            InnerList.Add(country);
            country = new Country("KWT") { [""] = "Kuwait", ["af-ZA"] = "Koeweit", DialingCode = "965" };
            InnerList.Add(country);
            // Like CYM, this af-ZA name holds two alternatives joined by " / " in a single string.
            country = new Country("KGZ") { [""] = "Kyrgyzstan", ["af-ZA"] = "Kirgisië / Kirgistan", DialingCode = "996" };
            InnerList.Add(country);
            // LAO is placed under L. Its English name has no apostrophe, so a search must use
            // exactly "Peoples" to match this text.
            country = new Country("LAO") { [""] = "Lao Peoples Democratic Republic", ["af-ZA"] = "Lao Demokratiese Volksrepubliek", DialingCode = "856" };
            InnerList.Add(country);
            country = new Country("LVA") { [""] = "Latvia", ["af-ZA"] = "Letland", DialingCode = "371" };
            InnerList.Add(country);
            country = new Country("LBN") { [""] = "Lebanon", ["af-ZA"] = "Libanon", DialingCode = "961" };
            InnerList.Add(country);
            country = new Country("LSO") { [""] = "Lesotho", ["af-ZA"] = "Lesotho", DialingCode = "266" };
            InnerList.Add(country);
            country = new Country("LBR") { [""] = "Liberia", ["af-ZA"] = "Liberië", DialingCode = "231" };
            InnerList.Add(country);
            country = new Country("LBY") { [""] = "Libyan Arab Jamahiriya", ["af-ZA"] = "Libies-Arabiese Jamahirija", DialingCode = "218" };
            InnerList.Add(country);
            country = new Country("LIE") { [""] = "Liechtenstein", ["af-ZA"] = "Liechtenstein", DialingCode = "423" };
            InnerList.Add(country);
            country = new Country("LTU") { [""] = "Lithuania", ["af-ZA"] = "Litaue", DialingCode = "370" };
            InnerList.Add(country);
            country = new Country("LUX") { [""] = "Luxembourg", ["af-ZA"] = "Luxemburg", DialingCode = "352" };
            InnerList.Add(country);
            // MAC's names follow the same pattern as HKG's, with a long administrative qualifier
            // kept as part of the name.
            country = new Country("MAC") { [""] = "Macao Special Administrative Region of China", ["af-ZA"] = "Macao Spesiale Administratiewe Streek van China", DialingCode = "853" };
            InnerList.Add(country);
            country = new Country("MDG") { [""] = "Madagascar", ["af-ZA"] = "Madagaskar", DialingCode = "261" };
            InnerList.Add(country);
            country = new Country("MWI") { [""] = "Malawi", ["af-ZA"] = "Malawi", DialingCode = "265" };
            InnerList.Add(country);
            country = new Country("MYS") { [""] = "Malaysia", ["af-ZA"] = "Maleisië", DialingCode = "60" };
            InnerList.Add(country);
            country = new Country("MDV") { [""] = "Maldives", ["af-ZA"] = "Maldive-eilande", DialingCode = "960" };
            InnerList.Add(country);
            country = new Country("MLI") { [""] = "Mali", ["af-ZA"] = "Mali", DialingCode = "223" };
            InnerList.Add(country);
            country = new Country("MLT") { [""] = "Malta", ["af-ZA"] = "Malta", DialingCode = "356" };
            InnerList.Add(country);
            country = new Country("MHL") { [""] = "Marshall Islands", ["af-ZA"] = "Marshall-eilande", DialingCode = "692" };
            InnerList.Add(country);
            country = new Country("MTQ") { [""] = "Martinique", ["af-ZA"] = "Martinique", DialingCode = "596" };
            InnerList.Add(country);
            country = new Country("MRT") { [""] = "Mauritania", ["af-ZA"] = "Mauritanië", DialingCode = "222" };
            InnerList.Add(country);
            country = new Country("MUS") { [""] = "Mauritius", ["af-ZA"] = "Mauritius", DialingCode = "230" };
            InnerList.Add(country);
            // MYT is the second "262" entry. It sits between ATF and REU in list order.
            country = new Country("MYT") { [""] = "Mayotte", ["af-ZA"] = "Mayotte", DialingCode = "262" };
            InnerList.Add(country);
            country = new Country("MEX") { [""] = "Mexico", ["af-ZA"] = "Mexiko", DialingCode = "52" };
            InnerList.Add(country);
            // FSM's English name puts a qualifier in parentheses, while the af-ZA name uses a
            // comma. The two name slots need not share a format.
            country = new Country("FSM") { [""] = "Micronesia (Federated States of)", ["af-ZA"] = "Mikronesië, Gefedereerde State van", DialingCode = "691" };
            InnerList.Add(country);
            country = new Country("MDA") { [""] = "Moldova", ["af-ZA"] = "Moldowa", DialingCode = "373" };
            InnerList.Add(country);
            country = new Country("MCO") { [""] = "Monaco", ["af-ZA"] = "Monaco", DialingCode = "377" };
            InnerList.Add(country);
            country = new Country("MNG") { [""] = "Mongolia", ["af-ZA"] = "Mongolië", DialingCode = "976" };
            InnerList.Add(country);
            country = new Country("MNE") { [""] = "Montenegro", ["af-ZA"] = "Montenegro", DialingCode = "382" };
            InnerList.Add(country);
            // MSR's "1664" starts with "1". It is one of many Caribbean and Pacific entries whose
            // codes overlap as a prefix with the "1" group.
            country = new Country("MSR") { [""] = "Montserrat", ["af-ZA"] = "Montserrat", DialingCode = "1664" };
            InnerList.Add(country);
            country = new Country("MAR") { [""] = "Morocco", ["af-ZA"] = "Marokko", DialingCode = "212" };
            InnerList.Add(country);
            country = new Country("MOZ") { [""] = "Mozambique", ["af-ZA"] = "Mosambiek", DialingCode = "258" };
            InnerList.Add(country);
            country = new Country("MMR") { [""] = "Myanmar", ["af-ZA"] = "Mianmar", DialingCode = "95" };
            InnerList.Add(country);
            country = new Country("NRU") { [""] = "Nauru", ["af-ZA"] = "Nauru", DialingCode = "674" };
            InnerList.Add(country);
            country = new Country("NPL") { [""] = "Nepal", ["af-ZA"] = "Nepal", DialingCode = "977" };
            InnerList.Add(country);
            // NLD's "31" is two digits. No other code in this list starts with "31", so a
            // two-digit match reaches it alone.
            country = new Country("NLD") { [""] = "Netherlands", ["af-ZA"] = "Nederland", DialingCode = "31" };
            InnerList.Add(country);
            // "599" is used here, by BES and by CUW. Three separate keys map to one dialling code.
            country = new Country("ANT") { [""] = "Netherlands Antilles", ["af-ZA"] = "Nederlands-Antille", DialingCode = "599" };
            // ANT is the third "599" entry. In list order it comes after BES and CUW, so a walk
            // comparing DialingCode would never reach it first.
            InnerList.Add(country);
            country = new Country("NCL") { [""] = "New Caledonia", ["af-ZA"] = "Nieu-Kaledonië", DialingCode = "687" };
            InnerList.Add(country);
            // NZL's "64" is reused by PCN further down. NZL comes first in list order.
            country = new Country("NZL") { [""] = "New Zealand", ["af-ZA"] = "Nieu-Seeland", DialingCode = "64" };
            InnerList.Add(country);
            country = new Country("NIC") { [""] = "Nicaragua", ["af-ZA"] = "Nicaragua", DialingCode = "505" };
            InnerList.Add(country);
            country = new Country("NER") { [""] = "Niger", ["af-ZA"] = "Niger", DialingCode = "227" };
            InnerList.Add(country);
            country = new Country("NGA") { [""] = "Nigeria", ["af-ZA"] = "Nigerië", DialingCode = "234" };
            InnerList.Add(country);
            country = new Country("NIU") { [""] = "Niue", ["af-ZA"] = "Niue", DialingCode = "683" };
            InnerList.Add(country);
            // NFK is the second "672" entry, after ATA. A code lookup would reach ATA first.
            country = new Country("NFK") { [""] = "Norfolk Island", ["af-ZA"] = "Norfolk-eiland", DialingCode = "672" };
            InnerList.Add(country);
            // MNP is placed under N because its English name starts with "Northern". Its key
            // starts with M.
            country = new Country("MNP") { [""] = "Northern Mariana Islands", ["af-ZA"] = "Noord-Mariana-eilande", DialingCode = "1670" };
            InnerList.Add(country);
            country = new Country("NOR") { [""] = "Norway", ["af-ZA"] = "Noorweë", DialingCode = "47" };
            InnerList.Add(country);
            // PSE is placed under O because its English name starts with "Occupied". Its key
            // starts with P.
            country = new Country("PSE") { [""] = "Occupied Palestinian Territory", ["af-ZA"] = "Besette Palestynse Gebied", DialingCode = "970" };
            InnerList.Add(country);
            country = new Country("OMN") { [""] = "Oman", ["af-ZA"] = "Oman", DialingCode = "968" };
            InnerList.Add(country);
            country = new Country("PAK") { [""] = "Pakistan", ["af-ZA"] = "Pakistan", DialingCode = "92" };
            InnerList.Add(country);
            country = new Country("PLW") { [""] = "Palau", ["af-ZA"] = "Palau", DialingCode = "680" };
            InnerList.Add(country);
            country = new Country("PAN") { [""] = "Panama", ["af-ZA"] = "Panama", DialingCode = "507" };
            InnerList.Add(country);
            country = new Country("PNG") { [""] = "Papua New Guinea", ["af-ZA"] = "Papoea-Nieu-Guinee", DialingCode = "675" };
            InnerList.Add(country);
            country = new Country("PRY") { [""] = "Paraguay", ["af-ZA"] = "Paraguay", DialingCode = "595" };
            InnerList.Add(country);
            country = new Country("PER") { [""] = "Peru", ["af-ZA"] = "Peru", DialingCode = "51" };
            InnerList.Add(country);
            country = new Country("PHL") { [""] = "Philippines", ["af-ZA"] = "Filippyne", DialingCode = "63" };
            InnerList.Add(country);
            // PCN shares "64" with NZL.
            country = new Country("PCN") { [""] = "Pitcairn", ["af-ZA"] = "Pitcairn", DialingCode = "64" };
            // PCN comes after NZL in list order, so a walk comparing "64" stops at NZL.
            InnerList.Add(country);
            country = new Country("POL") { [""] = "Poland", ["af-ZA"] = "Pole", DialingCode = "48" };
            InnerList.Add(country);
            country = new Country("PRT") { [""] = "Portugal", ["af-ZA"] = "Portugal", DialingCode = "351" };
            InnerList.Add(country);
            // Same pattern as DOM: one country split across two keys, PRI_1 and PRI_2, that differ
            // only in dialling code. The names are the same in both entries.
            country = new Country("PRI_1") { [""] = "Puerto Rico", ["af-ZA"] = "Puerto Rico", DialingCode = "1787" };
            // PRI_1 has "1787", the first of the two Puerto Rico codes. Its af-ZA name is
            // identical to the English one.
            InnerList.Add(country);
            country = new Country("PRI_2") { [""] = "Puerto Rico", ["af-ZA"] = "Puerto Rico", DialingCode = "1939" };
            // PRI_2's "1939" differs from PRI_1's "1787" in every digit. The two entries share
            // nothing but their names.
            InnerList.Add(country);
            country = new Country("QAT") { [""] = "Qatar", ["af-ZA"] = "Katar", DialingCode = "974" };
            InnerList.Add(country);
            // KOR is placed under R because its English name starts with "Republic". PRK, with a
            // similar name, sits under D.
            country = new Country("KOR") { [""] = "Republic of Korea", ["af-ZA"] = "Republiek van Korea", DialingCode = "82" };
            InnerList.Add(country);
            // "262" is shared by REU, MYT and ATF.
            country = new Country("REU") { [""] = "Reunion", ["af-ZA"] = "Réunion", DialingCode = "262" };
            // REU is the last of the three "262" entries in list order. The af-ZA name uses é
            // where the English name uses plain e.
            InnerList.Add(country);
            country = new Country("ROU") { [""] = "Romania", ["af-ZA"] = "Roemenië", DialingCode = "40" };
            InnerList.Add(country);
            // RUS and KAZ share "7".
            country = new Country("RUS") { [""] = "Russian Federation", ["af-ZA"] = "Russiese Federasie", DialingCode = "7" };
            // RUS comes after KAZ in list order, so a walk comparing "7" would reach KAZ first.
            InnerList.Add(country);
            country = new Country("RWA") { [""] = "Rwanda", ["af-ZA"] = "Rwanda", DialingCode = "250" };
            InnerList.Add(country);
            // BLM is the second "590" entry, after GLP. Its English and af-ZA names differ only in
            // accented letters.
            country = new Country("BLM") { [""] = "Saint Barthelemey", ["af-ZA"] = "Saint Barthélemy", DialingCode = "590" };
            InnerList.Add(country);
            country = new Country("SHN") { [""] = "Saint Helena", ["af-ZA"] = "Sint Helena", DialingCode = "290" };
            InnerList.Add(country);
            country = new Country("KNA") { [""] = "Saint Kitts and Nevis", ["af-ZA"] = "Sint Kitts en Nevis", DialingCode = "1869" };
            InnerList.Add(country);
            country = new Country("LCA") { [""] = "Saint Lucia", ["af-ZA"] = "Sint Lucia", DialingCode = "1758" };
            InnerList.Add(country);
            // MAF is the third "590" entry. Its English name carries a parenthesised qualifier
            // that separates it from SXM.
            country = new Country("MAF") { [""] = "Saint Martin (French Part)", ["af-ZA"] = "Saint Martin (Franse Deel)", DialingCode = "590" };
            InnerList.Add(country);
            country = new Country("SPM") { [""] = "Saint Pierre and Miquelon", ["af-ZA"] = "Sint Pierre en Miquelon", DialingCode = "508" };
            InnerList.Add(country);
            country = new Country("VCT") { [""] = "Saint Vincent and the Grenadines", ["af-ZA"] = "Sint Vincent en die Grenadine", DialingCode = "1784" };
            // VCT's "1784" and LCA's "1758" both start with "17", so at least three digits are
            // needed to tell them apart.
            InnerList.Add(country);
            country = new Country("WSM") { [""] = "Samoa", ["af-ZA"] = "Samoa", DialingCode = "685" };
            InnerList.Add(country);
            country = new Country("SMR") { [""] = "San Marino", ["af-ZA"] = "San Marino", DialingCode = "378" };
            InnerList.Add(country);
            country = new Country("STP") { [""] = "Sao Tome and Principe", ["af-ZA"] = "Sao Tomé en Principe", DialingCode = "239" };
            InnerList.Add(country);
            country = new Country("SAU") { [""] = "Saudi Arabia", ["af-ZA"] = "Saoedi-Arabië", DialingCode = "966" };
            InnerList.Add(country);
            country = new Country("SEN") { [""] = "Senegal", ["af-ZA"] = "Senegal", DialingCode = "221" };
            InnerList.Add(country);
            country = new Country("SRB") { [""] = "Serbia", ["af-ZA"] = "Serbië", DialingCode = "381" };
            InnerList.Add(country);
            country = new Country("SYC") { [""] = "Seychelles", ["af-ZA"] = "Seychelles", DialingCode = "248" };
            InnerList.Add(country);
            country = new Country("SLE") { [""] = "Sierra Leone", ["af-ZA"] = "Sierra Leone", DialingCode = "232" };
            InnerList.Add(country);
            country = new Country("SGP") { [""] = "Singapore", ["af-ZA"] = "Singapoer", DialingCode = "65" };
            InnerList.Add(country);
            // SXM's dialling code "1" is also used by USA, CAN and UMI.
            country = new Country("SXM") { [""] = "Sint Maarten (Dutch Part)", ["af-ZA"] = "Sint Maartin (Nederlandse Deel)", DialingCode = "1" };
            // SXM is placed under S for "Sint Maarten", away from USA and CAN. In list order it is
            // the second of the four "1" entries, after CAN.
            InnerList.Add(country);
            country = new Country("SVK") { [""] = "Slovakia", ["af-ZA"] = "Slowakye", DialingCode = "421" };
            InnerList.Add(country);
            country = new Country("SVN") { [""] = "Slovenia", ["af-ZA"] = "Slowenië", DialingCode = "386" };
            InnerList.Add(country);
            country = new Country("SLB") { [""] = "Solomon Islands", ["af-ZA"] = "Salomonseilande", DialingCode = "677" };
            InnerList.Add(country);
            country = new Country("SOM") { [""] = "Somalia", ["af-ZA"] = "Somalië", DialingCode = "252" };
            InnerList.Add(country);
            country = new Country("SGS") { [""] = "South Georgia and South Sandwich Is.", ["af-ZA"] = "Suid-Georgië en Suid-Sandwich-eilande", DialingCode = "500" };
            // SGS is the second "500" entry, after FLK. Its English name is shortened with "Is."
            // and is stored as written.
            InnerList.Add(country);
            country = new Country("SSD") { [""] = "South Sudan", ["af-ZA"] = "Suid Soedan", DialingCode = "211" };
            // SSD's "211" and SDN's "249" differ, even though the names are close. The key and
            // code keep the two apart.
            InnerList.Add(country);
            country = new Country("ESP") { [""] = "Spain", ["af-ZA"] = "Spanje", DialingCode = "34" };
            InnerList.Add(country);
            country = new Country("LKA") { [""] = "Sri Lanka", ["af-ZA"] = "Sri Lanka", DialingCode = "94" };
            InnerList.Add(country);
            country = new Country("SDN") { [""] = "Sudan", ["af-ZA"] = "Soedan", DialingCode = "249" };
            InnerList.Add(country);
            country = new Country("SUR") { [""] = "Suriname", ["af-ZA"] = "Suriname", DialingCode = "597" };
            InnerList.Add(country);
            // SJM shares "47" with NOR.
            country = new Country("SJM") { [""] = "Svalbard and Jan Mayen Islands", ["af-ZA"] = "Svalbard en Jan Mayen-eilande", DialingCode = "47" };
            // SJM comes after NOR in list order, so a walk comparing "47" stops at NOR first.
            InnerList.Add(country);
            country = new Country("SWZ") { [""] = "Swaziland", ["af-ZA"] = "Swaziland", DialingCode = "268" };
            InnerList.Add(country);
            country = new Country("SWE") { [""] = "Sweden", ["af-ZA"] = "Swede", DialingCode = "46" };
            InnerList.Add(country);
            country = new Country("CHE") { [""] = "Switzerland", ["af-ZA"] = "Switserland", DialingCode = "41" };
            InnerList.Add(country);
            country = new Country("SYR") { [""] = "Syrian Arab Republic", ["af-ZA"] = "Siries-Arabiese Republiek", DialingCode = "963" };
            InnerList.Add(country);
            // TWN's English name uses parentheses and its af-ZA name a comma for the same
            // qualifier. The two name slots do not follow one format.
            country = new Country("TWN") { [""] = "Taiwan (Province of China)", ["af-ZA"] = "Taiwan, Provinsie van China", DialingCode = "886" };
            InnerList.Add(country);
            country = new Country("TJK") { [""] = "Tajikistan", ["af-ZA"] = "Tadjikistan", DialingCode = "992" };
            InnerList.Add(country);
            country = new Country("THA") { [""] = "Thailand", ["af-ZA"] = "Thailand", DialingCode = "66" };
            InnerList.Add(country);
            country = new Country("MKD") { [""] = "The Former Yugoslav Republic of Macedonia", ["af-ZA"] = "Die voormalige Joegoslawiese Republiek van Masedonië", DialingCode = "389" };
            // MKD is placed under T because its English name starts with "The". A search by the
            // short form would need to match text inside the name, not at its start.
            InnerList.Add(country);
            country = new Country("TLS") { [""] = "Timor-Leste", ["af-ZA"] = "Timor-Leste", DialingCode = "670" };
            InnerList.Add(country);
            country = new Country("TGO") { [""] = "Togo", ["af-ZA"] = "Togo", DialingCode = "228" };
            InnerList.Add(country);
            country = new Country("TKL") { [""] = "Tokelau", ["af-ZA"] = "Tokelau", DialingCode = "690" };
            InnerList.Add(country);
            country = new Country("TON") { [""] = "Tonga", ["af-ZA"] = "Tonga", DialingCode = "676" };
            InnerList.Add(country);
            country = new Country("TTO") { [""] = "Trinidad and Tobago", ["af-ZA"] = "Trinidad en Tobago", DialingCode = "1868" };
            // TTO's "1868" and KNA's "1869" differ only in the last digit. Four digits are needed
            // to tell them apart.
            InnerList.Add(country);
            country = new Country("TUN") { [""] = "Tunisia", ["af-ZA"] = "Tunisië", DialingCode = "216" };
            InnerList.Add(country);
            country = new Country("TUR") { [""] = "Turkey", ["af-ZA"] = "Turkye", DialingCode = "90" };
            InnerList.Add(country);
            country = new Country("TKM") { [""] = "Turkmenistan", ["af-ZA"] = "Toerkmenistan", DialingCode = "993" };
            InnerList.Add(country);
            country = new Country("TCA") { [""] = "Turks and Caicos Islands", ["af-ZA"] = "Turks- en Caicos-eilande", DialingCode = "1649" };
            // TCA's "1649" is four digits starting with "1". It overlaps as a prefix with the "1"
            // entries, like the other Caribbean codes.
            InnerList.Add(country);
            country = new Country("TUV") { [""] = "Tuvalu", ["af-ZA"] = "Tuvalu", DialingCode = "688" };
            InnerList.Add(country);
            country = new Country("UGA") { [""] = "Uganda", ["af-ZA"] = "Uganda", DialingCode = "256" };
            InnerList.Add(country);
            country = new Country("UKR") { [""] = "Ukraine", ["af-ZA"] = "Oekraïne", DialingCode = "380" };
            InnerList.Add(country);
            country = new Country("ARE") { [""] = "United Arab Emirates", ["af-ZA"] = "Verenigde Arabiese Emirate", DialingCode = "971" };
            InnerList.Add(country);
            // Six GB-prefixed entries follow: GBR, GBD, GBN, GBO, GBP and GBS. They share the
            // dialling code "44" and differ by the qualifier in parentheses in both language
            // names. Keep each key matched to its own qualifier.
            country = new Country("GBR") { [""] = "United Kingdom of Great Britain (Citizen)", ["af-ZA"] = "Verenigde Koninkryk van Groot-Brittanje (Burger)", DialingCode = "44" };
            // GBR is the first of the six GB entries. Every one of them carries "44", so only the
            // key and the qualifier in the name tell them apart.
            InnerList.Add(country);
            country = new Country("GBD") { [""] = "United Kingdom of Great Britain (Dep Territories Citizen)", ["af-ZA"] = "Verenigde Koninkryk van Groot-Brittanje (Afhanklike Gebiede Burger)", DialingCode = "44" };
            InnerList.Add(country);
            country = new Country("GBN") { [""] = "United Kingdom of Great Britain (National Overseas)", ["af-ZA"] = "Verenigde Koninkryk van Groot-Brittanje (Burger Oorsee)", DialingCode = "44" };
            InnerList.Add(country);
            country = new Country("GBO") { [""] = "United Kingdom of Great Britain (Overseas Citizen)", ["af-ZA"] = "Verenigde Koninkryk van Groot-Brittanje (Oorsese Burger)", DialingCode = "44" };
            InnerList.Add(country);
            country = new Country("GBP") { [""] = "United Kingdom of Great Britain (Protected Person)", ["af-ZA"] = "Verenigde Koninkryk van Groot-Brittanje (Beskermde Persoon)", DialingCode = "44" };
            InnerList.Add(country);
            country = new Country("GBS") { [""] = "United Kingdom of Great Britain (Subject)", ["af-ZA"] = "Verenigde Koninkryk van Groot-Brittanje (Onderdaan)", DialingCode = "44" };
            // GBS closes the GB group. The qualifiers in the English and af-ZA names must stay
            // paired across languages, because nothing else separates these entries.
            InnerList.Add(country);
            country = new Country("TZA") { [""] = "United Republic of Tanzania", ["af-ZA"] = "Verenigde Republiek van Tanzanië", DialingCode = "255" };
            // TZA is placed under U because its English name starts with "United Republic". Its
            // key starts with T.
            InnerList.Add(country);
            country = new Country("USA") { [""] = "United States of America", ["af-ZA"] = "Verenigde State van Amerika", DialingCode = "1" };
            // USA is the third of the four "1" entries in list order, after CAN and SXM. A walk
            // comparing DialingCode reaches CAN before USA.
            InnerList.Add(country);
            country = new Country("URY") { [""] = "Uruguay", ["af-ZA"] = "Uruguay", DialingCode = "598" };
            InnerList.Add(country);
            country = new Country("UMI") { [""] = "US Minor Outlying Islands", ["af-ZA"] = "VS Kleiner Afgeleë Eilande", DialingCode = "1" };
            // UMI is the last "1" entry and is placed after URY in this list. Its af-ZA name
            // starts with "VS", so name order in the two languages would differ.
            InnerList.Add(country);
            country = new Country("UZB") { [""] = "Uzbekistan", ["af-ZA"] = "Oezbekistan", DialingCode = "998" };
            InnerList.Add(country);
            country = new Country("VUT") { [""] = "Vanuatu", ["af-ZA"] = "Vanuatu", DialingCode = "678" };
            InnerList.Add(country);
            country = new Country("VEN") { [""] = "Venezuela", ["af-ZA"] = "Venezuela", DialingCode = "58" };
            InnerList.Add(country);
            country = new Country("VNM") { [""] = "Viet Nam", ["af-ZA"] = "Viëtnam", DialingCode = "84" };
            InnerList.Add(country);
            country = new Country("VGB") { [""] = "Virgin Islands (British)", ["af-ZA"] = "Virginiese Eilande (Brits)", DialingCode = "1284" };
            // VGB's "1284" and VIR's "1340" are both four-digit "1" codes. The qualifier in
            // parentheses in each name marks which Virgin Islands entry is which.
            InnerList.Add(country);
            country = new Country("VIR") { [""] = "Virgin Islands (United States)", ["af-ZA"] = "Virginiese Eilande (Verenigde State)", DialingCode = "1340" };
            InnerList.Add(country);
            country = new Country("WLF") { [""] = "Wallis And Futuna Islands", ["af-ZA"] = "Wallis en Futuna-eilande", DialingCode = "681" };
            InnerList.Add(country);
            // ESH shares "212" with MAR.
            country = new Country("ESH") { [""] = "Western Sahara", ["af-ZA"] = "Wes-Sahara", DialingCode = "212" };
            // ESH comes after MAR in list order, so a walk comparing "212" reaches MAR first.
            InnerList.Add(country);
            country = new Country("YEM") { [""] = "Yemen", ["af-ZA"] = "Jemen", DialingCode = "967" };
            InnerList.Add(country);
            country = new Country("ZMB") { [""] = "Zambia", ["af-ZA"] = "Zambië", DialingCode = "260" };
            InnerList.Add(country);
            country = new Country("ZWE") { [""] = "Zimbabwe", ["af-ZA"] = "Zimbabwe", DialingCode = "263" };
            // ZWE is the last entry added. When this line has run, the constructor returns and
            // Items can store the finished list.
            InnerList.Add(country);
        }

        /// <summary>
        /// Shared instance, built on the first read and then reused. Every named accessor and
        /// FindByValue go through here, so the first use of any of them triggers the full build.
        /// </summary>
        public static Countries Items
        {
            // This getter is the single entry point to the list data. Every static member of the
            // class reaches the entries through it.
            get
            {
                // The null check is what limits construction to the first read. Removing it would
                // rebuild the whole list on every access, and each caller would get a different
                // instance.
                if (_default == null)
                {
                    // The assignment runs only after the constructor returns, so _default is not
                    // set to a partly filled list on this path. If the constructor throws,
                    // _default stays null and the next read tries the build again.
                    _default = new Countries();
                }

                // After the first build this returns the same instance on every read, so all
                // callers work with one shared list.
                return _default;
            }
        }

        /// <summary>
        /// GetItem takes any key string at run time, while the named accessors use fixed literals.
        /// For a missing or null key, the result is whatever the base indexer does with it, since
        /// no check is made here.
        /// </summary>
        public static Country GetItem(string key)
        {
            // Going through Items instead of _default makes sure the list exists before the
            // indexer runs.
            return Items[key];
        }
        #endregion

        #region Finders
        /// <summary>
        /// Returns the first entry in list order whose Value equals the argument under ordinal,
        /// case-insensitive comparison. It returns null when nothing matches. For example, "zaf"
        /// and "ZAF" compare equal; culture rules are not applied, so accented and unaccented
        /// letters stay different.
        /// </summary>
        public static Country FindByValue(string value)
        {
            // Stays null unless a match is found, so callers must handle a null return.
            Country result = null;

            // Going through Items ensures the list is built before it is searched. The loop is
            // linear over every entry.
            foreach (Country item in Items)
            {
                // string.Compare accepts null on either side. A null argument matches only an item
                // whose Value is also null, and otherwise falls through to the null result.
                if (string.Compare(item.Value, value, System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // Keeps a reference to the matched entry. The loop then exits, so later
                    // entries are never compared.
                    result = item;
                    // Stops at the first hit. If two entries ever share a Value, the one earlier
                    // in constructor order wins.
                    break;
                }
            }

            // Returns either the first match or the initial null. An empty list, or a value that
            // matches no entry, both end here with null.
            return result;
        }


        #endregion

        #region Items
        /// <summary>
        /// Each named accessor reads the shared list by key through the base class indexer. The
        /// string here must match the code passed to the Country constructor exactly, including the
        /// _1, _2 and _3 suffixes.
        /// </summary>
        public static Country AFG { get { return Items["AFG"]; } }
        /// <summary>
        /// ALA's entry is the one whose DialingCode starts with FIN's "358". This accessor picks it
        /// by key, so that overlap has no effect on what comes back.
        /// </summary>
        public static Country ALA { get { return Items["ALA"]; } }
        public static Country ALB { get { return Items["ALB"]; } }
        public static Country DZA { get { return Items["DZA"]; } }
        /// <summary>
        /// ASM's key literal is a plain string. The compiler does not check it against the
        /// constructor's codes, so a mismatch would show only at run time through the indexer.
        /// </summary>
        public static Country ASM { get { return Items["ASM"]; } }
        public static Country AND { get { return Items["AND"]; } }
        public static Country AGO { get { return Items["AGO"]; } }
        public static Country AIA { get { return Items["AIA"]; } }
        /// <summary>
        /// ATA and NFK share "672". Their accessors are the direct way to get one specific entry,
        /// where a search by code would not be.
        /// </summary>
        public static Country ATA { get { return Items["ATA"]; } }
        public static Country ATG { get { return Items["ATG"]; } }
        public static Country ARG { get { return Items["ARG"]; } }
        public static Country ARM { get { return Items["ARM"]; } }
        public static Country ABW { get { return Items["ABW"]; } }
        /// <summary>
        /// AUS, CXR and CCK each have their own accessor. A caller that only knows "61" cannot use
        /// these to choose among them.
        /// </summary>
        public static Country AUS { get { return Items["AUS"]; } }
        public static Country AUT { get { return Items["AUT"]; } }
        public static Country AZE { get { return Items["AZE"]; } }
        public static Country BHS { get { return Items["BHS"]; } }
        public static Country BHR { get { return Items["BHR"]; } }
        public static Country BGD { get { return Items["BGD"]; } }
        public static Country BRB { get { return Items["BRB"]; } }
        public static Country BLR { get { return Items["BLR"]; } }
        public static Country BEL { get { return Items["BEL"]; } }
        public static Country BLZ { get { return Items["BLZ"]; } }
        public static Country BEN { get { return Items["BEN"]; } }
        public static Country BMU { get { return Items["BMU"]; } }
        public static Country BTN { get { return Items["BTN"]; } }
        public static Country BOL { get { return Items["BOL"]; } }
        /// <summary>
        /// BES has its own accessor, while CUW and ANT have theirs. Each returns a separate entry
        /// despite the common "599".
        /// </summary>
        public static Country BES { get { return Items["BES"]; } }
        public static Country BIH { get { return Items["BIH"]; } }
        public static Country BWA { get { return Items["BWA"]; } }
        public static Country BRA { get { return Items["BRA"]; } }
        /// <summary>
        /// IOT's accessor sits among the B properties, in the same place as its entry in the
        /// constructor.
        /// </summary>
        public static Country IOT { get { return Items["IOT"]; } }
        public static Country BRN { get { return Items["BRN"]; } }
        public static Country BGR { get { return Items["BGR"]; } }
        public static Country BFA { get { return Items["BFA"]; } }
        public static Country BDI { get { return Items["BDI"]; } }
        /// <summary>
        /// KHM's accessor, like its entry, is placed under C for Cambodia. Searching this file by
        /// key letter will not find it near other K codes.
        /// </summary>
        public static Country KHM { get { return Items["KHM"]; } }
        public static Country CMR { get { return Items["CMR"]; } }
        /// <summary>
        /// CAN returns its own entry even though USA, UMI and SXM carry the same "1". Which of the
        /// four a caller wants must come from the key.
        /// </summary>
        public static Country CAN { get { return Items["CAN"]; } }
        public static Country CPV { get { return Items["CPV"]; } }
        /// <summary>
        /// The entry returned here has an af-ZA name with two forms in one string. Callers that
        /// show it get both forms together.
        /// </summary>
        public static Country CYM { get { return Items["CYM"]; } }
        public static Country CAF { get { return Items["CAF"]; } }
        public static Country TCD { get { return Items["TCD"]; } }
        public static Country CHL { get { return Items["CHL"]; } }
        public static Country CHN { get { return Items["CHN"]; } }
        /// <summary>
        /// CXR and AUS resolve to different entries. Only the key passed to the indexer decides
        /// which one comes back.
        /// </summary>
        public static Country CXR { get { return Items["CXR"]; } }
        public static Country CCK { get { return Items["CCK"]; } }
        public static Country COL { get { return Items["COL"]; } }
        public static Country COM { get { return Items["COM"]; } }
        public static Country COG { get { return Items["COG"]; } }
        public static Country COK { get { return Items["COK"]; } }
        public static Country CRI { get { return Items["CRI"]; } }
        public static Country HRV { get { return Items["HRV"]; } }
        public static Country CUB { get { return Items["CUB"]; } }
        /// <summary>
        /// CUW's accessor returns the second "599" entry in list order. A code search would return
        /// BES instead.
        /// </summary>
        public static Country CUW { get { return Items["CUW"]; } }
        public static Country CYP { get { return Items["CYP"]; } }
        public static Country CZE { get { return Items["CZE"]; } }
        /// <summary>
        /// PRK's accessor is placed under D, matching the constructor order by English name.
        /// </summary>
        public static Country PRK { get { return Items["PRK"]; } }
        public static Country COD { get { return Items["COD"]; } }
        public static Country DNK { get { return Items["DNK"]; } }
        public static Country DJI { get { return Items["DJI"]; } }
        /// <summary>
        /// DMA's accessor is separate from the DOM_ properties. Its entry has a single key and a
        /// single dialling code.
        /// </summary>
        public static Country DMA { get { return Items["DMA"]; } }
        /// <summary>
        /// The suffixed accessors, DOM_1 through DOM_3, return separate entries for the same
        /// country. Pick the one whose dialling code is wanted.
        /// </summary>
        public static Country DOM_1 { get { return Items["DOM_1"]; } }
        /// <summary>
        /// DOM_2 returns the entry with "1829". Its names match DOM_1's exactly, so code that
        /// compares names alone will treat the two as the same country.
        /// </summary>
        public static Country DOM_2 { get { return Items["DOM_2"]; } }
        /// <summary>
        /// DOM_3 returns the entry with "1849". A caller that needs all Dominican Republic codes
        /// must read all three accessors.
        /// </summary>
        public static Country DOM_3 { get { return Items["DOM_3"]; } }
        public static Country ECU { get { return Items["ECU"]; } }
        public static Country EGY { get { return Items["EGY"]; } }
        public static Country SLV { get { return Items["SLV"]; } }
        public static Country GNQ { get { return Items["GNQ"]; } }
        public static Country ERI { get { return Items["ERI"]; } }
        public static Country EST { get { return Items["EST"]; } }
        public static Country ETH { get { return Items["ETH"]; } }
        /// <summary>
        /// FLK's accessor returns Falkland Islands, not SGS, even though both carry "500".
        /// </summary>
        public static Country FLK { get { return Items["FLK"]; } }
        public static Country FRO { get { return Items["FRO"]; } }
        public static Country FJI { get { return Items["FJI"]; } }
        public static Country FIN { get { return Items["FIN"]; } }
        /// <summary>
        /// FRA returns the first "33" entry. FXX returns a separate entry with a longer name.
        /// </summary>
        public static Country FRA { get { return Items["FRA"]; } }
        /// <summary>
        /// FXX's key is not the same as FRA's, so anything stored against one key will not match
        /// the other.
        /// </summary>
        public static Country FXX { get { return Items["FXX"]; } }
        public static Country GUF { get { return Items["GUF"]; } }
        public static Country PYF { get { return Items["PYF"]; } }
        /// <summary>
        /// ATF's accessor returns the first of the three "262" entries. MYT and REU have their own
        /// properties.
        /// </summary>
        public static Country ATF { get { return Items["ATF"]; } }
        public static Country GAB { get { return Items["GAB"]; } }
        public static Country GMB { get { return Items["GMB"]; } }
        public static Country GEO { get { return Items["GEO"]; } }
        /// <summary>
        /// DEU's accessor sits among the G properties, in the same place as its entry in the
        /// constructor.
        /// </summary>
        public static Country DEU { get { return Items["DEU"]; } }
        public static Country GHA { get { return Items["GHA"]; } }
        public static Country GIB { get { return Items["GIB"]; } }
        public static Country GRC { get { return Items["GRC"]; } }
        public static Country GRL { get { return Items["GRL"]; } }
        public static Country GRD { get { return Items["GRD"]; } }
        /// <summary>
        /// GLP, BLM and MAF each have an accessor. The key, not the shared "590", decides which
        /// entry is returned.
        /// </summary>
        public static Country GLP { get { return Items["GLP"]; } }
        public static Country GUM { get { return Items["GUM"]; } }
        public static Country GTM { get { return Items["GTM"]; } }
        /// <summary>
        /// GGY returns the first "44" entry in list order. The GB group, IMN and JEY each return
        /// separate entries.
        /// </summary>
        public static Country GGY { get { return Items["GGY"]; } }
        public static Country GIN { get { return Items["GIN"]; } }
        public static Country GNB { get { return Items["GNB"]; } }
        public static Country GUY { get { return Items["GUY"]; } }
        public static Country HTI { get { return Items["HTI"]; } }
        public static Country HND { get { return Items["HND"]; } }
        public static Country HKG { get { return Items["HKG"]; } }
        public static Country HUN { get { return Items["HUN"]; } }
        public static Country ISL { get { return Items["ISL"]; } }
        public static Country IND { get { return Items["IND"]; } }
        public static Country IDN { get { return Items["IDN"]; } }
        public static Country IRN { get { return Items["IRN"]; } }
        public static Country IRQ { get { return Items["IRQ"]; } }
        public static Country IRL { get { return Items["IRL"]; } }
        /// <summary>
        /// IMN's accessor returns a "44" entry that is not part of the GB group, even though the
        /// code is the same.
        /// </summary>
        public static Country IMN { get { return Items["IMN"]; } }
        public static Country ISR { get { return Items["ISR"]; } }
        public static Country ITA { get { return Items["ITA"]; } }
        /// <summary>
        /// CIV's accessor is placed under I, matching its entry's position under the English name
        /// Ivory Coast.
        /// </summary>
        public static Country CIV { get { return Items["CIV"]; } }
        public static Country JAM { get { return Items["JAM"]; } }
        public static Country JPN { get { return Items["JPN"]; } }
        /// <summary>
        /// JEY's accessor returns an entry whose names are the same in both languages.
        /// </summary>
        public static Country JEY { get { return Items["JEY"]; } }
        public static Country JOR { get { return Items["JOR"]; } }
        /// <summary>
        /// KAZ and RUS both hold "7". The accessor is the only member here that picks one of them
        /// directly, since FindByValue compares Value, not DialingCode.
        /// </summary>
        public static Country KAZ { get { return Items["KAZ"]; } }
        public static Country KEN { get { return Items["KEN"]; } }
        public static Country KIR { get { return Items["KIR"]; } }
        public static Country KWT { get { return Items["KWT"]; } }
        public static Country KGZ { get { return Items["KGZ"]; } }
        public static Country LAO { get { return Items["LAO"]; } }
        public static Country LVA { get { return Items["LVA"]; } }
        public static Country LBN { get { return Items["LBN"]; } }
        public static Country LSO { get { return Items["LSO"]; } }
        public static Country LBR { get { return Items["LBR"]; } }
        public static Country LBY { get { return Items["LBY"]; } }
        public static Country LIE { get { return Items["LIE"]; } }
        public static Country LTU { get { return Items["LTU"]; } }
        public static Country LUX { get { return Items["LUX"]; } }
        public static Country MAC { get { return Items["MAC"]; } }
        public static Country MDG { get { return Items["MDG"]; } }
        public static Country MWI { get { return Items["MWI"]; } }
        public static Country MYS { get { return Items["MYS"]; } }
        public static Country MDV { get { return Items["MDV"]; } }
        public static Country MLI { get { return Items["MLI"]; } }
        public static Country MLT { get { return Items["MLT"]; } }
        public static Country MHL { get { return Items["MHL"]; } }
        public static Country MTQ { get { return Items["MTQ"]; } }
        public static Country MRT { get { return Items["MRT"]; } }
        public static Country MUS { get { return Items["MUS"]; } }
        /// <summary>
        /// MYT's accessor returns the middle "262" entry by key, so its list position does not
        /// matter here.
        /// </summary>
        public static Country MYT { get { return Items["MYT"]; } }
        public static Country MEX { get { return Items["MEX"]; } }
        public static Country FSM { get { return Items["FSM"]; } }
        public static Country MDA { get { return Items["MDA"]; } }
        public static Country MCO { get { return Items["MCO"]; } }
        public static Country MNG { get { return Items["MNG"]; } }
        public static Country MNE { get { return Items["MNE"]; } }
        public static Country MSR { get { return Items["MSR"]; } }
        /// <summary>
        /// MAR and ESH share "212". Each accessor returns its own entry.
        /// </summary>
        public static Country MAR { get { return Items["MAR"]; } }
        public static Country MOZ { get { return Items["MOZ"]; } }
        public static Country MMR { get { return Items["MMR"]; } }
        /// <summary>
        /// NAM and ZAF are listed here in alphabetical position even though the constructor adds
        /// them first. Accessor order has no effect on list order.
        /// </summary>
        public static Country NAM { get { return Items["NAM"]; } }
        public static Country NRU { get { return Items["NRU"]; } }
        public static Country NPL { get { return Items["NPL"]; } }
        public static Country NLD { get { return Items["NLD"]; } }
        /// <summary>
        /// ANT's accessor returns the third "599" entry. A walk by code would reach two other
        /// entries first.
        /// </summary>
        public static Country ANT { get { return Items["ANT"]; } }
        public static Country NCL { get { return Items["NCL"]; } }
        /// <summary>
        /// NZL's accessor returns the first "64" entry. PCN has its own property further down.
        /// </summary>
        public static Country NZL { get { return Items["NZL"]; } }
        public static Country NIC { get { return Items["NIC"]; } }
        public static Country NER { get { return Items["NER"]; } }
        public static Country NGA { get { return Items["NGA"]; } }
        public static Country NIU { get { return Items["NIU"]; } }
        /// <summary>
        /// NFK's accessor returns the second "672" entry by key, independent of ATA.
        /// </summary>
        public static Country NFK { get { return Items["NFK"]; } }
        /// <summary>
        /// MNP's accessor is placed among the N properties, matching its entry's position under
        /// "Northern".
        /// </summary>
        public static Country MNP { get { return Items["MNP"]; } }
        /// <summary>
        /// NOR and SJM share "47". Each accessor resolves only its own key.
        /// </summary>
        public static Country NOR { get { return Items["NOR"]; } }
        /// <summary>
        /// PSE's accessor is placed under O, matching the constructor order by English name.
        /// </summary>
        public static Country PSE { get { return Items["PSE"]; } }
        public static Country OMN { get { return Items["OMN"]; } }
        public static Country PAK { get { return Items["PAK"]; } }
        public static Country PLW { get { return Items["PLW"]; } }
        public static Country PAN { get { return Items["PAN"]; } }
        public static Country PNG { get { return Items["PNG"]; } }
        public static Country PRY { get { return Items["PRY"]; } }
        public static Country PER { get { return Items["PER"]; } }
        public static Country PHL { get { return Items["PHL"]; } }
        /// <summary>
        /// PCN's accessor returns its own entry. A search by "64" would stop at NZL.
        /// </summary>
        public static Country PCN { get { return Items["PCN"]; } }
        public static Country POL { get { return Items["POL"]; } }
        public static Country PRT { get { return Items["PRT"]; } }
        /// <summary>
        /// PRI_1 and PRI_2 return distinct entries that differ only by dialling code.
        /// </summary>
        public static Country PRI_1 { get { return Items["PRI_1"]; } }
        /// <summary>
        /// PRI_2 returns the "1939" entry. PRI_1 and PRI_2 must both be read to cover every Puerto
        /// Rico code.
        /// </summary>
        public static Country PRI_2 { get { return Items["PRI_2"]; } }
        public static Country QAT { get { return Items["QAT"]; } }
        public static Country KOR { get { return Items["KOR"]; } }
        /// <summary>
        /// REU's accessor returns the last "262" entry in list order.
        /// </summary>
        public static Country REU { get { return Items["REU"]; } }
        public static Country ROU { get { return Items["ROU"]; } }
        /// <summary>
        /// RUS returns its own entry even though KAZ holds the same "7".
        /// </summary>
        public static Country RUS { get { return Items["RUS"]; } }
        public static Country RWA { get { return Items["RWA"]; } }
        /// <summary>
        /// BLM's accessor returns the second "590" entry by key.
        /// </summary>
        public static Country BLM { get { return Items["BLM"]; } }
        public static Country SHN { get { return Items["SHN"]; } }
        public static Country KNA { get { return Items["KNA"]; } }
        public static Country LCA { get { return Items["LCA"]; } }
        /// <summary>
        /// MAF's accessor returns the French-part entry. SXM's accessor returns the Dutch-part
        /// entry, which has a different code.
        /// </summary>
        public static Country MAF { get { return Items["MAF"]; } }
        public static Country SPM { get { return Items["SPM"]; } }
        public static Country VCT { get { return Items["VCT"]; } }
        public static Country WSM { get { return Items["WSM"]; } }
        public static Country SMR { get { return Items["SMR"]; } }
        public static Country STP { get { return Items["STP"]; } }
        public static Country SAU { get { return Items["SAU"]; } }
        public static Country SEN { get { return Items["SEN"]; } }
        public static Country SRB { get { return Items["SRB"]; } }
        public static Country SYC { get { return Items["SYC"]; } }
        public static Country SLE { get { return Items["SLE"]; } }
        public static Country SGP { get { return Items["SGP"]; } }
        /// <summary>
        /// SXM's accessor sits in the S properties, away from the other "1" entries, yet it
        /// resolves to one of them.
        /// </summary>
        public static Country SXM { get { return Items["SXM"]; } }
        public static Country SVK { get { return Items["SVK"]; } }
        public static Country SVN { get { return Items["SVN"]; } }
        public static Country SLB { get { return Items["SLB"]; } }
        public static Country SOM { get { return Items["SOM"]; } }
        /// <summary>
        /// ZAF's accessor sits in alphabetical position. In the list itself it is the first entry
        /// added.
        /// </summary>
        public static Country ZAF { get { return Items["ZAF"]; } }
        /// <summary>
        /// SGS's accessor comes after ZAF's in this file. Accessor order follows the alphabetical
        /// run, not the constructor order.
        /// </summary>
        public static Country SGS { get { return Items["SGS"]; } }
        public static Country SSD { get { return Items["SSD"]; } }
        public static Country ESP { get { return Items["ESP"]; } }
        public static Country LKA { get { return Items["LKA"]; } }
        public static Country SDN { get { return Items["SDN"]; } }
        public static Country SUR { get { return Items["SUR"]; } }
        /// <summary>
        /// SJM's accessor returns the second "47" entry by key, independent of NOR.
        /// </summary>
        public static Country SJM { get { return Items["SJM"]; } }
        public static Country SWZ { get { return Items["SWZ"]; } }
        public static Country SWE { get { return Items["SWE"]; } }
        public static Country CHE { get { return Items["CHE"]; } }
        public static Country SYR { get { return Items["SYR"]; } }
        public static Country TWN { get { return Items["TWN"]; } }
        public static Country TJK { get { return Items["TJK"]; } }
        public static Country THA { get { return Items["THA"]; } }
        /// <summary>
        /// MKD's accessor is placed under T, matching its entry's position by the English name that
        /// starts with "The".
        /// </summary>
        public static Country MKD { get { return Items["MKD"]; } }
        public static Country TLS { get { return Items["TLS"]; } }
        public static Country TGO { get { return Items["TGO"]; } }
        public static Country TKL { get { return Items["TKL"]; } }
        public static Country TON { get { return Items["TON"]; } }
        public static Country TTO { get { return Items["TTO"]; } }
        public static Country TUN { get { return Items["TUN"]; } }
        public static Country TUR { get { return Items["TUR"]; } }
        public static Country TKM { get { return Items["TKM"]; } }
        public static Country TCA { get { return Items["TCA"]; } }
        public static Country TUV { get { return Items["TUV"]; } }
        public static Country UGA { get { return Items["UGA"]; } }
        public static Country UKR { get { return Items["UKR"]; } }
        public static Country ARE { get { return Items["ARE"]; } }
        /// <summary>
        /// The six GB accessors each return a different entry. They are not interchangeable even
        /// though their dialling codes are equal.
        /// </summary>
        public static Country GBR { get { return Items["GBR"]; } }
        /// <summary>
        /// GBD is one of the five GB keys that differ from GBR only in the last letter. A
        /// single-letter slip would return a different entry.
        /// </summary>
        public static Country GBD { get { return Items["GBD"]; } }
        public static Country GBN { get { return Items["GBN"]; } }
        public static Country GBO { get { return Items["GBO"]; } }
        public static Country GBP { get { return Items["GBP"]; } }
        /// <summary>
        /// GBS closes the group of GB properties. As with the other five, only the key literal
        /// decides which qualified entry is returned.
        /// </summary>
        public static Country GBS { get { return Items["GBS"]; } }
        public static Country TZA { get { return Items["TZA"]; } }
        /// <summary>
        /// USA returns its own "1" entry. A walk by DialingCode would reach CAN first.
        /// </summary>
        public static Country USA { get { return Items["USA"]; } }
        public static Country URY { get { return Items["URY"]; } }
        /// <summary>
        /// UMI's accessor follows URY's, matching the order of the entries in the constructor.
        /// </summary>
        public static Country UMI { get { return Items["UMI"]; } }
        public static Country UZB { get { return Items["UZB"]; } }
        public static Country VUT { get { return Items["VUT"]; } }
        public static Country VEN { get { return Items["VEN"]; } }
        public static Country VNM { get { return Items["VNM"]; } }
        public static Country VGB { get { return Items["VGB"]; } }
        /// <summary>
        /// VIR and VGB differ in key, code and name qualifier. Each accessor returns only its own
        /// entry.
        /// </summary>
        public static Country VIR { get { return Items["VIR"]; } }
        public static Country WLF { get { return Items["WLF"]; } }
        /// <summary>
        /// ESH's accessor returns the second "212" entry. A walk by code would stop at MAR.
        /// </summary>
        public static Country ESH { get { return Items["ESH"]; } }
        public static Country YEM { get { return Items["YEM"]; } }
        public static Country ZMB { get { return Items["ZMB"]; } }
        /// <summary>
        /// ZWE's accessor reads the last entry added. Like every accessor here, it builds the full
        /// list first if nothing has read Items yet.
        /// </summary>
        public static Country ZWE { get { return Items["ZWE"]; } }
        #endregion
    }

}
