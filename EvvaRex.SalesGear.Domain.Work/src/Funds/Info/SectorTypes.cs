/*
 * Builds a fixed, in-memory table of sector types keyed by short code strings and shares a single
 * lazily created instance of it. The private constructor makes one SectorType per code constant,
 * writes its display name under two name keys, sets its SectorCategory and appends it to the
 * inherited InnerList. The static Items property runs that constructor on first read and returns
 * the same instance afterwards. Each named getter, and GetItem, resolves an entry by passing a
 * code string to the inherited indexer on Items. The constants are the keys on both the build side
 * and the lookup side, so the two stay matched only while both use these constants.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    /// <summary>
    /// Inherits keyed-list behaviour from ReferenceObjectList, with SectorType as the item type and
    /// string as the key type. InnerList, which the constructor fills, and the string indexer used
    /// by Items and every getter both come from that base. How a key is matched, and what an
    /// unknown or null key yields, is therefore decided there and not in this class.
    /// </summary>
    public class SectorTypes : ReferenceObjectList<SectorType, string>
    {
        #region Constants

        /// <summary>
        /// Each constant is the exact key string given to one SectorType in the constructor and
        /// passed back to the indexer by its getter. A code that starts with a digit or with '*'
        /// cannot begin a C# identifier, so its constant gets a second underscore: "0000" becomes
        /// id__0000 and its getter becomes _0000. These are const, so their values are copied into
        /// calling code at compile time, and changing one means rebuilding every assembly that
        /// reads it.
        /// </summary>
        public const string id__0000 = "0000";

        /// <summary>
        /// The leading '*' is part of the key: id__BD holds "*BD", so a lookup with "BD" alone
        /// passes a different string. The entry built for this key is named Bonds and filed under
        /// NonSAEquity.
        /// </summary>
        public const string id__BD = "*BD";

        public const string id__CA = "*CA";

        /// <summary>
        /// Last of the three asterisk codes. Together with "*BD" and "*CA" it is added straight
        /// after "0000", and all four of these first entries carry NonSAEquity.
        /// </summary>
        public const string id__EQ = "*EQ";

        /// <summary>
        /// The three-digit numeric codes start here. In the constructor each of them is filed under
        /// NonSAEquity except "570" and "580", which come near the end of the list with OilandGas.
        /// </summary>
        public const string id__042 = "042";

        public const string id__043 = "043";

        public const string id__044 = "044";

        public const string id__045 = "045";

        public const string id__046 = "046";

        public const string id__048 = "048";

        /// <summary>
        /// Four-digit numeric codes are treated differently from three-digit ones. Apart from
        /// "0000", each one gets a category other than NonSAEquity. "0530" gets OilandGas, while
        /// "073" beside it gets NonSAEquity. The category is set entry by entry, so it has to be
        /// read from the constructor and cannot be worked out from the shape of the key.
        /// </summary>
        public const string id__0530 = "0530";

        public const string id__073 = "073";

        /// <summary>
        /// Unlike its neighbours this key is a word rather than a code. The constant name repeats
        /// it after id_ with no extra underscore because it starts with a letter. Its entry is
        /// named "Chemicals - Speciality" and filed under NonSAEquity.
        /// </summary>
        public const string id_NonSAEquity8 = "NonSAEquity8";

        public const string id__132 = "132";

        /// <summary>
        /// Its entry gets category BasicMaterials and the name Chemicals. The letter key CHE later
        /// carries the same name under NonSAEquity, so two entries with equal names can still
        /// differ in category.
        /// </summary>
        public const string id__1350 = "1350";

        public const string id__156 = "156";

        /// <summary>
        /// 1730, 1750 and 1770 are consecutive constants. With 1350 they make up all four
        /// BasicMaterials entries built by the constructor.
        /// </summary>
        public const string id__1730 = "1730";

        public const string id__1750 = "1750";

        public const string id__1770 = "1770";

        /// <summary>
        /// Its entry is filed under Industrials. The next Industrials entries come from the
        /// 2720–2790 run, and "2710", which joins the same category, is declared much later, after
        /// Z110.
        /// </summary>
        public const string id__2350 = "2350";

        public const string id__240 = "240";

        public const string id__252 = "252";

        public const string id__253 = "253";

        public const string id__264 = "264";

        public const string id__266 = "266";

        public const string id__267 = "267";

        /// <summary>
        /// "2720" starts five consecutive constants, up to "2790", whose entries are all filed
        /// under Industrials. The three-digit engineering codes just before them stay NonSAEquity.
        /// </summary>
        public const string id__2720 = "2720";

        public const string id__2730 = "2730";

        public const string id__2750 = "2750";

        public const string id__2770 = "2770";

        public const string id__2790 = "2790";

        public const string id__317 = "317";

        public const string id__318 = "318";

        /// <summary>
        /// Its entry is filed under ConsumerGoods, while "317", "318" and "341" around it stay
        /// NonSAEquity.
        /// </summary>
        public const string id__3350 = "3350";

        public const string id__341 = "341";

        public const string id__345 = "345";

        public const string id__349 = "349";

        /// <summary>
        /// "3530" starts six consecutive ConsumerGoods constants, ending at "3780". Together with
        /// "3350" that makes seven ConsumerGoods entries.
        /// </summary>
        public const string id__3530 = "3530";

        public const string id__3570 = "3570";

        public const string id__3720 = "3720";

        public const string id__3740 = "3740";

        public const string id__3760 = "3760";

        public const string id__3780 = "3780";

        public const string id__418 = "418";

        public const string id__433 = "433";

        public const string id__435 = "435";

        public const string id__444 = "444";

        public const string id__446 = "446";

        /// <summary>
        /// "4530" and "4570" are the only two HealthCare entries. The three-digit health-related
        /// codes "444" and "446" just before them are filed under NonSAEquity.
        /// </summary>
        public const string id__4530 = "4530";

        public const string id__4570 = "4570";

        public const string id__477 = "477";

        public const string id__524 = "524";

        public const string id__526 = "526";

        public const string id__527 = "527";

        public const string id__528 = "528";

        public const string id__532 = "532";

        /// <summary>
        /// Its entry is named "Food &amp; Drug Retailers" with category ConsumerServices. "630"
        /// later gets the identical name under NonSAEquity, so the name alone cannot tell which
        /// entry, or which category, is meant.
        /// </summary>
        public const string id__5330 = "5330";

        public const string id__536 = "536";

        public const string id__5370 = "5370";

        public const string id__538 = "538";

        public const string id__539 = "539";

        public const string id__542 = "542";

        public const string id__543 = "543";

        public const string id__545 = "545";

        public const string id__547 = "547";

        public const string id__5550 = "5550";

        public const string id__5750 = "5750";

        public const string id__581 = "581";

        public const string id__583 = "583";

        public const string id__596 = "596";

        public const string id__597 = "597";

        public const string id__630 = "630";

        /// <summary>
        /// "6530" and "6570" are the two Telecommunications entries. "678", whose name also
        /// concerns telecommunication services, stays NonSAEquity.
        /// </summary>
        public const string id__6530 = "6530";

        public const string id__6570 = "6570";

        public const string id__678 = "678";

        public const string id__810 = "810";

        public const string id__833 = "833";

        /// <summary>
        /// Its entry is named Banks and filed under Financials. Three other keys, "810", BAK and
        /// IX40, also produce entries named Banks, and all three of those are NonSAEquity.
        /// </summary>
        public const string id__8350 = "8350";

        public const string id__840 = "840";

        public const string id__850 = "850";

        public const string id__8530 = "8530";

        public const string id__8570 = "8570";

        public const string id__862 = "862";

        public const string id__871 = "871";

        public const string id__873 = "873";

        public const string id__8730 = "8730";

        public const string id__875 = "875";

        public const string id__8770 = "8770";

        public const string id__879 = "879";

        /// <summary>
        /// Last Financials code in the main numeric run. "8630", "8670" and "8990", declared after
        /// Z110, join the same category later.
        /// </summary>
        public const string id__8980 = "8980";

        public const string id__932 = "932";

        /// <summary>
        /// "9530" and "9570" are the two Technology entries. "932", "972" and "977", whose names
        /// also concern computing, stay NonSAEquity.
        /// </summary>
        public const string id__9530 = "9530";

        public const string id__9570 = "9570";

        public const string id__972 = "972";

        public const string id__977 = "977";

        /// <summary>
        /// From A140 onward every key starts with a letter, and every entry built for a letter key
        /// is filed under NonSAEquity. This also holds for the letter keys declared after Z110.
        /// </summary>
        public const string id_A140 = "A140";

        /// <summary>
        /// A21 and A210 differ only by a trailing zero, and both entries are named Corporate Debt.
        /// Keys are compared as whole strings, so each resolves to its own entry and neither stands
        /// in for the other.
        /// </summary>
        public const string id_A21 = "A21";

        public const string id_A210 = "A210";

        /// <summary>
        /// A220 and A31 both build entries named Preference Shares, and IX94 builds one named
        /// Preference. These are three separate objects.
        /// </summary>
        public const string id_A220 = "A220";

        public const string id_A31 = "A31";

        public const string id_A51 = "A51";

        public const string id_A61 = "A61";

        public const string id_A910 = "A910";

        public const string id_ATO = "ATO";

        public const string id_BAK = "BAK";

        public const string id_BAS = "BAS";

        public const string id_CGS = "CGS";

        public const string id_CHE = "CHE";

        /// <summary>
        /// CI01 and CI21 share a prefix but are unrelated keys to this class. Nothing here groups
        /// entries by prefix or treats them as parent and child.
        /// </summary>
        public const string id_CI01 = "CI01";

        public const string id_CI21 = "CI21";

        public const string id_CNS = "CNS";

        public const string id_CSH1 = "CSH1";

        public const string id_DER1 = "DER1";

        public const string id_DIV = "DIV";

        public const string id_ENG = "ENG";

        public const string id_FIN = "FIN";

        public const string id_FOB = "FOB";

        public const string id_FOR = "FOR";

        public const string id_FORC = "FORC";

        public const string id_FSV = "FSV";

        public const string id_FUT1 = "FUT1";

        /// <summary>
        /// GILT's entry is named Bond, GLT's is named Gilts and UHIN's is named Gilt. Display names
        /// come only from the second set_Name argument, so the spelling of a key says nothing about
        /// its name.
        /// </summary>
        public const string id_GILT = "GILT";

        public const string id_GLT = "GLT";

        public const string id_HCA = "HCA";

        public const string id_IAS = "IAS";

        public const string id_IBO = "IBO";

        public const string id_ICA = "ICA";

        public const string id_ICD = "ICD";

        public const string id_ICE = "ICE";

        public const string id_ICI = "ICI";

        public const string id_ICK = "ICK";

        public const string id_IEM = "IEM";

        public const string id_IFI = "IFI";

        public const string id_IFS = "IFS";

        public const string id_IGA = "IGA";

        public const string id_IGD = "IGD";

        public const string id_IGE = "IGE";

        public const string id_IGI = "IGI";

        public const string id_IGL = "IGL";

        public const string id_IGR = "IGR";

        public const string id_IGS = "IGS";

        public const string id_IHY = "IHY";

        public const string id_IIB = "IIB";

        public const string id_IIE = "IIE";

        public const string id_IIN = "IIN";

        public const string id_IJR = "IJR";

        public const string id_IMN = "IMN";

        public const string id_INC = "INC";

        public const string id_INN = "INN";

        public const string id_INTL = "INTL";

        public const string id_IPB = "IPB";

        public const string id_IPE = "IPE";

        public const string id_IPG = "IPG";

        public const string id_IPI = "IPI";

        public const string id_IPO = "IPO";

        public const string id_IPY = "IPY";

        public const string id_ISB = "ISB";

        public const string id_ISC = "ISC";

        public const string id_ITE = "ITE";

        public const string id_IUH = "IUH";

        public const string id_IUL = "IUL";

        public const string id_IUS = "IUS";

        /// <summary>
        /// The IX constants run from IX02 to IX94 with gaps. A number that has no constant here,
        /// such as IX03, has no entry built for it and no getter.
        /// </summary>
        public const string id_IX02 = "IX02";

        public const string id_IX19 = "IX19";

        public const string id_IX22 = "IX22";

        public const string id_IX24 = "IX24";

        public const string id_IX34 = "IX34";

        public const string id_IX35 = "IX35";

        public const string id_IX36 = "IX36";

        public const string id_IX38 = "IX38";

        public const string id_IX40 = "IX40";

        public const string id_IX42 = "IX42";

        public const string id_IX43 = "IX43";

        public const string id_IX44 = "IX44";

        public const string id_IX45 = "IX45";

        public const string id_IX46 = "IX46";

        public const string id_IX48 = "IX48";

        public const string id_IX49 = "IX49";

        public const string id_IX50 = "IX50";

        public const string id_IX51 = "IX51";

        public const string id_IX52 = "IX52";

        public const string id_IX53 = "IX53";

        public const string id_IX54 = "IX54";

        public const string id_IX56 = "IX56";

        public const string id_IX58 = "IX58";

        public const string id_IX59 = "IX59";

        public const string id_IX60 = "IX60";

        public const string id_IX61 = "IX61";

        public const string id_IX62 = "IX62";

        public const string id_IX63 = "IX63";

        public const string id_IX66 = "IX66";

        public const string id_IX67 = "IX67";

        public const string id_IX68 = "IX68";

        public const string id_IX69 = "IX69";

        public const string id_IX70 = "IX70";

        public const string id_IX71 = "IX71";

        public const string id_IX72 = "IX72";

        public const string id_IX74 = "IX74";

        public const string id_IX76 = "IX76";

        public const string id_IX78 = "IX78";

        public const string id_IX80 = "IX80";

        public const string id_IX86 = "IX86";

        public const string id_IX87 = "IX87";

        public const string id_IX88 = "IX88";

        public const string id_IX89 = "IX89";

        public const string id_IX90 = "IX90";

        public const string id_IX94 = "IX94";

        /// <summary>
        /// Ordinary code like the rest; its entry is named "liquid assets" and filed under
        /// NonSAEquity.
        /// </summary>
        public const string id_LAST = "LAST";

        public const string id_MDI = "MDI";

        public const string id_MFLX = "MFLX";

        public const string id_MM = "MM";

        public const string id_MPIN = "MPIN";

        public const string id_MPRU = "MPRU";

        public const string id_NCG = "NCG";

        /// <summary>
        /// Despite the key, NIL is built as a normal entry with a display name and category
        /// NonSAEquity. Holding this entry is therefore not the same as holding a null reference,
        /// and code checking for null will not catch it.
        /// </summary>
        public const string id_NIL = "NIL";

        public const string id_OLG = "OLG";

        public const string id_OPT1 = "OPT1";

        public const string id_OSIN = "OSIN";

        public const string id_RET = "RET";

        public const string id_SFIN = "SFIN";

        public const string id_TEL = "TEL";

        public const string id_THE = "THE";

        /// <summary>
        /// UEQT, UGEN and UNGE all build entries named General Equity under NonSAEquity. A caller
        /// choosing among them has to go by key.
        /// </summary>
        public const string id_UEQT = "UEQT";

        public const string id_UGEN = "UGEN";

        public const string id_UHIN = "UHIN";

        public const string id_UINC = "UINC";

        public const string id_UK = "UK";

        public const string id_ULAR = "ULAR";

        public const string id_UMM = "UMM";

        public const string id_UMPR = "UMPR";

        public const string id_UNGE = "UNGE";

        public const string id_UODF = "UODF";

        public const string id_USA = "USA";

        public const string id_USEQ = "USEQ";

        public const string id_USMI = "USMI";

        public const string id_USOT = "USOT";

        public const string id_USPG = "USPG";

        public const string id_USSC = "USSC";

        public const string id_UTS = "UTS";

        public const string id_UVAL = "UVAL";

        public const string id_X11 = "X11";

        public const string id_X110 = "X110";

        public const string id_Y110 = "Y110";

        public const string id_Z11 = "Z11";

        public const string id_Z110 = "Z110";

        /// <summary>
        /// Constants from UOSI to the end come after Z110 instead of beside codes of the same form;
        /// "570" and "580", for instance, follow every letter key. The constructor adds them in
        /// this same order, so they sit at the end of InnerList.
        /// </summary>
        public const string id_UOSI = "UOSI";

        /// <summary>
        /// "570" and "580" are the only three-digit codes whose entries get a category other than
        /// NonSAEquity. Both are OilandGas, which gives three OilandGas entries in all, together
        /// with "0530".
        /// </summary>
        public const string id__570 = "570";

        public const string id__580 = "580";

        public const string id__2710 = "2710";

        /// <summary>
        /// "7530" and "7570" are the only constants whose entries are filed under Utilities.
        /// </summary>
        public const string id__7530 = "7530";

        public const string id__7570 = "7570";

        /// <summary>
        /// "8630", "8670" and "8990" are added under Financials. With "8350", "8530", "8570",
        /// "8730", "8770" and "8980" that makes nine Financials entries.
        /// </summary>
        public const string id__8630 = "8630";

        public const string id__8670 = "8670";

        public const string id__8990 = "8990";

        /// <summary>
        /// Its entry is named Exchange Traded Funds, the same name as A140's. The two are separate
        /// entries reached through different keys.
        /// </summary>
        public const string id_A310 = "A310";

        public const string id_A320 = "A320";

        /// <summary>
        /// SMIN's entry is named "Mining and Res" and USMI's is "Mining &amp; Res". The names
        /// differ only in the conjunction, and both are NonSAEquity.
        /// </summary>
        public const string id_SMIN = "SMIN";

        /// <summary>
        /// Last constant, and its entry is the last one the constructor adds.
        /// </summary>
        public const string id_USIN = "USIN";

        #endregion Constants

        #region Instance Data
        /// <summary>
        /// Holds the single instance once Items has built it. It stays null until the first read of
        /// Items, which any named getter or GetItem causes. Nothing in this class clears it, so the
        /// entries built on first use are the ones returned from then on.
        /// </summary>
        private static SectorTypes _default;
        #endregion

        #region Constructors
        /// <summary>
        /// Private, so outside code cannot create a second list and must go through Items. Each run
        /// builds every entry from scratch. Items runs it only while _default is null.
        /// </summary>
        private SectorTypes() {
            // One local serves every block. Each block points it at a newly constructed SectorType
            // before configuring it, so the object already added to InnerList is left as it was
            // when t moves on to the next entry.
            SectorType t;

            // Each block does the same steps in the same order: construct with the key constant,
            // write the name under the empty key and under "af-ZA", set SectorCategory, then Add.
            // A new block that leaves out a step leaves that property at whatever SectorType gives
            // it by default.
            t = new SectorType(id__0000);
            // The first argument chooses which name slot is written, and the second is the text
            // stored there. Each block writes both slots, so each entry ends up with the same two
            // name keys.
            t.set_Name("", "Unlisted");
            t.set_Name("af-ZA", "");
            // The category is chosen explicitly for each entry rather than derived from the key or
            // the name. A block copied from a neighbour keeps that neighbour's category unless
            // this line is changed.
            t.SectorCategory = SectorCategories.NonSAEquity;
            // Add comes last, so an entry is already fully configured when it becomes reachable
            // through InnerList. InnerList receives entries in block order, which matches the
            // order in which the constants are declared.
            InnerList.Add(t);
            
            // The '*' is stored as part of this entry's key, so only the full string "*BD"
            // identifies it.
            t = new SectorType(id__BD);
            t.set_Name("", "Bonds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__CA);
            t.set_Name("", "Cash");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__EQ);
            t.set_Name("", "Equities");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Coal. IX02 later builds a second, separate entry with the same name, also
            // under NonSAEquity.
            t = new SectorType(id__042);
            t.set_Name("", "Coal");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__043);
            t.set_Name("", "Gold Mining");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Platinum. IX24 also builds an entry named Platinum, so this name occurs twice
            // under different keys.
            t = new SectorType(id__044);
            t.set_Name("", "Platinum");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__045);
            t.set_Name("", "Mining Finance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__046);
            t.set_Name("", "Diamond");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__048);
            t.set_Name("", "Other Mineral Extractors & Mines");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // First entry that is not filed under NonSAEquity. It goes under OilandGas, while
            // "073" next, whose name also concerns oil and gas, stays NonSAEquity. OLG, named "Oil
            // and Gas", is NonSAEquity as well.
            t = new SectorType(id__0530);
            t.set_Name("", "Oil & Gas Producers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.OilandGas;
            InnerList.Add(t);
            
            t = new SectorType(id__073);
            t.set_Name("", "Oil & Gas - Exploration & Production");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // The only key in the list that is a word rather than a code. It is passed to the
            // constructor like any other key string.
            t = new SectorType(id_NonSAEquity8);
            t.set_Name("", "Chemicals - Speciality");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__132);
            t.set_Name("", "Building & Construction Materials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Filed under BasicMaterials and named Chemicals. CHE later gets the same name under
            // NonSAEquity, and IX56's name also contains Chemicals; only the key separates them.
            t = new SectorType(id__1350);
            t.set_Name("", "Chemicals");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.BasicMaterials;
            InnerList.Add(t);
            
            // Named Paper and filed under NonSAEquity, even though "1730", named "Forestry &
            // Paper", is BasicMaterials. This shows that similar names do not lead to matching
            // categories.
            t = new SectorType(id__156);
            t.set_Name("", "Paper");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__1730);
            t.set_Name("", "Forestry & Paper");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.BasicMaterials;
            InnerList.Add(t);
            
            t = new SectorType(id__1750);
            t.set_Name("", "Industrial Metals");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.BasicMaterials;
            InnerList.Add(t);
            
            t = new SectorType(id__1770);
            t.set_Name("", "Mining");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.BasicMaterials;
            InnerList.Add(t);
            
            // Filed under Industrials. CNS, named Construction, and IX54, whose name also includes
            // construction, are NonSAEquity.
            t = new SectorType(id__2350);
            t.set_Name("", "Construction & Materials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            // The name contains Industrials, yet the category is NonSAEquity. Category filters
            // should test SectorCategory, not search the name.
            t = new SectorType(id__240);
            t.set_Name("", "Diversified Industrials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__252);
            t.set_Name("", "Electrical Equipment");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__253);
            t.set_Name("", "Electronic Equipment");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__264);
            t.set_Name("", "Engineering - Contractors");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__266);
            t.set_Name("", "Engineering Fabricators");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__267);
            t.set_Name("", "Engineering - General");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // First of five consecutive Industrials entries, from "2720" to "2790". "2710" joins
            // them near the end of the constructor.
            t = new SectorType(id__2720);
            t.set_Name("", "General Industrials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            t = new SectorType(id__2730);
            t.set_Name("", "Electronic & Electrical Equipment");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            t = new SectorType(id__2750);
            t.set_Name("", "Industrial Engineering");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            t = new SectorType(id__2770);
            t.set_Name("", "Industrial Transportation");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            t = new SectorType(id__2790);
            t.set_Name("", "Support Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            t = new SectorType(id__317);
            t.set_Name("", "Tyres & Rubber");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__318);
            t.set_Name("", "Vehicle Distribution");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Filed under ConsumerGoods. The three-digit entries on either side, "318" and "341",
            // are NonSAEquity.
            t = new SectorType(id__3350);
            t.set_Name("", "Automobiles & Parts");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            t = new SectorType(id__341);
            t.set_Name("", "Clothing & Footwear");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__345);
            t.set_Name("", "Household Appliances & Housewares");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__349);
            t.set_Name("", "Other Textiles & Leather Goods");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // First of six consecutive ConsumerGoods entries, from "3530" to "3780". IX52, also
            // named Beverages, is NonSAEquity.
            t = new SectorType(id__3530);
            t.set_Name("", "Beverages");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            t = new SectorType(id__3570);
            t.set_Name("", "Food Producers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            t = new SectorType(id__3720);
            t.set_Name("", "Household Goods");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            t = new SectorType(id__3740);
            t.set_Name("", "Leisure Goods");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            t = new SectorType(id__3760);
            t.set_Name("", "Personal Goods");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            t = new SectorType(id__3780);
            t.set_Name("", "Tobacco");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerGoods;
            InnerList.Add(t);
            
            // Named Soft Drinks and kept under NonSAEquity, while the nearby "3530" Beverages
            // entry is ConsumerGoods.
            t = new SectorType(id__418);
            t.set_Name("", "Soft Drinks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__433);
            t.set_Name("", "Farming & Fishing");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__435);
            t.set_Name("", "Food Processors");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__444);
            t.set_Name("", "Hospital Management & Long Term Care");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__446);
            t.set_Name("", "Medical Equipment & Supplies");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // One of two HealthCare entries; "4570" is the other. HCA, IX74 and IX76, named
            // Healthcare, are NonSAEquity.
            t = new SectorType(id__4530);
            t.set_Name("", "Health Care Equipment & Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.HealthCare;
            InnerList.Add(t);
            
            t = new SectorType(id__4570);
            t.set_Name("", "Pharmaceuticals & Biotechnology");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.HealthCare;
            InnerList.Add(t);
            
            t = new SectorType(id__477);
            t.set_Name("", "Personal Products");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__524);
            t.set_Name("", "Discount & Super Stores and Warehouses");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__526);
            t.set_Name("", "Retailers - Hardlines");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__527);
            t.set_Name("", "Retailers - Multi Department");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__528);
            t.set_Name("", "Retailers - Soft Goods");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__532);
            t.set_Name("", "Gaming");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named "Food & Drug Retailers" and filed under ConsumerServices. The "630" entry
            // later has the identical name under NonSAEquity, so a lookup by name would be
            // ambiguous between them.
            t = new SectorType(id__5330);
            t.set_Name("", "Food & Drug Retailers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerServices;
            InnerList.Add(t);
            
            t = new SectorType(id__536);
            t.set_Name("", "Hotels");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // ConsumerServices entry named General Retailers. RET and IX80, both named Retail,
            // stay NonSAEquity.
            t = new SectorType(id__5370);
            t.set_Name("", "General Retailers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerServices;
            InnerList.Add(t);
            
            t = new SectorType(id__538);
            t.set_Name("", "Leisure Facilities");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__539);
            t.set_Name("", "Restaurants & Pubs");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__542);
            t.set_Name("", "Television, Radio and Filmed Entertainment");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__543);
            t.set_Name("", "Subscription Entertainment Networks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__545);
            t.set_Name("", "Media Agencies");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__547);
            t.set_Name("", "Publishing & Printing");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Media and filed under ConsumerServices. IX69 and MDI also build entries named
            // Media, but both are NonSAEquity, giving three entries with this name in two
            // categories.
            t = new SectorType(id__5550);
            t.set_Name("", "Media");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerServices;
            InnerList.Add(t);
            
            t = new SectorType(id__5750);
            t.set_Name("", "Travel & Leisure");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.ConsumerServices;
            InnerList.Add(t);
            
            t = new SectorType(id__581);
            t.set_Name("", "Business Support Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__583);
            t.set_Name("", "Education, Business Training & Employment Agencies");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__596);
            t.set_Name("", "Rail, Road & Freight");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__597);
            t.set_Name("", "Shipping & Ports");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Same display name as "5330" but category NonSAEquity. This is one of the clearest
            // cases where name and category do not line up across keys.
            t = new SectorType(id__630);
            t.set_Name("", "Food & Drug Retailers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // "6530" and "6570" form the Telecommunications category. IX63 and TEL, with similar
            // names, are NonSAEquity.
            t = new SectorType(id__6530);
            t.set_Name("", "Fixed Line Telecommunications");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Telecommunications;
            InnerList.Add(t);
            
            t = new SectorType(id__6570);
            t.set_Name("", "Mobile Telecommunications");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Telecommunications;
            InnerList.Add(t);
            
            t = new SectorType(id__678);
            t.set_Name("", "Wireless Telecommunication Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // First of four entries named Banks. This one and BAK and IX40 are NonSAEquity, and
            // only "8350" is Financials.
            t = new SectorType(id__810);
            t.set_Name("", "Banks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__833);
            t.set_Name("", "Insurance Brokers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // The only Banks entry filed under Financials. To reach it, use key "8350" or the
            // _8350 getter rather than matching on the name.
            t = new SectorType(id__8350);
            t.set_Name("", "Banks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            // Named Life Assurance. IX42 builds another entry with this exact name, and "8570",
            // named Life Insurance, is Financials.
            t = new SectorType(id__840);
            t.set_Name("", "Life Assurance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__850);
            t.set_Name("", "Investment Companies");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Starts the Financials run: "8530", "8570", "8730", "8770" and "8980" are all
            // Financials here.
            t = new SectorType(id__8530);
            t.set_Name("", "Nonlife Insurance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__8570);
            t.set_Name("", "Life Insurance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__862);
            t.set_Name("", "Real Estate Holding & Development");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__871);
            t.set_Name("", "Asset Managers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__873);
            t.set_Name("", "Consumer Finance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Real Estate and filed under Financials. "862", named "Real Estate Holding &
            // Development", is NonSAEquity.
            t = new SectorType(id__8730);
            t.set_Name("", "Real Estate");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__875);
            t.set_Name("", "Investment Banks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__8770);
            t.set_Name("", "General Financial");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__879);
            t.set_Name("", "Other Financial");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Last Financials entry in the main run. Three more, "8630", "8670" and "8990", are
            // added near the end.
            t = new SectorType(id__8980);
            t.set_Name("", "Equity Investment Instruments");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__932);
            t.set_Name("", "Computer Hardware");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // "9530" and "9570" are Technology. THE, named Technology, and IX61 are NonSAEquity,
            // so the word in a name does not imply this category.
            t = new SectorType(id__9530);
            t.set_Name("", "Software & Computer Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Technology;
            InnerList.Add(t);
            
            t = new SectorType(id__9570);
            t.set_Name("", "Technology Hardware & Equipment");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Technology;
            InnerList.Add(t);
            
            // Named Computer Services and filed under NonSAEquity, while "9530", named "Software &
            // Computer Services", is Technology.
            t = new SectorType(id__972);
            t.set_Name("", "Computer Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id__977);
            t.set_Name("", "Software");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // First letter key. From here to the end of the constructor each letter-keyed entry
            // gets NonSAEquity.
            t = new SectorType(id_A140);
            t.set_Name("", "Exchange Traded Funds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // A21 and A210 build two separate entries, both named Corporate Debt.
            t = new SectorType(id_A21);
            t.set_Name("", "Corporate Debt");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_A210);
            t.set_Name("", "Corporate Debt");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // A220 and A31 both produce entries named Preference Shares under NonSAEquity.
            t = new SectorType(id_A220);
            t.set_Name("", "Preference Shares");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_A31);
            t.set_Name("", "Preference Shares");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Warrants. IX38 later builds a second Warrants entry.
            t = new SectorType(id_A51);
            t.set_Name("", "Warrants");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_A61);
            t.set_Name("", "");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_A910);
            t.set_Name("", "Other Securities");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ATO);
            t.set_Name("", "Auto");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Third entry named Banks. Like "810" and IX40 it is NonSAEquity; only "8350" differs.
            t = new SectorType(id_BAK);
            t.set_Name("", "Banks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_BAS);
            t.set_Name("", "Basic Resources");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_CGS);
            t.set_Name("", "Cyclical Goods & Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Same name as "1350", but filed under NonSAEquity instead of BasicMaterials.
            t = new SectorType(id_CHE);
            t.set_Name("", "Chemicals");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // CI01 and CI21 are independent entries. The list keeps no link between keys that
            // share a prefix.
            t = new SectorType(id_CI01);
            t.set_Name("", "JSE Overall");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_CI21);
            t.set_Name("", "Financial & Industrial");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_CNS);
            t.set_Name("", "Construction");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_CSH1);
            t.set_Name("", "Cash on call");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_DER1);
            t.set_Name("", "Derivatives");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_DIV);
            t.set_Name("", "Dividends");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ENG);
            t.set_Name("", "Energy");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Financials. IFS later builds another entry with this exact name, and FSV and
            // SFIN carry similar names. All four are NonSAEquity.
            t = new SectorType(id_FIN);
            t.set_Name("", "Financials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_FOB);
            t.set_Name("", "Food & Beverage");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_FOR);
            t.set_Name("", "Foreign Invest");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_FORC);
            t.set_Name("", "For Currency");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_FSV);
            t.set_Name("", "Financial Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_FUT1);
            t.set_Name("", "Futures");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Bond, while GLT just after is named Gilts. Each name is whatever this block
            // passes, whatever the key looks like.
            t = new SectorType(id_GILT);
            t.set_Name("", "Bond");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_GLT);
            t.set_Name("", "Gilts");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_HCA);
            t.set_Name("", "Healthcare");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IAS);
            t.set_Name("", "Alternative Investment Strategies");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named SA Bonds. ISB builds a second entry with the same name, so both keys lead to
            // different objects that read the same.
            t = new SectorType(id_IBO);
            t.set_Name("", "SA Bonds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Cash, like the "*CA" entry at the start; the two keys give two distinct
            // entries.
            t = new SectorType(id_ICA);
            t.set_Name("", "Cash");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ICD);
            t.set_Name("", "Cash Deposits");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ICE);
            t.set_Name("", "Consumer Goods");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ICI);
            t.set_Name("", "SA Consumer & Industrial");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ICK);
            t.set_Name("", "SA Cash");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IEM);
            t.set_Name("", "Emerging Markets Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IFI);
            t.set_Name("", "SA Financials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IFS);
            t.set_Name("", "Financials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IGA);
            t.set_Name("", "Global Equity Value");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IGD);
            t.set_Name("", "Global Developed Markets");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IGE);
            t.set_Name("", "Global Equity Core");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IGI);
            t.set_Name("", "Global Fixed Income");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IGL);
            t.set_Name("", "Global Opportunistic Fixed Income");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IGR);
            t.set_Name("", "Global Equity Growth");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Goods & Services. NCG builds an entry with the same name, and CGS's name
            // differs only by a leading word.
            t = new SectorType(id_IGS);
            t.set_Name("", "Goods & Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IHY);
            t.set_Name("", "High Yield Fixed Income");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IIB);
            t.set_Name("", "International Bonds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IIE);
            t.set_Name("", "International Equities");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IIN);
            t.set_Name("", "Industrials");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IJR);
            t.set_Name("", "Japan Relative Value Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IMN);
            t.set_Name("", "SA Mining & Resources");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Income. UINC builds another Income entry; both are NonSAEquity.
            t = new SectorType(id_INC);
            t.set_Name("", "Income");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_INN);
            t.set_Name("", "Insurance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_INTL);
            t.set_Name("", "International");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IPB);
            t.set_Name("", "Pacific Basin Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IPE);
            t.set_Name("", "Pan European Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IPG);
            t.set_Name("", "Pacific Growth Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IPI);
            t.set_Name("", "International Property");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IPO);
            t.set_Name("", "SA Property");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Property. IX46 builds another entry with the same name, and IPO and IPI add
            // further property names.
            t = new SectorType(id_IPY);
            t.set_Name("", "Property");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ISB);
            t.set_Name("", "SA Bonds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ISC);
            t.set_Name("", "SA Small Caps");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ITE);
            t.set_Name("", "SA Technology & Media");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IUH);
            t.set_Name("", "US High Yield Debt");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IUL);
            t.set_Name("", "US Large Cap Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IUS);
            t.set_Name("", "US Small Cap Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Coal, repeating the "042" entry's name under a different key.
            t = new SectorType(id_IX02);
            t.set_Name("", "Coal");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX19);
            t.set_Name("", "Curtailed Operations");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX22);
            t.set_Name("", "Manganese");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Platinum, repeating the "044" entry's name.
            t = new SectorType(id_IX24);
            t.set_Name("", "Platinum");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX34);
            t.set_Name("", "Mining Holdg");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX35);
            t.set_Name("", "Mining Exploration");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX36);
            t.set_Name("", "Krugerrands");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Warrants, repeating the A51 entry's name.
            t = new SectorType(id_IX38);
            t.set_Name("", "Warrants");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Fourth entry named Banks, filed under NonSAEquity like "810" and BAK.
            t = new SectorType(id_IX40);
            t.set_Name("", "Banks");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Life Assurance, the same as the "840" entry.
            t = new SectorType(id_IX42);
            t.set_Name("", "Life Assurance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX43);
            t.set_Name("", "Short Term Insurance");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX44);
            t.set_Name("", "Investment Trusts");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX45);
            t.set_Name("", "Redevelopment");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX46);
            t.set_Name("", "Property");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX48);
            t.set_Name("", "Property Unit Trusts");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX49);
            t.set_Name("", "Property Loan Stock");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX50);
            t.set_Name("", "Diversified");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX51);
            t.set_Name("", "Service");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX52);
            t.set_Name("", "Beverages");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX53);
            t.set_Name("", "Hotels & Leisure");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX54);
            t.set_Name("", "Building, Construction & Eng");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX56);
            t.set_Name("", "Chemicals, Oils & Plastics");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX58);
            t.set_Name("", "Clothing & Textile");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX59);
            t.set_Name("", "Development Stage");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX60);
            t.set_Name("", "Electronics & Electrical");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX61);
            t.set_Name("", "Information Technology");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX62);
            t.set_Name("", "Engineering");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX63);
            t.set_Name("", "Telecommunications");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX66);
            t.set_Name("", "Food");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX67);
            t.set_Name("", "Education & Staffing");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX68);
            t.set_Name("", "Furniture & Appliances");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX69);
            t.set_Name("", "Media");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX70);
            t.set_Name("", "Motor");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX71);
            t.set_Name("", "Packaging & Printing");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX72);
            t.set_Name("", "Paper & Pack");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // IX74 and IX76 both produce entries named Healthcare, as does HCA. Three keys give
            // three entries with one name.
            t = new SectorType(id_IX74);
            t.set_Name("", "Healthcare");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX76);
            t.set_Name("", "Healthcare");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX78);
            t.set_Name("", "Steel");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Retail. RET later builds another entry with the same name.
            t = new SectorType(id_IX80);
            t.set_Name("", "Retail");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX86);
            t.set_Name("", "Transport");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX87);
            t.set_Name("", "Cash Companies");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Development Capital, as is Y110. X11 adds "Development Capital Sector".
            t = new SectorType(id_IX88);
            t.set_Name("", "Development Capital");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Venture Capital, as is Z110. Z11 adds "Venture Capital Sector".
            t = new SectorType(id_IX89);
            t.set_Name("", "Venture Capital");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX90);
            t.set_Name("", "Debentures");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_IX94);
            t.set_Name("", "Preference");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Key LAST is an ordinary code; its entry is named "liquid assets" and filed under
            // NonSAEquity.
            t = new SectorType(id_LAST);
            t.set_Name("", "liquid assets");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_MDI);
            t.set_Name("", "Media");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_MFLX);
            t.set_Name("", "Flexible");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Money Market. UMM builds a second entry with the same name.
            t = new SectorType(id_MM);
            t.set_Name("", "Money Market");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_MPIN);
            t.set_Name("", "Namibian Gilts");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named Prudential. UMPR builds a second entry with the same name.
            t = new SectorType(id_MPRU);
            t.set_Name("", "Prudential");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_NCG);
            t.set_Name("", "Goods & Services");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // The name is "<None>", but the object is a full entry with category NonSAEquity. Code
            // that treats a missing sector as null will not treat this entry the same way.
            t = new SectorType(id_NIL);
            t.set_Name("", "<None>");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_OLG);
            t.set_Name("", "Oil and Gas");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_OPT1);
            t.set_Name("", "SAFEX Options");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_OSIN);
            t.set_Name("", "Offshore Intern");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_RET);
            t.set_Name("", "Retail");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_SFIN);
            t.set_Name("", "Financial Serv");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_TEL);
            t.set_Name("", "Telecom");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_THE);
            t.set_Name("", "Technology");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // First of three entries named General Equity; UGEN and UNGE are the others, all under
            // NonSAEquity.
            t = new SectorType(id_UEQT);
            t.set_Name("", "General Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UGEN);
            t.set_Name("", "General Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UHIN);
            t.set_Name("", "Gilt");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UINC);
            t.set_Name("", "Income");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UK);
            t.set_Name("", "UK Equities");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_ULAR);
            t.set_Name("", "Large Cap");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UMM);
            t.set_Name("", "Money Market");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UMPR);
            t.set_Name("", "Prudential");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UNGE);
            t.set_Name("", "General Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UODF);
            t.set_Name("", "Other Domestic Funds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_USA);
            t.set_Name("", "USA Equities");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_USEQ);
            t.set_Name("", "Specific Equity");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_USMI);
            t.set_Name("", "Mining & Res");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_USOT);
            t.set_Name("", "Other");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_USPG);
            t.set_Name("", "Growth");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_USSC);
            t.set_Name("", "Smaller Co's");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UTS);
            t.set_Name("", "Utility Suppliers");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_UVAL);
            t.set_Name("", "Value");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_X11);
            t.set_Name("", "Development Capital Sector");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_X110);
            t.set_Name("", "AltX");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_Y110);
            t.set_Name("", "Development Capital");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_Z11);
            t.set_Name("", "Venture Capital Sector");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_Z110);
            t.set_Name("", "Venture Capital");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Added after Z110, not among the other U-prefixed keys. Its category is NonSAEquity
            // like every letter key.
            t = new SectorType(id_UOSI);
            t.set_Name("", "EvvaRex UK Money Market Feeder Fund A Class");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // "570" and "580" are added with OilandGas and are the only three-digit codes outside
            // NonSAEquity.
            t = new SectorType(id__570);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.OilandGas;
            InnerList.Add(t);
            
            t = new SectorType(id__580);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.OilandGas;
            InnerList.Add(t);
            
            // Joins the Industrials category, which then holds seven entries: "2350", the five
            // from "2720" to "2790", and this one.
            t = new SectorType(id__2710);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Industrials;
            InnerList.Add(t);
            
            // "7530" and "7570" are the only Utilities entries anywhere in the list.
            t = new SectorType(id__7530);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Utilities;
            InnerList.Add(t);
            
            t = new SectorType(id__7570);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Utilities;
            InnerList.Add(t);
            
            // "8630", "8670" and "8990" bring the Financials category to nine entries.
            t = new SectorType(id__8630);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__8670);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            t = new SectorType(id__8990);
            t.set_Name("", "??");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.Financials;
            InnerList.Add(t);
            
            // Named Exchange Traded Funds, the same as A140. A320 next is named Exchange Traded
            // Notes.
            t = new SectorType(id_A310);
            t.set_Name("", "Exchange Traded Funds");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            t = new SectorType(id_A320);
            t.set_Name("", "Exchange Traded Notes");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Named "Mining and Res", close to USMI's "Mining & Res" and IMN's "SA Mining &
            // Resources". All three are separate NonSAEquity entries.
            t = new SectorType(id_SMIN);
            t.set_Name("", "Mining and Res");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
            // Last entry built. A new sector needs three matching pieces: a constant, a block here
            // that adds an entry with that key, and a getter. A getter whose key has no block here
            // gets whatever the inherited indexer returns for an unknown key.
            t = new SectorType(id_USIN);
            t.set_Name("", "Index");
            t.set_Name("af-ZA", "");
            t.SectorCategory = SectorCategories.NonSAEquity;
            InnerList.Add(t);
            
        }
        #endregion

        #region Methods
        /// <summary>
        /// Single access point to the populated list. The first read of this property, directly or
        /// through any getter or GetItem, builds every entry; later reads return that same
        /// instance.
        /// </summary>
        public static SectorTypes Items
        {
            get
            {
                // _default is set only after the constructor returns. If the constructor throws,
                // _default stays null and the next read of Items tries the build again.
                if (_default == null)
                {
                    // Runs the full constructor once and stores the result, so the cost of
                    // building every entry is paid on the first read only.
                    _default = new SectorTypes();
                }

                // Returns the stored instance. Callers share it, so they all see the same entries.
                return _default;
            }
        }

        #region Getters

        /// <summary>
        /// Returns the entry keyed "0000", named Unlisted and filed under NonSAEquity. Like every
        /// getter below, it goes through Items, so the first read of any getter triggers the
        /// one-time build.
        /// </summary>
        public static SectorType _0000 
        { 
            // Runs on every read. The getter keeps no cached result of its own, so each call goes
            // back through Items and the indexer.
            get
            {
                // Items is evaluated first, building the list if needed, and only then is the key
                // applied to it.
                return Items[id__0000];
            }
        }
        
        /// <summary>
        /// The property name drops the id prefix: constant id__BD holds "*BD" and the getter is
        /// _BD, since '*' cannot appear in an identifier.
        /// </summary>
        public static SectorType _BD 
        { 
            get
            {
                return Items[id__BD];
            }
        }
        
        public static SectorType _CA 
        { 
            get
            {
                return Items[id__CA];
            }
        }
        
        public static SectorType _EQ 
        { 
            get
            {
                return Items[id__EQ];
            }
        }
        
        /// <summary>
        /// Returns the "042" entry named Coal. IX02 returns a different entry with the same name.
        /// </summary>
        public static SectorType _042 
        { 
            get
            {
                return Items[id__042];
            }
        }
        
        public static SectorType _043 
        { 
            get
            {
                return Items[id__043];
            }
        }
        
        public static SectorType _044 
        { 
            get
            {
                return Items[id__044];
            }
        }
        
        public static SectorType _045 
        { 
            get
            {
                return Items[id__045];
            }
        }
        
        public static SectorType _046 
        { 
            get
            {
                return Items[id__046];
            }
        }
        
        public static SectorType _048 
        { 
            get
            {
                return Items[id__048];
            }
        }
        
        /// <summary>
        /// Returns the OilandGas entry keyed "0530". It is one of only three OilandGas entries;
        /// _570 and _580 return the others.
        /// </summary>
        public static SectorType _0530 
        { 
            get
            {
                return Items[id__0530];
            }
        }
        
        public static SectorType _073 
        { 
            get
            {
                return Items[id__073];
            }
        }
        
        /// <summary>
        /// Named after its key word, with no underscore prefix because the key begins with a
        /// letter.
        /// </summary>
        public static SectorType NonSAEquity8 
        { 
            get
            {
                return Items[id_NonSAEquity8];
            }
        }
        
        public static SectorType _132 
        { 
            get
            {
                return Items[id__132];
            }
        }
        
        /// <summary>
        /// Returns the BasicMaterials entry named Chemicals. CHE returns a NonSAEquity entry with
        /// the same name.
        /// </summary>
        public static SectorType _1350 
        { 
            get
            {
                return Items[id__1350];
            }
        }
        
        public static SectorType _156 
        { 
            get
            {
                return Items[id__156];
            }
        }
        
        public static SectorType _1730 
        { 
            get
            {
                return Items[id__1730];
            }
        }
        
        public static SectorType _1750 
        { 
            get
            {
                return Items[id__1750];
            }
        }
        
        public static SectorType _1770 
        { 
            get
            {
                return Items[id__1770];
            }
        }
        
        public static SectorType _2350 
        { 
            get
            {
                return Items[id__2350];
            }
        }
        
        public static SectorType _240 
        { 
            get
            {
                return Items[id__240];
            }
        }
        
        public static SectorType _252 
        { 
            get
            {
                return Items[id__252];
            }
        }
        
        public static SectorType _253 
        { 
            get
            {
                return Items[id__253];
            }
        }
        
        public static SectorType _264 
        { 
            get
            {
                return Items[id__264];
            }
        }
        
        public static SectorType _266 
        { 
            get
            {
                return Items[id__266];
            }
        }
        
        public static SectorType _267 
        { 
            get
            {
                return Items[id__267];
            }
        }
        
        /// <summary>
        /// One of five adjacent Industrials getters, _2720 to _2790. _2350 and _2710 return the
        /// other Industrials entries.
        /// </summary>
        public static SectorType _2720 
        { 
            get
            {
                return Items[id__2720];
            }
        }
        
        public static SectorType _2730 
        { 
            get
            {
                return Items[id__2730];
            }
        }
        
        public static SectorType _2750 
        { 
            get
            {
                return Items[id__2750];
            }
        }
        
        public static SectorType _2770 
        { 
            get
            {
                return Items[id__2770];
            }
        }
        
        public static SectorType _2790 
        { 
            get
            {
                return Items[id__2790];
            }
        }
        
        public static SectorType _317 
        { 
            get
            {
                return Items[id__317];
            }
        }
        
        public static SectorType _318 
        { 
            get
            {
                return Items[id__318];
            }
        }
        
        /// <summary>
        /// Returns the ConsumerGoods entry keyed "3350", the first of seven in that category.
        /// </summary>
        public static SectorType _3350 
        { 
            get
            {
                return Items[id__3350];
            }
        }
        
        public static SectorType _341 
        { 
            get
            {
                return Items[id__341];
            }
        }
        
        public static SectorType _345 
        { 
            get
            {
                return Items[id__345];
            }
        }
        
        public static SectorType _349 
        { 
            get
            {
                return Items[id__349];
            }
        }
        
        public static SectorType _3530 
        { 
            get
            {
                return Items[id__3530];
            }
        }
        
        public static SectorType _3570 
        { 
            get
            {
                return Items[id__3570];
            }
        }
        
        public static SectorType _3720 
        { 
            get
            {
                return Items[id__3720];
            }
        }
        
        public static SectorType _3740 
        { 
            get
            {
                return Items[id__3740];
            }
        }
        
        public static SectorType _3760 
        { 
            get
            {
                return Items[id__3760];
            }
        }
        
        public static SectorType _3780 
        { 
            get
            {
                return Items[id__3780];
            }
        }
        
        public static SectorType _418 
        { 
            get
            {
                return Items[id__418];
            }
        }
        
        public static SectorType _433 
        { 
            get
            {
                return Items[id__433];
            }
        }
        
        public static SectorType _435 
        { 
            get
            {
                return Items[id__435];
            }
        }
        
        public static SectorType _444 
        { 
            get
            {
                return Items[id__444];
            }
        }
        
        public static SectorType _446 
        { 
            get
            {
                return Items[id__446];
            }
        }
        
        /// <summary>
        /// _4530 and _4570 return the only HealthCare entries.
        /// </summary>
        public static SectorType _4530 
        { 
            get
            {
                return Items[id__4530];
            }
        }
        
        public static SectorType _4570 
        { 
            get
            {
                return Items[id__4570];
            }
        }
        
        public static SectorType _477 
        { 
            get
            {
                return Items[id__477];
            }
        }
        
        public static SectorType _524 
        { 
            get
            {
                return Items[id__524];
            }
        }
        
        public static SectorType _526 
        { 
            get
            {
                return Items[id__526];
            }
        }
        
        public static SectorType _527 
        { 
            get
            {
                return Items[id__527];
            }
        }
        
        public static SectorType _528 
        { 
            get
            {
                return Items[id__528];
            }
        }
        
        public static SectorType _532 
        { 
            get
            {
                return Items[id__532];
            }
        }
        
        /// <summary>
        /// Returns the ConsumerServices entry named "Food &amp; Drug Retailers". _630 returns a
        /// NonSAEquity entry with the identical name.
        /// </summary>
        public static SectorType _5330 
        { 
            get
            {
                return Items[id__5330];
            }
        }
        
        public static SectorType _536 
        { 
            get
            {
                return Items[id__536];
            }
        }
        
        public static SectorType _5370 
        { 
            get
            {
                return Items[id__5370];
            }
        }
        
        public static SectorType _538 
        { 
            get
            {
                return Items[id__538];
            }
        }
        
        public static SectorType _539 
        { 
            get
            {
                return Items[id__539];
            }
        }
        
        public static SectorType _542 
        { 
            get
            {
                return Items[id__542];
            }
        }
        
        public static SectorType _543 
        { 
            get
            {
                return Items[id__543];
            }
        }
        
        public static SectorType _545 
        { 
            get
            {
                return Items[id__545];
            }
        }
        
        public static SectorType _547 
        { 
            get
            {
                return Items[id__547];
            }
        }
        
        public static SectorType _5550 
        { 
            get
            {
                return Items[id__5550];
            }
        }
        
        public static SectorType _5750 
        { 
            get
            {
                return Items[id__5750];
            }
        }
        
        public static SectorType _581 
        { 
            get
            {
                return Items[id__581];
            }
        }
        
        public static SectorType _583 
        { 
            get
            {
                return Items[id__583];
            }
        }
        
        public static SectorType _596 
        { 
            get
            {
                return Items[id__596];
            }
        }
        
        public static SectorType _597 
        { 
            get
            {
                return Items[id__597];
            }
        }
        
        /// <summary>
        /// Returns a NonSAEquity entry whose name matches the one returned by _5330. Pick the
        /// getter by the category the caller needs.
        /// </summary>
        public static SectorType _630 
        { 
            get
            {
                return Items[id__630];
            }
        }
        
        public static SectorType _6530 
        { 
            get
            {
                return Items[id__6530];
            }
        }
        
        public static SectorType _6570 
        { 
            get
            {
                return Items[id__6570];
            }
        }
        
        public static SectorType _678 
        { 
            get
            {
                return Items[id__678];
            }
        }
        
        /// <summary>
        /// Returns a Banks entry filed under NonSAEquity. _8350 returns the Banks entry filed under
        /// Financials.
        /// </summary>
        public static SectorType _810 
        { 
            get
            {
                return Items[id__810];
            }
        }
        
        public static SectorType _833 
        { 
            get
            {
                return Items[id__833];
            }
        }
        
        /// <summary>
        /// Returns the only Banks entry under Financials. BAK, IX40 and _810 return NonSAEquity
        /// entries named Banks.
        /// </summary>
        public static SectorType _8350 
        { 
            get
            {
                return Items[id__8350];
            }
        }
        
        public static SectorType _840 
        { 
            get
            {
                return Items[id__840];
            }
        }
        
        public static SectorType _850 
        { 
            get
            {
                return Items[id__850];
            }
        }
        
        public static SectorType _8530 
        { 
            get
            {
                return Items[id__8530];
            }
        }
        
        public static SectorType _8570 
        { 
            get
            {
                return Items[id__8570];
            }
        }
        
        public static SectorType _862 
        { 
            get
            {
                return Items[id__862];
            }
        }
        
        public static SectorType _871 
        { 
            get
            {
                return Items[id__871];
            }
        }
        
        public static SectorType _873 
        { 
            get
            {
                return Items[id__873];
            }
        }
        
        public static SectorType _8730 
        { 
            get
            {
                return Items[id__8730];
            }
        }
        
        public static SectorType _875 
        { 
            get
            {
                return Items[id__875];
            }
        }
        
        public static SectorType _8770 
        { 
            get
            {
                return Items[id__8770];
            }
        }
        
        public static SectorType _879 
        { 
            get
            {
                return Items[id__879];
            }
        }
        
        /// <summary>
        /// Returns the last Financials entry of the main numeric run; _8630, _8670 and _8990 return
        /// the later ones.
        /// </summary>
        public static SectorType _8980 
        { 
            get
            {
                return Items[id__8980];
            }
        }
        
        public static SectorType _932 
        { 
            get
            {
                return Items[id__932];
            }
        }
        
        /// <summary>
        /// _9530 and _9570 return the two Technology entries.
        /// </summary>
        public static SectorType _9530 
        { 
            get
            {
                return Items[id__9530];
            }
        }
        
        public static SectorType _9570 
        { 
            get
            {
                return Items[id__9570];
            }
        }
        
        public static SectorType _972 
        { 
            get
            {
                return Items[id__972];
            }
        }
        
        public static SectorType _977 
        { 
            get
            {
                return Items[id__977];
            }
        }
        
        /// <summary>
        /// Returns one of two entries named Exchange Traded Funds; A310 returns the other.
        /// </summary>
        public static SectorType A140 
        { 
            get
            {
                return Items[id_A140];
            }
        }
        
        /// <summary>
        /// A21 and A210 each return their own Corporate Debt entry.
        /// </summary>
        public static SectorType A21 
        { 
            get
            {
                return Items[id_A21];
            }
        }
        
        public static SectorType A210 
        { 
            get
            {
                return Items[id_A210];
            }
        }
        
        public static SectorType A220 
        { 
            get
            {
                return Items[id_A220];
            }
        }
        
        public static SectorType A31 
        { 
            get
            {
                return Items[id_A31];
            }
        }
        
        public static SectorType A51 
        { 
            get
            {
                return Items[id_A51];
            }
        }
        
        public static SectorType A61 
        { 
            get
            {
                return Items[id_A61];
            }
        }
        
        public static SectorType A910 
        { 
            get
            {
                return Items[id_A910];
            }
        }
        
        public static SectorType ATO 
        { 
            get
            {
                return Items[id_ATO];
            }
        }
        
        /// <summary>
        /// Returns a NonSAEquity entry named Banks, distinct from the ones returned by _810, _8350
        /// and IX40.
        /// </summary>
        public static SectorType BAK 
        { 
            get
            {
                return Items[id_BAK];
            }
        }
        
        public static SectorType BAS 
        { 
            get
            {
                return Items[id_BAS];
            }
        }
        
        public static SectorType CGS 
        { 
            get
            {
                return Items[id_CGS];
            }
        }
        
        /// <summary>
        /// Returns a NonSAEquity entry named Chemicals, distinct from the BasicMaterials one
        /// returned by _1350.
        /// </summary>
        public static SectorType CHE 
        { 
            get
            {
                return Items[id_CHE];
            }
        }
        
        public static SectorType CI01 
        { 
            get
            {
                return Items[id_CI01];
            }
        }
        
        public static SectorType CI21 
        { 
            get
            {
                return Items[id_CI21];
            }
        }
        
        public static SectorType CNS 
        { 
            get
            {
                return Items[id_CNS];
            }
        }
        
        public static SectorType CSH1 
        { 
            get
            {
                return Items[id_CSH1];
            }
        }
        
        public static SectorType DER1 
        { 
            get
            {
                return Items[id_DER1];
            }
        }
        
        public static SectorType DIV 
        { 
            get
            {
                return Items[id_DIV];
            }
        }
        
        public static SectorType ENG 
        { 
            get
            {
                return Items[id_ENG];
            }
        }
        
        /// <summary>
        /// Returns the FIN entry; IFS returns another entry with the same name Financials.
        /// </summary>
        public static SectorType FIN 
        { 
            get
            {
                return Items[id_FIN];
            }
        }
        
        public static SectorType FOB 
        { 
            get
            {
                return Items[id_FOB];
            }
        }
        
        public static SectorType FOR 
        { 
            get
            {
                return Items[id_FOR];
            }
        }
        
        public static SectorType FORC 
        { 
            get
            {
                return Items[id_FORC];
            }
        }
        
        public static SectorType FSV 
        { 
            get
            {
                return Items[id_FSV];
            }
        }
        
        public static SectorType FUT1 
        { 
            get
            {
                return Items[id_FUT1];
            }
        }
        
        /// <summary>
        /// Returns the entry named Bond, while GLT returns the one named Gilts. Getter names follow
        /// keys, not display names.
        /// </summary>
        public static SectorType GILT 
        { 
            get
            {
                return Items[id_GILT];
            }
        }
        
        public static SectorType GLT 
        { 
            get
            {
                return Items[id_GLT];
            }
        }
        
        public static SectorType HCA 
        { 
            get
            {
                return Items[id_HCA];
            }
        }
        
        public static SectorType IAS 
        { 
            get
            {
                return Items[id_IAS];
            }
        }
        
        public static SectorType IBO 
        { 
            get
            {
                return Items[id_IBO];
            }
        }
        
        public static SectorType ICA 
        { 
            get
            {
                return Items[id_ICA];
            }
        }
        
        public static SectorType ICD 
        { 
            get
            {
                return Items[id_ICD];
            }
        }
        
        public static SectorType ICE 
        { 
            get
            {
                return Items[id_ICE];
            }
        }
        
        public static SectorType ICI 
        { 
            get
            {
                return Items[id_ICI];
            }
        }
        
        public static SectorType ICK 
        { 
            get
            {
                return Items[id_ICK];
            }
        }
        
        public static SectorType IEM 
        { 
            get
            {
                return Items[id_IEM];
            }
        }
        
        public static SectorType IFI 
        { 
            get
            {
                return Items[id_IFI];
            }
        }
        
        public static SectorType IFS 
        { 
            get
            {
                return Items[id_IFS];
            }
        }
        
        public static SectorType IGA 
        { 
            get
            {
                return Items[id_IGA];
            }
        }
        
        public static SectorType IGD 
        { 
            get
            {
                return Items[id_IGD];
            }
        }
        
        public static SectorType IGE 
        { 
            get
            {
                return Items[id_IGE];
            }
        }
        
        public static SectorType IGI 
        { 
            get
            {
                return Items[id_IGI];
            }
        }
        
        public static SectorType IGL 
        { 
            get
            {
                return Items[id_IGL];
            }
        }
        
        public static SectorType IGR 
        { 
            get
            {
                return Items[id_IGR];
            }
        }
        
        public static SectorType IGS 
        { 
            get
            {
                return Items[id_IGS];
            }
        }
        
        public static SectorType IHY 
        { 
            get
            {
                return Items[id_IHY];
            }
        }
        
        public static SectorType IIB 
        { 
            get
            {
                return Items[id_IIB];
            }
        }
        
        public static SectorType IIE 
        { 
            get
            {
                return Items[id_IIE];
            }
        }
        
        public static SectorType IIN 
        { 
            get
            {
                return Items[id_IIN];
            }
        }
        
        public static SectorType IJR 
        { 
            get
            {
                return Items[id_IJR];
            }
        }
        
        public static SectorType IMN 
        { 
            get
            {
                return Items[id_IMN];
            }
        }
        
        public static SectorType INC 
        { 
            get
            {
                return Items[id_INC];
            }
        }
        
        public static SectorType INN 
        { 
            get
            {
                return Items[id_INN];
            }
        }
        
        public static SectorType INTL 
        { 
            get
            {
                return Items[id_INTL];
            }
        }
        
        public static SectorType IPB 
        { 
            get
            {
                return Items[id_IPB];
            }
        }
        
        public static SectorType IPE 
        { 
            get
            {
                return Items[id_IPE];
            }
        }
        
        public static SectorType IPG 
        { 
            get
            {
                return Items[id_IPG];
            }
        }
        
        public static SectorType IPI 
        { 
            get
            {
                return Items[id_IPI];
            }
        }
        
        public static SectorType IPO 
        { 
            get
            {
                return Items[id_IPO];
            }
        }
        
        public static SectorType IPY 
        { 
            get
            {
                return Items[id_IPY];
            }
        }
        
        public static SectorType ISB 
        { 
            get
            {
                return Items[id_ISB];
            }
        }
        
        public static SectorType ISC 
        { 
            get
            {
                return Items[id_ISC];
            }
        }
        
        public static SectorType ITE 
        { 
            get
            {
                return Items[id_ITE];
            }
        }
        
        public static SectorType IUH 
        { 
            get
            {
                return Items[id_IUH];
            }
        }
        
        public static SectorType IUL 
        { 
            get
            {
                return Items[id_IUL];
            }
        }
        
        public static SectorType IUS 
        { 
            get
            {
                return Items[id_IUS];
            }
        }
        
        /// <summary>
        /// Returns the entry keyed IX02, named Coal like the one from _042.
        /// </summary>
        public static SectorType IX02 
        { 
            get
            {
                return Items[id_IX02];
            }
        }
        
        public static SectorType IX19 
        { 
            get
            {
                return Items[id_IX19];
            }
        }
        
        public static SectorType IX22 
        { 
            get
            {
                return Items[id_IX22];
            }
        }
        
        public static SectorType IX24 
        { 
            get
            {
                return Items[id_IX24];
            }
        }
        
        public static SectorType IX34 
        { 
            get
            {
                return Items[id_IX34];
            }
        }
        
        public static SectorType IX35 
        { 
            get
            {
                return Items[id_IX35];
            }
        }
        
        public static SectorType IX36 
        { 
            get
            {
                return Items[id_IX36];
            }
        }
        
        public static SectorType IX38 
        { 
            get
            {
                return Items[id_IX38];
            }
        }
        
        public static SectorType IX40 
        { 
            get
            {
                return Items[id_IX40];
            }
        }
        
        public static SectorType IX42 
        { 
            get
            {
                return Items[id_IX42];
            }
        }
        
        public static SectorType IX43 
        { 
            get
            {
                return Items[id_IX43];
            }
        }
        
        public static SectorType IX44 
        { 
            get
            {
                return Items[id_IX44];
            }
        }
        
        public static SectorType IX45 
        { 
            get
            {
                return Items[id_IX45];
            }
        }
        
        public static SectorType IX46 
        { 
            get
            {
                return Items[id_IX46];
            }
        }
        
        public static SectorType IX48 
        { 
            get
            {
                return Items[id_IX48];
            }
        }
        
        public static SectorType IX49 
        { 
            get
            {
                return Items[id_IX49];
            }
        }
        
        public static SectorType IX50 
        { 
            get
            {
                return Items[id_IX50];
            }
        }
        
        public static SectorType IX51 
        { 
            get
            {
                return Items[id_IX51];
            }
        }
        
        public static SectorType IX52 
        { 
            get
            {
                return Items[id_IX52];
            }
        }
        
        public static SectorType IX53 
        { 
            get
            {
                return Items[id_IX53];
            }
        }
        
        public static SectorType IX54 
        { 
            get
            {
                return Items[id_IX54];
            }
        }
        
        public static SectorType IX56 
        { 
            get
            {
                return Items[id_IX56];
            }
        }
        
        public static SectorType IX58 
        { 
            get
            {
                return Items[id_IX58];
            }
        }
        
        public static SectorType IX59 
        { 
            get
            {
                return Items[id_IX59];
            }
        }
        
        public static SectorType IX60 
        { 
            get
            {
                return Items[id_IX60];
            }
        }
        
        public static SectorType IX61 
        { 
            get
            {
                return Items[id_IX61];
            }
        }
        
        public static SectorType IX62 
        { 
            get
            {
                return Items[id_IX62];
            }
        }
        
        public static SectorType IX63 
        { 
            get
            {
                return Items[id_IX63];
            }
        }
        
        public static SectorType IX66 
        { 
            get
            {
                return Items[id_IX66];
            }
        }
        
        public static SectorType IX67 
        { 
            get
            {
                return Items[id_IX67];
            }
        }
        
        public static SectorType IX68 
        { 
            get
            {
                return Items[id_IX68];
            }
        }
        
        public static SectorType IX69 
        { 
            get
            {
                return Items[id_IX69];
            }
        }
        
        public static SectorType IX70 
        { 
            get
            {
                return Items[id_IX70];
            }
        }
        
        public static SectorType IX71 
        { 
            get
            {
                return Items[id_IX71];
            }
        }
        
        public static SectorType IX72 
        { 
            get
            {
                return Items[id_IX72];
            }
        }
        
        public static SectorType IX74 
        { 
            get
            {
                return Items[id_IX74];
            }
        }
        
        public static SectorType IX76 
        { 
            get
            {
                return Items[id_IX76];
            }
        }
        
        public static SectorType IX78 
        { 
            get
            {
                return Items[id_IX78];
            }
        }
        
        public static SectorType IX80 
        { 
            get
            {
                return Items[id_IX80];
            }
        }
        
        public static SectorType IX86 
        { 
            get
            {
                return Items[id_IX86];
            }
        }
        
        public static SectorType IX87 
        { 
            get
            {
                return Items[id_IX87];
            }
        }
        
        public static SectorType IX88 
        { 
            get
            {
                return Items[id_IX88];
            }
        }
        
        public static SectorType IX89 
        { 
            get
            {
                return Items[id_IX89];
            }
        }
        
        public static SectorType IX90 
        { 
            get
            {
                return Items[id_IX90];
            }
        }
        
        public static SectorType IX94 
        { 
            get
            {
                return Items[id_IX94];
            }
        }
        
        /// <summary>
        /// Returns the entry keyed LAST, named "liquid assets".
        /// </summary>
        public static SectorType LAST 
        { 
            get
            {
                return Items[id_LAST];
            }
        }
        
        public static SectorType MDI 
        { 
            get
            {
                return Items[id_MDI];
            }
        }
        
        public static SectorType MFLX 
        { 
            get
            {
                return Items[id_MFLX];
            }
        }
        
        public static SectorType MM 
        { 
            get
            {
                return Items[id_MM];
            }
        }
        
        public static SectorType MPIN 
        { 
            get
            {
                return Items[id_MPIN];
            }
        }
        
        public static SectorType MPRU 
        { 
            get
            {
                return Items[id_MPRU];
            }
        }
        
        public static SectorType NCG 
        { 
            get
            {
                return Items[id_NCG];
            }
        }
        
        /// <summary>
        /// Returns the entry keyed NIL, which has a display name and category like any other, so
        /// the result can be compared against this getter but not against null.
        /// </summary>
        public static SectorType NIL 
        { 
            get
            {
                return Items[id_NIL];
            }
        }
        
        public static SectorType OLG 
        { 
            get
            {
                return Items[id_OLG];
            }
        }
        
        public static SectorType OPT1 
        { 
            get
            {
                return Items[id_OPT1];
            }
        }
        
        public static SectorType OSIN 
        { 
            get
            {
                return Items[id_OSIN];
            }
        }
        
        public static SectorType RET 
        { 
            get
            {
                return Items[id_RET];
            }
        }
        
        public static SectorType SFIN 
        { 
            get
            {
                return Items[id_SFIN];
            }
        }
        
        public static SectorType TEL 
        { 
            get
            {
                return Items[id_TEL];
            }
        }
        
        public static SectorType THE 
        { 
            get
            {
                return Items[id_THE];
            }
        }
        
        /// <summary>
        /// One of three getters, with UGEN and UNGE, whose entries are all named General Equity.
        /// </summary>
        public static SectorType UEQT 
        { 
            get
            {
                return Items[id_UEQT];
            }
        }
        
        public static SectorType UGEN 
        { 
            get
            {
                return Items[id_UGEN];
            }
        }
        
        public static SectorType UHIN 
        { 
            get
            {
                return Items[id_UHIN];
            }
        }
        
        public static SectorType UINC 
        { 
            get
            {
                return Items[id_UINC];
            }
        }
        
        /// <summary>
        /// Two-letter key, so the getter name is just the key. It returns the entry named UK
        /// Equities.
        /// </summary>
        public static SectorType UK 
        { 
            get
            {
                return Items[id_UK];
            }
        }
        
        public static SectorType ULAR 
        { 
            get
            {
                return Items[id_ULAR];
            }
        }
        
        public static SectorType UMM 
        { 
            get
            {
                return Items[id_UMM];
            }
        }
        
        public static SectorType UMPR 
        { 
            get
            {
                return Items[id_UMPR];
            }
        }
        
        public static SectorType UNGE 
        { 
            get
            {
                return Items[id_UNGE];
            }
        }
        
        public static SectorType UODF 
        { 
            get
            {
                return Items[id_UODF];
            }
        }
        
        public static SectorType USA 
        { 
            get
            {
                return Items[id_USA];
            }
        }
        
        public static SectorType USEQ 
        { 
            get
            {
                return Items[id_USEQ];
            }
        }
        
        public static SectorType USMI 
        { 
            get
            {
                return Items[id_USMI];
            }
        }
        
        public static SectorType USOT 
        { 
            get
            {
                return Items[id_USOT];
            }
        }
        
        public static SectorType USPG 
        { 
            get
            {
                return Items[id_USPG];
            }
        }
        
        public static SectorType USSC 
        { 
            get
            {
                return Items[id_USSC];
            }
        }
        
        public static SectorType UTS 
        { 
            get
            {
                return Items[id_UTS];
            }
        }
        
        public static SectorType UVAL 
        { 
            get
            {
                return Items[id_UVAL];
            }
        }
        
        public static SectorType X11 
        { 
            get
            {
                return Items[id_X11];
            }
        }
        
        public static SectorType X110 
        { 
            get
            {
                return Items[id_X110];
            }
        }
        
        public static SectorType Y110 
        { 
            get
            {
                return Items[id_Y110];
            }
        }
        
        public static SectorType Z11 
        { 
            get
            {
                return Items[id_Z11];
            }
        }
        
        public static SectorType Z110 
        { 
            get
            {
                return Items[id_Z110];
            }
        }
        
        /// <summary>
        /// Returns the entry declared after Z110. Its category is NonSAEquity like every letter
        /// key.
        /// </summary>
        public static SectorType UOSI 
        { 
            get
            {
                return Items[id_UOSI];
            }
        }
        
        /// <summary>
        /// Returns one of the two three-digit entries filed under OilandGas; _580 returns the
        /// other.
        /// </summary>
        public static SectorType _570 
        { 
            get
            {
                return Items[id__570];
            }
        }
        
        public static SectorType _580 
        { 
            get
            {
                return Items[id__580];
            }
        }
        
        public static SectorType _2710 
        { 
            get
            {
                return Items[id__2710];
            }
        }
        
        /// <summary>
        /// _7530 and _7570 return the only Utilities entries.
        /// </summary>
        public static SectorType _7530 
        { 
            get
            {
                return Items[id__7530];
            }
        }
        
        public static SectorType _7570 
        { 
            get
            {
                return Items[id__7570];
            }
        }
        
        /// <summary>
        /// _8630, _8670 and _8990 return Financials entries added near the end of the list.
        /// </summary>
        public static SectorType _8630 
        { 
            get
            {
                return Items[id__8630];
            }
        }
        
        public static SectorType _8670 
        { 
            get
            {
                return Items[id__8670];
            }
        }
        
        public static SectorType _8990 
        { 
            get
            {
                return Items[id__8990];
            }
        }
        
        /// <summary>
        /// Returns the second entry named Exchange Traded Funds, separate from A140's.
        /// </summary>
        public static SectorType A310 
        { 
            get
            {
                return Items[id_A310];
            }
        }
        
        public static SectorType A320 
        { 
            get
            {
                return Items[id_A320];
            }
        }
        
        public static SectorType SMIN 
        { 
            get
            {
                return Items[id_SMIN];
            }
        }
        
        /// <summary>
        /// Returns the last entry added. A getter added for a new sector should follow the same
        /// pattern and use its constant, not a literal.
        /// </summary>
        public static SectorType USIN 
        { 
            get
            {
                return Items[id_USIN];
            }
        }
        #endregion


        /// <summary>
        /// Same lookup as the named getters, but with a key chosen by the caller:
        /// GetItem(SectorTypes.id_BAK) returns what BAK returns. Lookups need the exact key, so
        /// "BD" does not find "*BD". Any key not built in the constructor, including null, gets
        /// whatever the inherited indexer returns.
        /// </summary>
        public static SectorType GetItem(string key) 
        {
		    return Items[key];
		}    
        #endregion
    }
}
