// Stand-in for the Facebook SDK (Facebook.Unity, Facebook.MiniJSON): no sign-in service is reached.
// Login signs in the local user whose first name FB_FIRST_NAME gives, and is refused when it is not
// set; the Graph calls answer from that user; share, invite and request print what they send.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET }

    public interface IResult { string Error { get; } string RawResult { get; } }
    public interface ILoginResult : IResult { }
    public interface IGraphResult : IResult { Texture2D Texture { get; } }
    public interface IShareResult : IResult { }
    public interface IAppInviteResult : IResult { }
    public interface IAppRequestResult : IResult { }

    class Result : ILoginResult, IGraphResult, IShareResult, IAppInviteResult, IAppRequestResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public Texture2D Texture { get; set; }
        public override string ToString() => Error ?? RawResult;
    }

    public static class FB
    {
        static HideUnityDelegate hide;
        static string firstName;
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn => firstName != null;

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            hide = onHideUnity;
            IsInitialized = true;
            onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            string name = Environment.GetEnvironmentVariable("FB_FIRST_NAME");
            Dialog(() =>
            {
                firstName = string.IsNullOrEmpty(name) ? null : name;
                callback(firstName == null ? new Result { Error = "Login refused: FB_FIRST_NAME is not set" }
                    : new Result { RawResult = JsonSerializer.Serialize(new Dictionary<string, object> { ["access_token"] = Environment.UserName, ["granted_permissions"] = permissions }) });
            });
        }

        /// <summary>
        /// Graph calls are answered locally instead of by an HTTP request, and the method argument
        /// is ignored. A "me?fields=" query always returns id (the local user name) and first_name,
        /// whatever fields it lists, unlike the Graph API, which returns the fields asked for.
        /// "me/picture" gives a blank 128 by 128 texture.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            if (!IsLoggedIn) callback(new Result { Error = "Not logged in" });
            else if (query.TrimStart('/').StartsWith("me/picture")) callback(new Result { RawResult = "", Texture = new Texture2D(128, 128) });
            else if (query.TrimStart('/').StartsWith("me?fields=")) callback(new Result { RawResult = JsonSerializer.Serialize(new { id = Environment.UserName, first_name = firstName }) });
            else callback(new Result { Error = "Unknown path " + query });
        }

        /// <summary>
        /// No share dialog opens and nothing is posted; toId, linkCaption, picture and mediaSource
        /// are ignored.
        /// </summary>
        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback) =>
            Send("shared " + link + " (" + linkName + ": " + linkDescription + ")", callback);

        /// <summary>
        /// The to, excludeIds, maxRecipients and data arguments are ignored; only the filters are
        /// printed as recipients.
        /// </summary>
        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback) =>
            Send("request \"" + title + "\" sent to " + string.Join(",", filters ?? Enumerable.Empty<object>()) + ": " + message, callback);

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback) =>
                Send("invite sent for " + appLinkUrl, callback);
        }

        static void Send<T>(string what, FacebookDelegate<T> callback) where T : IResult
        {
            Dialog(() =>
            {
                string from = firstName ?? "nobody";
                Console.WriteLine("[Facebook] " + from + ": " + what);
                callback((T)(IResult)(IsLoggedIn ? new Result { RawResult = what } : new Result { Error = "Not logged in" }));
            });
        }

        /// <summary>The game is hidden while the dialog is up.</summary>
        static void Dialog(Action dialog)
        {
            hide?.Invoke(false);
            dialog();
            hide?.Invoke(true);
        }
    }
}

namespace Facebook.MiniJSON
{
    /// <summary>
    /// A null string makes JsonDocument.Parse throw here, where MiniJSON's Deserialize returns
    /// null.
    /// </summary>
    public static class Json
    {
        /// <summary>Objects come back as Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;.</summary>
        public static object Deserialize(string json) => Convert(JsonDocument.Parse(json).RootElement);

        static object Convert(JsonElement e) => e.ValueKind switch
        {
            JsonValueKind.Object => e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value)),
            JsonValueKind.Array => e.EnumerateArray().Select(Convert).ToList(),
            JsonValueKind.String => e.GetString(),
            JsonValueKind.Number => e.TryGetInt64(out long l) ? l : (object)e.GetDouble(),
            JsonValueKind.True => true,
            JsonValueKind.False => false,
            _ => null,
        };
    }
}
