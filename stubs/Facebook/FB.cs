// Stand-in for the Facebook SDK (Facebook.Unity): FB.Init succeeds; login succeeds as the user named
// by the setting FB_USER ("id:name") and is cancelled when it is unset; the graph calls the game
// makes are answered from what is kept here (the user, the scores posted, no friends); pictures are
// blank textures; requests and shares succeed and print. Every callback runs at once, before the
// call returns. FB.Reset forgets everything, for a fresh start.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        static string userName;
        // The scores posted, by user id, each as Graph lists it: {"score": 150, "user": {"id": …, "name": …}}.
        static readonly Dictionary<string, Dictionary<string, object>> scores = new Dictionary<string, Dictionary<string, object>>();

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        /// <summary>Forgets the initialisation, the sign-in and the scores posted.</summary>
        public static void Reset()
        {
            IsInitialized = false;
            AccessToken.CurrentAccessToken = null;
            userName = null;
            scores.Clear();
        }

        /// <summary>Succeeds at once. No dialog ever hides the game here, so onHideUnity is not called.</summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        /// <summary>Records an app launch for Facebook's analytics; there is nothing to record here.</summary>
        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { LogIn(permissions, callback); }
        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback) { LogIn(permissions, callback); }

        // Signs in as FB_USER with the permissions asked, added to those the same user granted before.
        static void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            string setting = Environment.GetEnvironmentVariable("FB_USER");
            Result result;
            if (string.IsNullOrEmpty(setting))
                result = new Result(new Dictionary<string, object> { { "cancelled", true } }) { Cancelled = true };
            else
            {
                string[] user = setting.Split(new[] { ':' }, 2);
                AccessToken token = AccessToken.CurrentAccessToken;
                IEnumerable<string> before = token != null && token.UserId == user[0] ? token.Permissions : new string[0];
                List<string> granted = before.Union(permissions).ToList();
                AccessToken.CurrentAccessToken = new AccessToken(user[0], granted);
                userName = user.Length > 1 ? user[1] : user[0];
                result = new Result(new Dictionary<string, object> { { "user_id", user[0] }, { "permissions", string.Join(",", granted) } });
            }
            if (callback != null) callback(result);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Result result = Graph(query, method, formData ?? new Dictionary<string, string>());
            if (callback != null) callback(result);
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            var fields = new Dictionary<string, string>();
            foreach (KeyValuePair<string, string> field in formData.fields) fields[field.Key] = field.Value;
            API(query, method, callback, fields);
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds,
            int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            List<string> recipients = to == null ? new List<string>() : to.ToList();
            Debug.Log("Facebook: request \"" + title + "\" sent to " + (recipients.Count == 0 ? "no one (no friends)" : string.Join(",", recipients)) + ": " + message);
            if (callback != null) callback(new Result(new Dictionary<string, object> { { "to", recipients } }));
        }

        public static void FeedShare(string toId, Uri link, string name, string caption, string description, Uri picture, string mediaSource,
            FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("Facebook: shared " + link + " \"" + name + "\" " + caption + ": " + description + (picture == null ? "" : " with picture " + picture));
            if (callback != null) callback(new Result(new Dictionary<string, object> { { "link", link == null ? null : link.ToString() } }));
        }

        // Answers a graph call, "path?key=value&…", from what is kept here.
        static Result Graph(string query, HttpMethod method, IDictionary<string, string> form)
        {
            string[] parts = query.Split(new[] { '?' }, 2);
            string path = parts[0].Trim('/');
            var args = new Dictionary<string, string>();
            if (parts.Length > 1)
                foreach (string pair in parts[1].Split('&'))
                {
                    string[] keyValue = pair.Split(new[] { '=' }, 2);
                    args[Uri.UnescapeDataString(keyValue[0])] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : "";
                }

            string[] segments = path.Split('/');
            if (segments.Length == 2 && segments[1] == "picture") return Picture(args);
            AccessToken token = AccessToken.CurrentAccessToken;
            if (token == null) return Result.Failure("An active access token must be used to query information about the current user.");
            if (method == HttpMethod.POST) return Post(path, form);
            if (path == "me") return Me(args.TryGetValue("fields", out string fields) ? fields : "id,name");
            if (path == "me/scores") return Scores(token.UserId);
            if (path == "app/scores") return Scores(null);
            // No friends, and no page liked.
            if (path == "me/invitable_friends" || path.StartsWith("me/likes/")) return Answer("data", new List<object>());
            return Result.Failure("Unsupported get request: " + query);
        }

        // The user's fields asked for. Fields the setting does not give (age_range, email, gender…) are null;
        // the friends field is left out, as Graph leaves it out without the user_friends permission,
        // which the game never asks for.
        static Result Me(string fields)
        {
            var answer = new Dictionary<string, object>();
            foreach (string field in fields.Split(','))
            {
                string name = field.Split('.', '(')[0];
                if (name == "id") answer[name] = AccessToken.CurrentAccessToken.UserId;
                else if (name == "name") answer[name] = userName;
                else if (name == "first_name") answer[name] = userName.Split(' ')[0];
                else if (name != "friends") answer[name] = null;
            }
            return new Result(answer);
        }

        // The scores posted, highest first; only the user's when userId is given.
        static Result Scores(string userId)
        {
            List<object> data = scores.Where(s => userId == null || s.Key == userId).Select(s => s.Value)
                .OrderByDescending(entry => (long)entry["score"]).Cast<object>().ToList();
            return Answer("data", data);
        }

        // POST me/scores keeps the user's score; anything else (a photo) is printed.
        static Result Post(string path, IDictionary<string, string> form)
        {
            if (path == "me/scores")
            {
                if (!form.TryGetValue("score", out string text) || !long.TryParse(text, out long score)) return Result.Failure("(#100) score must be an integer");
                string id = AccessToken.CurrentAccessToken.UserId;
                var user = new Dictionary<string, object> { { "id", id }, { "name", userName } };
                scores[id] = new Dictionary<string, object> { { "score", score }, { "user", user } };
            }
            else Debug.Log("Facebook: posted to " + path + " " + string.Join(", ", form.Select(f => f.Key + "=" + f.Value)));
            return Answer("success", true);
        }

        // A blank picture of the size asked for, 50 × 50 (Facebook's small square) when none is.
        static Result Picture(Dictionary<string, string> args)
        {
            int width = args.TryGetValue("width", out string w) && int.TryParse(w, out int wide) ? wide : 50;
            int height = args.TryGetValue("height", out string h) && int.TryParse(h, out int high) ? high : 50;
            var size = new Dictionary<string, object> { { "width", width }, { "height", height } };
            return new Result(new Dictionary<string, object> { { "data", size } }) { Texture = new Texture2D(width, height) };
        }

        static Result Answer(string key, object value) { return new Result(new Dictionary<string, object> { { key, value } }); }
    }
}
