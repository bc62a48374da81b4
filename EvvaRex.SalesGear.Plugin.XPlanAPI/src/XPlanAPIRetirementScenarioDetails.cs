/*
 * JSON body of a scenario's details, read as a flat map from output name to text value.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    public class XplanAPIRetirementScenarioDetails
    {
        [JsonProperty("outputs")]
        public IDictionary<string, string> Outputs { get; set; }
    }
}
