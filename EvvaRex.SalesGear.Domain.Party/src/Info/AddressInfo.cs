using System;
using EvvaRex.SalesGear.Core;
using EvvaRex.SalesGear.Core.Utils;
using EvvaRex.SalesGear.Reference.Shared;
using System.Threading;

namespace EvvaRex.SalesGear.Domain.Party.Info
{
	/// <summary>
    /// The core information relating to a real existance address, which can 
    /// be of type <see cref="AddressType"/> and bound to <see cref="AddressSubType"/>,
    /// no polymporphism required in this case
	/// </summary>
	[Serializable]
	public class AddressInfo : ReferenceObject<int>
	{

		#region Properties
		/// <summary>
		/// The setters write into these existing values instead of replacing them.
		/// </summary>
		private CultureString _suburb = new CultureString();
		private CultureString _city = new CultureString();

		/// <summary>
		/// Gets the inti code.
		/// </summary>
		/// <value>The box code.</value>
		public virtual string BoxCode { get; protected set; }

		/// <summary>
		/// Gets the inti code.
		/// </summary>
		/// <value>The street code.</value>
		public virtual string StreetCode { get; protected set; }

		/// <summary>
		/// Gets the suburb.
		/// </summary>
		/// <value>The suburb.</value>
		public virtual CultureString Suburb { 
			get { return _suburb; } 
			protected set {
                // The text is lowercased first because ToTitleCase leaves all-capital words
                // unchanged. For example, "SEA POINT" becomes "Sea Point". It throws if the new
                // value or either of its strings is null.
                _suburb.English = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value.English.ToLower());
                _suburb.Afrikaans = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value.Afrikaans.ToLower());
			}
		}

		/// <summary>
		/// Gets the city.
		/// </summary>
		/// <value>The city.</value>
		public virtual CultureString City { 
			get { return _city; } 
			protected set {
                // Same casing as Suburb. The result depends on the current thread culture.
                _city.English = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value.English.ToLower());
                _city.Afrikaans = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(value.Afrikaans.ToLower());
			}
		}

		/// <summary>
		/// Gets or sets the street delivery.
		/// </summary>
		/// <value>The street delivery.</value>
		public virtual bool StreetDelivery { get; protected set; }

        /// <summary>
        /// Gets the territory.
        /// </summary>
        /// <value>The territory.</value>
        public virtual Territory Territory { get; protected set; }
		#endregion
    }
}
