/*
 * Defines three email address kinds, Home, Work and Other, as a static list keyed by string that
 * is built on first access to Items. Each record also carries an integer IValue, set to 0, 1 and 2
 * in insertion order, and per-culture display text whose English default is the key constant
 * itself. Display text follows the current thread's culture through get_Value, with the same en-ZA
 * shortcut and empty-key fallback as the other lists in this namespace.
 */
using System.Collections.Generic;
using System.Threading;

using Newtonsoft.Json;

using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;
using EvvaRex.SalesGear.Core.Utils;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	public class EmailAddressTypes : ReferenceObjectList<EmailAddressType, string>
	{
		public const string id_Home = "Home";
		public const string id_Work = "Work";
		public const string id_Other = "Other";

		private static EmailAddressTypes _default;

		private EmailAddressTypes()
		{
			EmailAddressType newRecord = new EmailAddressType(id_Home);
			newRecord.IValue = 0;
			// The default text reuses the key constant, so renaming id_Home would change both the
			// lookup key and the English display text.
			newRecord.set_Value("", id_Home);
			newRecord.set_Value("af-ZA", "Huis");
			InnerList.Add(newRecord);

			newRecord = new EmailAddressType(id_Work);
			newRecord.IValue = 1;
			newRecord.set_Value("", id_Work);
			newRecord.set_Value("af-ZA", "Werk");
			InnerList.Add(newRecord);

			newRecord = new EmailAddressType(id_Other);
			newRecord.IValue = 2;
			newRecord.set_Value("", id_Other);
			newRecord.set_Value("af-ZA", "Ander");
			InnerList.Add(newRecord);
		}

		public static EmailAddressTypes Items
		{
			get
			{
				if (_default == null)
					_default = new EmailAddressTypes();

				return _default;
			}
		}

		public static EmailAddressType Home
		{
			get { return Items[id_Home]; }
		}
		public static EmailAddressType Work
		{
			get { return Items[id_Work]; }
		}
		public static EmailAddressType Other
		{
			get { return Items[id_Other]; }
		}

		public static EmailAddressType GetItem(string key)
		{
			return Items[key];
		}
	}

	[Collection(typeof(EmailAddressTypes))]
	public class EmailAddressType : XmlReferenceObject<string>
	{
		private int _IValue;
		private IDictionary<string, string> _Value = new Dictionary<string, string>();

		public EmailAddressType(string refId)
			: base(refId)
		{

		}

		public int IValue
		{
			get { return _IValue; }
			set { _IValue = value; }
		}

		public string Value
		{
			get { return get_Value(Thread.CurrentThread.CurrentCulture.Name); }
		}

		/// <summary>
		/// An af-ZA caller gets "Werk" for Work. An unlisted culture such as de-DE finds no entry,
		/// so val stays null and the default "Work" is returned instead.
		/// </summary>
		public string get_Value(string culture)
		{
			string val;
			if (culture == "en-ZA")
			{
				_Value.TryGetValue("", out val);
				return val;
			}
			else
			{
				_Value.TryGetValue(culture, out val);

				if (val == null)
					_Value.TryGetValue("", out val);

				return val;
			}
		}

		public void set_Value(string culture, string value)
		{
			_Value[culture] = value;
		}


		public override string ToString()
		{
			return Value;
		}
	}
}
