/*
 * Holds one more-games entry, deserialized by Newtonsoft.Json from an object whose keys are the
 * digits "1" to "8".
 */
using Newtonsoft.Json;

namespace ALLATRO.Sdk.Services.Ads
{
    public class MoreGameData
    {
        [JsonProperty("1")]
        public string BackgroundUrl { get; set; }
        [JsonProperty("2")]
        public string IconUrl { get; set; }
        [JsonProperty("3")]
        public string StoreUrl { get; set; }
        [JsonProperty("4")]
        public string GetId { get; set; }
        [JsonProperty("5")]
        public string Name { get; set; }
        [JsonProperty("6")]
        public string Description { get; set; }
        [JsonProperty("7")]
        public string BundleId { get; set; }
        /// <summary>
        /// Coin reward; MoreGameItem shows the coin only when this is above 0.
        /// </summary>
        [JsonProperty("8")] 
        public int Reward { get; set; }
    }
}
