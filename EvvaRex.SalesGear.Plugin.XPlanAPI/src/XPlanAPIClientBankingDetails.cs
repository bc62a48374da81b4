/*
 * Maps one XPlan client bank account record from JSON and supplies the field list used to request
 * it. GetParams names the same nine fields as the JsonProperty attributes on the fields class, and
 * XPlanAPI.GetClientBankingDetails appends that string to the client's bank path. Json.NET ignores
 * unknown members by default, so a field requested here without a matching attribute is dropped
 * during deserialisation.
 */
using System;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
	public class XPlanAPIClientBankingDetailsFields
	{
		[JsonProperty("type")]
		public String Type { get; set; }

		[JsonProperty("acct_initials")]
		public String AccountHolderInitials { get; set; }

        [JsonProperty("acct_first_name")]
        public String AccountHolderFirstName { get; set; }

		[JsonProperty("acct_name")]
		public String AccountName { get; set; }

		[JsonProperty("acct_holder_name")]
        public String AccountHolderName { get; set; }

		[JsonProperty("acct_no")]
		public String AccountNumber { get; set; }

		[JsonProperty("bank_name_alt")]
        public String BankName { get; set; }

		[JsonProperty("branch")]
        public String BranchName { get; set; }
		
		[JsonProperty("bsb")]
		public String BranchCode { get; set; }
	}

	public class XPlanAPIClientBankingDetails
	{
		#region Public Properties

		[JsonProperty("fields")]
		public XPlanAPIClientBankingDetailsFields Fields { get; set; }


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
			// XPlanAPI.GetClientBankingDetails formats this string again together with its own
			// placeholders, so it must contain no braces.
			return String.Format(
				"?fields.0=type" +
				"&fields.1=acct_initials" +
				"&fields.2=acct_first_name" +
				"&fields.3=acct_name" +
				"&fields.4=acct_holder_name" +
				"&fields.5=acct_no" +
				"&fields.6=bank_name_alt" +
				"&fields.7=branch" +
				"&fields.8=bsb");
		}

		#endregion
	}
}
