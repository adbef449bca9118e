// Stand-in for the Facebook SDK (Facebook.Unity): no Facebook server is reached. Login signs the
// local player in, a share succeeds with no post id; a test may refuse the next login or cancel the
// next share.
using System;
using System.Collections.Generic;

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

    public static class FB
    {
        sealed class Result : ILoginResult, IShareResult
        {
            public string Error { get; set; }
            public bool Cancelled { get; set; }
            public string PostId { get { return null; } }
        }

        /// <summary>Set by a test: the next login is refused.</summary>
        public static bool RefuseNextLogin;
        /// <summary>Set by a test: the next share is cancelled.</summary>
        public static bool CancelNextShare;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() { }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = !RefuseNextLogin;
            RefuseNextLogin = false;
            Console.WriteLine(IsLoggedIn ? "Facebook: logged in" : "Facebook: login refused");
            callback(new Result { Cancelled = !IsLoggedIn });
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Result result = new Result { Cancelled = CancelNextShare };
            CancelNextShare = false;
            Console.WriteLine((result.Cancelled ? "Facebook: share cancelled " : "Facebook: shared ") + contentURL);
            if (callback != null)
                callback(result);
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
            Console.WriteLine("Facebook: logged out");
        }
    }
}
