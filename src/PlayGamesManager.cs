/*
 * Wraps Google Play Games sign-in, achievements and the leaderboard for the rest of the game.
 * Start activates the platform, so Social calls route to Play Games, and sign-in is attempted 3
 * seconds later. Achievement and score reports are sent only while a user is authenticated and are
 * otherwise skipped. The Update*Achivements methods map a mode index or character name to an
 * achievement key from Constants.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

/// <summary>
/// Persists across scene loads; the first instance becomes the static instance, and later copies
/// are destroyed, so a scene loaded again adds no second manager.
/// </summary>
public class PlayGamesManager : MonoBehaviour
{
    public static PlayGamesManager instance;
    public void Awake()
    {
        // Runs before the duplicate check, so the surviving instance keeps its object across scene
        // loads.
        DontDestroyOnLoad(this);
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        // Uses the default client configuration with debug logging on.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
        .Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        Invoke("SignIn", 3);

    }

    public void SignInCallback(bool success)
    {
        if (success)
        {
            Debug.LogError("Signed in as: " + Social.localUser.userName);
        }
        else
        {
            Debug.LogError("Sign-in failed");
        }
    }
    public void SignIn()
    {
        if (!PlayGamesPlatform.Instance.localUser.authenticated)
        {

            // Passing false requests a non-silent sign-in, so the platform may show its sign-in
            // UI.
            PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);

        }
        else
        {

			Debug.LogError("Sign-in failed");

        }

    }

    public void UnlockAchieevment(string achieve)
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {
            // Progress of 100 marks the achievement as fully unlocked.
            Social.ReportProgress(achieve, 100, (bool success) =>
            {

                Debug.LogError(" Unlock Achivement Status   " + success);

            });
		}
	}

    public void UpdateLeaderboardScore(int score)
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {

			Social.ReportScore(score, Constants.LeaderBoard_Key, (bool success) =>
			{

				Debug.LogError(" Update Leaderboard Status   " + success);

			});
        }
	}
    public void ShowAchivements()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {


            PlayGamesPlatform.Instance.ShowAchievementsUI();

        }
        else
        {

            // Shows the achievements UI after the authentication attempt whether or not it
            // succeeded; ShowLederboard does the same for the leaderboard.
            Social.localUser.Authenticate((bool success) =>
            {

                PlayGamesPlatform.Instance.ShowAchievementsUI();
            });

        }
    }


    public void ShowLederboard()
    {
        if (PlayGamesPlatform.Instance.localUser.authenticated)
        {


            Social.ShowLeaderboardUI();
        }
		else{

            Social.localUser.Authenticate((bool success) =>
            {

                Social.ShowLeaderboardUI();

        });

      }

    }
    public void SignOut()
    {

        PlayGamesPlatform.Instance.SignOut();

    }

    public bool IsloggedIn()
    {
        return PlayGamesPlatform.Instance.IsAuthenticated();
    }

    public void UpdateCharactoerAchivements(string playerName)
	{
        // Only "Jhony" and "Ashley" report an achievement; any other name does nothing.
        switch(playerName)
        {
            case "Jhony":
                UnlockAchieevment(Constants.Achievment_JhonyUnlocked);
                break;
                case "Ashley":
                UnlockAchieevment(Constants.Achievment_AshleyUnlock);
                break;


        }
	}
    public void UpdateModeAchivements(int mode)
    {
        // Mode 0 has no case, so unlocking it reports nothing.
        switch (mode)
        {
            case 1:
                UnlockAchieevment(Constants.Achievment_SkyModeUnlocked);
                break;
            case 2:
                UnlockAchieevment(Constants.Achievment_ContainerModeUnlocked);
                break;
            case 3:
                UnlockAchieevment(Constants.Achievment_WaterModeUnlocked);
                break;
            case 4:
                UnlockAchieevment(Constants.Achievment_AdventureModeUnlocked);
                break;

            }
    }

   public void UpdateLevelsAchivements( int mode)
	{
        // All five modes, 0 to 4, have a champion achievement.
        switch(mode)
        {
            case 0:
                UnlockAchieevment(Constants.Achievment_ClassicModeChampion);
                break;
            case 1:
                UnlockAchieevment(Constants.Achievment_SkyModeChampion);
                break;
            case 2:
                UnlockAchieevment(Constants.Achievment_ContainerModeChampion);
                break;
            case 3:
                UnlockAchieevment(Constants.Achievment_WaterModeChampion);
				break;
			case 4:
				UnlockAchieevment(Constants.Achievment_AdventureModeChampion);
				break;
        }
	}

}
