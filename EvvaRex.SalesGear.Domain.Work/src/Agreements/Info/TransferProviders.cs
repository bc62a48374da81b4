/*
 * Holds the fixed catalogue of transfer providers as a lazily created, shared list of items, each
 * with a string reference id and display names kept per culture. The private constructor fills the
 * list in a set order, storing a default name under the empty-string key and an Afrikaans
 * ("af-ZA") name. Name lookups for the thread's current culture fall back to the default entry.
 * Named static accessors and GetItem all read the single Items instance, so nothing else creates
 * the list.
 */
using System.Collections.Generic;

using EvvaRex.SalesGear.Calculators;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Domain.Work.Agreements.Info
{
    /// <summary>
    /// The attribute links this item type to the TransferProviders list type.
    /// </summary>
    [Collection(typeof(TransferProviders))]
    public class TransferProvider : XmlReferenceObject<string>
    {
        /// <summary>
        /// Maps a culture name to a display name; the empty-string key holds the fallback used when
        /// a culture has no entry of its own.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();

        /// <summary>
        /// The reference id is passed to the base class unchanged. No names are set here, so Name
        /// returns null until set_Name has been called.
        /// </summary>
        public TransferProvider(string refId) : base(refId) { }

        #region Internationalization

        /// <summary>
        /// Resolves against the current thread's culture name, so the same item can show different
        /// text on threads whose cultures differ.
        /// </summary>
        public string Name
        {
            get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
        }

        /// <summary>
        /// Takes an explicit culture name instead of the thread's, so callers can fetch, for
        /// example, the "af-ZA" text while running under another culture.
        /// </summary>
        public string get_Name(string culture)
        {
            string name;

            // An "en-ZA" request ignores any "en-ZA" entry and reads only the empty-string
            // fallback, which is where the constructor stores the default text.
            if (culture == "en-ZA")
            { _Name.TryGetValue(string.Empty, out name); return name; }

            // For other cultures, a missing entry or one stored as null leads to the fallback. For
            // example, "fr-FR" on the AfricanBank item finds nothing and returns "African Bank".
            // If the fallback is also absent, the result is null.
            _Name.TryGetValue(culture, out name); if(name == null) _Name.TryGetValue(string.Empty, out name);
            return name;
        }

        /// <summary>
        /// Adds or overwrites the name for one culture; calling it twice with the same culture
        /// keeps only the last value.
        /// </summary>
        public void set_Name(string culture, string value)
        {
            _Name[culture] = value;
        }

        #endregion

        /// <summary>
        /// Gives the culture-dependent display name, so converting an item to a string depends on
        /// the calling thread's culture and yields null for an item with no names.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }


    /// <summary>
    /// Callers cannot construct this list; the shared instance from Items is the one every accessor
    /// reads.
    /// </summary>
    public class TransferProviders : ReferenceObjectList<TransferProvider, string>
    {
        /// <summary>
        /// Keys used as reference ids and, for single-word providers, also as display text; the
        /// convenience accessors below look items up by these constants.
        /// </summary>
        public const string id_27Four                     ="27Four";
        public const string id_Absa                       ="Absa";
        public const string id_AfricanBank                ="AfricanBank";
        public const string id_Afrifocus                  ="Afrifocus";
        public const string id_AlexanderForbes            ="AlexanderForbes";
        public const string id_AllanGray                  ="AllanGray";
        public const string id_AshburtonInvestments       ="AshburtonInvestments";
        public const string id_AssupolOne                 ="AssupolOne";
        public const string id_BidvestBankLimited         ="BidvestBankLimited";
        public const string id_Capitec                    ="Capitec";
        public const string id_Coronation                 ="Coronation";
        public const string id_Discovery                  ="Discovery";
        public const string id_EasyEquities               ="EasyEquities";
        public const string id_Element 					  ="Element";
        public const string id_FedGroup                   ="FedGroup";
        public const string id_FirstRandBankLtd           ="FirstRandBankLtd";
        public const string id_FNB                        ="FNB";
        public const string id_Foord                      ="Foord";
        public const string id_Glacier                    ="Glacier";
        public const string id_Grindrod                   ="Grindrod";
        public const string id_ImperialBankLtd            ="ImperialBankLtd";
        public const string id_Investec                   ="Investec";
        public const string id_InvestmentSolutions        ="InvestmentSolutions";
        public const string id_MitonOptimal               ="MitonOptimal";
        public const string id_Momentum                   ="Momentum";
        public const string id_Ixbezo                    ="Ixbezo";
        public const string id_PPS                        ="PPS";
        public const string id_Prescient                  ="Prescient";
        public const string id_Prudential                 ="Prudential";
        public const string id_PSG                        ="PSG";
        public const string id_Sanlam                     ="Sanlam";
        public const string id_Satrix                     ="Satrix";
        public const string id_StandardBank               ="StandardBank";
        public const string id_Stanlib                    ="Stanlib";
        public const string id_Sygnia                     ="Sygnia";
        public const string id_ThebeStockbroking          ="ThebeStockbroking";
        /// <summary>
        /// Added last in the constructor, so it sits at the end of the list order.
        /// </summary>
        public const string id_Other                      ="Other";
        
        /// <summary>
        /// Backing field for Items; null until first access.
        /// </summary>
        private static TransferProviders _default;

        /// <summary>
        /// Every entry is built the same way: create it with its key, set the fallback name, set
        /// the "af-ZA" name, then append it. List order therefore follows this sequence rather than
        /// any sorting.
        /// </summary>
        private TransferProviders()
        {

            var item = new TransferProvider("TwentySevenFours");
            item.set_Name(string.Empty, id_27Four);
            item.set_Name("af-ZA", id_27Four);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Absa);
            item.set_Name(string.Empty, id_Absa);
            item.set_Name("af-ZA", id_Absa);
            this.InnerList.Add(item);

            item = new TransferProvider(id_AfricanBank);
            // Where the key is a run-together phrase, the display text is usually the spaced form,
            // here "African Bank" for the key "AfricanBank". Single-word keys reuse the constant
            // as their text.
            item.set_Name(string.Empty, "African Bank");
            item.set_Name("af-ZA", "African Bank");
            this.InnerList.Add(item);

            item = new TransferProvider(id_Afrifocus);
            item.set_Name(string.Empty, id_Afrifocus);
            item.set_Name("af-ZA", id_Afrifocus);
            this.InnerList.Add(item);

            // Multi-word names are set as literals, so changing a key constant does not change
            // their display text, whereas single-word entries change along with their constant.
            item = new TransferProvider(id_AlexanderForbes);
            item.set_Name(string.Empty, "Alexander Forbes");
            item.set_Name("af-ZA", "Alexander Forbes");
            this.InnerList.Add(item);

            item = new TransferProvider(id_AllanGray);
            item.set_Name(string.Empty, "Allan Gray");
            item.set_Name("af-ZA", "Allan Gray");
            this.InnerList.Add(item);

            item = new TransferProvider(id_AshburtonInvestments);
            item.set_Name(string.Empty, "Ashburton Investments");
            item.set_Name("af-ZA", "Ashburton Investments");
            this.InnerList.Add(item);

            item = new TransferProvider(id_AssupolOne);
            item.set_Name(string.Empty, "Assupol One");
            item.set_Name("af-ZA", "Assupol One");
            this.InnerList.Add(item);

            item = new TransferProvider(id_BidvestBankLimited);
            item.set_Name(string.Empty, "Bidvest Bank Limited");
            item.set_Name("af-ZA", "Bidvest Bank Limited");
            this.InnerList.Add(item);

            item = new TransferProvider(id_Capitec);
            item.set_Name(string.Empty, id_Capitec);
            item.set_Name("af-ZA", id_Capitec);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Coronation);
            item.set_Name(string.Empty, id_Coronation);
            item.set_Name("af-ZA", id_Coronation);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Discovery);
            item.set_Name(string.Empty, id_Discovery);
            item.set_Name("af-ZA", id_Discovery);
            this.InnerList.Add(item);

            item = new TransferProvider(id_EasyEquities);
            item.set_Name(string.Empty, id_EasyEquities);
            item.set_Name("af-ZA", id_EasyEquities);
            this.InnerList.Add(item);

			// Same pattern as the entries around it: the key, fallback name and Afrikaans name all
			// use id_Element.
			item = new TransferProvider(id_Element);
			item.set_Name(string.Empty, id_Element);
			item.set_Name("af-ZA", id_Element);
			this.InnerList.Add(item);            

			item = new TransferProvider(id_FedGroup);
            item.set_Name(string.Empty, id_FedGroup);
            item.set_Name("af-ZA", id_FedGroup);
            this.InnerList.Add(item);

            // FirstRandBankLtd and FNB are separate entries with separate keys, each reachable
            // through its own accessor.
            item = new TransferProvider(id_FirstRandBankLtd);
            item.set_Name(string.Empty, "FirstRand Bank Ltd");
            item.set_Name("af-ZA", "FirstRand Bank Ltd");
            this.InnerList.Add(item);

            item = new TransferProvider(id_FNB);
            item.set_Name(string.Empty, id_FNB);
            item.set_Name("af-ZA", id_FNB);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Foord);
            item.set_Name(string.Empty, id_Foord);
            item.set_Name("af-ZA", "Foord ");
            this.InnerList.Add(item);

            item = new TransferProvider(id_Glacier);
            item.set_Name(string.Empty, id_Glacier);
            item.set_Name("af-ZA", id_Glacier);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Grindrod);
            item.set_Name(string.Empty, id_Grindrod);
            item.set_Name("af-ZA", id_Grindrod);
            this.InnerList.Add(item);

            item = new TransferProvider(id_ImperialBankLtd);
            item.set_Name(string.Empty, "Imperial Bank Ltd");
            item.set_Name("af-ZA", "Imperial Bank Ltd");
            this.InnerList.Add(item);

            // Investec and InvestmentSolutions are distinct keys; the second displays as
            // "Investment Solutions".
            item = new TransferProvider(id_Investec);
            item.set_Name(string.Empty, id_Investec);
            item.set_Name("af-ZA", "Investec ");
            this.InnerList.Add(item);

            item = new TransferProvider(id_InvestmentSolutions);
            item.set_Name(string.Empty, "Investment Solutions");
            item.set_Name("af-ZA", "Investment Solutions");
            this.InnerList.Add(item);

            // MitonOptimal keeps its run-together key as display text, an exception to the
            // spaced-phrase pattern above.
            item = new TransferProvider(id_MitonOptimal);
            item.set_Name(string.Empty, id_MitonOptimal);
            item.set_Name("af-ZA", id_MitonOptimal);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Momentum);
            item.set_Name(string.Empty, id_Momentum);
            item.set_Name("af-ZA", id_Momentum);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Ixbezo);
            item.set_Name(string.Empty, id_Ixbezo);
            item.set_Name("af-ZA", id_Ixbezo);
            this.InnerList.Add(item);

            // Acronym keys such as PPS and PSG are used unchanged as both fallback and Afrikaans
            // text.
            item = new TransferProvider(id_PPS);
            item.set_Name(string.Empty, id_PPS);
            item.set_Name("af-ZA", id_PPS);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Prescient);
            item.set_Name(string.Empty, id_Prescient);
            item.set_Name("af-ZA", id_Prescient);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Prudential);
            item.set_Name(string.Empty, id_Prudential);
            item.set_Name("af-ZA", id_Prudential);
            this.InnerList.Add(item);

            item = new TransferProvider(id_PSG);
            item.set_Name(string.Empty, id_PSG);
            item.set_Name("af-ZA", id_PSG);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Sanlam);
            item.set_Name(string.Empty, id_Sanlam);
            item.set_Name("af-ZA", id_Sanlam);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Satrix);
            item.set_Name(string.Empty, id_Satrix);
            item.set_Name("af-ZA", id_Satrix);
            this.InnerList.Add(item);

            // StandardBank displays as "Standard Bank" in both cultures, following the
            // spaced-phrase pattern.
            item = new TransferProvider(id_StandardBank);
            item.set_Name(string.Empty, "Standard Bank");
            item.set_Name("af-ZA", "Standard Bank");
            this.InnerList.Add(item);

            item = new TransferProvider(id_Stanlib);
            item.set_Name(string.Empty, id_Stanlib);
            item.set_Name("af-ZA", id_Stanlib);
            this.InnerList.Add(item);

            item = new TransferProvider(id_Sygnia);
            item.set_Name(string.Empty, id_Sygnia);
            item.set_Name("af-ZA", id_Sygnia);
            this.InnerList.Add(item);

            item = new TransferProvider(id_ThebeStockbroking);
            item.set_Name(string.Empty, "Thebe Stockbroking");
            item.set_Name("af-ZA", "Thebe Stockbroking");
            this.InnerList.Add(item);

            // Catch-all entry; like the named providers, it carries the same text for the fallback
            // and "af-ZA".
            item = new TransferProvider(id_Other);
            item.set_Name(string.Empty, id_Other);
            item.set_Name("af-ZA", id_Other);
            this.InnerList.Add(item);
        }

        /// <summary>
        /// Lazily creates the one list on first read and returns it on every later read.
        /// </summary>
        public static TransferProviders Items
        {
            get
            {
                // Without this check, each read would rebuild every entry and hand out a different
                // list instance.
                if (_default == null)
                    _default = new TransferProviders();

                return _default;
            }
        }

        #region Convenience Accessors

        /// <summary>
        /// Each accessor reads Items and indexes it by an id_ constant, so the list is built on the
        /// first use of any accessor.
        /// </summary>
        public static TransferProvider TwentySevenFours                      { get { return Items[id_27Four]; } }
        public static TransferProvider AfricanBank                           { get { return Items[id_AfricanBank]; } }
        public static TransferProvider Absa                                  { get { return Items[id_Absa]; } }
        public static TransferProvider Afrifocus                             { get { return Items[id_Afrifocus]; } }
        public static TransferProvider AlexanderForbes                       { get { return Items[id_AlexanderForbes]; } }
        public static TransferProvider AllanGray                             { get { return Items[id_AllanGray]; } }
        public static TransferProvider AshburtonInvestments                  { get { return Items[id_AshburtonInvestments]; } }
        public static TransferProvider AssupolOne                            { get { return Items[id_AssupolOne]; } }
        public static TransferProvider BidvestBankLimited                    { get { return Items[id_BidvestBankLimited]; } }
        public static TransferProvider Capitec                               { get { return Items[id_Capitec]; } }
        public static TransferProvider Coronation                            { get { return Items[id_Coronation]; } }
        public static TransferProvider Discovery                             { get { return Items[id_Discovery]; } }
        public static TransferProvider EasyEquities                          { get { return Items[id_EasyEquities]; } }
		public static TransferProvider Element								 { get { return Items[id_Element]; } }
        public static TransferProvider FedGroup                              { get { return Items[id_FedGroup]; } }
        public static TransferProvider FirstRandBankLtd                      { get { return Items[id_FirstRandBankLtd]; } }
        public static TransferProvider FNB                                   { get { return Items[id_FNB]; } }
        public static TransferProvider Foord                                 { get { return Items[id_Foord]; } }
        public static TransferProvider Glacier                               { get { return Items[id_Glacier]; } }
        public static TransferProvider Grindrod                              { get { return Items[id_Grindrod]; } }
        public static TransferProvider ImperialBankLtd                       { get { return Items[id_ImperialBankLtd]; } }
        public static TransferProvider Investec                              { get { return Items[id_Investec]; } }
        public static TransferProvider InvestmentSolutions                   { get { return Items[id_InvestmentSolutions]; } }
        public static TransferProvider MitonOptimal                          { get { return Items[id_MitonOptimal]; } }
        public static TransferProvider Momentum                              { get { return Items[id_Momentum]; } }
        public static TransferProvider Ixbezo                               { get { return Items[id_Ixbezo]; } }
        public static TransferProvider PPS                                   { get { return Items[id_PPS]; } }
        public static TransferProvider Prescient                             { get { return Items[id_Prescient]; } }
        public static TransferProvider Prudential                            { get { return Items[id_Prudential]; } }
        public static TransferProvider PSG                                   { get { return Items[id_PSG]; } }
        public static TransferProvider Sanlam                                { get { return Items[id_Sanlam]; } }
        public static TransferProvider Satrix                                { get { return Items[id_Satrix]; } }
        public static TransferProvider StandardBank                          { get { return Items[id_StandardBank]; } }
        public static TransferProvider Stanlib                               { get { return Items[id_Stanlib]; } }
        public static TransferProvider Sygnia                                { get { return Items[id_Sygnia]; } }
        public static TransferProvider ThebeStockbroking                     { get { return Items[id_ThebeStockbroking]; } }
        /// <summary>
        /// Returns the trailing catch-all entry, keyed "Other".
        /// </summary>
        public static TransferProvider Other                                 { get { return Items[id_Other]; } }

        /// <summary>
        /// Looks up by a key chosen at run time; for example, id_Sygnia gives the same item as the
        /// Sygnia accessor. An unknown or null key gets whatever the list indexer does with it.
        /// </summary>
        public static TransferProvider GetItem(string key)
        {
            return Items[key];
        }

        #endregion
    }
}
