// Stand-in for the Firebase SDK (Firebase, Firebase.Analytics, Firebase.Messaging): no Google server
// is reached. The dependency check reports Available; analytics calls are recorded in Calls and
// printed; messaging holds its handlers and flag.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public sealed class FirebaseApp
    {
        /// <summary>
        /// Completes at once with Available every time, while the SDK checks, and may try to fix,
        /// the device's dependencies and can report another status.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Analytics
{
    public sealed class Parameter
    {
        readonly string text;

        public Parameter(string name, long value) { text = name + "=" + value; }
        public Parameter(string name, double value) { text = name + "=" + value.ToString("G7", CultureInfo.InvariantCulture); }
        public Parameter(string name, string value) { text = name + "=" + value; }

        public override string ToString() { return text; }
    }

    public static class FirebaseAnalytics
    {
        public const string UserPropertySignUpMethod = "sign_up_method";
        public const string EventPostScore = "post_score";
        public const string EventJoinGroup = "join_group";
        public const string EventLevelUp = "level_up";
        public const string ParameterScore = "score";
        public const string ParameterGroupId = "group_id";
        public const string ParameterLevel = "level";
        public const string ParameterCharacter = "character";

        static readonly List<string> calls = new List<string>();

        /// <summary>Every call so far, one line each, oldest first.</summary>
        public static List<string> Calls { get { lock (calls) return calls.ToList(); } }

        static void Record(string call)
        {
            lock (calls)
                calls.Add(call);
            Console.WriteLine("Analytics: " + call);
        }

        /// <summary>
        /// Turning collection off only records this line; later calls are still recorded and
        /// printed, while the SDK stops collecting.
        /// </summary>
        public static void SetAnalyticsCollectionEnabled(bool enabled) { Record("collection " + enabled); }
        public static void SetUserProperty(string name, string property) { Record("user property " + name + "=" + property); }
        public static void SetMinimumSessionDuration(TimeSpan duration) { Record("minimum session " + duration); }
        public static void SetSessionTimeoutDuration(TimeSpan duration) { Record("session timeout " + duration); }
        public static void SetCurrentScreen(string screenName, string screenClass) { Record("screen " + screenName + " " + screenClass); }
        public static void LogEvent(string name, string parameterName, long parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
        public static void LogEvent(string name, string parameterName, string parameterValue) { LogEvent(name, new Parameter(parameterName, parameterValue)); }
        public static void LogEvent(string name, params Parameter[] parameters) { Record("event " + name + " " + string.Join(" ", parameters.Select(p => p.ToString()))); }
        public static void ResetAnalyticsData() { Record("reset"); }
    }
}

namespace Firebase.Messaging
{
    public sealed class MessageReceivedEventArgs : EventArgs
    {
    }

    public sealed class TokenReceivedEventArgs : EventArgs
    {
    }

    public static class FirebaseMessaging
    {
        static EventHandler<MessageReceivedEventArgs> messageReceived;
        static EventHandler<TokenReceivedEventArgs> tokenReceived;

        public static bool TokenRegistrationOnInitEnabled = true;

        /// <summary>
        /// Nothing here raises either event, so handlers are only stored; the SDK raises them when
        /// a message or a token arrives.
        /// </summary>
        public static event EventHandler<MessageReceivedEventArgs> MessageReceived { add { messageReceived += value; } remove { messageReceived -= value; } }
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived { add { tokenReceived += value; } remove { tokenReceived -= value; } }

        /// <summary>The objects whose handlers are attached, once per handler.</summary>
        public static object[] Subscribers
        {
            get { return new Delegate[] { messageReceived, tokenReceived }.Where(d => d != null).SelectMany(d => d.GetInvocationList()).Select(d => d.Target).ToArray(); }
        }

        public static Task RequestPermissionAsync() { return Task.CompletedTask; }
    }
}
