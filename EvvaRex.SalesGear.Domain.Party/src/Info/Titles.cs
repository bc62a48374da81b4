/*
 * Builds one shared, fixed list of personal titles. Each title has a key, a QuoteId, names per
 * culture key and, for some, a Gender and a language flag. The string constants do two jobs: each
 * is passed to the Title constructor and later to the lookups, so the constructor and the static
 * accessors stay in step by using the same constant. The private constructor fills the inherited
 * InnerList once. Items creates that single instance on first use and returns it from then on.
 * Every named static property and GetItem resolves a Title through the Items indexer, so any of
 * them builds the list first.
 */
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Types;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// A list of Title items with string keys. The id constants below are those keys, and the named
    /// static properties are shortcuts that pass them to the inherited indexer.
    /// </summary>
    public class Titles : ReferenceObjectList<Title, string>
    {
        /// <summary>
        /// Each constant is the key given to the Title constructor. For most entries it is also the
        /// name set under the empty culture key, so changing a value changes both the stored name
        /// and what the matching accessor looks up. Example: id_Mr is "Mr", so the constructor
        /// builds new Title("Mr"), and Titles.Mr resolves through Items["Mr"].
        /// </summary>
        public const string id_Miss = "Miss";
        public const string id_Mr = "Mr";
        public const string id_Mrs = "Mrs";
        public const string id_Ms = "Ms";
        public const string id_Dr = "Dr";
        public const string id_Prof = "Prof";
        public const string id_Rev = "Rev";
        /// <summary>
        /// The Title for this key makes no af-ZA set_Name call and sets EngOnly instead. Hon
        /// Justice follows the same pattern.
        /// </summary>
        public const string id_Master = "Master"; // English only
        public const string id_Messrs = "Messrs";
        public const string id__2_Lt = "2/Lt";
        public const string id_Adv = "Adv";
        public const string id_Adm = "Adm";
        public const string id_WO = "WO";
        public const string id_WO1 = "WO1";
        public const string id_WO2 = "WO2";
        public const string id_A_Sea = "A/Sea";
        public const string id_Bishop = "Bishop";
        public const string id_Bro = "Bro";
        public const string id_Brig = "Brig";
        public const string id_Capt = "Capt";
        public const string id_Cdr = "Cdr";
        public const string id_Cdre = "Cdre";
        public const string id_Cmdt = "Cmdt";
        public const string id_Chaplain = "Chaplain";
        public const string id_Count = "Count";
        public const string id_Countess = "Countess";
        public const string id_Col = "Col";
        public const string id_Const = "Const";
        public const string id_Cpl = "Cpl";
        public const string id_Cpo = "Cpo";
        public const string id_Dr_Prof = "Dr Prof";
        public const string id_Drs = "Drs";
        /// <summary>
        /// The Title for this key stores the text only under af-ZA, passes an empty name for the
        /// empty culture key and sets AfrOnly.
        /// </summary>
        public const string id_Ds = "Ds"; // Afrikaans Only
        public const string id_Det_Sgt = "Det/Sgt";
        public const string id_Genl = "Genl";
        public const string id_He = "He";
        public const string id_HRH = "HRH";
        public const string id_Hon_Justice = "Hon Justice"; // English only
        public const string id_Insp = "Insp";
        public const string id_Judge = "Judge";
        public const string id_Lady = "Lady";
        public const string id_L_Cpl = "L/Cpl";
        public const string id_Lord = "Lord";
        public const string id_Ls = "Ls";
        public const string id_L_Sgt = "L/Sgt";
        public const string id_Lt = "Lt";
        public const string id_Lt_Cdr = "Lt/Cdr";
        public const string id_Lt_Col = "Lt/Col";
        public const string id_Lt_Genl = "Lt/Genl";
        public const string id_Maj = "Maj";
        public const string id_Maj_Genl = "Maj/Genl";
        public const string id_Min = "Min";
        public const string id_MP = "MP";
        public const string id_Pastor = "Pastor";
        public const string id_President = "President";
        public const string id_Prince = "Prince";
        public const string id_Princess = "Princess";
        public const string id_Rabbi = "Rabbi";
        public const string id_R_Adm = "R/Adm";
        public const string id_Sea = "Sea";
        public const string id_Sen = "Sen";
        public const string id_Sgt = "Sgt";
        public const string id_Slt = "Slt";
        public const string id_Sr = "Sr";
        public const string id_S_Sgt = "S/Sgt";
        public const string id_Sir = "Sir";
        public const string id_Vice_Adm = "Vice/Adm";
        public const string id_Father = "Father";
        public const string id_The_RT_Hon = "The RT/Hon";
        public const string id_Venerable = "Venerable";
        public const string id_King = "King";
        public const string id_Queen = "Queen";
        /// <summary>
        /// Built like Ds: an empty name under the empty culture key, the key text under af-ZA, and
        /// AfrOnly set.
        /// </summary>
        public const string id_Edel_Agbare = "Edel Agbare"; // Afrikaans Only
        public const string id_Pte = "Pte";
        public const string id_Ens = "Ens";
        public const string id_PO = "PO";
        public const string id_Det_Wo = "Det/Wo";
        public const string id_F_Sgt = "F/Sgt";
        public const string id_AMN = "AMN";
        public const string id_Supt = "Supt";
        /// <summary>
        /// Built like Ds and Edel Agbare, and it is also the only Afrikaans-only entry that sets a
        /// Gender.
        /// </summary>
        public const string id_Vmn = "Vmn";  // Afrikaans Only
        public const string id_The_Hon = "The Hon";
        public const string id_Estate_Late = "Estate Late";
        /// <summary>
        /// Other is the last constant and also the last entry the constructor adds.
        /// </summary>
        public const string id_Other = "Other";

        /// <summary>
        /// Holds the single instance once Items has created it. It stays null until the first
        /// access to Items, to any named accessor or to GetItem, because each of these goes through
        /// Items.
        /// </summary>
        private static Titles _default;
        /// <summary>
        /// Private, so only code inside this class can build the list, and in the code here only
        /// Items does. Every entry is created and added in this constructor. Nothing in this class
        /// adds or removes entries afterwards.
        /// </summary>
        private Titles()
        {
            // One local is reused for every entry. Each block assigns a new Title to it before
            // setting fields, so the entry already added to InnerList is not altered by the next
            // block.
            Title titl;

            // Every block runs the same steps. It constructs the Title with its key, sets QuoteId,
            // sets the name for the empty culture key and then for af-ZA, optionally sets Gender
            // and a language flag, and finally adds the Title. Entries that skip the Gender line
            // keep whatever Gender the Title class gives by default.
            titl = new Title(id_Miss);
            // QuoteId differs only among the first seven entries: Mr 0, Mrs 1, Miss 2, Ms 3, Prof
            // 4, Dr 5, Rev 6. Every entry from Master onward uses 8, so QuoteId cannot serve as a
            // unique key for a title.
            titl.QuoteId = 2;
            titl.set_Name("", id_Miss);
            // The af-ZA name is set in a second call after the name under the empty culture key.
            // Where both calls pass the same constant, as for Dr and Prof, the text is the same
            // under both keys.
            titl.set_Name("af-ZA", "Mej");
            titl.Gender = Genders.Female;
            // InnerList comes from the base class. Entries are added to it in the order written
            // here, starting with Miss.
            InnerList.Add(titl);

            // Mr is the only entry with QuoteId 0.
            titl = new Title(id_Mr);
            titl.QuoteId = 0;
            titl.set_Name("", id_Mr);
            titl.set_Name("af-ZA", "Mnr");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Mrs);
            titl.QuoteId = 1;
            titl.set_Name("", id_Mrs);
            titl.set_Name("af-ZA", "Mev");
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            titl = new Title(id_Ms);
            titl.QuoteId = 3;
            titl.set_Name("", id_Ms);
            titl.set_Name("af-ZA", "Me");
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            // Dr and Prof set no Gender, and the same holds for most rank and office titles below.
            // Only blocks with an explicit Gender line set one.
            titl = new Title(id_Dr);
            titl.QuoteId = 5;
            titl.set_Name("", id_Dr);
            titl.set_Name("af-ZA", id_Dr);
            InnerList.Add(titl);

            titl = new Title(id_Prof);
            titl.QuoteId = 4;
            titl.set_Name("", id_Prof);
            titl.set_Name("af-ZA", id_Prof);
            InnerList.Add(titl);

            // Rev sets no Gender, although its af-ZA text differs from its key.
            titl = new Title(id_Rev);
            titl.QuoteId = 6;
            titl.set_Name("", id_Rev);
            titl.set_Name("af-ZA", "Eerw");
            InnerList.Add(titl);

            // Master is the first entry with QuoteId 8. It is also one of only two entries that
            // make no af-ZA set_Name call, the other being Hon Justice.
            titl = new Title(id_Master);
            titl.QuoteId = 8;
            titl.set_Name("", id_Master);
            titl.Gender = Genders.Male;
            titl.EngOnly = true;
            InnerList.Add(titl);

            // Messrs sets Gender to Male and has its own af-ZA text.
            titl = new Title(id_Messrs);
            titl.QuoteId = 8;
            titl.set_Name("", id_Messrs);
            titl.set_Name("af-ZA", "Mnre");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            // The key text contains a slash, and the same constant is reused for the af-ZA name.
            titl = new Title(id__2_Lt);
            titl.QuoteId = 8;
            titl.set_Name("", id__2_Lt);
            titl.set_Name("af-ZA", id__2_Lt);
            InnerList.Add(titl);

            titl = new Title(id_Adv);
            titl.QuoteId = 8;
            titl.set_Name("", id_Adv);
            titl.set_Name("af-ZA", id_Adv);
            InnerList.Add(titl);

            titl = new Title(id_Adm);
            titl.QuoteId = 8;
            titl.set_Name("", id_Adm);
            titl.set_Name("af-ZA", "Adml");
            InnerList.Add(titl);

            // WO, WO1 and WO2 are three separate entries with three keys and three distinct af-ZA
            // names, so each must be looked up by its own key.
            titl = new Title(id_WO);
            titl.QuoteId = 8;
            titl.set_Name("", id_WO);
            titl.set_Name("af-ZA", "AO");
            InnerList.Add(titl);

            titl = new Title(id_WO1);
            titl.QuoteId = 8;
            titl.set_Name("", id_WO1);
            titl.set_Name("af-ZA", "AO1");
            InnerList.Add(titl);

            titl = new Title(id_WO2);
            titl.QuoteId = 8;
            titl.set_Name("", id_WO2);
            titl.set_Name("af-ZA", "AO2");
            InnerList.Add(titl);

            titl = new Title(id_A_Sea);
            titl.QuoteId = 8;
            titl.set_Name("", id_A_Sea);
            titl.set_Name("af-ZA", "B/see");
            InnerList.Add(titl);

            titl = new Title(id_Bishop);
            titl.QuoteId = 8;
            titl.set_Name("", id_Bishop);
            titl.set_Name("af-ZA", "Biskop");
            InnerList.Add(titl);

            titl = new Title(id_Bro);
            titl.QuoteId = 8;
            titl.set_Name("", id_Bro);
            titl.set_Name("af-ZA", "Br");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Brig);
            titl.QuoteId = 8;
            titl.set_Name("", id_Brig);
            titl.set_Name("af-ZA", id_Brig);
            InnerList.Add(titl);

            titl = new Title(id_Capt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Capt);
            titl.set_Name("af-ZA", "Kapt");
            InnerList.Add(titl);

            titl = new Title(id_Cdr);
            titl.QuoteId = 8;
            titl.set_Name("", id_Cdr);
            titl.set_Name("af-ZA", "Kdr");
            InnerList.Add(titl);

            // Cdre's af-ZA text is the same as Cdr's. The af-ZA name alone therefore does not tell
            // these two entries apart, while their keys do.
            titl = new Title(id_Cdre);
            titl.QuoteId = 8;
            titl.set_Name("", id_Cdre);
            titl.set_Name("af-ZA", "Kdr");
            InnerList.Add(titl);

            titl = new Title(id_Cmdt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Cmdt);
            titl.set_Name("af-ZA", "Kmdt");
            InnerList.Add(titl);

            titl = new Title(id_Chaplain);
            titl.QuoteId = 8;
            titl.set_Name("", id_Chaplain);
            titl.set_Name("af-ZA", "Kapelaan");
            InnerList.Add(titl);

            // Count is set to Male and Countess, below, to Female. Countess reuses its key text as
            // the af-ZA name, while Count gets different text.
            titl = new Title(id_Count);
            titl.QuoteId = 8;
            titl.set_Name("", id_Count);
            titl.set_Name("af-ZA", "Graf");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Countess);
            titl.QuoteId = 8;
            titl.set_Name("", id_Countess);
            titl.set_Name("af-ZA", id_Countess);
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            titl = new Title(id_Col);
            titl.QuoteId = 8;
            titl.set_Name("", id_Col);
            titl.set_Name("af-ZA", "Kol");
            InnerList.Add(titl);

            titl = new Title(id_Const);
            titl.QuoteId = 8;
            titl.set_Name("", id_Const);
            titl.set_Name("af-ZA", "Konst");
            InnerList.Add(titl);

            titl = new Title(id_Cpl);
            titl.QuoteId = 8;
            titl.set_Name("", id_Cpl);
            titl.set_Name("af-ZA", "Kpl");
            InnerList.Add(titl);

            titl = new Title(id_Cpo);
            titl.QuoteId = 8;
            titl.set_Name("", id_Cpo);
            titl.set_Name("af-ZA", "Eoo");
            InnerList.Add(titl);

            titl = new Title(id_Dr_Prof);
            titl.QuoteId = 8;
            titl.set_Name("", id_Dr_Prof);
            titl.set_Name("af-ZA", id_Dr_Prof);
            InnerList.Add(titl);

            titl = new Title(id_Drs);
            titl.QuoteId = 8;
            titl.set_Name("", id_Drs);
            titl.set_Name("af-ZA", id_Drs);
            InnerList.Add(titl);

            // First of three Afrikaans-only entries (with Edel Agbare and Vmn). Each passes an
            // empty name under the empty culture key, passes the key constant under af-ZA and sets
            // AfrOnly.
            titl = new Title(id_Ds);
            titl.QuoteId = 8;
            titl.set_Name("", "");
            titl.set_Name("af-ZA", id_Ds);
            titl.AfrOnly = true;
            InnerList.Add(titl);

            titl = new Title(id_Det_Sgt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Det_Sgt);
            titl.set_Name("af-ZA", "Spdr/Sers");
            InnerList.Add(titl);

            titl = new Title(id_Genl);
            titl.QuoteId = 8;
            titl.set_Name("", id_Genl);
            titl.set_Name("af-ZA", id_Genl);
            InnerList.Add(titl);

            // He sets Gender to Male and gets a two-word af-ZA name.
            titl = new Title(id_He);
            titl.QuoteId = 8;
            titl.set_Name("", id_He);
            titl.set_Name("af-ZA", "Sy Edele");
            titl.Gender = Genders.Male;

            InnerList.Add(titl);

            titl = new Title(id_HRH);
            titl.QuoteId = 8;
            titl.set_Name("", id_HRH);
            titl.set_Name("af-ZA", id_HRH);
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            // Hon Justice has the English-only pattern: a single set_Name call for the empty
            // culture key and EngOnly set, with no af-ZA call.
            titl = new Title(id_Hon_Justice);
            titl.QuoteId = 8;
            titl.set_Name("", id_Hon_Justice);
            titl.EngOnly = true;
            InnerList.Add(titl);

            titl = new Title(id_Insp);
            titl.QuoteId = 8;
            titl.set_Name("", id_Insp);
            titl.set_Name("af-ZA", id_Insp);
            InnerList.Add(titl);

            titl = new Title(id_Judge);
            titl.QuoteId = 8;
            titl.set_Name("", id_Judge);
            titl.set_Name("af-ZA", "Regter");
            InnerList.Add(titl);

            titl = new Title(id_Lady);
            titl.QuoteId = 8;
            titl.set_Name("", id_Lady);
            titl.set_Name("af-ZA", id_Lady);
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            titl = new Title(id_L_Cpl);
            titl.QuoteId = 8;
            titl.set_Name("", id_L_Cpl);
            titl.set_Name("af-ZA", "O/Kpl");
            InnerList.Add(titl);

            // Lord, Sir, Father, The RT/Hon, Venerable, Pte, The Hon, Estate Late and Other each
            // make an explicit af-ZA call with an empty string rather than skipping it. None of
            // them sets AfrOnly or EngOnly.
            titl = new Title(id_Lord);
            titl.QuoteId = 8;
            titl.set_Name("", id_Lord);
            titl.set_Name("af-ZA", "");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            // Ls has its own key but an af-ZA text that differs from A/Sea's only in letter case,
            // so it should be told apart by key.
            titl = new Title(id_Ls);
            titl.QuoteId = 8;
            titl.set_Name("", id_Ls);
            titl.set_Name("af-ZA", "B/See");
            InnerList.Add(titl);

            titl = new Title(id_L_Sgt);
            titl.QuoteId = 8;
            titl.set_Name("", id_L_Sgt);
            titl.set_Name("af-ZA", "O/Sers");
            InnerList.Add(titl);

            titl = new Title(id_Lt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Lt);
            titl.set_Name("af-ZA", id_Lt);
            InnerList.Add(titl);

            titl = new Title(id_Lt_Cdr);
            titl.QuoteId = 8;
            titl.set_Name("", id_Lt_Cdr);
            titl.set_Name("af-ZA", "Lt/Kdr");
            InnerList.Add(titl);

            titl = new Title(id_Lt_Col);
            titl.QuoteId = 8;
            titl.set_Name("", id_Lt_Col);
            titl.set_Name("af-ZA", "Lt/Kol");
            InnerList.Add(titl);

            titl = new Title(id_Lt_Genl);
            titl.QuoteId = 8;
            titl.set_Name("", id_Lt_Genl);
            titl.set_Name("af-ZA", id_Lt_Genl);
            InnerList.Add(titl);

            titl = new Title(id_Maj);
            titl.QuoteId = 8;
            titl.set_Name("", id_Maj);
            titl.set_Name("af-ZA", id_Maj);
            InnerList.Add(titl);

            // The af-ZA text for Maj/Genl puts the two parts in the reverse order of the key.
            titl = new Title(id_Maj_Genl);
            titl.QuoteId = 8;
            titl.set_Name("", id_Maj_Genl);
            titl.set_Name("af-ZA", "Genl/Maj");
            InnerList.Add(titl);

            titl = new Title(id_Min);
            titl.QuoteId = 8;
            titl.set_Name("", id_Min);
            titl.set_Name("af-ZA", id_Min);
            InnerList.Add(titl);

            titl = new Title(id_MP);
            titl.QuoteId = 8;
            titl.set_Name("", id_MP);
            titl.set_Name("af-ZA", "LP");
            InnerList.Add(titl);

            titl = new Title(id_Pastor);
            titl.QuoteId = 8;
            titl.set_Name("", id_Pastor);
            titl.set_Name("af-ZA", "Pastoor");
            InnerList.Add(titl);

            titl = new Title(id_President);
            titl.QuoteId = 8;
            titl.set_Name("", id_President);
            titl.set_Name("af-ZA", id_President);
            InnerList.Add(titl);

            // Prince and Princess set opposite Genders, and each has its own af-ZA text.
            titl = new Title(id_Prince);
            titl.QuoteId = 8;
            titl.set_Name("", id_Prince);
            titl.set_Name("af-ZA", "Prins");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Princess);
            titl.QuoteId = 8;
            titl.set_Name("", id_Princess);
            titl.set_Name("af-ZA", "Prinses");
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            titl = new Title(id_Rabbi);
            titl.QuoteId = 8;
            titl.set_Name("", id_Rabbi);
            titl.set_Name("af-ZA", "Rabbyn");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_R_Adm);
            titl.QuoteId = 8;
            titl.set_Name("", id_R_Adm);
            titl.set_Name("af-ZA", "S/Adml");
            InnerList.Add(titl);

            titl = new Title(id_Sea);
            titl.QuoteId = 8;
            titl.set_Name("", id_Sea);
            titl.set_Name("af-ZA", "See");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Sen);
            titl.QuoteId = 8;
            titl.set_Name("", id_Sen);
            titl.set_Name("af-ZA", id_Sen);
            InnerList.Add(titl);

            titl = new Title(id_Sgt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Sgt);
            titl.set_Name("af-ZA", "Sers");
            InnerList.Add(titl);

            titl = new Title(id_Slt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Slt);
            titl.set_Name("af-ZA", "Olt");
            InnerList.Add(titl);

            // Sr sets Gender to Female.
            titl = new Title(id_Sr);
            titl.QuoteId = 8;
            titl.set_Name("", id_Sr);
            titl.set_Name("af-ZA", "Su");
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            titl = new Title(id_S_Sgt);
            titl.QuoteId = 8;
            titl.set_Name("", id_S_Sgt);
            titl.set_Name("af-ZA", "S/Ser");
            InnerList.Add(titl);

            titl = new Title(id_Sir);
            titl.QuoteId = 8;
            titl.set_Name("", id_Sir);
            titl.set_Name("af-ZA", "");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Vice_Adm);
            titl.QuoteId = 8;
            titl.set_Name("", id_Vice_Adm);
            titl.set_Name("af-ZA", "Vise/Adml");
            InnerList.Add(titl);

            titl = new Title(id_Father);
            titl.QuoteId = 8;
            titl.set_Name("", id_Father);
            titl.set_Name("af-ZA", "");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_The_RT_Hon);
            titl.QuoteId = 8;
            titl.set_Name("", id_The_RT_Hon);
            titl.set_Name("af-ZA", "");
            InnerList.Add(titl);

            titl = new Title(id_Venerable);
            titl.QuoteId = 8;
            titl.set_Name("", id_Venerable);
            titl.set_Name("af-ZA", "");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            // King and Queen follow the same pattern as Prince and Princess: opposite Genders,
            // with distinct af-ZA names.
            titl = new Title(id_King);
            titl.QuoteId = 8;
            titl.set_Name("", id_King);
            titl.set_Name("af-ZA", "Koning");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Queen);
            titl.QuoteId = 8;
            titl.set_Name("", id_Queen);
            titl.set_Name("af-ZA", "Koningin");
            titl.Gender = Genders.Female;
            InnerList.Add(titl);

            // Second Afrikaans-only entry, built the same way as Ds.
            titl = new Title(id_Edel_Agbare);
            titl.QuoteId = 8;
            titl.set_Name("", "");
            titl.set_Name("af-ZA", id_Edel_Agbare);
            titl.AfrOnly = true;
            InnerList.Add(titl);

            titl = new Title(id_Pte);
            titl.QuoteId = 8;
            titl.set_Name("", id_Pte);
            titl.set_Name("af-ZA", "");
            InnerList.Add(titl);

            titl = new Title(id_Ens);
            titl.QuoteId = 8;
            titl.set_Name("", id_Ens);
            titl.set_Name("af-ZA", "Vdg");
            InnerList.Add(titl);

            titl = new Title(id_PO);
            titl.QuoteId = 8;
            titl.set_Name("", id_PO);
            titl.set_Name("af-ZA", "Oo");
            InnerList.Add(titl);

            titl = new Title(id_Det_Wo);
            titl.QuoteId = 8;
            titl.set_Name("", id_Det_Wo);
            titl.set_Name("af-ZA", "Spdr/Ao");
            InnerList.Add(titl);

            titl = new Title(id_F_Sgt);
            titl.QuoteId = 8;
            titl.set_Name("", id_F_Sgt);
            titl.set_Name("af-ZA", "V/Sers");
            InnerList.Add(titl);

            titl = new Title(id_AMN);
            titl.QuoteId = 8;
            titl.set_Name("", id_AMN);
            titl.set_Name("af-ZA", "Wrn");
            titl.Gender = Genders.Male;
            InnerList.Add(titl);

            titl = new Title(id_Supt);
            titl.QuoteId = 8;
            titl.set_Name("", id_Supt);
            titl.set_Name("af-ZA", id_Supt);
            InnerList.Add(titl);

            // Vmn combines AfrOnly with Genders.Male. The other two Afrikaans-only entries set no
            // Gender.
            titl = new Title(id_Vmn);
            titl.QuoteId = 8;
            titl.set_Name("", "");
            titl.set_Name("af-ZA", id_Vmn);
            titl.Gender = Genders.Male;
            titl.AfrOnly = true;
            InnerList.Add(titl);

            titl = new Title(id_The_Hon);
            titl.QuoteId = 8;
            titl.set_Name("", id_The_Hon);
            titl.set_Name("af-ZA", "");
            InnerList.Add(titl);

            // Estate Late sets no Gender and has an empty af-ZA name.
            titl = new Title(id_Estate_Late);
            titl.QuoteId = 8;
            titl.set_Name("", id_Estate_Late);
            titl.set_Name("af-ZA", "");
            InnerList.Add(titl);

            // Added last, so it follows every other entry in InnerList order.
            titl = new Title(id_Other);
            titl.QuoteId = 8;
            titl.set_Name("", id_Other);
            titl.set_Name("af-ZA", "");
            InnerList.Add(titl);
        }

        /// <summary>
        /// Returns the shared list and builds it only when _default is still null. Every later call
        /// returns the instance already stored, so all accessors see the same Title objects.
        /// </summary>
        public static Titles Items
        {
            get {
                if (_default == null)
                {
                    _default = new Titles();
                }
                return _default;
            }
        }

        /// <summary>
        /// Each named accessor passes its constant to the Items indexer, so the first one used
        /// builds the list. What happens for a key that is not in the list is up to the base
        /// class's indexer.
        /// </summary>
        public static Title Miss
        {
            get { return Items[id_Miss]; }
        }
        public static Title Mr
        {
            get { return Items[id_Mr]; }
        }
        public static Title Mrs
        {
            get { return Items[id_Mrs]; }
        }
        public static Title Ms
        {
            get { return Items[id_Ms]; }
        }
        public static Title Dr
        {
            get { return Items[id_Dr]; }
        }
        public static Title Prof
        {
            get { return Items[id_Prof]; }
        }
        public static Title Rev
        {
            get { return Items[id_Rev]; }
        }
        public static Title Master
        {
            get { return Items[id_Master]; }
        }
        public static Title Messrs
        {
            get { return Items[id_Messrs]; }
        }
        /// <summary>
        /// The leading underscore is needed because a C# identifier cannot start with a digit. The
        /// key itself is "2/Lt".
        /// </summary>
        public static Title _2_Lt
        {
            get { return Items[id__2_Lt]; }
        }
        public static Title Adv
        {
            get { return Items[id_Adv]; }
        }
        public static Title Adm
        {
            get { return Items[id_Adm]; }
        }
        public static Title WO
        {
            get { return Items[id_WO]; }
        }
        public static Title WO1
        {
            get { return Items[id_WO1]; }
        }
        public static Title WO2
        {
            get { return Items[id_WO2]; }
        }
        public static Title A_Sea
        {
            get { return Items[id_A_Sea]; }
        }
        public static Title Bishop
        {
            get { return Items[id_Bishop]; }
        }
        public static Title Bro
        {
            get { return Items[id_Bro]; }
        }
        public static Title Brig
        {
            get { return Items[id_Brig]; }
        }
        public static Title Capt
        {
            get { return Items[id_Capt]; }
        }
        public static Title Cdr
        {
            get { return Items[id_Cdr]; }
        }
        public static Title Cdre
        {
            get { return Items[id_Cdre]; }
        }
        public static Title Cmdt
        {
            get { return Items[id_Cmdt]; }
        }
        public static Title Chaplain
        {
            get { return Items[id_Chaplain]; }
        }
        public static Title Count
        {
            get { return Items[id_Count]; }
        }
        public static Title Countess
        {
            get { return Items[id_Countess]; }
        }
        public static Title Col
        {
            get { return Items[id_Col]; }
        }
        /// <summary>
        /// The name Const does not clash with the keyword const because C# keywords are
        /// case-sensitive.
        /// </summary>
        public static Title Const
        {
            get { return Items[id_Const]; }
        }
        public static Title Cpl
        {
            get { return Items[id_Cpl]; }
        }
        public static Title Cpo
        {
            get { return Items[id_Cpo]; }
        }
        public static Title Dr_Prof
        {
            get { return Items[id_Dr_Prof]; }
        }
        public static Title Drs
        {
            get { return Items[id_Drs]; }
        }
        /// <summary>
        /// Passes the same constant that was given to the Title constructor, not the empty name set
        /// under the empty culture key.
        /// </summary>
        public static Title Ds
        {
            get { return Items[id_Ds]; }
        }
        public static Title Det_Sgt
        {
            get { return Items[id_Det_Sgt]; }
        }
        public static Title Genl
        {
            get { return Items[id_Genl]; }
        }
        public static Title He
        {
            get { return Items[id_He]; }
        }
        public static Title HRH
        {
            get { return Items[id_HRH]; }
        }
        public static Title Hon_Justice
        {
            get { return Items[id_Hon_Justice]; }
        }
        public static Title Insp
        {
            get { return Items[id_Insp]; }
        }
        public static Title Judge
        {
            get { return Items[id_Judge]; }
        }
        public static Title Lady
        {
            get { return Items[id_Lady]; }
        }
        public static Title L_Cpl
        {
            get { return Items[id_L_Cpl]; }
        }
        public static Title Lord
        {
            get { return Items[id_Lord]; }
        }
        public static Title Ls
        {
            get { return Items[id_Ls] ; }
        }
        public static Title L_Sgt
        {
            get { return Items[id_L_Sgt]; }
        }
        public static Title Lt
        {
            get { return Items[id_Lt]; }
        }
        public static Title Lt_Cdr
        {
            get { return Items[id_Lt_Cdr]; }
        }
        public static Title Lt_Col
        {
            get { return Items[id_Lt_Col]; }
        }
        public static Title Lt_Genl
        {
            get { return Items[id_Lt_Genl]; }
        }
        public static Title Maj
        {
            get { return Items[id_Maj]; }
        }
        public static Title Maj_Genl
        {
            get { return Items[id_Maj_Genl]; }
        }
        public static Title Min
        {
            get { return Items[id_Min]; }
        }
        public static Title MP
        {
            get { return Items[id_MP]; }
        }
        public static Title Pastor
        {
            get { return Items[id_Pastor]; }
        }
        public static Title President
        {
            get { return Items[id_President]; }
        }
        public static Title Prince
        {
            get { return Items[id_Prince]; }
        }
        public static Title Princess
        {
            get { return Items[id_Princess]; }
        }
        public static Title Rabbi
        {
            get { return Items[id_Rabbi]; }
        }
        public static Title R_Adm
        {
            get { return Items[id_R_Adm]; }
        }
        public static Title Sea
        {
            get { return Items[id_Sea]; }
        }
        public static Title Sen
        {
            get { return Items[id_Sen]; }
        }
        public static Title Sgt
        {
            get { return Items[id_Sgt]; }
        }
        public static Title Slt
        {
            get { return Items[id_Slt]; }
        }
        public static Title Sr
        {
            get { return Items[id_Sr]; }
        }
        public static Title S_Sgt
        {
            get { return Items[id_S_Sgt] ; }
        }
        public static Title Sir
        {
            get { return Items[id_Sir] ; }
        }
        public static Title Vice_Adm
        {
            get { return Items[id_Vice_Adm]; }
        }
        public static Title Father
        {
            get { return Items[id_Father]; }
        }
        public static Title The_RT_Hon
        {
            get { return Items[id_The_RT_Hon]; }
        }
        public static Title Venerable
        {
            get { return Items[id_Venerable]; }
        }
        public static Title King
        {
            get { return Items[id_King]; }
        }
        public static Title Queen
        {
            get { return Items[id_Queen]; }
        }
        /// <summary>
        /// Like Ds and Vmn, this accessor looks up an Afrikaans-only entry by the key constant.
        /// </summary>
        public static Title Edel_Agbare
        {
            get { return Items[id_Edel_Agbare]; }
        }
        public static Title Pte
        {
            get { return Items[id_Pte]; }
        }
        public static Title Ens
        {
            get { return Items[id_Ens]; }
        }
        public static Title PO
        {
            get { return Items[id_PO]; }
        }
        public static Title Det_Wo
        {
            get { return Items[id_Det_Wo]; }
        }
        public static Title F_Sgt
        {
            get { return Items[id_F_Sgt]; }
        }
        public static Title AMN
        {
            get { return Items[id_AMN]; }
        }
        public static Title Supt
        {
            get { return Items[id_Supt]; }
        }
        public static Title Vmn
        {
            get { return Items[id_Vmn] ; }
        }
        public static Title The_Hon
        {
            get { return Items[id_The_Hon] ; }
        }
        public static Title Estate_Late
        {
            get { return Items[id_Estate_Late]; }
        }
        /// <summary>
        /// Resolves the entry that the constructor adds last.
        /// </summary>
        public static Title Other
        {
            get { return Items[id_Other]; }
        }

        /// <summary>
        /// The new modifier marks this as hiding a GetItem inherited from the base list. Being
        /// static, it needs no instance and always looks in the shared Items list. Example:
        /// GetItem(Titles.id_Sgt) returns the same object as Titles.Sgt, because both pass "Sgt" to
        /// the same indexer on the same instance.
        /// </summary>
        public static new Title GetItem(string key)
        {
            return Items[key];
        }
    }
}
