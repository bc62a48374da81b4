/*
 * Holds a fixed list of tax offices keyed by integer id and built on first use; each office
 * carries only a name, which is not localized. Items creates the TaxOffices instance on first
 * read, and the numbered static properties and GetItem look entries up by integer in it. ToString
 * on an entry returns its Office text, so an id can be turned into a display name with one lookup.
 */
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    public class TaxOffices : ReferenceObjectList<TaxOffice, int>
    {
        /// <summary>
        /// Ids run from 1 to 42 but skip 31, giving 41 constants. Each constant name is "id_"
        /// followed by an underscore and the number.
        /// </summary>
        public const int id__1 = 1;
        public const int id__2 = 2;
        public const int id__3 = 3;
        public const int id__4 = 4;
        public const int id__5 = 5;
        public const int id__6 = 6;
        public const int id__7 = 7;
        public const int id__8 = 8;
        public const int id__9 = 9;
        public const int id__10 = 10;
        public const int id__11 = 11;
        public const int id__12 = 12;
        public const int id__13 = 13;
        public const int id__14 = 14;
        public const int id__15 = 15;
        public const int id__16 = 16;
        public const int id__17 = 17;
        public const int id__18 = 18;
        public const int id__19 = 19;
        public const int id__20 = 20;
        public const int id__21 = 21;
        public const int id__22 = 22;
        public const int id__23 = 23;
        public const int id__24 = 24;
        public const int id__25 = 25;
        public const int id__26 = 26;
        public const int id__27 = 27;
        public const int id__28 = 28;
        public const int id__29 = 29;
        /// <summary>
        /// After 30 the next constant is 32. There is no id__31, no entry and no _31 property, so a
        /// lookup with 31 fails like any other unknown key.
        /// </summary>
        public const int id__30 = 30;
        public const int id__32 = 32;
        public const int id__33 = 33;
        public const int id__34 = 34;
        public const int id__35 = 35;
        public const int id__36 = 36;
        public const int id__37 = 37;
        public const int id__38 = 38;
        public const int id__39 = 39;
        public const int id__40 = 40;
        public const int id__41 = 41;
        public const int id__42 = 42;

        #region singleton

        /// <summary>
        /// Null until Items is first read, then holds the single shared list.
        /// </summary>
        private static TaxOffices _default;
        /// <summary>
        /// Adds 41 entries in ascending id order, each keyed by its constant with only Office set.
        /// Unlike the string-keyed lists alongside it, there is no per-culture text here.
        /// </summary>
        private TaxOffices()
        {
            // Reassigned for every entry. Each block creates a fresh TaxOffice, so no two keys
            // share an object.
            TaxOffice item = null;
            item = new TaxOffice(id__1);
            // Office names are plain strings, so the same text is returned whatever the thread's
            // culture.
            item.Office = "Alberton";
            InnerList.Add(item);

            item = new TaxOffice(id__2);
            item.Office = "Beaufort West";
            InnerList.Add(item);

            item = new TaxOffice(id__3);
            item.Office = "Bellville";
            InnerList.Add(item);

            item = new TaxOffice(id__4);
            item.Office = "Benoni";
            InnerList.Add(item);

            item = new TaxOffice(id__5);
            item.Office = "Bloemfontein";
            InnerList.Add(item);

            item = new TaxOffice(id__6);
            item.Office = "Boksburg";
            InnerList.Add(item);

            item = new TaxOffice(id__7);
            item.Office = "Brakpan";
            InnerList.Add(item);

            // Example: id 8 maps to "Cape Town", so TaxOffices._8.ToString() returns "Cape Town".
            item = new TaxOffice(id__8);
            item.Office = "Cape Town";
            InnerList.Add(item);

            item = new TaxOffice(id__9);
            item.Office = "Durban";
            InnerList.Add(item);

            item = new TaxOffice(id__10);
            item.Office = "East London";
            InnerList.Add(item);

            item = new TaxOffice(id__11);
            item.Office = "George";
            InnerList.Add(item);

            item = new TaxOffice(id__12);
            item.Office = "Germiston";
            InnerList.Add(item);

            item = new TaxOffice(id__13);
            item.Office = "Giyani";
            InnerList.Add(item);

            item = new TaxOffice(id__14);
            item.Office = "Johannesburg";
            InnerList.Add(item);

            item = new TaxOffice(id__15);
            item.Office = "Kimberley";
            InnerList.Add(item);

            item = new TaxOffice(id__16);
            item.Office = "Klerksdorp";
            InnerList.Add(item);

            item = new TaxOffice(id__17);
            item.Office = "Kroonstad";
            InnerList.Add(item);

            item = new TaxOffice(id__18);
            item.Office = "Krugersdorp";
            InnerList.Add(item);

            item = new TaxOffice(id__19);
            item.Office = "Lebowa";
            InnerList.Add(item);

            item = new TaxOffice(id__20);
            item.Office = "Mmabatho";
            InnerList.Add(item);

            item = new TaxOffice(id__21);
            item.Office = "Mount Edgecombe";
            InnerList.Add(item);

            item = new TaxOffice(id__22);
            item.Office = "Nigel";
            InnerList.Add(item);

            item = new TaxOffice(id__23);
            item.Office = "Nelspruit";
            InnerList.Add(item);

            item = new TaxOffice(id__24);
            item.Office = "Oudtshoorn";
            InnerList.Add(item);

            // Example: GetItem(25).Office returns "Pietermaritzburg".
            item = new TaxOffice(id__25);
            item.Office = "Pietermaritzburg";
            InnerList.Add(item);

            item = new TaxOffice(id__26);
            item.Office = "Polokwane";
            InnerList.Add(item);

            item = new TaxOffice(id__27);
            item.Office = "Port Elizabeth";
            InnerList.Add(item);

            item = new TaxOffice(id__28);
            item.Office = "Pretoria";
            InnerList.Add(item);

            item = new TaxOffice(id__29);
            item.Office = "Randburg";
            InnerList.Add(item);

            item = new TaxOffice(id__30);
            item.Office = "Randfontein";
            InnerList.Add(item);

            // The entry added after 30 ("Randfontein") is keyed 32 ("Rustenburg"). The gap exists
            // only in the keys; nothing is added for 31.
            item = new TaxOffice(id__32);
            item.Office = "Rustenburg";
            InnerList.Add(item);

            item = new TaxOffice(id__33);
            item.Office = "Sibasa";
            InnerList.Add(item);

            item = new TaxOffice(id__34);
            item.Office = "Springs";
            InnerList.Add(item);

            item = new TaxOffice(id__35);
            item.Office = "Standerton";
            InnerList.Add(item);

            item = new TaxOffice(id__36);
            item.Office = "Uitenhage";
            InnerList.Add(item);

            item = new TaxOffice(id__37);
            item.Office = "Umlazi";
            InnerList.Add(item);

            item = new TaxOffice(id__38);
            item.Office = "Umtata";
            InnerList.Add(item);

            item = new TaxOffice(id__39);
            item.Office = "Vereeniging";
            InnerList.Add(item);

            item = new TaxOffice(id__40);
            item.Office = "Welkom";
            InnerList.Add(item);

            item = new TaxOffice(id__41);
            item.Office = "Witbank";
            InnerList.Add(item);

            // Last entry. 42 is the highest key, so zero, negatives and any value above 42 are all
            // unknown.
            item = new TaxOffice(id__42);
            item.Office = "Worcester";
            InnerList.Add(item);
        }

        /// <summary>
        /// The first read runs the private constructor and caches the list; later reads return the
        /// same instance, so all numbered properties share its entries.
        /// </summary>
        public static TaxOffices Items
        {
            get
            {
                if (_default == null)
                {
                    // The constructor adds all 41 entries before the instance is stored in
                    // _default and returned.
                    _default = new TaxOffices();
                }
                return _default;
            }
        }

        /// <summary>
        /// Each numbered property reads Items with the matching constant; _1 returns the "Alberton"
        /// entry.
        /// </summary>
        public static TaxOffice _1
        {
            get
            {
                return TaxOffices.Items[id__1];
            }
        }
        public static TaxOffice _2
        {
            get
            {
                return TaxOffices.Items[id__2];
            }
        }
        public static TaxOffice _3
        {
            get
            {
                return TaxOffices.Items[id__3];
            }
        }
        public static TaxOffice _4
        {
            get
            {
                return TaxOffices.Items[id__4];
            }
        }
        /// <summary>
        /// Returns the entry whose Office is "Bloemfontein", via Items[5].
        /// </summary>
        public static TaxOffice _5
        {
            get
            {
                return TaxOffices.Items[id__5];
            }
        }
        public static TaxOffice _6
        {
            get
            {
                return TaxOffices.Items[id__6];
            }
        }
        public static TaxOffice _7
        {
            get
            {
                return TaxOffices.Items[id__7];
            }
        }
        public static TaxOffice _8
        {
            get
            {
                return TaxOffices.Items[id__8];
            }
        }
        /// <summary>
        /// Returns the entry whose Office is "Durban", via Items[9].
        /// </summary>
        public static TaxOffice _9
        {
            get
            {
                return TaxOffices.Items[id__9];
            }
        }
        public static TaxOffice _10
        {
            get
            {
                return TaxOffices.Items[id__10];
            }
        }
        public static TaxOffice _11
        {
            get
            {
                return TaxOffices.Items[id__11];
            }
        }
        public static TaxOffice _12
        {
            get
            {
                return TaxOffices.Items[id__12];
            }
        }
        public static TaxOffice _13
        {
            get
            {
                return TaxOffices.Items[id__13];
            }
        }
        /// <summary>
        /// Example: _14 looks up Items[14] and returns the "Johannesburg" entry.
        /// </summary>
        public static TaxOffice _14
        {
            get
            {
                return TaxOffices.Items[id__14];
            }
        }
        public static TaxOffice _15
        {
            get
            {
                return TaxOffices.Items[id__15];
            }
        }
        public static TaxOffice _16
        {
            get
            {
                return TaxOffices.Items[id__16];
            }
        }
        public static TaxOffice _17
        {
            get
            {
                return TaxOffices.Items[id__17];
            }
        }
        public static TaxOffice _18
        {
            get
            {
                return TaxOffices.Items[id__18];
            }
        }
        public static TaxOffice _19
        {
            get
            {
                return TaxOffices.Items[id__19];
            }
        }
        /// <summary>
        /// Returns the "Mmabatho" entry, via Items[20].
        /// </summary>
        public static TaxOffice _20
        {
            get
            {
                return TaxOffices.Items[id__20];
            }
        }
        public static TaxOffice _21
        {
            get
            {
                return TaxOffices.Items[id__21];
            }
        }
        public static TaxOffice _22
        {
            get
            {
                return TaxOffices.Items[id__22];
            }
        }
        public static TaxOffice _23
        {
            get
            {
                return TaxOffices.Items[id__23];
            }
        }
        public static TaxOffice _24
        {
            get
            {
                return TaxOffices.Items[id__24];
            }
        }
        public static TaxOffice _25
        {
            get
            {
                return TaxOffices.Items[id__25];
            }
        }
        public static TaxOffice _26
        {
            get
            {
                return TaxOffices.Items[id__26];
            }
        }
        public static TaxOffice _27
        {
            get
            {
                return TaxOffices.Items[id__27];
            }
        }
        /// <summary>
        /// Returns the "Pretoria" entry, via Items[28].
        /// </summary>
        public static TaxOffice _28
        {
            get
            {
                return TaxOffices.Items[id__28];
            }
        }
        public static TaxOffice _29
        {
            get
            {
                return TaxOffices.Items[id__29];
            }
        }
        public static TaxOffice _30
        {
            get
            {
                return TaxOffices.Items[id__30];
            }
        }
        /// <summary>
        /// Follows _30 directly; no property exists for 31, so callers needing that key must use
        /// GetItem and will not find an entry.
        /// </summary>
        public static TaxOffice _32
        {
            get
            {
                return TaxOffices.Items[id__32];
            }
        }
        public static TaxOffice _33
        {
            get
            {
                return TaxOffices.Items[id__33];
            }
        }
        public static TaxOffice _34
        {
            get
            {
                return TaxOffices.Items[id__34];
            }
        }
        public static TaxOffice _35
        {
            get
            {
                return TaxOffices.Items[id__35];
            }
        }
        public static TaxOffice _36
        {
            get
            {
                return TaxOffices.Items[id__36];
            }
        }
        public static TaxOffice _37
        {
            get
            {
                return TaxOffices.Items[id__37];
            }
        }
        public static TaxOffice _38
        {
            get
            {
                return TaxOffices.Items[id__38];
            }
        }
        public static TaxOffice _39
        {
            get
            {
                return TaxOffices.Items[id__39];
            }
        }
        /// <summary>
        /// Returns the "Welkom" entry, via Items[40].
        /// </summary>
        public static TaxOffice _40
        {
            get
            {
                return TaxOffices.Items[id__40];
            }
        }
        public static TaxOffice _41
        {
            get
            {
                return TaxOffices.Items[id__41];
            }
        }
        /// <summary>
        /// The highest numbered shortcut; returns the "Worcester" entry.
        /// </summary>
        public static TaxOffice _42
        {
            get
            {
                return TaxOffices.Items[id__42];
            }
        }

        /// <summary>
        /// Return a TaxOffice based on its reference identifier key
        /// </summary>
        /// <param name="key">Reference identifier</param>
        /// <returns>The TaxOffice with the specified reference identifier key</returns>
        /// <exception cref="KeyNotFoundException">Thrown if no item exists for the specified reference identifier key</exception>
        public static TaxOffice GetItem(int key)
        {
            // Example: GetItem(28).Office is "Pretoria", while GetItem(31) finds no entry and
            // fails as documented above.
            return Items[key];
        }
        #endregion
    }

    /// <summary>
    /// One tax office. Its only data is the integer reference id passed to the base and the Office
    /// text.
    /// </summary>
    [CollectionAttribute(typeof(TaxOffices))]
    public class TaxOffice : XmlReferenceObject<int>
    {
        #region Domain properties
        /// <summary>
        /// Null until assigned; the list constructor sets it for each entry it creates.
        /// </summary>
        private string _Office;
        #endregion

        #region Localized properties
        #endregion

        /// <summary>
        /// Passes refId to the base and leaves Office null, so the caller must assign Office for
        /// ToString to return text.
        /// </summary>
        public TaxOffice(int refId) : base(refId)
        { }

        #region Domain accessors
        /// <summary>
        /// The setter is public, and every reader of Items shares the same entry objects, so an
        /// edit through one reader is seen by all.
        /// </summary>
        public string Office
        {
            get { return _Office; }
            set { _Office = value; }
        }
        #endregion

        #region Localized accessors
        #endregion

        /// <summary>
        /// Returns Office unchanged, so an entry created outside the list without an Office value
        /// returns null here.
        /// </summary>
        public override string ToString()
        {
            return Office;
        }
    }
}
