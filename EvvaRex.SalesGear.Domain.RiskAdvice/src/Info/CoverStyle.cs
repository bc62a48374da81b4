/*
 * Holds the two cover-style choices, whole life and term, each with culture-keyed display text and
 * the matching product CoverStyles value. CoverStylePreferences creates both in its private
 * constructor and shares one instance through Items, built on first access. WholeLife and Term
 * index that list by their id constants.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.CodeDom.Compiler;
using EvvaRex.SalesGear.Core.Globalization;
using EvvaRex.SalesGear.Core.Globalization.Wrappers;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info 
{
    [Collection(typeof(CoverStylePreferences))]
    public class CoverStylePreference : XmlReferenceObject<String>
    {
        public CoverStylePreference(string refId)
            : base(refId)
        {}

        /// <summary>
        /// A culture missing from _Name (en-ZA among them) gets the invariant ("") name;
        /// only "" and "af-ZA" are added below.
        /// </summary>
        public String Name { get { string name; return _Name.TryGetValue(System.Threading.Thread.CurrentThread.CurrentCulture.Name, out name) ? name : _Name[""]; } }
	    
        [Translatable(), LocalizableValue()]
        public IDictionary<string, string> _Name = new Dictionary<string, string>();		
	
        /// <summary>
        /// Product value for this choice, e.g. the WholeLife item carries CoverStyles.WholeLife.
        /// </summary>
        public Work.Products.Info.CoverStyle Type { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
    
    public class CoverStylePreferences : ReferenceObjectList<CoverStylePreference, System.String>
    {
        public const String id_WholeLife = "WholeLife";
        public const String id_Term = "Term";

		/// <summary>
		/// The af-ZA entries hold the same text as the invariant ones, so Name returns identical
		/// text under af-ZA and every other culture.
		/// </summary>
		private CoverStylePreferences()
		{
            CoverStylePreference item;
            item = new CoverStylePreference(id_WholeLife);
            item._Name.Add("", "The remainder of my life");
            item._Name.Add("af-ZA", "The remainder of my life");
            item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverStyles.WholeLife;
            this.InnerList.Add(item);
            item = new CoverStylePreference(id_Term);
            item._Name.Add("", "A specified term");
            item._Name.Add("af-ZA", "A specified term");
            item.Type = EvvaRex.SalesGear.Domain.Work.Products.Info.CoverStyles.Term;
            this.InnerList.Add(item);
        }

        private static CoverStylePreferences _default;
		/// <summary>
		/// Creates the list on first read only; WholeLife and Term both go through here.
		/// </summary>
		public static CoverStylePreferences Items
		{
			get
			{
				if (_default == null)
                {
					_default = new CoverStylePreferences();
                }
				return _default;
			}
		}

        public static CoverStylePreference WholeLife { get { return Items[id_WholeLife]; } }
        public static CoverStylePreference Term { get { return Items[id_Term]; } }
    }
}
