/*
 * Maps one XPlan client address record from JSON and builds the query string that requests the
 * same six fields. GetParams uses the JsonProperty names, so each value returned lands in the
 * matching property. XPlanAPI.GetClientAddresses appends this string to the client's address path.
 */
using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
	public class XPlanAPIClientAddressFields
	{
		[JsonProperty("type")]
		public String Type { get; set; }

		[JsonProperty("street")]
        public String Street { get; set; }

		[JsonProperty("suburb")]
        public String Suburb { get; set; }

		[JsonProperty("postcode")]
		public String PostCode { get; set; }

		[JsonProperty("country")]
		public String Country { get; set; }

		[JsonProperty("state")]
		public String State { get; set; }

	}

	public class XPlanAPIClientAddress
	{
		#region Public Properties

		[JsonProperty("fields")]
		public XPlanAPIClientAddressFields Fields { get; set; }

		/// <summary>
		/// The number of the in the collection.
		/// </summary>
		[JsonProperty("index")]
		public Int32 Index { get; set; }

		#endregion

		#region XPlan Params

		/// <summary>
		/// Returns the list of fields to show by default
		/// </summary>
		/// <returns></returns>
		public static String GetParams()
		{
			// The caller passes this text through String.Format again, so adding a brace here
			// would throw FormatException.
			return String.Format(
				"?fields.0=type" +
				"&fields.1=street" +
				"&fields.2=suburb" +
				"&fields.3=postcode" +
				"&fields.4=state" +
				"&fields.5=country");
		}

		#endregion
	}
}
