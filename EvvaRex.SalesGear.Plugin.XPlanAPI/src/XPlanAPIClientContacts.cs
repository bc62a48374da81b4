using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
	public class XPlanAPIClientContactFields
	{
		[JsonProperty("type")]
		public String Type { get; set; }

		[JsonProperty("country_code")]
		public String CountryCode { get; set; }

		[JsonProperty("area_code")]
		public String AreaCode { get; set; }

		[JsonProperty("value")]
		public String Value { get; set; }
	}

	public class XPlanAPIClientContact
	{
		#region Public Properties

		[JsonProperty("fields")]
		public XPlanAPIClientContactFields Fields { get; set; }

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
			// The request order sets the fields.N indexes; keep them consecutive when adding a
			// field.
			return String.Format(
				"?fields.0=type" +
				"&fields.1=country_code" +
				"&fields.2=area_code" +
				"&fields.3=value");
		}

		#endregion
	}
}
