/*
 * Newtonsoft.Json model for a client summary row, with GetParams giving the field list to request.
 * Properties bind by their JSON names, and any field missing from the response keeps its default
 * value.
 */
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class XPlanAPIClientSummary
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("entity_name")]
        public string EntityName { get; set; }
        [JsonProperty("create_date")]
        public XPlanAPIDate CreateDate { get; set; }
        [JsonProperty("entity_id")]
        public int EntityId { get; set; }
        [JsonProperty("bookmark")]
        public string Bookmark { get; set; }
        [JsonProperty("first_name")]
        public string FirstName { get; set; }
        [JsonProperty("last_name")]
        public string LastName { get; set; }
        [JsonProperty("dob")]
        public XPlanAPIDate DOB { get; set; }
        [JsonProperty("sex")]
        public string Sex { get; set; }

        /// <summary>
        /// Lists only five fields. Id, EntityName, EntityId and Bookmark are mapped but not named
        /// here; they fill only if the response carries them anyway, otherwise they stay 0 or null.
        /// </summary>
        public static string GetParams()
        {
            return "?fields.0=first_name&fields.1=last_name&fields.2=create_date&fields.3=dob&fields.4=sex";
        }
    }
}
