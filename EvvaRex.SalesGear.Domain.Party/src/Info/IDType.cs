/*
 * Lists five identity document kinds, each with two separately localized texts: a Description,
 * which ToString uses, and a FinalisorDescription. IDTypes fills its records in the private
 * constructor, which runs once on the first read of Items; the named properties and GetItem then
 * look records up by their string key. Both getters on IDType choose text for a culture in the
 * same way. A culture missing from one dictionary can therefore still be present in the other.
 */
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	public class IDTypes : ReferenceObjectList<IDType, string>
	{
		public const string id_RSAID = "RSAID";
		public const string id_NAMID = "NAMID";
		public const string id_FOREIGN = "FOREIGN";
		public const string id_PASSPORT = "PASSPORT";
		public const string id_NA = "NA";

		private static IDTypes _default;

		private IDTypes()
		{
			IDType newRecord = new IDType(id_RSAID);
			// Each record fills both dictionaries under the empty-string default key and under
			// af-ZA, so every culture resolves to some text for both properties.
			newRecord.set_Description("", "South African ID");
			newRecord.set_Description("af-ZA", "Suid-Afrikaanse ID");
			newRecord.set_FinalisorDescription("", "South African");
			newRecord.set_FinalisorDescription("af-ZA", "Suid-Afrikaans");
			InnerList.Add(newRecord);

			newRecord = new IDType(id_NAMID);
			newRecord.set_Description("", "Namibian ID");
			newRecord.set_Description("af-ZA", "Namibiese ID");
			newRecord.set_FinalisorDescription("", "Namibian");
			newRecord.set_FinalisorDescription("af-ZA", "Namibies");
			InnerList.Add(newRecord);

			newRecord = new IDType(id_FOREIGN);
			newRecord.set_Description("", "Foreign ID");
			newRecord.set_Description("af-ZA", "Buitelandse Id");
			newRecord.set_FinalisorDescription("", "Foreign");
			newRecord.set_FinalisorDescription("af-ZA", "Uitlands");
			InnerList.Add(newRecord);

			newRecord = new IDType(id_PASSPORT);
			newRecord.set_Description("", "Passport");
			newRecord.set_Description("af-ZA", "Paspoort");
			newRecord.set_FinalisorDescription("", "Passport");
			newRecord.set_FinalisorDescription("af-ZA", "Paspoort");
			InnerList.Add(newRecord);

			newRecord = new IDType(id_NA);
			newRecord.set_Description("", "N/A");
			newRecord.set_Description("af-ZA", "N.v.t.");
			newRecord.set_FinalisorDescription("", "Not applicable");
			newRecord.set_FinalisorDescription("af-ZA", "Nie van toepassing");
			InnerList.Add(newRecord);
		}

		public static IDTypes Items
		{
			get
			{
				if (_default == null)
					_default = new IDTypes();

				return _default;
			}
		}

		public static IDType RSAID
		{
			get { return Items[id_RSAID]; }
		}
		public static IDType NAMID
		{
			get { return Items[id_NAMID]; }
		}
		public static IDType FOREIGN
		{
			get { return Items[id_FOREIGN]; }
		}
		public static IDType PASSPORT
		{
			get { return Items[id_PASSPORT]; }
		}
		public static IDType NA
		{
			get { return Items[id_NA]; }
		}

		public static IDType GetItem(string key)
		{
			return Items[key];
		}
	}

	[Collection(typeof(IDTypes))]
	public class IDType : XmlReferenceObject<string>
	{
		/// <summary>
		/// Maps a culture name to Description text; the empty-string key is the fallback entry.
		/// </summary>
		private IDictionary<string, string> _Description = new Dictionary<string, string>();
		/// <summary>
		/// Kept apart from _Description because the two texts differ per record, for example "South
		/// African ID" versus "South African" for RSAID.
		/// </summary>
		private IDictionary<string, string> _FinalisorDescription = new Dictionary<string, string>();

		public IDType(string refId)
			: base(refId)
		{ }

		public string Description
		{
			get { return get_Description(Thread.CurrentThread.CurrentCulture.Name); }
		}
		public string FinalisorDescription
		{
			get { return get_FinalisorDescription(Thread.CurrentThread.CurrentCulture.Name); }
		}

		/// <summary>
		/// en-ZA reads the default entry directly. Other cultures try their own entry and fall back
		/// to the default only when that lookup leaves val null. A culture name of "", which is the
		/// invariant culture's name, hits the default entry on the first lookup.
		/// </summary>
		public string get_Description(string culture)
		{
			string val;
			if (culture == "en-ZA")
			{
				_Description.TryGetValue("", out val);
				return val;
			}

			_Description.TryGetValue(culture, out val);

			if (val == null)
				_Description.TryGetValue("", out val);

			return val;
		}

		public void set_Description(string culture, string value)
		{
			// Indexer assignment adds a new culture or overwrites an existing one; a null culture
			// throws, because Dictionary keys cannot be null.
			_Description[culture] = value;
		}

		/// <summary>
		/// Uses the same resolution order as get_Description, applied to the finalisor texts.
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
			// Uses the Description for the current thread culture, not the FinalisorDescription.
			return Description;
		}
	}
}
