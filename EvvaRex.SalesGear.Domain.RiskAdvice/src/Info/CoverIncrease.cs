/*
 * Holds the fixed set of cover-increase choices a risk-advice need can offer. Each choice pairs a
 * reference id with display text keyed by culture and with the product-side CoverIncreases value
 * it stands for. CoverIncreasePreferences builds all six items in its private constructor and
 * serves one shared list through Items. The named static properties and GetItem look items up in
 * that list by id. Name is resolved against the current thread's culture on every read.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.CodeDom.Compiler;
using EvvaRex.SalesGear.Core.Globalization;
using EvvaRex.SalesGear.Core.Globalization.Wrappers;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info 
{
    [Collection(typeof(CoverIncreasePreferences))]
    public class CoverIncreasePreference : XmlReferenceObject<String>
    {
        public CoverIncreasePreference(string refId)
            : base(refId)
		{}
        /// <summary>
        /// A culture other than the invariant one and af-ZA (en-ZA among them) gets the invariant
        /// ("") name.
        /// </summary>
        public String Name { get { string name; return _Name.TryGetValue(System.Threading.Thread.CurrentThread.CurrentCulture.Name, out name) ? name : _Name[""]; } }
	    
        /// <summary>
        /// Keys are culture names as given by CultureInfo.Name, with "" as the invariant entry.
        /// Name indexes "" directly, so it throws KeyNotFoundException if an item lacks that entry.
        /// </summary>
        [Translatable(), LocalizableValue()]
        public IDictionary<string, string> _Name = new Dictionary<string, string>();		
	
        /// <summary>
        /// Maps the preference to its product value: for example, Percent5 carries
        /// CoverIncreases.Perc5 and CPI carries CoverIncreases.CPI.
        /// </summary>
        public Work.Products.Info.CoverIncrease Type { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
    
    public class CoverIncreasePreferences : ReferenceObjectList<CoverIncreasePreference, System.String>
    {
		public const String id_CPI = "CPI";
		public const String id_ZARUSD = "ZARUSD";
		public const String id_ZARGBP = "ZARGBP";
		public const String id_Level = "Level";
		public const String id_Percent5 = "Percent5";
		public const String id_Percent10 = "Percent10";

		/// <summary>
		/// Private, so the only instance comes from Items. Each block creates a new item before
		/// adding names, because Dictionary.Add throws on a second "" key for the same item.
		/// </summary>
		private CoverIncreasePreferences()
		{
            CoverIncreasePreference item;
            
			item = new CoverIncreasePreference(id_CPI);
			item._Name.Add("", "Keep pace with inflation");
			item._Name.Add("af-ZA", "Hou tred met inflasie");
			item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverIncreases.CPI;
			this.InnerList.Add(item);
			
			item = new CoverIncreasePreference(id_ZARUSD);
			item._Name.Add("", "Be linked to a US dollar denominated liability");
			item._Name.Add("af-ZA", "Wees gekoppeld aan \'n Amerikaanse dollar gedenomineer aanspreeklikheid");
			item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverIncreases.ZARUSD ;
			this.InnerList.Add(item);
			
			item = new CoverIncreasePreference(id_ZARGBP);
			item._Name.Add("", "Be linked to a pound sterling denominated liability");
			item._Name.Add("af-ZA", "Wees gekoppeld aan 'n pond sterling luidende aanspreeklikheid");
			item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverIncreases.ZARGBP;
			this.InnerList.Add(item);
			
			item = new CoverIncreasePreference(id_Level);
			item._Name.Add("", "Remain level for the life of the benefit");
			item._Name.Add("af-ZA", "Bly konstant vir die lewe van die voordeel");
			item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverIncreases.Level;
			this.InnerList.Add(item);
			
			item = new CoverIncreasePreference(id_Percent5);
			item._Name.Add("", "Increase by 5% per annum");
			item._Name.Add("af-ZA", "Verhoog teen 5% per jaar");
			item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverIncreases.Perc5;
			this.InnerList.Add(item);
			
			item = new CoverIncreasePreference(id_Percent10);
			item._Name.Add("", "Increase by 10% per annum");
			item._Name.Add("af-ZA", "Verhoog teen 10% per jaar");
			item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverIncreases.Perc10;
			this.InnerList.Add(item);        
        }

        private static CoverIncreasePreferences _default;
		/// <summary>
		/// Builds the list on the first read and returns that same instance afterwards. Every
		/// static accessor below reads through here.
		/// </summary>
		public static CoverIncreasePreferences Items
		{
			get
			{
				if (_default == null)
                {
					_default = new CoverIncreasePreferences();
                }
				return _default;
			}
		}

        public static CoverIncreasePreference CPI { get { return Items[id_CPI]; } }
        public static CoverIncreasePreference ZARUSD { get { return Items[id_ZARUSD]; } }
        public static CoverIncreasePreference ZARGBP { get { return Items[id_ZARGBP]; } }
        public static CoverIncreasePreference Level { get { return Items[id_Level]; } }
        public static CoverIncreasePreference Percent5 { get { return Items[id_Percent5]; } }
        public static CoverIncreasePreference Percent10 { get { return Items[id_Percent10]; } }
        /// <summary>
        /// Indexes Items with any string key, such as an id kept elsewhere.
        /// </summary>
        public static CoverIncreasePreference GetItem(string key) { return Items[key]; }
    }
}
