using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
	/// <summary>
	/// Holds premium escalation options keyed by string. Ids such as "5Perc" begin with a digit, so
	/// their constants and properties carry a leading underscore.
	/// </summary>
	public class PremiumIncreases : ReferenceObjectList<PremiumIncrease, string>
	{
		public const string id_Other = "Other";
		public const string id_CPI = "CPI";
		public const string id_Level = "Level";
		public const string id__5Perc = "5Perc";
		public const string id__10Perc = "10Perc";
		public const string id_Progressive = "Progressive";
		public const string id_EduInflation = "EduInflation";
		static PremiumIncreases _default = null;
		
		PremiumIncreases()
		{
			PremiumIncrease item_Other =  new PremiumIncrease(id_Other);
			// For Other, Level and Progressive, the id itself is the display text in both
			// cultures, so renaming the id changes what users see.
			item_Other.set_Name("", id_Other);
			item_Other.set_Name("af-ZA", id_Other);
			InnerList.Add(item_Other);

			PremiumIncrease item_CPI =  new PremiumIncrease(id_CPI);
			item_CPI.set_Name("", id_CPI);
			// CPI is the only entry whose Afrikaans name differs from its neutral name.
			item_CPI.set_Name("af-ZA", "VPI");
			InnerList.Add(item_CPI);

			PremiumIncrease item_Level =  new PremiumIncrease(id_Level);
			item_Level.set_Name("", id_Level);
			item_Level.set_Name("af-ZA", id_Level);
			InnerList.Add(item_Level);

			PremiumIncrease item__5Perc =  new PremiumIncrease(id__5Perc);
			item__5Perc.set_Name("", "5%");
			item__5Perc.set_Name("af-ZA", "5%");
			InnerList.Add(item__5Perc);

			PremiumIncrease item__10Perc =  new PremiumIncrease(id__10Perc);
			item__10Perc.set_Name("", "10%");
			item__10Perc.set_Name("af-ZA", "10%");
			InnerList.Add(item__10Perc);

			PremiumIncrease item_Progressive =  new PremiumIncrease(id_Progressive);
			item_Progressive.set_Name("", id_Progressive);
			item_Progressive.set_Name("af-ZA", id_Progressive);
			InnerList.Add(item_Progressive);

			PremiumIncrease item_EduInflation =  new PremiumIncrease(id_EduInflation);
			item_EduInflation.set_Name("", "Education Inflation");
			// The af-ZA name is the same English text, so Afrikaans users see "Education
			// Inflation".
			item_EduInflation.set_Name("af-ZA", "Education Inflation");
			InnerList.Add(item_EduInflation);

		}

		public static PremiumIncreases Items
		{
			get
			{
				// The list is built on first access and shared afterwards.
				if ((_default == null))
				{
						_default = new PremiumIncreases();
				}
				return _default;
			}
		}
		
		public static PremiumIncrease Other
		{
			get
			{
				 return Items[id_Other];
			}
		}
		public static PremiumIncrease CPI
		{
			get
			{
				 return Items[id_CPI];
			}
		}
		public static PremiumIncrease Level
		{
			get
			{
				 return Items[id_Level];
			}
		}
		/// <summary>
		/// The property name starts with an underscore because a C# identifier cannot start with a
		/// digit; the key is still "5Perc".
		/// </summary>
		public static PremiumIncrease _5Perc
		{
			get
			{
				 return Items[id__5Perc];
			}
		}
		public static PremiumIncrease _10Perc
		{
			get
			{
				 return Items[id__10Perc];
			}
		}
		public static PremiumIncrease Progressive
		{
			get
			{
				 return Items[id_Progressive];
			}
		}
		public static PremiumIncrease EduInflation
		{
			get
			{
				 return Items[id_EduInflation];
			}
		}
		public static PremiumIncrease GetItem(string key)
		{
			return Items[key];
		}
		

        /// <summary>
        /// Every id in the list is recognised, matched exactly and case-sensitively against the
        /// ids. Display names such as "5%" return null. A null text throws at text.Equals.
        /// </summary>
        public static PremiumIncrease Parse(string text)
        {
            
            if (text.Equals(id_Other))
                return Other;            
            if (text.Equals(id_CPI))
                return CPI;
			if (text.Equals(id_EduInflation))
                return EduInflation;
            if (text.Equals(id_Level))
                return Level;
            if (text.Equals(id__5Perc))
                return _5Perc;
            if (text.Equals(id__10Perc))
                return _10Perc;
            if (text.Equals(id_Progressive))
                return Progressive;
            
            return null;
        }
	}

    [Collection(typeof(PremiumIncreases))]
	public class PremiumIncrease : XmlReferenceObject<string>
	{
		IDictionary<string,string> _Name = new Dictionary<string, string>();

		/// <summary>
		/// This parameterless constructor leaves the reference id to the base default. Objects
		/// built this way have no names until set_Name is called.
		/// </summary>
		public PremiumIncrease() { }

		public PremiumIncrease(string refId) : base(refId) { }

		public string Name
		{
			get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
		}

		/// <summary>
		/// Get the value of the property for the <see cref="System.Threading.Thread.CurrentThread.CurrentCulture">Culture</see> specified.
		/// </summary>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo.Name">CultureInfo.Name</see> for which the value for the property should be retrieved.
		/// If the value for the culture cannot be found, the neutral value of the property is returned if found; null otherwise.
		///</param>
		internal string get_Name(string culture)
		{
			string result;
			// en-ZA returns the neutral name even when an en-ZA entry exists.
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out result);
				return result;
			}
			// Get the value for the exact culture
			_Name.TryGetValue(culture, out result);
			// Other cultures without their own entry fall back to the neutral name, or to null if
			// none was set.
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
		internal void set_Name(string culture, string value)
		{
			_Name[culture] = value;
		}

		
		#region From XmlReferenceObject
				
		public override string ToString()
		{
			return Name;
		}
		#endregion
		
		
	}
}
