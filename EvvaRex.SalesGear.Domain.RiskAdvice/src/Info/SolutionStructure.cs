/*
 * Holds five ownership structures for business risk solutions, each with culture-keyed names, a
 * flag for whether existing cover needs a matrix, and a heading for the existing-cover view.
 * SolutionStructurePreferences builds them in its private constructor and shares one instance
 * through Items, created on the first read. The static properties and GetItem index that list by
 * id.
 */
using System;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;
using System.CodeDom.Compiler;
using EvvaRex.SalesGear.Core.Globalization;
using EvvaRex.SalesGear.Core.Globalization.Wrappers;

namespace EvvaRex.SalesGear.Domain.RiskAdvice.Info 
{
    [Collection(typeof(SolutionStructurePreferences))]
    public class SolutionStructurePreference : XmlReferenceObject<String>
    {
        public SolutionStructurePreference(string refId)
            : base(refId)
        {}

        /// <summary>
        /// A culture missing from _Name (en-ZA among them) gets the invariant ("") name.
        /// </summary>
        public String Name { get { string name; return _Name.TryGetValue(System.Threading.Thread.CurrentThread.CurrentCulture.Name, out name) ? name : _Name[""]; } }
	    
        [Translatable(), LocalizableValue()]
        public IDictionary<string, string> _Name = new Dictionary<string, string>();		
	
        /// <summary>
        /// True only for Standard and Alternative among the built-in items; the other three set it
        /// to false.
        /// </summary>
        public Boolean RequireMatrixForExistingCover { get; set; }

        /// <summary>
        /// A plain string with no culture entries, so it reads the same under af-ZA. For example,
        /// CompanyOwned shows "Business Entity" and Loan shows "N/A".
        /// </summary>
        public String ExistingCoverHeading { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
    
    public class SolutionStructurePreferences : ReferenceObjectList<SolutionStructurePreference, System.String>
    {
        public const String id_Standard = "Standard";
        public const String id_Alternative = "Alternative";
        public const String id_CompanyOwned = "CompanyOwned";
        public const String id_BusinessEntityOwned = "BusinessEntityOwned";
        public const String id_Loan = "Loan";

		private SolutionStructurePreferences()
		{
            SolutionStructurePreference item;
            
			item = new SolutionStructurePreference(id_Standard);
			// Uses the id constant as the invariant text, so Standard's invariant name equals its
			// id "Standard".
			item._Name.Add("", id_Standard);
			item._Name.Add("af-ZA", "Standaard");
            item.RequireMatrixForExistingCover = true;
            item.ExistingCoverHeading = "Business Owner";
			this.InnerList.Add(item);
            
			item = new SolutionStructurePreference(id_Alternative);
			item._Name.Add("", id_Alternative);
			item._Name.Add("af-ZA", "Alternatief");
            item.RequireMatrixForExistingCover = true;
            item.ExistingCoverHeading = "Business Owner";
			this.InnerList.Add(item);
            
			item = new SolutionStructurePreference(id_CompanyOwned);
			item._Name.Add("", "Company Owned");
			item._Name.Add("af-ZA", "Maatskappy-eienaarskap");
            item.RequireMatrixForExistingCover = false;
            item.ExistingCoverHeading = "Business Entity";
			this.InnerList.Add(item);
            
			item = new SolutionStructurePreference(id_BusinessEntityOwned);
			item._Name.Add("", "Business Entity Owned");
			item._Name.Add("af-ZA", "Business Entity Owned");
            item.RequireMatrixForExistingCover = false;
            item.ExistingCoverHeading = "Business Entity";
			this.InnerList.Add(item);

            // Loan has no existing-cover grouping: it uses the "N/A" heading and no matrix.
            item = new SolutionStructurePreference(id_Loan);
            item._Name.Add("", "Business Contingency - Loan");
            item._Name.Add("af-ZA", "Business Contingency - Loan");
            item.RequireMatrixForExistingCover = false;
            item.ExistingCoverHeading = "N/A";
            this.InnerList.Add(item);
        }

        private static SolutionStructurePreferences _default;
		/// <summary>
		/// Creates the list on the first read and returns the same instance after that.
		/// </summary>
		public static SolutionStructurePreferences Items
		{
			get
			{
				if (_default == null)
					_default = new SolutionStructurePreferences();
				return _default;
			}
		}

        public static SolutionStructurePreference Standard { get { return Items[id_Standard]; } }
        public static SolutionStructurePreference Alternative { get { return Items[id_Alternative]; } }
        public static SolutionStructurePreference CompanyOwned { get { return Items[id_CompanyOwned]; } }
        public static SolutionStructurePreference BusinessEntityOwned { get { return Items[id_BusinessEntityOwned]; } }
        public static SolutionStructurePreference Loan { get { return Items[id_Loan]; } }
        /// <summary>
        /// Forwards any key to the Items indexer, e.g. "Loan" returns the Loan item.
        /// </summary>
        public static SolutionStructurePreference GetItem(string key) { return Items[key]; }
    }
}
