// Stand-in for the Facebook SDK (Facebook.Unity): the callback delegates, the access token and the
// results handed to callbacks. A result's RawResult is the JSON text of the answer and its
// ResultDictionary is that text read back, as the SDK does.
using System.Collections.Generic;
using Facebook.MiniJSON;
using Newtonsoft.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod { GET, POST }

    public class AccessToken
    {
        internal AccessToken(string userId, List<string> permissions)
        {
            UserId = userId;
            Permissions = permissions;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface IGraphResult : IResult
    {
        Texture2D Texture { get; }
    }

    public interface ILoginResult : IResult { }
    public interface IAppRequestResult : IResult { }
    public interface IShareResult : IResult { }

    class Result : IGraphResult, ILoginResult, IAppRequestResult, IShareResult
    {
        internal Result(Dictionary<string, object> answer)
        {
            RawResult = JsonConvert.SerializeObject(answer);
            ResultDictionary = (IDictionary<string, object>)Json.Deserialize(RawResult);
        }

        /// <summary>A failed call: the message is the Error and the answer is Graph's error object.</summary>
        internal static Result Failure(string message)
        {
            var error = new Dictionary<string, object> { { "message", message } };
            return new Result(new Dictionary<string, object> { { "error", error } }) { Error = message };
        }

        public string Error { get; private set; }
        public bool Cancelled { get; internal set; }
        public string RawResult { get; private set; }
        public IDictionary<string, object> ResultDictionary { get; private set; }
        public Texture2D Texture { get; internal set; }
    }
}
