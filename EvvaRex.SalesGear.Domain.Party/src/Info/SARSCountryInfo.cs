using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Data;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
    /// <summary>
    /// Represents the SARS Country (DB object)
    /// </summary>
    [DatabaseReferenceObject]
    public class SARSCountryInfo : ReferenceObject<string>
    {
        public virtual string CountryDescription { set; get; }
        public virtual string CountryCode { set; get; }
        /// <summary>
        /// Nullable, so a country can exist without a double-tax rate.
        /// </summary>
        public virtual decimal? DoubleTaxRate { set; get; }

        public override string ToString()
        {
            // Throws when CountryDescription is null.
            return this.CountryDescription.ToString();
        }
    }

    /// <summary>
    /// Represents the SARS Country collection
	/// </summary>
    [DatabaseReferenceObject]
	public class SARSCountryInfos : ReferenceObjectList<SARSCountryInfo, string>
    {
        private static SARSCountryInfos _default;

        /// <summary>
        /// Provides a default (singleton) instance of reference data 
        /// </summary>
        public static SARSCountryInfos Items
        {
            get
            {
                // Created lazily on first access without locking, so concurrent first calls can
                // each build an instance.
                return _default ?? (_default = new SARSCountryInfos());
            }
        }

        /// <summary>
        /// Provides access to the unknown item of reference data
        /// </summary>
        public static SARSCountryInfo Unknown
        {
            get
            {
                // Depends on the list holding an entry with the code "UNKNOWN".
                return Items["UNKNOWN"];
            }
        }

        /// <summary>
        /// Gets the item with the specified <see cref="P:EvvaRex.SalesGear.Core.ReferenceObject`1.Code"/> (located in the cached list, creating a new instance if necessary)
        /// </summary>
        public static SARSCountryInfo GetItem(string key)
        {
            return Items[key];
        }
    }
}
