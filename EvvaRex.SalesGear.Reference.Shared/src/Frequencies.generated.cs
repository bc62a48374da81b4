using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Reference.Shared
{
	/// <summary>
	/// Holds payment frequencies keyed by int. The id values are stored numbers, so renumbering
	/// them breaks data saved with the old numbers.
	/// </summary>
	public class Frequencies : ReferenceObjectList<Frequency, int>
	{
		public const int id_Monthly = 1;
		public const int id_Quarterly = 2;
		public const int id_HalfYearly = 3;
		public const int id_Yearly = 4;
		/// <summary>
		/// 0 is Not Applicable, not a period. Its Multiplier of 0 makes any annualised amount zero.
		/// </summary>
		public const int id_NA = 0;
		static Frequencies _default = null;
		
		/// <summary>
		/// Only Items creates this list, through the private constructor.
		/// </summary>
		Frequencies()
		{
			Frequency item_Monthly =  new Frequency(id_Monthly);
			item_Monthly.set_Name("", "Monthly");
			item_Monthly.set_Name("af-ZA", "Maandeliks");
			item_Monthly.set_Name_Singular("", "month");
			item_Monthly.set_Name_Singular("af-ZA", "maand");
			// Multiplier is payments per year and Divider is months per payment. Their product is
			// 12 for every real frequency: 12x1, 4x3, 2x6 and 1x12. For example, a monthly premium
			// of 100 annualises to 100 x 12 = 1200, and a quarterly premium of 300 to 300 x 4 =
			// 1200.
			item_Monthly.Multiplier = 12;
			item_Monthly.Divider = 1;
			InnerList.Add(item_Monthly);

			Frequency item_Quarterly =  new Frequency(id_Quarterly);
			item_Quarterly.set_Name("", "Quarterly");
			item_Quarterly.set_Name("af-ZA", "Kwartaalliks");
			item_Quarterly.set_Name_Singular("", "quarter");
			item_Quarterly.set_Name_Singular("af-ZA", "kwartaal");
			item_Quarterly.Multiplier = 4;
			item_Quarterly.Divider = 3;
			InnerList.Add(item_Quarterly);

			Frequency item_HalfYearly =  new Frequency(id_HalfYearly);
			item_HalfYearly.set_Name("", "Half-yearly");
			item_HalfYearly.set_Name("af-ZA", "Halfjaarliks");
			item_HalfYearly.set_Name_Singular("", "half-year");
			item_HalfYearly.set_Name_Singular("af-ZA", "halfjaar");
			item_HalfYearly.Multiplier = 2;
			item_HalfYearly.Divider = 6;
			InnerList.Add(item_HalfYearly);

			Frequency item_Yearly =  new Frequency(id_Yearly);
			item_Yearly.set_Name("", "Yearly");
			item_Yearly.set_Name("af-ZA", "Jaarliks");
			item_Yearly.set_Name_Singular("", "year");
			item_Yearly.set_Name_Singular("af-ZA", "jaar");
			item_Yearly.Multiplier = 1;
			item_Yearly.Divider = 12;
			InnerList.Add(item_Yearly);

			Frequency item_NA =  new Frequency(id_NA);
			item_NA.set_Name("", "Not Applicable");
			item_NA.set_Name("af-ZA", "Nie van toepassing");
			item_NA.set_Name_Singular("", "Not Applicable");
			item_NA.set_Name_Singular("af-ZA", "Nie van toepassing");
			item_NA.Multiplier = 0;
			// Divider stays 1 rather than 0, so dividing by it never divides by zero, even though
			// Multiplier is 0.
			item_NA.Divider = 1;
			InnerList.Add(item_NA);

		}

		public static Frequencies Items
		{
			get
			{
				// The list is built on first use and then shared by every accessor below.
				if ((_default == null))
				{
						_default = new Frequencies();
				}
				return _default;
			}
		}
		
		public static Frequency Monthly
		{
			get
			{
				 return Items[id_Monthly];
			}
		}
		public static Frequency Quarterly
		{
			get
			{
				 return Items[id_Quarterly];
			}
		}
		public static Frequency HalfYearly
		{
			get
			{
				 return Items[id_HalfYearly];
			}
		}
		public static Frequency Yearly
		{
			get
			{
				 return Items[id_Yearly];
			}
		}
		public static Frequency NA
		{
			get
			{
				 return Items[id_NA];
			}
		}
		/// <summary>
		/// Looks up by the numeric id, not by the position in the list.
		/// </summary>
		public static Frequency GetItem(int key)
		{
			return Items[key];
		}
		

        /// <summary>
        /// Matches exact, case-sensitive member-style names ("HalfYearly"), not the display names
        /// ("Half-yearly"). "NA" and any other text return null. A null text throws at text.Equals.
        /// </summary>
        public static Frequency Parse(string text)
        {
            
            if (text.Equals("Monthly"))
                return Monthly;            
            if (text.Equals("Quarterly"))
                return Quarterly;
			if (text.Equals("HalfYearly"))
                return HalfYearly;
			if (text.Equals("Yearly"))
                return Yearly;
            
            return null;
        }
	}

    [Collection(typeof(Frequencies))]
	public class Frequency : XmlReferenceObject<int>
	{
		int _Multiplier;
		int _Divider;
		IDictionary<string,string> _Name = new Dictionary<string, string>();
		IDictionary<string,string> _Name_Singular = new Dictionary<string, string>();

		public Frequency(int refId) : base(refId) { }

		public string Name
		{
			get { return get_Name(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
		}

		public string Name_Singular
		{
			get { return get_Name_Singular(System.Threading.Thread.CurrentThread.CurrentCulture.Name); }
		}

		/// <summary>
		/// Payments per year. Zero only for NA.
		/// </summary>
		public int Multiplier
		{
			get { return _Multiplier; }
			set { _Multiplier = value; }
		}
		/// <summary>
		/// Months covered by one payment. It is never zero in this list.
		/// </summary>
		public int Divider
		{
			get { return _Divider; }
			set { _Divider = value; }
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
			// en-ZA always gets the neutral name, even if an en-ZA entry exists.
			if (culture == "en-ZA")
			{
				_Name.TryGetValue("", out result);
				return result;
			}
			// Get the value for the exact culture
			_Name.TryGetValue(culture, out result);
			// Cultures with no entry of their own fall back to the neutral name. The result is
			// null if there is no neutral name either.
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
			_Name[culture] = value;
		}

		/// <summary>
		/// Get the value of the property for the <see cref="System.Threading.Thread.CurrentThread.CurrentCulture">Culture</see> specified.
		/// </summary>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo.Name">CultureInfo.Name</see> for which the value for the property should be retrieved.
		/// If the value for the culture cannot be found, the neutral value of the property is returned if found; null otherwise.
		///</param>
		public string get_Name_Singular(string culture)
		{
			string result;
			// Same culture rule as get_Name: en-ZA is forced to the neutral value.
			if (culture == "en-ZA")
			{
				_Name_Singular.TryGetValue("", out result);
				return result;
			}
			// Get the value for the exact culture
			_Name_Singular.TryGetValue(culture, out result);
			// For example, en-US finds no entry and returns the neutral "month" for Monthly.
			if (result == null)
			{
				// Try to get a value for the neutral culture
				_Name_Singular.TryGetValue("", out result);
			}
			return result;
		}

		/// <summary>
		/// Set the value of the property for the <see cref="System.Threading.Thread.CurrentThread.CurrentCulture">Culture</see> specified.
		///</summary>
		/// <param name="culture"><see cref="System.Globalization.CultureInfo.Name">CultureInfo.Name</see> for which the value for the property should be set.</param>
		/// <param name="value">Value that should be set for the property.</param>
		public void set_Name_Singular(string culture, string value)
		{
			_Name_Singular[culture] = value;
		}

		
		#region From XmlReferenceObject
				
		/// <summary>
		/// Shows the plural-style Name, not Name_Singular.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
		#endregion
		
		
	}
}
