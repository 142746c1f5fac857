// Stand-in for the Facebook SDK for Unity (Facebook.Unity: FB, results, app event names, Constants): a plain sign-in
// service whose dialogs answer with the settable outcomes below.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    public interface IAppLinkResult : IResult
    {
    }

    public interface IAccessTokenRefreshResult : IResult
    {
    }

    public interface IAppRequestResult : IResult
    {
        IEnumerable<string> To { get; }
    }

    /// <summary>One result class for every call.</summary>
    internal class Result : ILoginResult, IShareResult, IAppLinkResult, IAccessTokenRefreshResult, IAppRequestResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public IEnumerable<string> To { get; set; }
        public override string ToString()
        {
            return string.Format("{0}: Error: {1}, Cancelled: {2}, RawResult: {3}",
                GetType().FullName, Error ?? "null", Cancelled, RawResult ?? "null");
        }
    }

    public static class AppEventName
    {
        public const string UnlockedAchievement = "fb_mobile_achievement_unlocked";
    }

    public static class AppEventParameterName
    {
        public const string Description = "fb_description";
    }

    public static class Constants
    {
        public static bool IsMobile
        {
            get
            {
                return Application.platform == RuntimePlatform.Android
                    || Application.platform == RuntimePlatform.IPhonePlayer;
            }
        }
    }

    public static class FB
    {
        // Outcomes of the user's answers in the SDK's dialogs (settable; defaults: logs in, posts, picks two
        // friends).
        public static bool LoginSucceeds = true, SharePosted = true;
        public static List<string> InviteFriends = new List<string> { "100001", "100002" };

        public static string AppId = "1234567890";
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }
        public static List<string> AppEvents = new List<string>();

        internal static void Reset()
        {
            LoginSucceeds = SharePosted = true;
            InviteFriends = new List<string> { "100001", "100002" };
            IsInitialized = IsLoggedIn = false;
            AppEvents.Clear();
        }

        static void Answer<T>(FacebookDelegate<T> callback, bool ok, string raw, string error = null) where T : IResult
        {
            Result r = ok ? new Result { RawResult = raw }
                : error != null ? new Result { Error = error }
                : new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" };
            if (callback != null)
                callback((T)(IResult)r);
        }

        /// <summary>
        /// Marks the SDK initialized and calls onInitComplete before returning, whereas the
        /// Facebook SDK finishes initializing later; onHideUnity is ignored here.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
        {
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        /// <summary>
        /// Does nothing here; the Facebook SDK logs an app activation event.
        /// </summary>
        public static void ActivateApp() { }

        /// <summary>
        /// Answers at once from LoginSucceeds with a fixed token instead of showing a login dialog,
        /// and a failed login gives a cancelled result, never an error.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions,
            FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = LoginSucceeds;
            Answer(callback, LoginSucceeds, "{\"access_token\":\"stand-in-token\",\"granted_permissions\":\""
                + string.Join(",", permissions) + "\"}");
        }

        public static void LogOut() { IsLoggedIn = false; }

        /// <summary>
        /// Ignores the link, title, description and photo and shows no dialog; SharePosted alone
        /// picks a posted or a cancelled result.
        /// </summary>
        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL,
            FacebookDelegate<IShareResult> callback)
        {
            Answer(callback, SharePosted, "{\"posted\":true,\"postId\":\"stand-in-post\"}");
        }

        public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null,
            IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "",
            FacebookDelegate<IAppRequestResult> callback = null)
        {
            List<string> picked =
                InviteFriends.GetRange(0, Math.Min(InviteFriends.Count, maxRecipients ?? InviteFriends.Count));
            Result r = picked.Count > 0
                ? new Result
                {
                    RawResult = "{\"request\":\"stand-in-request\",\"to\":\"" + string.Join(",", picked) + "\"}",
                    To = picked
                }
                : new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" };
            if (callback != null)
                callback(r);
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            Answer(callback, true, "{\"url\":\"\",\"did_complete\":true}");
        }

        /// <summary>
        /// Only the event name is kept; valueToSum and parameters are dropped and nothing is sent
        /// anywhere.
        /// </summary>
        public static void LogAppEvent(string logEvent, float? valueToSum = null,
            Dictionary<string, object> parameters = null)
        {
            AppEvents.Add(logEvent);
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback)
            {
                Answer(callback, IsLoggedIn, "{\"access_token\":\"stand-in-token\"}", "No active session to refresh");
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
            {
                Answer(callback, true, "{\"url\":\"\",\"did_complete\":true}");
            }
        }
    }
}
