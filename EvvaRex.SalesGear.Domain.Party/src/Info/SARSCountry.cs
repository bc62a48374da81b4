/*
 * Holds one configured SARS country record with a code, a rate string and names per culture, plus
 * static helpers that query the shared SARSCountries.Items collection. The display name comes from
 * get_Value using the current thread culture. Helpers that compare by Value therefore group
 * entries by their name in that culture. The rate helpers turn matching rate strings into sorted
 * decimals and then back into zero-padded strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using EvvaRex.SalesGear.Core;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	/// <summary>
	/// Represents the SARS Country (config object)
	/// </summary>
	[CollectionAttribute(typeof(SARSCountries))]
	public class SARSCountry : XmlReferenceObject<string>
	{
		private string _CountryCode;
		private string _Rate;
		/// <summary>
		/// Names keyed by culture name; the entry under the empty-string key is the fallback.
		/// </summary>
		private IDictionary<string, string> _Value = new Dictionary<string, string>();


		#region Constructors

		public SARSCountry() { }
        public SARSCountry(string refId) : base(refId) { }

		#endregion

		/// <summary>
		/// (Culture dependent)
		/// </summary>
		public string Value
		{
			get
			{
				return get_Value(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
			}
		}

		public string CountryCode
		{
			get { return _CountryCode; }
			set { _CountryCode = value ; }
		}

		public string Rate
		{
			get { return _Rate; }
			set { _Rate = value; }
		}

		#region Value methods
		/// <summary>
		/// (Method for getting a value based on culture)
		/// All culture lookup logic is applied here
		/// </summary>
        internal string get_Value(string culture)
        {
            string value;

            // en-ZA reads only the empty-key entry, even when an en-ZA entry exists.
            if (culture == "en-ZA")
            {
                _Value.TryGetValue("", out value);
                return value;
            }

            _Value.TryGetValue(culture, out value);

            // Other cultures fall back to the empty-key entry when their own entry is missing or
            // null; the result is null if neither exists.
            if (value == null)
                _Value.TryGetValue("", out value);

            return value;
        }

        /// <summary>
        /// (Method for setting a value based on culture)
        /// </summary>
        internal void set_Value(string culture, string value)
        {
            _Value[culture] = value;
        }

		public override string ToString()
		{
			return Value;
		}


		#endregion

	}

	public static class SARSCountriesUtils
	{
		#region Methods

		public static List<string> FilteredRatesList(SARSCountry sarsCountry)
		{
			// Matches by culture-dependent name, not by CountryCode, so every entry sharing that
			// name contributes its rate.
			var ratelist = SARSCountries.Items.Where(country => country.Value == sarsCountry.Value).Select(country => country.Rate).ToList();

			var ratelistnew = new List<decimal>();
			foreach (var rate in ratelist)
			{
				// Empty rates are skipped. A null rate passes this test and Convert.ToDecimal
				// turns it into 0, while non-numeric text throws FormatException.
				if (rate != "")
				{
					var rateDecimal = (decimal)0;
					rateDecimal = Convert.ToDecimal(rate, CultureInfo.InvariantCulture);
					ratelistnew.Add(rateDecimal);
				}
			}
			
			ratelistnew.Sort();

			ratelist.Clear();

			foreach (var rate in ratelistnew)
			{
				// Rates are formatted with the current culture, and strings shorter than five
				// characters get a leading zero: 7.5 gives "07.5", while 15.00 stays "15.00".
				if (rate.ToString().Length < 5)
				{
					ratelist.Add("0" + rate.ToString());
				}
				else
				{
					ratelist.Add(rate.ToString());
				}

			}
			return ratelist;
		}

        public static List<string> GetRatesByCountryCode(string countryCode)
        {
            // Uses the same conversion as FilteredRatesList, but selects entries by exact
            // CountryCode.
            var ratelist = SARSCountries.Items.Where(country => country.CountryCode == countryCode).Select(country => country.Rate).ToList();

            var ratelistnew = new List<decimal>();
            foreach (var rate in ratelist)
            {
                if (rate != "")
                {
                    var rateDecimal = (decimal)0;
                    rateDecimal = Convert.ToDecimal(rate, CultureInfo.InvariantCulture);
                    ratelistnew.Add(rateDecimal);
                }
            }

            ratelistnew.Sort();

            ratelist.Clear();

            foreach (var rate in ratelistnew)
            {
                if (rate.ToString().Length < 5)
                {
                    ratelist.Add("0" + rate.ToString());
                }
                else
                {
                    ratelist.Add(rate.ToString());
                }

            }
            return ratelist;
        }

		public static List<SARSCountry> DistinctList()
		{
			// For each distinct name, keeps the first entry in collection order.
			var distinctList = SARSCountries.Items.GroupBy(country => country.Value).Select(x => x.First()).ToList();

			return distinctList;
		}


		public static bool CountryHasTaxRates(SARSCountry sarsCountry)
		{
			var hasRates = false;
			var countryRates = SARSCountries.Items.Where(country => country.Value == sarsCountry.Value).Select(country => country.Rate).ToList();

			if (countryRates.Count>0)
			{
				// A single entry with a null or empty rate counts as having no rates; several
				// entries count as having rates even if all of them are empty.
				if(countryRates.Count == 1 && string.IsNullOrEmpty(countryRates[0]))
				{
					hasRates = false;
				}
				else
				{
					hasRates = true;
				}
			}
			return hasRates;
		}

		public static SARSCountry GetSARSCountryByCode(string code)
		{
			// Returns null when no entry has the code.
			var sarsCountry = SARSCountries.Items.Where(country => country.CountryCode == code).FirstOrDefault();

			return sarsCountry;
		}

		#endregion
	}
}
