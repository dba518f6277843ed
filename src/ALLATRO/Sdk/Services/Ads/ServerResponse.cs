using Newtonsoft.Json;

namespace ALLATRO.Sdk.Services.Ads
{
    /// <summary>
    /// The SDK server's reply: code 0 is success, a positive code is the server's error; data is the
    /// payload.
    /// </summary>
    public class ServerResponse<T>
    {
        [JsonProperty("code")]
        public int code { get; set; }
        [JsonProperty("data")]
        public T data { get; set; }
    }
}
