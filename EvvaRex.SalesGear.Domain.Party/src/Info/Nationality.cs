/*
 * Defines a fixed list of thirty nationality records keyed by short uppercase codes. The list is
 * built once in the private constructor on the first read of Items and then reused from a static
 * field. Each key has a matching id_ constant and a static property that returns the record
 * through the list's indexer, and GetItem serves keys held in variables. Each Nationality holds
 * display text per culture name, and Value and ToString resolve it against the current thread's
 * culture, falling back to the empty-key default text.
 */
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	public class Nationalities : ReferenceObjectList<Nationality, string>
	{
		/// <summary>
		/// These constants are the strings stored as each record's key and passed to the indexer,
		/// so changing one changes which key lookups must use.
		/// </summary>
		public const string id_RSA = "RSA";
		public const string id_NAM = "NAM";
		public const string id_AUS = "AUS";
		public const string id_BAN = "BAN";
		public const string id_BEL = "BEL";
		public const string id_BRA = "BRA";
		public const string id_CHI = "CHI";
		public const string id_FRA = "FRA";
		public const string id_DEU = "DEU";
		public const string id_GBR = "GBR";
		public const string id_GRE = "GRE";
		public const string id_HKG = "HKG";
		public const string id_INA = "INA";
		public const string id_IND = "IND";
		public const string id_ITA = "ITA";
		public const string id_JPN = "JPN";
		public const string id_LUX = "LUX";
		public const string id_MEX = "MEX";
		public const string id_NZL = "NZL";
		public const string id_PAK = "PAK";
		public const string id_POR = "POR";
		public const string id_RUS = "RUS";
		public const string id_SAM = "SAM";
		public const string id_SIN = "SIN";
		public const string id_ESP = "ESP";
		public const string id_SRI = "SRI";
		public const string id_SWI = "SWI";
		public const string id_HOL = "HOL";
		public const string id_USA = "USA";
		/// <summary>
		/// OTHER is the catch-all entry and is added last.
		/// </summary>
		public const string id_OTHER = "OTHER";

		private static Nationalities _default;

		/// <summary>
		/// InnerList receives the records in the order written here, with RSA and NAM first and
		/// OTHER last.
		/// </summary>
		private Nationalities()
		{
			Nationality newRecord = new Nationality(id_RSA);
			// Every record sets exactly two entries: the empty-key default, which every culture
			// other than af-ZA ends up using, and an af-ZA entry.
			newRecord.set_Value("", "South African");
			newRecord.set_Value("af-ZA", "Suid Afrikaans");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_NAM);
			newRecord.set_Value("", "Namibian");
			newRecord.set_Value("af-ZA", "Namibia");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_AUS);
			newRecord.set_Value("", "Australian");
			newRecord.set_Value("af-ZA", "Australia");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_BAN);
			newRecord.set_Value("", "Bangladeshi");
			newRecord.set_Value("af-ZA", "Bangladesh");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_BEL);
			newRecord.set_Value("", "Belgian");
			newRecord.set_Value("af-ZA", "Belgium");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_BRA);
			newRecord.set_Value("", "Brazilian");
			newRecord.set_Value("af-ZA", "Brazil");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_CHI);
			newRecord.set_Value("", "Chinese");
			newRecord.set_Value("af-ZA", "China");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_FRA);
			newRecord.set_Value("", "French");
			newRecord.set_Value("af-ZA", "France");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_DEU);
			newRecord.set_Value("", "German");
			newRecord.set_Value("af-ZA", "Germany");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_GBR);
			newRecord.set_Value("", "British");
			newRecord.set_Value("af-ZA", "Great Britain");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_GRE);
			newRecord.set_Value("", "Grenadese");
			newRecord.set_Value("af-ZA", "Grenada");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_HKG);
			// Both entries carry the same text, as for LUX and HOL, so the culture makes no
			// difference to this record's output.
			newRecord.set_Value("", "Hong Kong");
			newRecord.set_Value("af-ZA", "Hong Kong");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_INA);
			newRecord.set_Value("", "Indonesian");
			newRecord.set_Value("af-ZA", "Indonesia");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_IND);
			newRecord.set_Value("", "Indian");
			// The af-ZA text is the key constant itself, so an af-ZA reader sees "IND", and the
			// text changes if id_IND is renamed.
			newRecord.set_Value("af-ZA", id_IND);
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_ITA);
			newRecord.set_Value("", "Italian");
			// As with IND, the af-ZA text here is the value of id_ITA.
			newRecord.set_Value("af-ZA", id_ITA);
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_JPN);
			newRecord.set_Value("", "Japanese");
			newRecord.set_Value("af-ZA", "Japan");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_LUX);
			newRecord.set_Value("", "Luxembourg");
			newRecord.set_Value("af-ZA", "Luxembourg");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_MEX);
			newRecord.set_Value("", "Mexican");
			newRecord.set_Value("af-ZA", "Mexico");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_NZL);
			newRecord.set_Value("", "New Zealander");
			newRecord.set_Value("af-ZA", "New Zealand");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_PAK);
			newRecord.set_Value("", "Pakistani");
			newRecord.set_Value("af-ZA", "Pakistan");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_POR);
			newRecord.set_Value("", "Portugese");
			newRecord.set_Value("af-ZA", "Portugal");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_RUS);
			newRecord.set_Value("", "Russian");
			newRecord.set_Value("af-ZA", "Russia");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_SAM);
			newRecord.set_Value("", "Samoan");
			newRecord.set_Value("af-ZA", "Samoa");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_SIN);
			newRecord.set_Value("", "Singaporean");
			newRecord.set_Value("af-ZA", "Singapore");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_ESP);
			newRecord.set_Value("", "Spaniard");
			newRecord.set_Value("af-ZA", "Spain");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_SRI);
			newRecord.set_Value("", "Sri Lankan");
			newRecord.set_Value("af-ZA", "Sri Lanka");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_SWI);
			newRecord.set_Value("", "Swiss");
			newRecord.set_Value("af-ZA", "Switzerland");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_HOL);
			newRecord.set_Value("", "The Netherlands");
			newRecord.set_Value("af-ZA", "The Netherlands");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_USA);
			newRecord.set_Value("", "American");
			newRecord.set_Value("af-ZA", "United States of America");
			InnerList.Add(newRecord);

			newRecord = new Nationality(id_OTHER);
			newRecord.set_Value("", "Other");
			newRecord.set_Value("af-ZA", "Ander");
			InnerList.Add(newRecord);

		}

		/// <summary>
		/// Creates the list on the first read and returns that same instance afterwards, so the
		/// constructor's thirty records are built only once.
		/// </summary>
		public static Nationalities Items
		{
			get
			{
				if (_default == null)
					_default = new Nationalities();

				return _default;
			}
		}

		/// <summary>
		/// Each named property below is a shortcut for Items with its matching id_ constant, so the
		/// first use of any of them triggers list creation.
		/// </summary>
		public static Nationality RSA
		{
			get { return Items[id_RSA]; }
		}
		public static Nationality NAM
		{
			get { return Items[id_NAM]; }
		}
		public static Nationality AUS
		{
			get { return Items[id_AUS]; }
		}
		public static Nationality BAN
		{
			get { return Items[id_BAN]; }
		}
		public static Nationality BEL
		{
			get { return Items[id_BEL]; }
		}
		public static Nationality BRA
		{
			get { return Items[id_BRA]; }
		}
		public static Nationality CHI
		{
			get { return Items[id_CHI]; }
		}
		public static Nationality FRA
		{
			get { return Items[id_FRA]; }
		}
		public static Nationality DEU
		{
			get { return Items[id_DEU]; }
		}
		public static Nationality GBR
		{
			get { return Items[id_GBR]; }
		}
		public static Nationality GRE
		{
			get { return Items[id_GRE]; }
		}
		public static Nationality HKG
		{
			get { return Items[id_HKG]; }
		}
		public static Nationality INA
		{
			get { return Items[id_INA]; }
		}
		public static Nationality IND
		{
			get { return Items[id_IND]; }
		}
		public static Nationality ITA
		{
			get { return Items[id_ITA]; }
		}
		public static Nationality JPN
		{
			get { return Items[id_JPN]; }
		}
		public static Nationality LUX
		{
			get { return Items[id_LUX]; }
		}
		public static Nationality MEX
		{
			get { return Items[id_MEX]; }
		}
		public static Nationality NZL
		{
			get { return Items[id_NZL]; }
		}
		public static Nationality PAK
		{
			get { return Items[id_PAK]; }
		}
		public static Nationality POR
		{
			get { return Items[id_POR]; }
		}
		public static Nationality RUS
		{
			get { return Items[id_RUS]; }
		}
		public static Nationality SAM
		{
			get { return Items[id_SAM]; }
		}
		public static Nationality SIN
		{
			get { return Items[id_SIN]; }
		}
		public static Nationality ESP
		{
			get { return Items[id_ESP]; }
		}
		public static Nationality SRI
		{
			get { return Items[id_SRI]; }
		}
		public static Nationality SWI
		{
			get { return Items[id_SWI]; }
		}
		public static Nationality HOL
		{
			get { return Items[id_HOL]; }
		}
		public static Nationality USA
		{
			get { return Items[id_USA]; }
		}
		public static Nationality OTHER
		{
			get { return Items[id_OTHER]; }
		}

		/// <summary>
		/// Serves keys known only at run time, such as a stored code; what happens for a key not in
		/// the list depends on the base list's indexer.
		/// </summary>
		public static Nationality GetItem(string key)
		{
			return Items[key];
		}
	}

	/// <summary>
	/// The Collection attribute names Nationalities as the list type for this record.
	/// </summary>
	[Collection(typeof(Nationalities))]
	public class Nationality : XmlReferenceObject<string>
	{
		/// <summary>
		/// Maps a culture name to display text; the empty-string key holds the default.
		/// </summary>
		private IDictionary<string, string> _Value = new Dictionary<string, string>();

		public Nationality(string refId)
			: base(refId)
		{
		}

		public string Value
		{
			// Reads the culture at each call, so RSA returns "Suid Afrikaans" on a thread set to
			// af-ZA and "South African" on one set to en-US.
			get { return get_Value(Thread.CurrentThread.CurrentCulture.Name); }
		}

		/// <summary>
		/// en-ZA returns the default entry without checking for an en-ZA key. Any other culture
		/// tries its own key; a missing entry leaves val null, which triggers a second lookup on
		/// the default key. With no default entry the result is null.
		/// </summary>
		public string get_Value(string culture)
		{
			string val;
			if (culture == "en-ZA")
			{
				_Value.TryGetValue("", out val);
				return val;
			}

			_Value.TryGetValue(culture, out val);

			if (val == null)
				_Value.TryGetValue("", out val);

			return val;
		}

		public void set_Value(string culture, string value)
		{
			// Overwrites any text already held for that culture. A new culture key makes get_Value
			// prefer it over the default for that culture only, except en-ZA, which always reads
			// the default.
			_Value[culture] = value;
		}

		public override string ToString()
		{
			// Returns the display text for the current thread culture, via Value.
			return Value;
		}
	}
}
