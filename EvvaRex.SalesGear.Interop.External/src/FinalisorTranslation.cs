/*
 * Holds a fixed set of localized display texts for finalisation labels, such as fund types and
 * adviser fees, each keyed by a string id. FinalisorTranslations builds every entry once in its
 * private constructor. It hands them out through the lazily created Items instance, either by the
 * named static properties or by GetItem. Each FinalisorTranslation stores a map from culture to
 * text whose empty-string key holds the default English text. Name resolves that map against the
 * current thread culture and falls back to the default.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Interop.External
    {
    /// <summary>
    /// Keyed by the string id passed to each FinalisorTranslation constructor; the private
    /// constructor means the only instance is the one Items creates.
    /// </summary>
    public class FinalisorTranslations : ReferenceObjectList<FinalisorTranslation, string>
        {
        /// <summary>
        /// These ids are the lookup keys. Each must match the id given to an entry in the
        /// constructor, or its static property looks up a key that was never added.
        /// </summary>
        public const string id_Investment = "Investment";
        public const string id_Retirement = "Retirement";
        public const string id_PigsApplied = "PigsApplied";
        public const string id_PigsNotApplied = "PigsNotApplied";
        public const string id_PensionFund = "PensionFund";
        public const string id_ProvidentFund = "ProvidentFund";
        public const string id_IncOpt_CMA = "IncOpt_CMA";
        public const string id_UpfrontRemuneration = "UpfrontRemuneration";
        public const string id_TrailRemuneration = "TrailRemuneration";
        public const string id_TrailRemuneration_ALL_IN_Discount = "TrailRemuneration_ALL_IN_Discount";
        public const string id_AdditionalTrailRemuneration_Elite = "AdditionalTrailRemuneration_Elite";
        public const string id_TrailRemuneration_Elite_Discount = "TrailRemuneration_Elite_Discount";
        public const string id_AdditionalTrailRemuneration_ELITE_MATADOR = "AdditionalTrailRemuneration_ELITE_MATADOR";
        public const string id_TrailRemuneration_ELITE_MATADOR_Discount = "TrailRemuneration_ELITE_MATADOR_Discount";
        public const string id_AssetRemuneration = "AssetRemuneration";
        public const string id_AsAndWhenRemuneration = "AsAndWhenRemuneration";
        public const string id_UpfrontCommission = "UpfrontCommission";
        public const string id_AssetCommission = "AssetCommission";
        public const string id_FinancialPlanningFee = "FinancialPlanningFee";
        public const string id_OngoingAdvFee = "OngoingAdvFee";
        public const string id_AsAndWhenAdviceFee = "AsAndWhenAdviceFee";

        /// <summary>
        /// Shared instance, null until the first read of Items builds it.
        /// </summary>
        static FinalisorTranslations _default = null;

        /// <summary>
        /// Adds one entry per id constant, 21 in all, each with a default text under the empty
        /// culture key and an Afrikaans text under af-ZA. A new id needs a constant, an entry here
        /// and, if wanted, a static property.
        /// </summary>
        private FinalisorTranslations()
            {
            FinalisorTranslation item1 = new FinalisorTranslation(id_Investment);
            // The empty culture key is the text for every culture other than af-ZA, en-ZA
            // included.
            item1.SetName("", id_Investment);
            item1.SetName("af-ZA", "Belegging");
            this.InnerList.Add(item1);

            FinalisorTranslation item2 = new FinalisorTranslation(id_Retirement);
            item2.SetName("", id_Retirement);
            item2.SetName("af-ZA", "Aftrede");
            this.InnerList.Add(item2);

            FinalisorTranslation item3 = new FinalisorTranslation(id_PigsApplied);
            // The default text need not equal the id: PigsApplied shows as Applied, while
            // Investment and Retirement reuse their ids as text.
            item3.SetName("", "Applied");
            item3.SetName("af-ZA", "Toegepas");
            this.InnerList.Add(item3);

            FinalisorTranslation item4 = new FinalisorTranslation(id_PigsNotApplied);
            item4.SetName("", "Not Applied");
            item4.SetName("af-ZA", "Nie Toegepas");
            this.InnerList.Add(item4);

            FinalisorTranslation item5 = new FinalisorTranslation(id_PensionFund);
            item5.SetName("", "Pension Fund");
            item5.SetName("af-ZA", "Pensioenfonds");
            this.InnerList.Add(item5);

            FinalisorTranslation item6 = new FinalisorTranslation(id_ProvidentFund);
            item6.SetName("", "Provident Fund");
            item6.SetName("af-ZA", "Voorsorgfonds");
            this.InnerList.Add(item6);

            FinalisorTranslation item7 = new FinalisorTranslation(id_IncOpt_CMA);
            item7.SetName("", "Via Cash Management Account (CMA)");
            item7.SetName("af-ZA", "Via Kontantbestuursrekening (KBR)");
            this.InnerList.Add(item7);

            FinalisorTranslation item8 = new FinalisorTranslation(id_UpfrontRemuneration);
            item8.SetName("", "Initial Adviser Fee");
            item8.SetName("af-ZA", "Aanvanklike Adviseursfooi");
            this.InnerList.Add(item8);

            FinalisorTranslation item9 = new FinalisorTranslation(id_TrailRemuneration);
            item9.SetName("", "Annual Adviser Fee");
            item9.SetName("af-ZA", "Jaarlikse Adviseursfooi");
            this.InnerList.Add(item9);

            FinalisorTranslation item10 = new FinalisorTranslation(id_TrailRemuneration_ALL_IN_Discount);
            item10.SetName("", "Additional Annual Adviser Fee (All-in-fee)");
            item10.SetName("af-ZA", "Addisionele Jaarlikse Adviseursfooi (Allesinsluitende Fooi)");
            this.InnerList.Add(item10);

            FinalisorTranslation itemElite = new FinalisorTranslation(id_AdditionalTrailRemuneration_Elite);
            itemElite.SetName("", "Additional Annual Adviser Fee (Elite)");
            itemElite.SetName("af-ZA", "Addisionele Jaarlikse Adviseursfooi (Elite)");
            this.InnerList.Add(itemElite);

            FinalisorTranslation itemEliteDiscount = new FinalisorTranslation(id_TrailRemuneration_Elite_Discount);
            itemEliteDiscount.SetName("", "Annual Adviser Fee Discount (Elite)");
            itemEliteDiscount.SetName("af-ZA", "Jaarlikse Adviseursfooikorting (Elite)");
            this.InnerList.Add(itemEliteDiscount);

            FinalisorTranslation itemEliteMatador = new FinalisorTranslation(id_AdditionalTrailRemuneration_ELITE_MATADOR);
            itemEliteMatador.SetName("", "Additional Annual Adviser Fee (Elite Matador)");
            itemEliteMatador.SetName("af-ZA", "Addisionele Jaarlikse Adviseursfooi (Elite Matador)");
            this.InnerList.Add(itemEliteMatador);

            FinalisorTranslation itemEliteMatadorDiscount = new FinalisorTranslation(id_TrailRemuneration_ELITE_MATADOR_Discount);
            itemEliteMatadorDiscount.SetName("", "Annual Adviser Fee Discount (Elite Matador)");
            itemEliteMatadorDiscount.SetName("af-ZA", "Jaarlikse Adviseursfooikorting (Elite Matador)");
            this.InnerList.Add(itemEliteMatadorDiscount);


            FinalisorTranslation item11 = new FinalisorTranslation(id_AssetRemuneration);
            item11.SetName("", "Asset remuneration");
            item11.SetName("af-ZA", "Batevergoeding");
            this.InnerList.Add(item11);

            FinalisorTranslation item12 = new FinalisorTranslation(id_AsAndWhenRemuneration);
            item12.SetName("", "As and when remuneration");
            item12.SetName("af-ZA", "Premiegekoppelde vergoeding");
            this.InnerList.Add(item12);

            // Commission ids carry fee wording: UpfrontCommission shows as Advice fee and
            // AssetCommission as Investment review fee.
            FinalisorTranslation item101 = new FinalisorTranslation(id_UpfrontCommission);
            item101.SetName("", "Advice fee");
            item101.SetName("af-ZA", "Adviesfooi");
            this.InnerList.Add(item101);

            FinalisorTranslation item102 = new FinalisorTranslation(id_AssetCommission);
            item102.SetName("", "Investment review fee");
            item102.SetName("af-ZA", "Beleggingshersieningsfooi");
            this.InnerList.Add(item102);

            FinalisorTranslation item103 = new FinalisorTranslation(id_FinancialPlanningFee);
            item103.SetName("", "Financial Planning Fee Amount");
            item103.SetName("af-ZA", "Finansiële beplanningsfooi");
            this.InnerList.Add(item103);

            FinalisorTranslation item104 = new FinalisorTranslation(id_OngoingAdvFee);
            item104.SetName("", "Ongoing advice fee");
            item104.SetName("af-ZA", "Deurlopende Adviesfooi");
            this.InnerList.Add(item104);

            FinalisorTranslation item105 = new FinalisorTranslation(id_AsAndWhenAdviceFee);
            item105.SetName("", "As-and-when advice fee");
            item105.SetName("af-ZA", "Soos-en-wanneer Adviesfooi");
            this.InnerList.Add(item105);
            }

        /// <summary>
        /// Builds the list on first access and returns the same instance on every later call, so
        /// all static properties share one set of entries.
        /// </summary>
        public static FinalisorTranslations Items
            {
            get
                {

                if (_default == null)
                    {
                    _default = new FinalisorTranslations();
                    }

                return _default;
                }
            }

        /// <summary>
        /// Each property below is a shortcut for Items indexed by its matching id constant.
        /// </summary>
        public static FinalisorTranslation Investment
            {
            get { return Items[id_Investment]; }
            }

        public static FinalisorTranslation Retirement
            {
            get { return Items[id_Retirement]; }
            }

        public static FinalisorTranslation PigsApplied
            {
            get { return Items[id_PigsApplied]; }
            }

        public static FinalisorTranslation PigsNotApplied
            {
            get { return Items[id_PigsNotApplied]; }
            }

        public static FinalisorTranslation PensionFund
            {
            get { return Items[id_PensionFund]; }
            }

        public static FinalisorTranslation ProvidentFund
            {
            get { return Items[id_ProvidentFund]; }
            }

        public static FinalisorTranslation IncOpt_CMA
            {
            get { return Items[id_IncOpt_CMA]; }
            }

        public static FinalisorTranslation UpfrontRemuneration
            {
            get { return Items[id_UpfrontRemuneration]; }
            }

        public static FinalisorTranslation TrailRemuneration
            {
            get { return Items[id_TrailRemuneration]; }
            }

        public static FinalisorTranslation TrailRemuneration_ALL_IN_Discount
            {
            get { return Items[id_TrailRemuneration_ALL_IN_Discount]; }
            }


        public static FinalisorTranslation AdditionalTrailRemuneration_Elite
            {
            get { return Items[id_AdditionalTrailRemuneration_Elite]; }
            }

        public static FinalisorTranslation TrailRemuneration_Elite_Discount
            {
            get { return Items[id_TrailRemuneration_Elite_Discount]; }
            }

        public static FinalisorTranslation AdditionalTrailRemuneration_ELITE_MATADOR
            {
            get { return Items[id_AdditionalTrailRemuneration_ELITE_MATADOR]; }
            }

        public static FinalisorTranslation TrailRemuneration_ELITE_MATADOR_Discount
            {
            get { return Items[id_TrailRemuneration_ELITE_MATADOR_Discount]; }
            }

        public static FinalisorTranslation AssetRemuneration
            {
            get { return Items[id_AssetRemuneration]; }
            }

        public static FinalisorTranslation AsAndWhenRemuneration
            {
            get { return Items[id_AsAndWhenRemuneration]; }
            }

        public static FinalisorTranslation UpfrontCommission
            {
            get { return Items[id_UpfrontCommission]; }
            }

        public static FinalisorTranslation AssetCommission
            {
            get { return Items[id_AssetCommission]; }
            }

        public static FinalisorTranslation FinancialPlanningFee
            {
            get { return Items[id_FinancialPlanningFee]; }
            }

        public static FinalisorTranslation OngoingAdvFee
            {
            get { return Items[id_OngoingAdvFee]; }
            }

        public static FinalisorTranslation AsAndWhenAdviceFee
            {
            get { return Items[id_AsAndWhenAdviceFee]; }
            }

        /// <summary>
        /// Looks up an entry by an id held in a variable, through the same Items indexer the named
        /// properties use.
        /// </summary>
        public static FinalisorTranslation GetItem(string key)
            {
            return Items[key];
            }
        }

    /// <summary>
    /// Each entry is a reference object identified by a string id and carrying display texts for
    /// several cultures.
    /// </summary>
    [EvvaRex.SalesGear.Core.Collection(typeof(FinalisorTranslations))]
    public class FinalisorTranslation : XmlReferenceObject<string>
        {
        /// <summary>
        /// Maps culture name to text; the empty-string key holds the default that other cultures
        /// fall back to.
        /// </summary>
        IDictionary<string, string> _Name = new Dictionary<string, string>();
        /// <summary>
        /// Passes no id to the base and adds no texts, so Name returns null until SetName adds
        /// some.
        /// </summary>
        public FinalisorTranslation()
            {
            }

        /// <summary>
        /// Passes refId to the base; the FinalisorTranslations constructor gives each entry its id
        /// constant this way.
        /// </summary>
        public FinalisorTranslation(string refId)
            : base(refId)
            {
            }

        /// <summary>
        /// Reads the current thread culture on every call, so the same entry can return different
        /// text on threads with different cultures.
        /// </summary>
        public string Name
            {
            get
                {
                return this.GetName(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                }
            }

        /// <summary>
        /// Resolves the text for a culture name. en-ZA reads the default entry directly, so an
        /// en-ZA text set through SetName is never returned. Any other culture tries its own key
        /// first and then falls back to the default: for Investment, af-ZA gives Belegging, while
        /// en-GB has no entry and gives Investment. If neither key exists, TryGetValue leaves
        /// retVal null and null is returned.
        /// </summary>
        internal string GetName(string culture)
            {
            string retVal;
            if (culture == "en-ZA")
                {
                bool ret = _Name.TryGetValue("", out retVal);
                return retVal;
                }
            else
                {
                _Name.TryGetValue(culture, out retVal);
                // The fallback checks the value, not the return of TryGetValue, so a null text
                // stored for this culture also falls back to the default.
                if (retVal == null)
                    {
                    _Name.TryGetValue("", out retVal);
                    }

                return retVal;
                }
            }

        /// <summary>
        /// Adds or overwrites the text for a culture: a second call with the same culture replaces
        /// the earlier value, and the empty culture sets the fallback.
        /// </summary>
        internal void SetName(string culture, string value)
            {
            _Name[culture] = value;
            }

        /// <summary>
        /// Shows the text for the current culture, so it is null for an entry with no texts.
        /// </summary>
        public override string ToString()
            {
            return (this.Name);
            }
        }
    }
