// Stand-in for the Facebook SDK for Unity (Facebook.Unity, 7.x API): calls are logged; Init completes at
// once; login succeeds as the local user; a shared link is done with no post id; there is no deferred app
// link.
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
        bool Cancelled { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public interface IAppLinkResult : IResult
    {
        string Url { get; }
    }

    class Result : ILoginResult, IShareResult, IAppLinkResult
    {
        public string Error { get { return null; } }
        public bool Cancelled { get { return false; } }
        public string PostId { get { return null; } }
        public string Url { get { return null; } }
    }

    public class AccessToken
    {
        internal AccessToken(string userId, IEnumerable<string> permissions)
        {
            UserId = userId;
            Permissions = permissions;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; private set; }
        public IEnumerable<string> Permissions { get; private set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            // onInitComplete is called with no null check, so a null delegate throws here,
            // although the Facebook SDK accepts null for it. onHideUnity is never called.
            IsInitialized = true;
            Debug.Log("[Facebook] initialised");
            onInitComplete();
        }

        public static void ActivateApp()
        {
            Debug.Log("[Facebook] app activated");
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // Login succeeds at once with no dialog and grants every requested permission, unlike
            // the SDK, where the user can cancel or refuse and the token lists only the
            // permissions granted.
            AccessToken.CurrentAccessToken = new AccessToken("local", new List<string>(permissions));
            Debug.Log("[Facebook] logged in as local with " + string.Join(", ", permissions));
            callback(new Result());
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
            Debug.Log("[Facebook] logged out");
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL,
            FacebookDelegate<IShareResult> callback)
        {
            Debug.Log("[Facebook] shared " + contentURL + " \"" + contentTitle + "\"");
            callback(new Result());
        }

        public static class Mobile
        {
            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
            {
                Debug.Log("[Facebook] no deferred app link");
                callback(new Result());
            }
        }
    }
}
