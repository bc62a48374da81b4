/*
 * Holds three importance levels for a guaranteed term, each with only an id and culture-keyed
 * display text, and no product value. GuaranteedTermPreferences creates them in its private
 * constructor and shares one instance through Items, built on first read. The static properties
 * index that list by the id constants.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.CodeDom.Compiler;
using EvvaRex.SalesGear.Core.Globalization;
using EvvaRex.SalesGear.Core.Globalization.Wrappers;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info 
{
    [Collection(typeof(GuaranteedTermPreferences))]
    public class GuaranteedTermPreference: XmlReferenceObject<String>
    {
        public GuaranteedTermPreference(string refId): base(refId) { }
        /// <summary>
        /// A culture without an entry gets the invariant ("") name; only invariant and af-ZA are present.
        /// </summary>
        public String Name { get { string name; return _Name.TryGetValue(System.Threading.Thread.CurrentThread.CurrentCulture.Name, out name) ? name : _Name[""]; } }
	    
        /// <summary>
        /// Culture name to text; Name reads the "" entry directly when the current culture is
        /// absent, so each item needs one.
        /// </summary>
        [Translatable(), LocalizableValue()]
        public IDictionary<string, string> _Name = new Dictionary<string, string>();		
	
        public override string ToString()
        {
            return Name;
        }
    }
    
    public class GuaranteedTermPreferences : ReferenceObjectList<GuaranteedTermPreference, System.String>
    {
		public const string id_MostImportant = "MostImportant";
		public const string id_ModeratelyImportant = "ModeratelyImportant";
		public const string id_NotImportant = "NotImportant";
        
		/// <summary>
		/// The af-ZA text matches the invariant text, so the shown name is the same in both
		/// cultures.
		/// </summary>
		private GuaranteedTermPreferences()
		{
			GuaranteedTermPreference item;
			
			item = new GuaranteedTermPreference(id_MostImportant);
			item._Name.Add("", "Most Important");
			item._Name.Add("af-ZA", "Most Important");
			this.InnerList.Add(item);
			
			item = new GuaranteedTermPreference(id_ModeratelyImportant);
			item._Name.Add("", "Moderately Important");
			item._Name.Add("af-ZA", "Moderately Important");
			this.InnerList.Add(item);
			
			item = new GuaranteedTermPreference(id_NotImportant);
			item._Name.Add("", "Not Important");
			item._Name.Add("af-ZA", "Not Important");
			this.InnerList.Add(item);
        }

        private static GuaranteedTermPreferences _default;
		/// <summary>
		/// Lazily creates the single list; later reads return the same object.
		/// </summary>
		public static GuaranteedTermPreferences Items
		{
			get
			{
				if (_default == null)
					_default = new GuaranteedTermPreferences();
				return _default;
			}
		}

        /// <summary>
        /// Each shortcut indexes Items with its id, e.g. NotImportant looks up "NotImportant".
        /// </summary>
        public static GuaranteedTermPreference MostImportant { get { return Items[id_MostImportant]; } }
        public static GuaranteedTermPreference ModeratelyImportant { get { return Items[id_ModeratelyImportant]; } }
        public static GuaranteedTermPreference NotImportant { get { return Items[id_NotImportant]; } }
    }
}
