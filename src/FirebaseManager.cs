/*
 * Sets up Firebase analytics and messaging and offers analytics logging helpers. Start checks and
 * fixes the SDK dependencies asynchronously. Only when the check reports Available are analytics
 * and then messaging configured; otherwise an error is logged. Message and token handlers are
 * attached during setup and detached in OnDestroy, and both are empty virtuals that a derived
 * class can override.
 */
using System;
using UnityEngine;
using Firebase;
using Firebase.Analytics;
using Firebase.Messaging;

public class FirebaseManager : MonoBehaviour
{
    public static FirebaseManager instance;
    Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
    /// <summary>
    /// Becomes true only after analytics setup finishes, which follows a successful dependency
    /// check.
    /// </summary>
    protected bool firebaseInitialized = false;
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A copy from a scene loaded again goes before it starts a second setup.
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {

        DontDestroyOnLoad(this);

        // The callback runs after the asynchronous check completes, so setup ends some time after
        // Start has returned, and task.Result is already available there.
        Firebase.FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
            dependencyStatus = task.Result;
            if (dependencyStatus == Firebase.DependencyStatus.Available)
            {
                InitializeFirebaseAnalytics();
                InitializeFirebaseFCM();
            }
            else
            {
                var message = "Could not resolve all Firebase dependencies: " + dependencyStatus;
                Debug.LogError(message);
            }
        });

    }
    private void InitializeFirebaseAnalytics()
    {
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        FirebaseAnalytics.SetUserProperty(
          FirebaseAnalytics.UserPropertySignUpMethod,
          "Google");
        // Sessions shorter than 10 seconds are not counted, and 30 minutes of inactivity end a
        // session.
        FirebaseAnalytics.SetMinimumSessionDuration(new TimeSpan(0, 0, 10));
        FirebaseAnalytics.SetSessionTimeoutDuration(new TimeSpan(0, 30, 0));
        firebaseInitialized = true;
    }
    private void InitializeFirebaseFCM()
    {
        // Token registration on init is turned off until the handlers are attached, then on again
        // so a token is issued.
        Firebase.Messaging.FirebaseMessaging.TokenRegistrationOnInitEnabled = false;
        FirebaseMessaging.MessageReceived += OnMessageReceived;
        FirebaseMessaging.TokenReceived += OnTokenReceived;
        Firebase.Messaging.FirebaseMessaging.TokenRegistrationOnInitEnabled = true;
        FirebaseMessaging.RequestPermissionAsync();
    }
    public virtual void OnMessageReceived(object sender, MessageReceivedEventArgs e)
    {
    }

    public virtual void OnTokenReceived(object sender, TokenReceivedEventArgs token)
    {
    }


    public void OnDestroy()
    {
        Firebase.Messaging.FirebaseMessaging.MessageReceived -= OnMessageReceived;
        Firebase.Messaging.FirebaseMessaging.TokenReceived -= OnTokenReceived;
    }

    public void LogScreen(string screen)
    {
        // Exceptions are swallowed, so a failed call, such as one with a null screen name, never
        // reaches the caller.
        try
        {
            // Any name containing "Menu" is filed under class MenuScreen and every other name
            // under GamePlay; for example, "MainMenu" goes to MenuScreen.
            if(screen.Contains("Menu"))
                FirebaseAnalytics.SetCurrentScreen(screen,"MenuScreen");
            else
                FirebaseAnalytics.SetCurrentScreen(screen, "GamePlay");
        }
        catch (Exception)
        {
        }
    }

    public void AnalyticsProgress(int progress)
    {
        try
        {
            FirebaseAnalytics.LogEvent("progress", "percent", progress);
        }
        catch (Exception)
        {
        }
    }
    public void AnalyticsScore()
    {
        // The score is the constant 42, so every call records the same value.
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventPostScore, FirebaseAnalytics.ParameterScore, 42);
    }

    public void AnalyticsGroupJoin()
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventJoinGroup, FirebaseAnalytics.ParameterGroupId, "spoon_welders");
    }

    public void AnalyticsLevelUp()
    {
        // Every parameter is a constant, so each call logs the same level, character and accuracy.
        FirebaseAnalytics.LogEvent(
         FirebaseAnalytics.EventLevelUp,
         new Parameter(FirebaseAnalytics.ParameterLevel, 5),
         new Parameter(FirebaseAnalytics.ParameterCharacter, "mrspoon"),
          new Parameter("hit_accuracy", 3.14f));
    }

    public void ResetAnalyticsData()
    {
        FirebaseAnalytics.ResetAnalyticsData();
    }
}
