using System.Collections.ObjectModel;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
	/// <summary>
	/// Holds the fixed set of institution types in the order they are added below. Each entry is
	/// keyed by its id_ string and carries an ILBDCode alongside its display names.
	/// </summary>
	public class InstitutionTypes : ReferenceObjectList<InstitutionType, string>
	{
		/// <summary>
		/// The id strings are the lookup keys passed to Items[...] and GetItem. Renaming one
		/// changes the key that any stored or compared value must match.
		/// </summary>
		public const string id_Corporate = "Corporate";
		public const string id_TaxExemptInstitution = "TaxExemptInstitution";
		public const string id_TrustIndividual = "TrustIndividual";
		public const string id_TrustCorporation = "TrustCorporation";
		public const string id_TrustTaxExemptInstitution = "TrustTaxExemptInstitution";
		static InstitutionTypes _default = null;
		
		/// <summary>
		/// The constructor is private, so the only instance is the one Items builds. Entries cannot
		/// be added from outside this class.
		/// </summary>
		InstitutionTypes()
		{
			InstitutionType item_Corporate =  new InstitutionType(id_Corporate);
			// The neutral ("") name doubles as the English display name. For Corporate it is the
			// id itself, so changing id_Corporate also changes the text shown.
			item_Corporate.set_Name("", id_Corporate);
			item_Corporate.set_Name("af-ZA", "Korporatief");
			// ILBDCode is the regulatory code kept per type. Each of the five types here gets a
			// different two-character value.
			item_Corporate.ILBDCode = "S5";
			InnerList.Add(item_Corporate);

			InstitutionType item_TaxExemptInstitution =  new InstitutionType(id_TaxExemptInstitution);
			item_TaxExemptInstitution.set_Name("", "Tax-exempt institution");
			item_TaxExemptInstitution.set_Name("af-ZA", "Nie-belasbare Instansie");
			item_TaxExemptInstitution.ILBDCode = "S1";
			InnerList.Add(item_TaxExemptInstitution);

			InstitutionType item_TrustIndividual =  new InstitutionType(id_TrustIndividual);
			item_TrustIndividual.set_Name("", "Trust (Natural person)");
			item_TrustIndividual.set_Name("af-ZA", "Trust (Individu)");
			item_TrustIndividual.ILBDCode = "IS";
			InnerList.Add(item_TrustIndividual);

			InstitutionType item_TrustCorporation =  new InstitutionType(id_TrustCorporation);
			item_TrustCorporation.set_Name("", "Trust (Corporate)");
			item_TrustCorporation.set_Name("af-ZA", "Trust (Korporatief)");
			item_TrustCorporation.ILBDCode = "TS";
			InnerList.Add(item_TrustCorporation);

			InstitutionType item_TrustTaxExemptInstitution =  new InstitutionType(id_TrustTaxExemptInstitution);
			item_TrustTaxExemptInstitution.set_Name("", "Trust (Tax-exempt institution)");
			item_TrustTaxExemptInstitution.set_Name("af-ZA", "Trust (Nie-belasbare Instansie)");
			item_TrustTaxExemptInstitution.ILBDCode = "NS";
			InnerList.Add(item_TrustTaxExemptInstitution);

		}

		public static InstitutionTypes Items
		{
			get
			{
				// The list is built on first access and reused afterwards. Every static property
				// below goes through this getter, so they all share one list.
				if ((_default == null))
				{
						_default = new InstitutionTypes();
				}
				return _default;
			}
		}
		
		public static InstitutionType Corporate
		{
			get
			{
				 return Items[id_Corporate];
			}
		}
		public static InstitutionType TaxExemptInstitution
		{
			get
			{
				 return Items[id_TaxExemptInstitution];
			}
		}
		public static InstitutionType TrustIndividual
		{
			get
			{
				 return Items[id_TrustIndividual];
			}
		}
		public static InstitutionType TrustCorporation
		{
			get
			{
				 return Items[id_TrustCorporation];
			}
		}
		public static InstitutionType TrustTaxExemptInstitution
		{
			get
			{
				 return Items[id_TrustTaxExemptInstitution];
			}
		}
		/// <summary>
		/// Looks up by id string. The result for an unknown key depends on the base list's indexer.
		/// </summary>
		public static InstitutionType GetItem(string key)
		{
			return Items[key];
		}
		
		
	}

    [Collection(typeof(InstitutionTypes))]
	public class InstitutionType : XmlReferenceObject<string>
	{
		string _ILBDCode;
		IDictionary<string,string> _Name = new Dictionary<string, string>();

		public InstitutionType(string refId) : base(refId) { }

		/// <summary>
		/// Resolved on every read from the calling thread's current culture, so the same object can
		/// show different text on different threads.
		/// </summary>
		public string Name
		{
			get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
		}

		public string ILBDCode
		{
			get { return _ILBDCode; }
			set { _ILBDCode = value; }
		}
		

		/// <summary>
		/// Get the value of the property for the <see cref="System.Threading.Thread.CurrentThread.CurrentCulture">Culture</see> specified.
		/// </summary>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo.Name">CultureInfo.Name</see> for which the value for the property should be retrieved.
		/// If the value for the culture cannot be found, the neutral value of the property is returned if found; null otherwise.
		///</param>
		public string get_Name(string culture)
		{
			string result;
			// en-ZA skips the exact-culture lookup and always returns the neutral name. An "en-ZA"
			// entry set through set_Name would never be returned.
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out result);
				return result;
			}
			// Get the value for the exact culture
			_Name.TryGetValue(culture, out result);
			// Any culture other than en-ZA with no entry of its own, such as en-US, falls back to
			// the neutral name. The result is null only when no neutral name was set.
			if (result == null)
			{
				// Try to get a value for the neutral culture
				_Name.TryGetValue("", out result);
			}
			return result;
		}

		/// <summary>
		/// Set the value of the property for the <see cref="System.Threading.Thread.CurrentThread.CurrentCulture">Culture</see> specified.
		///</summary>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo.Name">CultureInfo.Name</see> for which the value for the property should be set.</param>
		/// <param name="value">Value that should be set for the property.</param>
		public void set_Name(string culture, string value)
		{
			// Setting the same culture twice overwrites the earlier value rather than adding a
			// second one.
			_Name[culture] = value;
		}

		
		#region From XmlReferenceObject
				
		/// <summary>
		/// Display text follows the current culture, so the string used for this entry in lists or
		/// bindings changes with it.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
		
		
	}
}
