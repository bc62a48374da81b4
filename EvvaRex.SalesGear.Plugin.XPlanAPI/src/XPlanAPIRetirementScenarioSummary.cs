/*
 * JSON target for one retirement scenario summary, binding snake_case API fields onto properties.
 */
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class XPlanAPIRetirementScenarioSummary
    {
        /// <summary>
        /// Filled from the JSON client_id field.
        /// </summary>
        [JsonProperty("client_id")]
        public int Id { get; set; }

        [JsonProperty("scenario_name")]
        public string Name { get; set; }

        [JsonProperty("scenario_desc")]
        public string Description { get; set; }

        /// <summary>
        /// Raw API date. XPlanAPIMappings.MapDate turns it into a nullable DateTime.
        /// </summary>
        [JsonProperty("modified_at")]
        public XPlanAPIDate Modified { get; set; }

        [JsonProperty("xtool_tool_name")]
        public string Xtool_Name { get; set; }
    }
}
