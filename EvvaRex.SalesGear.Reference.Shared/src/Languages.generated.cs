/*
 * Builds one lazily created list of language reference entries keyed by short string ids, each
 * with display names per culture, and for two entries a correspondence flag and a culture code.
 * Items creates the list on first access; the named static properties and GetItem all index into
 * that same instance by id. Language keeps its names in a dictionary keyed by culture name and
 * resolves Name against the current thread's culture, falling back to the neutral value when no
 * exact entry exists.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
	public class Languages : ReferenceObjectList<Language, string>
	{
		public const string id_ENG = "ENG";
		public const string id_AFR = "AFR";
		public const string id_NDB = "NDB";
		public const string id_NSTH = "NSTH";
		public const string id_SSTH = "SSTH";
		public const string id_SWT = "SWT";
		public const string id_TSG = "TSG";
		public const string id_TSW = "TSW";
		public const string id_VND = "VND";
		public const string id_XHO = "XHO";
		public const string id_ZUL = "ZUL";
		public const string id_OTH = "OTH";
		/// <summary>
		/// Stays null until the first read of Items, then holds the one instance that every later
		/// accessor returns.
		/// </summary>
		static Languages _default = null;
		
		/// <summary>
		/// Private, so Items is the only route to an instance and all entries are built in this
		/// single pass.
		/// </summary>
		Languages()
		{
			Language item_ENG =  new Language(id_ENG);
			item_ENG.set_Name("", "English");
			item_ENG.set_Name("af-ZA", "Engels");
			// Only ENG and AFR set Correspondence and Code; every other entry keeps the defaults
			// false and null.
			item_ENG.Correspondence = true;
			// This value is the same culture name that get_Name short-circuits to the neutral
			// names.
			item_ENG.Code = "en-ZA";
			InnerList.Add(item_ENG);

			Language item_AFR =  new Language(id_AFR);
			item_AFR.set_Name("", "Afrikaans");
			item_AFR.set_Name("af-ZA", "Afrikaans");
			item_AFR.Correspondence = true;
			item_AFR.Code = "af-ZA";
			InnerList.Add(item_AFR);

			Language item_NDB =  new Language(id_NDB);
			item_NDB.set_Name("", "Ndebele");
			item_NDB.set_Name("af-ZA", "Ndebele");
			InnerList.Add(item_NDB);

			Language item_NSTH =  new Language(id_NSTH);
			item_NSTH.set_Name("", "North Sotho");
			item_NSTH.set_Name("af-ZA", "Noord Sotho");
			InnerList.Add(item_NSTH);

			Language item_SSTH =  new Language(id_SSTH);
			item_SSTH.set_Name("", "South Sotho");
			item_SSTH.set_Name("af-ZA", "Suid Sotho");
			InnerList.Add(item_SSTH);

			Language item_SWT =  new Language(id_SWT);
			item_SWT.set_Name("", "Swati");
			item_SWT.set_Name("af-ZA", "Swati");
			InnerList.Add(item_SWT);

			Language item_TSG =  new Language(id_TSG);
			item_TSG.set_Name("", "Tsonga");
			item_TSG.set_Name("af-ZA", "Tsonga");
			InnerList.Add(item_TSG);

			Language item_TSW =  new Language(id_TSW);
			item_TSW.set_Name("", "Tswana");
			item_TSW.set_Name("af-ZA", "Tswana");
			InnerList.Add(item_TSW);

			Language item_VND =  new Language(id_VND);
			item_VND.set_Name("", "Venda");
			item_VND.set_Name("af-ZA", "Venda");
			InnerList.Add(item_VND);

			Language item_XHO =  new Language(id_XHO);
			item_XHO.set_Name("", "Xhosa");
			item_XHO.set_Name("af-ZA", "Xhosa");
			InnerList.Add(item_XHO);

			Language item_ZUL =  new Language(id_ZUL);
			item_ZUL.set_Name("", "Zulu");
			item_ZUL.set_Name("af-ZA", "Zulu");
			InnerList.Add(item_ZUL);

			Language item_OTH =  new Language(id_OTH);
			item_OTH.set_Name("", "Other");
			item_OTH.set_Name("af-ZA", "Ander");
			InnerList.Add(item_OTH);

		}

		public static Languages Items
		{
			get
			{
				// The list is built once per process on first use, so the entries and their names
				// are shared by every caller.
				if ((_default == null))
				{
						_default = new Languages();
				}
				return _default;
			}
		}
		
		public static Language ENG
		{
			get
			{
				 return Items[id_ENG];
			}
		}
		public static Language AFR
		{
			get
			{
				 return Items[id_AFR];
			}
		}
		public static Language NDB
		{
			get
			{
				 return Items[id_NDB];
			}
		}
		public static Language NSTH
		{
			get
			{
				 return Items[id_NSTH];
			}
		}
		public static Language SSTH
		{
			get
			{
				 return Items[id_SSTH];
			}
		}
		public static Language SWT
		{
			get
			{
				 return Items[id_SWT];
			}
		}
		public static Language TSG
		{
			get
			{
				 return Items[id_TSG];
			}
		}
		public static Language TSW
		{
			get
			{
				 return Items[id_TSW];
			}
		}
		public static Language VND
		{
			get
			{
				 return Items[id_VND];
			}
		}
		public static Language XHO
		{
			get
			{
				 return Items[id_XHO];
			}
		}
		public static Language ZUL
		{
			get
			{
				 return Items[id_ZUL];
			}
		}
		public static Language OTH
		{
			get
			{
				 return Items[id_OTH];
			}
		}
		/// <summary>
		/// Same lookup as the named properties, so GetItem("AFR") returns the very object that AFR
		/// returns.
		/// </summary>
		public static Language GetItem(string key)
		{
			return Items[key];
		}
		
		
	}

    [Collection(typeof(Languages))]
	public class Language : XmlReferenceObject<string>
	{
		bool _Correspondence;
		string _Code;
		IDictionary<string,string> _Name = new Dictionary<string, string>();

		public Language(string refId) : base(refId) { }

		/// <summary>
		/// The culture is read on every call, so one shared object can show different text on
		/// different threads.
		/// </summary>
		public string Name
		{
			get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
		}

		public bool Correspondence
		{
			get { return _Correspondence; }
			set { _Correspondence = value; }
		}
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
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
			// en-ZA skips the exact lookup and returns the neutral name at once; for ENG this
			// gives "English".
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out result);
				return result;
			}
			// Get the value for the exact culture
			_Name.TryGetValue(culture, out result);
			// A culture with no entry falls back here: OTH gives "Ander" for "af-ZA" but "Other"
			// for "de-DE"; with neither entry present the result is null.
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
			// The indexer overwrites any earlier value for the same culture, so a repeated call
			// keeps the last value.
			_Name[culture] = value;
		}

		
		#region From XmlReferenceObject
				
		/// <summary>
		/// Returns the culture-resolved Name, so the text depends on the calling thread's culture
		/// and is null when no name was set.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
		
		
	}
}
