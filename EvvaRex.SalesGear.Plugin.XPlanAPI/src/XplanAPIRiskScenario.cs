/*
 * Newtonsoft.Json models for risk scenarios: a summary row keyed by client id, and a details
 * object whose outputs are read as string-to-string pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class XplanAPIRiskScenarioDetails
    {
        [JsonProperty("outputs")]
        public IDictionary<string, string> Outputs { get; set; } 
    }

    public class XPlanAPIRiskScenarioSummary
    {
        /// <summary>
        /// The JSON "client_id" binds to a property named Id.
        /// </summary>
        [JsonProperty("client_id")]
        public int Id { get; set; }

        [JsonProperty("scenario_name")]
        public string Name { get; set; }
        
        [JsonProperty("desc")]
        public string Description { get; set; }

        [JsonProperty("modifiedstamp")]
        public XPlanAPIDate Modified { get; set; }
    }
}
