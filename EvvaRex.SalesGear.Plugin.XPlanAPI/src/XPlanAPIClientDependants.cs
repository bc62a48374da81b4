using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
	public class XPlanAPIClientDependantFields
	{
		[JsonProperty("dependent_entityid")]
		public String Id { get; set; }

        [JsonProperty("dep_rel")]
        public String Relation { get; set; }

		[JsonProperty("dep_title")]
		public String Title { get; set; }

		[JsonProperty("dep_last_name")]
        public String LastName { get; set; }

		[JsonProperty("dep_name")]
        public String FirstName { get; set; }

		[JsonProperty("dep_sex")]
        public String Sex { get; set; }

		[JsonProperty("dep_dob")]
		public XPlanAPIDate DOB { get; set; }

		/// <summary>
		/// Declared Int32; a null or empty value from the server is skipped and leaves it at zero, while
		/// a non-numeric value fails deserialisation of the whole dependant list.
		/// </summary>
		[JsonProperty("dep_id_type", NullValueHandling = NullValueHandling.Ignore)]
		public Int32 IdType { get; set; }

		[JsonProperty("dep_id")]
		public String IdentityNumber { get; set; }
	}

	public class XPlanAPIClientDependant
	{
		#region Public Properties

		[JsonProperty("fields")]
        public XPlanAPIClientDependantFields Fields { get; set; }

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
			return String.Format(
				"?fields.0=dependent_entityid" +
				"&fields.1=dep_rel" +
				"&fields.2=dep_title" +
				"&fields.3=dep_last_name" +
				"&fields.4=dep_name" +
				"&fields.5=dep_sex" +
				"&fields.6=dep_dob" +
				"&fields.7=dep_id_type" +
				"&fields.8=dep_id");
		}

		#endregion
	}

	/// <summary>
	/// Dates arrive as an object carrying a raw string value and a type tag rather than as a plain
	/// JSON date.
	/// </summary>
	public class XPlanAPIDate
    {
        [JsonProperty("_val")]
        public String Value { get; set; }

        [JsonProperty("_type")]
        public String Type { get; set; }
    }
}
