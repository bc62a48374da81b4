/*
 * Defines a fixed catalogue of 24 fund managers, plus a holder that pairs one manager with a
 * decimal Split. FundManagerTypes fills its list in a private constructor, and Items creates that
 * list on first read and returns the same instance afterwards. The named static accessors all read
 * through Items, so any of them can trigger that first construction. Each FundManagerType keeps
 * its names in a per-instance dictionary keyed by culture name, with "" as the neutral key. Name
 * and ToString resolve through get_Name using the current thread's culture.
 */
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.Collections.ObjectModel;

namespace EvvaRex.SalesGear.Domain.Work.Funds.Info
{
    /// <summary>
    /// One manager's share of a fund, as given by Split.
    /// </summary>
    public class FundManagerInfo
    {
        /// <summary>
        /// The setter is protected, so the value can be assigned only from this class or a
        /// subclass.
        /// </summary>
        public virtual FundManagerType FundManager { get; protected set; }
        /// <summary>
        /// Held as decimal, so base-10 fractions such as 0.1 are stored exactly rather than rounded
        /// as binary floating point.
        /// </summary>
        public virtual decimal Split { get; protected set; }
    }
   
    /// <summary>
    /// Fixed, in-code list of fund managers, built once on first use. Names are in code, not loaded
    /// from data.
    /// </summary>
    public class FundManagerTypes : ReferenceObjectList<FundManagerType, int>
    {
        /// <summary>
        /// A single static field shared by all threads; it stays null until Items is first read.
        /// </summary>
        private static FundManagerTypes _default;

        /// <summary>
        /// Each entry's id matches its id_ constant. Adding a manager needs a new constant, an
        /// entry here, and an accessor below.
        /// </summary>
        private FundManagerTypes()
        {
            // One variable is reused, but each block assigns a new object before adding it, so the
            // list holds 24 distinct instances.
            FundManagerType fundManagerType;

            // Other is added first with id 0, so the list position and the id agree from the
            // start.
            fundManagerType = new FundManagerType(id_Other);
            fundManagerType.set_Name("", "Other");
            // An empty Afrikaans name is stored, so get_Name falls back to the English name for
            // af-ZA.
            fundManagerType.set_Name("af-ZA", "");
            // Adding to InnerList directly is the only way entries get into the list; nothing
            // outside this constructor adds to it.
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_MELREVIK);
            fundManagerType.set_Name("", "MELREVIK");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Investec);
            fundManagerType.set_Name("", "Investec");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_SIM);
            fundManagerType.set_Name("", "SIM");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Prudential);
            fundManagerType.set_Name("", "Prudential");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Coronation);
            fundManagerType.set_Name("", "Coronation");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_RMB);
            fundManagerType.set_Name("", "RMB");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Element);
            fundManagerType.set_Name("", "Element");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Polaris);
            fundManagerType.set_Name("", "Polaris");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Marriott);
            fundManagerType.set_Name("", "Marriott");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Cadiz);
            fundManagerType.set_Name("", "Cadiz");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Stanlib);
            fundManagerType.set_Name("", "Stanlib");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_SEI);
            fundManagerType.set_Name("", "SEI");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Acadian);
            fundManagerType.set_Name("", "Acadian");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Bernstein);
            fundManagerType.set_Name("", "Bernstein");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Blackrock);
            fundManagerType.set_Name("", "Blackrock");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Alliance);
            fundManagerType.set_Name("", "Alliance");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_FischerFrancis);
            fundManagerType.set_Name("", "Fischer Francis");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            // This entry is separate from SIM (id 3): it has its own id, 18, and its display name
            // keeps the parentheses that the identifier spells as underscores.
            fundManagerType = new FundManagerType(id_SIM_Sanlam_);
            fundManagerType.set_Name("", "SIM(Sanlam)");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Foord);
            fundManagerType.set_Name("", "Foord");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_Nedgroup);
            fundManagerType.set_Name("", "Nedgroup");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_RE_CM);
            fundManagerType.set_Name("", "RE-CM");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            fundManagerType = new FundManagerType(id_AllanGray);
            fundManagerType.set_Name("", "Allan Gray");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);

            // Gryphon is the last entry, with id 23, which gives 24 entries in total; the Gryphon
            // accessor's Items[23] depends on this add having run.
            fundManagerType = new FundManagerType(id_Gryphon);
            fundManagerType.set_Name("", "Gryphon");
            fundManagerType.set_Name("af-ZA", "");
            this.InnerList.Add(fundManagerType);
        }

        /// <summary>
        /// Gets the single static instance of Fund Manager Types.
        /// </summary>
        /// <value>The items.</value>
        public static FundManagerTypes Items
        {
            get
            {
                // Lazily created on first access. No locking is done around the check.
                if (_default == null)
                {
                    // The constructor is private, so this line is the only place a
                    // FundManagerTypes list is created.
                    _default = new FundManagerTypes();
                }
                // Later reads return this same object, so every accessor shares one list and one
                // set of FundManagerType objects, and a set_Name call on one entry is seen by
                // every reader.
                return _default;
            }
        }

        /// <summary>
        /// Ids run from 0 to 23 with no gaps, in the same order as the entries added in the
        /// constructor.
        /// </summary>
        public const int id_Other = 0;
        /// <summary>
        /// These are const, so callers in other assemblies get the numbers copied in at compile
        /// time; changing a value means rebuilding those callers too.
        /// </summary>
        public const int id_MELREVIK = 1;
        public const int id_Investec = 2;
        public const int id_SIM = 3;
        public const int id_Prudential = 4;
        public const int id_Coronation = 5;
        public const int id_RMB = 6;
        public const int id_Element = 7;
        public const int id_Polaris = 8;
        public const int id_Marriott = 9;
        public const int id_Cadiz = 10;
        public const int id_Stanlib = 11;
        public const int id_SEI = 12;
        public const int id_Acadian = 13;
        public const int id_Bernstein = 14;
        public const int id_Blackrock = 15;
        public const int id_Alliance = 16;
        public const int id_FischerFrancis = 17;
        public const int id_SIM_Sanlam_ = 18;
        public const int id_Foord = 19;
        public const int id_Nedgroup = 20;
        public const int id_RE_CM = 21;
        public const int id_AllanGray = 22;
        public const int id_Gryphon = 23;

        /// <summary>
        /// The accessors index Items with literal numbers rather than the id_ constants, so both
        /// must change together.
        /// </summary>
        public static FundManagerType Other
        {
            get
            {
                // Reading any accessor goes through Items, so the first call to, for example,
                // Other builds the whole 24-entry list before returning entry 0.
                return Items[0];
            }
        }

        public static FundManagerType MELREVIK
        {
            get
            {
                return Items[1];
            }
        }

        public static FundManagerType Investec
        {
            get
            {
                return Items[2];
            }
        }

        public static FundManagerType SIM
        {
            get
            {
                return Items[3];
            }
        }

        public static FundManagerType Prudential
        {
            get
            {
                return Items[4];
            }
        }

        public static FundManagerType Coronation
        {
            get
            {
                return Items[5];
            }
        }

        public static FundManagerType RMB
        {
            get
            {
                return Items[6];
            }
        }

        public static FundManagerType Element
        {
            get
            {
                return Items[7];
            }
        }

        public static FundManagerType Polaris
        {
            get
            {
                return Items[8];
            }
        }

        public static FundManagerType Marriott
        {
            get
            {
                return Items[9];
            }
        }

        public static FundManagerType Cadiz
        {
            get
            {
                return Items[10];
            }
        }

        public static FundManagerType Stanlib
        {
            get
            {
                return Items[11];
            }
        }

        public static FundManagerType SEI
        {
            get
            {
                return Items[12];
            }
        }

        public static FundManagerType Acadian
        {
            get
            {
                return Items[13];
            }
        }

        public static FundManagerType Bernstein
        {
            get
            {
                return Items[14];
            }
        }

        public static FundManagerType Blackrock
        {
            get
            {
                return Items[15];
            }
        }

        public static FundManagerType Alliance
        {
            get
            {
                return Items[16];
            }
        }

        public static FundManagerType FischerFrancis
        {
            get
            {
                return Items[17];
            }
        }

        /// <summary>
        /// Returns entry 18, the Sanlam one, not the SIM entry at Items[3].
        /// </summary>
        public static FundManagerType SIM_Sanlam_
        {
            get
            {
                return Items[18];
            }
        }
        public static FundManagerType Foord
        {
            get
            {
                return Items[19];
            }
        }
        public static FundManagerType Nedgroup
        {
            get
            {
                return Items[20];
            }
        }
        public static FundManagerType RE_CM
        {
            get
            {
                return Items[21];
            }
        }
        public static FundManagerType AllanGray
        {
            get
            {
                return Items[22];
            }
        }
        public static FundManagerType Gryphon
        {
            get
            {
                // New managers appended after this entry keep the indices 0 to 23 unchanged, so
                // the existing accessors keep returning the same entries.
                return Items[23];
            }
        }
    }
    /// <summary>
    /// Links this type to its list through the Collection attribute.
    /// </summary>
    [Core.Collection(typeof(Domain.Work.Funds.Info.FundManagerTypes))]
    public class FundManagerType : Core.XmlReferenceObject<int>
    {
        #region Contructors
        /// <summary>
        /// The id is handed straight to the base class, and this constructor adds no range check of
        /// its own, so ids outside 0 to 23 are not rejected here.
        /// </summary>
        public FundManagerType(int refId) :
            base(refId)
        {
            // do nothing
        }
        #endregion

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // Under af-ZA this still yields the English text, because every stored af-ZA value is
            // empty and get_Name then falls back to the neutral entry.
            get
            {
                // Resolves the name for the current thread's culture each time it is read, so the
                // result can differ between threads.
                return this.get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            }
        }

        /// <summary>
        /// Keys are culture names such as "af-ZA", and "" holds the neutral name. Each instance has
        /// its own dictionary, so names set on one manager do not affect another.
        /// </summary>
        private IDictionary<string, string> _Name = new Dictionary<string, string>();
        /// <summary>
        /// en-ZA always reads the culture-neutral entry stored under the empty key. Other cultures
        /// try their own key first. A miss or an empty value triggers the fallback to the neutral
        /// entry. If neither key exists, null is returned.
        /// </summary>
        public string get_Name(string culture)
        {
            // This starting value never survives: TryGetValue always assigns its out parameter,
            // and on a missing key it assigns null.
            string s="";
            // An exact, case-sensitive comparison, so "en-za" takes the other branch. For the
            // current data it still ends up at the neutral name through the fallback.
            if (culture == "en-ZA")
            {
                // If the neutral key was never set, s becomes null and null is returned.
                this._Name.TryGetValue("", out s);
                return s;
            }
            else
            {
                // The invariant culture's Name is "", so under it this first lookup already hits
                // the neutral entry.
                this._Name.TryGetValue(culture, out s);
                // Worked example: get_Name("af-ZA") on Investec finds "", which counts as empty,
                // so the second lookup returns "Investec". A culture with no key at all, such as
                // "fr-FR", leaves s null and takes the same fallback.
                if (string.IsNullOrEmpty(s))
                    this._Name.TryGetValue("", out s);
                return s;
            }

        }
        /// <summary>
        /// Overwrites any earlier value for the same culture.
        /// </summary>
        public void set_Name(string culture, string value)
        {
            // The dictionary indexer throws ArgumentNullException for a null culture; an empty
            // string is accepted and sets the neutral name.
            _Name[culture] = value;
        }
        public override string ToString()
        {
            // Follows the current thread's culture, so the same object can print differently on
            // different threads, and it returns null if no neutral name was set.
            return Name;
        }
    }
}
