/*
 * Maps a JSON object's api_message and user_message fields onto two string properties via
 * Newtonsoft.Json attributes.
 */
namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
    using Newtonsoft.Json;

    public class FailedRequestMessage
    {
        [JsonProperty("api_message")]
        public string ApiMessage { get; set; }

        [JsonProperty("user_message")]
        public string UserMessage { get; set; }
    }
}
