/*
 * Keeps one Facebook SDK session across scenes and runs the share flow. ShareRequest shares a
 * store link when logged in; otherwise it logs in, and a successful login calls ShareRequest
 * again. ShareCallback checks the outcome and may grant a credit bonus through PlayerPrefsManager.
 * OnHideUnity stops and restarts game time while the SDK covers the game.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookManager : MonoBehaviour {

    public static FacebookManager instance;

	// Use this for initialization
	void Awake () {

        // The object lasts across scenes; a second copy is destroyed while instance still points to
        // the first.
        DontDestroyOnLoad(this);
        if (instance == null)
        { 
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        // Init runs only while the SDK is not yet set up. Otherwise only ActivateApp runs, and
        // that includes a copy that is being destroyed.
        if (!FB.IsInitialized)
        {
            FB.Init(InitCallback, OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }
    }

    private void InitCallback()
    {
        if (FB.IsInitialized)
        {
           FB.ActivateApp();
        }
        else
        {
            Debug.LogError("Failed to Initialize the Facebook SDK");
        }
    }

    private void OnHideUnity(bool isGameShown)
    {

        if (!isGameShown)
        {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else
        {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }

	void Start () {
	}

    public void ShareRequest()
    {
        if (FB.IsLoggedIn)
        {
            // The shared link is the store page built from this build's application identifier.
            FB.ShareLink(new Uri("https://play.google.com/store/apps/details?id=" + Application.identifier), "Stuntman Water Run", "World Best Water Game", null, callback: ShareCallback);
        }
        else
        {
            Login();
        }
    }

    private void Login()
    {

        var perms = new List<string>() { "public_profile", "email" };
        FB.LogInWithReadPermissions(perms, AuthCallback);
    }

    private void AuthCallback(ILoginResult result)
    {
        // This checks FB.IsLoggedIn rather than the result, so any login that leaves a session
        // loops back into ShareRequest; otherwise the flow ends with a logged error.
        if (FB.IsLoggedIn)
        {
            ShareRequest();
        }
        else
        {
            Debug.LogError("User cancelled login");
        }
    }

    void ShareCallback(IShareResult result)
    {
        if (result.Cancelled || !String.IsNullOrEmpty(result.Error))
        {
            Debug.LogError("ShareLink Error: " + result.Error);
        }
        else if (!String.IsNullOrEmpty(result.PostId))
        {
            // Print post identifier of the shared content
            Debug.LogError(result.PostId);
        }
        else if (PlayerPrefsManager.FacebookShareDone)
        {
            // This is reached only with no error, no cancel and no post id. Clearing the flag
            // right after means one share grants 2000 once.
            PlayerPrefsManager.AddCredit(2000);
            InfoPopup.instance.ShowMessage("Bonus of 2000$ Recieved",1.0f,0.3f);
            PlayerPrefsManager.FacebookShareDone = false;
        }

    }
    public bool IsloggedIn()
    {
        return FB.IsLoggedIn;
    }

    public void SignOut()
    {
        FB.LogOut();
    }
}
