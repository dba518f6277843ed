/*
 * Server payload: a group id, sent with show and close logs, plus the listed games.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ALLATRO.Sdk.Services.Ads
{
    public class MoreGameResponse
    {
        [JsonProperty("1")]
        public string GroupId { get; set; }
        [JsonProperty("2")]
        public List<MoreGameData> ListAdData { get; set; }
    }
}
