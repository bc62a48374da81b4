/*
 * Provides four marital statuses as a static list keyed by string, built once on first access to
 * Items. Each MaritalStatus has a localized Name, which ToString uses, a localized
 * FinalisorDescription and a single-letter FinalisorCode that is the same in every culture. Text
 * lookups go through get_Name or get_FinalisorDescription with the thread's culture name. When a
 * culture has no text of its own, they use the default entry under the empty key.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	public class MaritalStatusses : ReferenceObjectList<MaritalStatus, string>
	{
		public const string id_SINGLE = "SINGLE";
		public const string id_MARRIED = "MARRIED";
		public const string id_DIVORCED = "DIVORCED";
		public const string id_WIDOWED = "WIDOWED";

		private static MaritalStatusses _default;

		private MaritalStatusses()
		{
			MaritalStatus newRecord = new MaritalStatus(id_SINGLE);
			newRecord.set_Name("", "Single");
			newRecord.set_Name("af-ZA", "Enkellopend");
			// Only SINGLE sets finalisor texts. For MARRIED, DIVORCED and WIDOWED,
			// get_FinalisorDescription finds neither the culture entry nor the default, so it
			// returns null under every culture.
			newRecord.set_FinalisorDescription("", "Single");
			newRecord.set_FinalisorDescription("af-ZA", "Enkel");
			// FinalisorCode is a plain string set once per record; it is not looked up by culture.
			newRecord.FinalisorCode = "S";
			InnerList.Add(newRecord);

			newRecord = new MaritalStatus(id_MARRIED);
			newRecord.set_Name("", "Married");
			newRecord.set_Name("af-ZA", "Getroud");
			newRecord.FinalisorCode = "M";
			InnerList.Add(newRecord);

			newRecord = new MaritalStatus(id_DIVORCED);
			newRecord.set_Name("", "Divorced");
			newRecord.set_Name("af-ZA", "Geskei");
			newRecord.FinalisorCode = "D";
			InnerList.Add(newRecord);

			newRecord = new MaritalStatus(id_WIDOWED);
			newRecord.set_Name("", "Widowed");
			newRecord.set_Name("af-ZA", "Weduwee/Wewenaar");
			newRecord.FinalisorCode = "W";
			InnerList.Add(newRecord);
		}

		public static MaritalStatusses Items
		{
			get
			{
				if (_default == null)
					_default = new MaritalStatusses();

				return _default;
			}
		}

		public static MaritalStatus SINGLE
		{
			get { return Items[id_SINGLE]; }
		}
		public static MaritalStatus MARRIED
		{
			get { return Items[id_MARRIED]; }
		}
		public static MaritalStatus DIVORCED
		{
			get { return Items[id_DIVORCED]; }
		}
		public static MaritalStatus WIDOWED
		{
			get { return Items[id_WIDOWED]; }
		}

		public static MaritalStatus GetItem(string key)
		{
			return Items[key];
		}
	}

	[Collection(typeof(MaritalStatusses))]
	public class MaritalStatus : XmlReferenceObject<string>
	{
		private IDictionary<string, string> _Name = new Dictionary<string, string>();
		private IDictionary<string, string> _FinalisorDescription = new Dictionary<string, string>();

		public MaritalStatus(string refId)
			: base(refId)
		{
		}

		public string Name
		{
			get { return get_Name(Thread.CurrentThread.CurrentCulture.Name); }
		}
		public string FinalisorDescription
		{
			get { return get_FinalisorDescription(Thread.CurrentThread.CurrentCulture.Name); }
		}
		public string FinalisorCode { get; set; }

		/// <summary>
		/// For af-ZA the result for WIDOWED is "Weduwee/Wewenaar". For en-ZA the lookup skips any
		/// en-ZA entry and reads the default "Widowed" directly.
		/// </summary>
		public string get_Name(string culture)
		{
			string val;
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out val);
				return val;
			}

			_Name.TryGetValue(culture, out val);

			if (val == null)
				_Name.TryGetValue("", out val);

			return val;
		}

		public void set_Name(string culture, string value)
		{
			_Name[culture] = value;
		}

		/// <summary>
		/// Same order as get_Name: en-ZA goes to the default; any other culture tries its own
		/// entry, then the default, and gets null if neither exists.
		/// </summary>
		public string get_FinalisorDescription(string culture)
		{
			string val;
			if (culture == "en-ZA")
			{
				_FinalisorDescription.TryGetValue("", out val);
				return val;
			}

			_FinalisorDescription.TryGetValue(culture, out val);

			if (val == null)
				_FinalisorDescription.TryGetValue("", out val);

			return val;
		}

		public void set_FinalisorDescription(string culture, string value)
		{
			_FinalisorDescription[culture] = value;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
