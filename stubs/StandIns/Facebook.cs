// Stand-in for the Facebook SDK, a sign-in and share service: logging in grants what is asked at
// once, a share is a line printed, and the Graph API answers from this stand-in's own user, who
// has no friends. Nothing reaches Facebook.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    class Result : IResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    public static class FB
    {
        static readonly List<string> granted = new List<string>();

        public static bool IsLoggedIn { get; private set; }

        /// <summary>
        /// Calls onInitComplete at once and ignores the other arguments. The Facebook SDK completes
        /// initialization asynchronously and calls onHideUnity when its dialogs pause the game.
        /// </summary>
        public static void Init(Action onInitComplete, Action<bool> onHideUnity, string authResponse)
        {
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<IResult> callback)
        {
            granted.AddRange(permissions);
            IsLoggedIn = true;
            Console.WriteLine("[Facebook] logged in with " + string.Join(", ", granted));
            callback(new Result { RawResult = "{\"granted_permissions\":\"" + string.Join(",", granted) + "\"}" });
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action<IResult> callback)
        {
            if (!IsLoggedIn)
            {
                callback(new Result { Error = "not logged in" });
                return;
            }
            Console.WriteLine("[Facebook] shared " + contentURL);
            callback(new Result { RawResult = "{\"postId\":\"" + Guid.NewGuid().ToString("N") + "\"}" });
        }

        public static void API(string query, HttpMethod method, Action<IResult> callback)
        {
            Console.WriteLine("[Facebook] " + method + " " + query);
            if (!IsLoggedIn)
            {
                callback(new Result { Error = "not logged in" });
            }
            else if (query == "/me")
            {
                callback(new Result { RawResult = "{\"id\":\"1\",\"name\":\"Player\"}" });
            }
            else if (query == "/me/friends")
            {
                callback(new Result { RawResult = "{\"data\":[]}" });
            }
            else if (query == "/me/picture")
            {
                callback(new Result { RawResult = "{\"data\":{\"is_silhouette\":true}}" });
            }
            else
            {
                callback(new Result { Error = "unknown path " + query });
            }
        }
    }
}
