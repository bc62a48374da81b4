/*
 * Newtonsoft.Json models for savings scenarios. The summary differs from the risk one in its JSON
 * keys for description and timestamp, and it adds a tool name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class XplanAPISavingsScenarioDetails
    {
        /// <summary>
        /// Every output value is read as a string, so any numeric output has to be parsed by the
        /// caller.
        /// </summary>
        [JsonProperty("outputs")]
        public IDictionary<string, string> Outputs { get; set; }
    }

    public class XPlanAPISavingsScenarioSummary
    {
        /// <summary>
        /// Binds "client_id", not a scenario id.
        /// </summary>
        [JsonProperty("client_id")]
        public int Id { get; set; }

        [JsonProperty("scenario_name")]
        public string Name { get; set; }

        [JsonProperty("scenario_desc")]
        public string Description { get; set; }

        [JsonProperty("modified_at")]
        public XPlanAPIDate Modified { get; set; }

        [JsonProperty("xtool_tool_name")]
        public string Xtool_Name { get; set; }
    }
}
