// Stand-in for BestHTTP, the HTTP client package, over System.Net.Http. As with WWW, the setting
// HOSTS maps host names to this machine; a host it does not map is not called and the request
// finishes with a failed response (status 0), as does a request that gets no answer. The callback
// runs on the main thread, in the engine's next frame after the answer came.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;

namespace BestHTTP
{
    public enum HTTPMethods { Get, Post }

    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

    public class HTTPRequest
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Uri uri;
        readonly HTTPMethods method;
        readonly OnRequestFinishedDelegate callback;
        readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();

        public HTTPRequest(Uri uri, HTTPMethods methodType, OnRequestFinishedDelegate callback)
        {
            this.uri = uri;
            method = methodType;
            this.callback = callback;
        }

        /// <summary>The body sent as it is.</summary>
        public byte[] RawData { get; set; }

        public void AddHeader(string name, string value) { headers.Add(new KeyValuePair<string, string>(name, value)); }

        public HTTPRequest Send()
        {
            int generation = Engine.Generation;
            Fetch().ContinueWith(answer => Engine.Post(() =>
            {
                if (callback != null) callback(this, answer.Result);
            }, generation));
            return this;
        }

        async Task<HTTPResponse> Fetch()
        {
            Uri mapped = WWW.Mapped(uri);
            if (mapped == null) return new HTTPResponse(0, "Cannot resolve destination host: " + uri.Host, null);
            try
            {
                var message = new HttpRequestMessage(method == HTTPMethods.Post ? HttpMethod.Post : HttpMethod.Get, mapped);
                if (RawData != null) message.Content = new ByteArrayContent(RawData);
                foreach (KeyValuePair<string, string> header in headers)
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                using (HttpResponseMessage response = await client.SendAsync(message).ConfigureAwait(false))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    return new HTTPResponse((int)response.StatusCode, response.ReasonPhrase, body);
                }
            }
            catch (Exception e)
            {
                return new HTTPResponse(0, e.Message, null);
            }
        }
    }

    public class HTTPResponse
    {
        readonly byte[] data;

        internal HTTPResponse(int statusCode, string message, byte[] data)
        {
            StatusCode = statusCode;
            Message = message;
            this.data = data;
        }

        public int StatusCode { get; private set; }
        public string Message { get; private set; }
        public bool IsSuccess { get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; } }
        public string DataAsText { get { return data == null ? null : Encoding.UTF8.GetString(data); } }
    }
}
