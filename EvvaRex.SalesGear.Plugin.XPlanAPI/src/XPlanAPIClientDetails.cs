/*
 * Newtonsoft.Json models for one client's detail record, each property bound to its snake_case
 * JSON name. XPlanAPIClientDetails is the top-level record, and TotalIncome nests two levels of
 * wrapper types. GetParams supplies the query string that names which fields to request. A field
 * absent from the response leaves its property at the C# default: null for strings and reference
 * types, 0 or false for value types.
 */
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    /// <summary>
    /// Innermost income layer. Value is nullable, so a missing or null "_val" reads as null rather
    /// than 0, and "_type" is kept as a raw string.
    /// </summary>
    public class XPlanAPITotalIncomeValueValue
    {
        [JsonProperty("_val")]
        public decimal? Value { get; set; }

        [JsonProperty("_type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Pairs a "code" string with a typed value wrapper.
    /// </summary>
    public class XPlanAPITotalIncomeValue
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("value")]
        public XPlanAPITotalIncomeValueValue Value { get; set; }
    }

    /// <summary>
    /// Outer income wrapper. Reading the amount takes the path TotalIncome.Value.Value.Value, and
    /// each step can be null if the JSON omits that level.
    /// </summary>
    public class XPlanAPITotalIncome
    {
        [JsonProperty("_val")]
        public XPlanAPITotalIncomeValue Value { get; set; }

        [JsonProperty("_type")]
        public string Type { get; set; }
    }

    /// <summary>
    /// Holds only an entity id and name; nothing else in these files refers to it.
    /// </summary>
    public class XPlanAPIUserInfo
    {
        [JsonProperty("entity_id")]
        public int EntityId { get; set; }
        [JsonProperty("entity_name")]
        public string EntityName { get; set; }
    }

    public class XPlanAPIClientDetails
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("title")]
        public string Title { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("middle_name")]
        public string MiddleName { get; set; }
        [JsonProperty("third_name")]
        public string ThirdName { get; set; }
        [JsonProperty("preferred_name")]
        public string PreferredName { get; set; }
        [JsonProperty("dob")]
        public XPlanAPIDate DOB { get; set; }
        [JsonProperty("sex")]
        public string Sex { get; set; }
        /// <summary>
        /// Non-nullable, so when the field is absent the property stays false rather than
        /// signalling "unknown".
        /// </summary>
        [JsonProperty("is_smoker")]
        public bool IsSmoker { get; set; }
        [JsonProperty("education")]
        public string Edication { get; set; }
        [JsonProperty("alternative_occupation_za")]
        public string AlternativeOccupationZA { get; set; }
        [JsonProperty("total_income")]
        public XPlanAPITotalIncome TotalIncome { get; set; }
        [JsonProperty("comms_language")]
        public string CommsLanguage { get; set; }
        /// <summary>
        /// The four duty split values are non-nullable decimals, so an absent field reads as 0.
        /// </summary>
        [JsonProperty("duty_split_admin")]
        public decimal DutySplitAdmin { get; set; }
        [JsonProperty("duty_split_manual")]
        public decimal DutySplitManual { get; set; }
        [JsonProperty("duty_split_travel")]
        public decimal DutySplitTravel { get; set; }
        [JsonProperty("duty_split_supervisory")]
        public decimal dutySplitSupervisory { get; set; }
        [JsonProperty("home_language")]
        public string HomeLanguage { get; set; }
        [JsonProperty("race")]
        public string Race { get; set; }
        [JsonProperty("marital_status")]
        public string MaritalStatus { get; set; }
        [JsonProperty("marriage_date")]
        public XPlanAPIDate MarriageDate { get; set; }
        [JsonProperty("maiden_name")]
        public string MaidenName { get; set; }
        [JsonProperty("id_type_za")]
        public int IdTypeZA { get; set; }
        [JsonProperty("id_za")]
        public string ID_ZA { get; set; }
        [JsonProperty("nationality")]
        public string Nationality { get; set; }
        [JsonProperty("expiry_date")]
        public XPlanAPIDate ExpiryDate { get; set; }
        /// <summary>
        /// The JSON key "tfn" binds to IncomeTaxNumber; the JsonProperty name, not the C# name,
        /// governs the binding.
        /// </summary>
        [JsonProperty("tfn")]
        public string IncomeTaxNumber { get; set; }
        [JsonProperty("tax_office")]
        public string TaxOffice { get; set; }
        /// <summary>
        /// An absent partner id leaves 0, which cannot be told apart from a sent 0.
        /// </summary>
        [JsonProperty("partner_entity_id")]
        public int PartnerEntityId { get; set; }

        /// <summary>
        /// Returns a fixed query string, indices fields.0 to fields.28, naming all 29 mapped JSON
        /// keys except "id". A new property also needs a new entry here, fields.29 next, using its
        /// JsonProperty name, or it will not be listed in the request.
        /// </summary>
        public static string GetParams()
        {
            return "?fields.0=title&fields.1=last_name&fields.2=first_name&fields.3=middle_name&fields.4=third_name&fields.5=preferred_name&fields.6=dob&fields.7=sex&fields.8=is_smoker&" +
                "fields.9=education&fields.10=alternative_occupation_za&fields.11=total_income&fields.12=comms_language&fields.13=duty_split_admin&fields.14=duty_split_manual&" +
                "fields.15=duty_split_travel&fields.16=duty_split_supervisory&fields.17=home_language&fields.18=race&fields.19=marital_status&fields.20=marriage_date&fields.21=maiden_name&" +
                "fields.22=id_type_za&fields.23=id_za&fields.24=nationality&fields.25=expiry_date&fields.26=tfn&fields.27=tax_office&fields.28=partner_entity_id";
        }
    }
}
