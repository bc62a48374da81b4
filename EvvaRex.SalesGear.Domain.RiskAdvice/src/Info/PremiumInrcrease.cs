/*
 * Holds three premium-increase choices, each with an id and culture-keyed display text, and no
 * product value attached. PremiumIncreasePreferences builds them in its private constructor and
 * hands out one shared instance through Items on first read. The named properties and GetItem
 * index that list by id. Unlike the other preference types, the item type also has a parameterless
 * constructor.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.CodeDom.Compiler;
using EvvaRex.SalesGear.Core.Globalization;
using EvvaRex.SalesGear.Core.Globalization.Wrappers;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info 
{
    [Collection(typeof(PremiumIncreasePreferences))]
    public class PremiumIncreasePreference : XmlReferenceObject<String>
    {
        /// <summary>
        /// Chains to the base parameterless constructor, so no reference id is passed in. The list
        /// below builds its items only through the string overload.
        /// </summary>
        public PremiumIncreasePreference()
        { }

        public PremiumIncreasePreference(string refId)
            : base(refId)
		{}
        /// <summary>
        /// Any culture other than invariant or af-ZA (en-ZA among them) gets the invariant ("") name.
        /// </summary>
        public String Name { get { string name; return _Name.TryGetValue(System.Threading.Thread.CurrentThread.CurrentCulture.Name, out name) ? name : _Name[""]; } }
	    
        [Translatable(), LocalizableValue()]
        public IDictionary<string, string> _Name = new Dictionary<string, string>();		
	
        public override string ToString()
        {
            return Name;
        }
    }
    
    public class PremiumIncreasePreferences : ReferenceObjectList<PremiumIncreasePreference, System.String>
    {
		public const string id_FivePercent = "FivePercent";
		public const string id_Progressive = "Progressive";
		/// <summary>
		/// "Level" is also an id in CoverIncreasePreferences; the two lists are separate, so the
		/// shared key does not collide.
		/// </summary>
		public const string id_Level = "Level";

		/// <summary>
		/// Each item receives both a "" and an af-ZA entry with the same text, so Name is
		/// unaffected by culture here.
		/// </summary>
		private PremiumIncreasePreferences()
		{
			PremiumIncreasePreference item;
            
            item = new PremiumIncreasePreference(id_FivePercent);
			item._Name.Add("", "Start at a low level now and increase at a fixed rate every year");
			item._Name.Add("af-ZA", "Start at a low level now and increase at a fixed rate every year");
			this.InnerList.Add(item);
			
			item = new PremiumIncreasePreference(id_Progressive);
			item._Name.Add("", "Start with a more affordable initial premium, but increases as you get older");
			item._Name.Add("af-ZA", "Start with a more affordable initial premium, but increases as you get older");
			this.InnerList.Add(item);
			
			item = new PremiumIncreasePreference(id_Level);
			item._Name.Add("", "Be as level, stable and predictable as possible over the life of the policy");
			item._Name.Add("af-ZA", "Be as level, stable and predictable as possible over the life of the policy");
			this.InnerList.Add(item);
        }

        private static PremiumIncreasePreferences _default;
		/// <summary>
		/// Creates the list on the first read; every accessor below goes through here.
		/// </summary>
		public static PremiumIncreasePreferences Items
		{
			get
			{
				if (_default == null)
					_default = new PremiumIncreasePreferences();
				return _default;
			}
		}

        public static PremiumIncreasePreference FivePercent { get { return Items[id_FivePercent]; } }
        public static PremiumIncreasePreference Progressive { get { return Items[id_Progressive]; } }
        public static PremiumIncreasePreference Level { get { return Items[id_Level]; } }
        /// <summary>
        /// Forwards any key to the Items indexer, e.g. "Progressive" returns the Progressive item.
        /// </summary>
        public static PremiumIncreasePreference GetItem(string key) { return Items[key]; }
    }
}
