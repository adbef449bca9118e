/*
 * Drives the main menu. Start hands the rate-us level to Constants, starts music if no object
 * named Music is found, shows the saved music and sound states, and logs the screen. Each button
 * plays a click sound and passes the request to AudioManager, FacebookManager, PlayGamesManager or
 * the browser. Play swaps in the next menu prefab and destroys this one. Escape quits.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuHandler : MonoBehaviour
{
	private void Start()
	{
		Constants.rateUsManagerShowingLevel = rateUsManagerShowingLevel;
		if (GameObject.Find("Music") == null)
		{ 
			AudioManager.Instance.playMusic("Music");
		}
		if (PlayerPrefsManager.GetMusicStatus())
		{

			musicButton.GetComponent<Image>().sprite = musicOnSprite;
		}
		else
		{
			musicButton.GetComponent<Image>().sprite = musicOffSprite;
		}
		if (PlayerPrefsManager.GetSfxStatus())
		{

			sfxButton.GetComponent<Image>().sprite = sfxOnSprite;
		}
		else
		{
			sfxButton.GetComponent<Image>().sprite = sfxOffSprite;
		}
		// FirebaseManager.instance must already exist here, as the Facebook and Play Games
		// managers must for their buttons.
		FirebaseManager.instance.LogScreen("MainMenu");
	}

	public void PlayButton()
	{
		// Frees unreferenced assets before the next menu is created.
		Resources.UnloadUnusedAssets();
        AudioManager.Instance.playSFX("PlayButtonSfx");
		Object.Instantiate(Resources.Load("Menu/" + NextMenu));
		Object.Destroy(gameObject);
	}

	public void MusicButton()
	{
		// Flips the saved setting and matches the icon; AudioManager then re-reads the settings
		// before the click plays.
		if (PlayerPrefsManager.GetMusicStatus())
		{
			PlayerPrefsManager.SetMusicStatus(false);
			musicButton.GetComponent<Image>().sprite = musicOffSprite;
		}
		else
		{
			PlayerPrefsManager.SetMusicStatus(true);
			musicButton.GetComponent<Image>().sprite = musicOnSprite;
		}
        AudioManager.Instance.UpdateAudioStatus();
        AudioManager.Instance.playSFX("DefaultButtonSfx");
	}	

	public void SfxButton()
	{
		if (PlayerPrefsManager.GetSfxStatus())
		{
			PlayerPrefsManager.SetSfxStatus(false);
			sfxButton.GetComponent<Image>().sprite = sfxOffSprite;
		}
		else
		{
			PlayerPrefsManager.SetSfxStatus(true);
			sfxButton.GetComponent<Image>().sprite = sfxOnSprite;
		}
        AudioManager.Instance.UpdateAudioStatus();
        AudioManager.Instance.playSFX("DefaultButtonSfx");
    }

    public void SettingDropDownButton()
	{
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        // Each new instance of this menu starts with the dropdown closed, as its buttons are.
        if (DropDownOpen)
		{
            musicButton.gameObject.SetActive(false);
			sfxButton.gameObject.SetActive(false);
            GLoggedOutButton.gameObject.SetActive(false);
            FLoggedOutButton.gameObject.SetActive(false);
            DropDownOpen = false;
		}
		else
		{
            musicButton.gameObject.SetActive(true);
			sfxButton.gameObject.SetActive(true);
			// The Play Games logout button appears only when signed in there, and the Facebook
			// button follows FacebookManager the same way.
			if (!PlayGamesManager.instance.IsloggedIn())
			{
				GLoggedOutButton.gameObject.SetActive(false);
			}
			else
			{
				GLoggedOutButton.gameObject.SetActive(true);
			}
            if (!FacebookManager.instance.IsloggedIn())
            {
                FLoggedOutButton.gameObject.SetActive(false);
            }
            else
            {
                FLoggedOutButton.gameObject.SetActive(true);
            }
            DropDownOpen = true;
		}
	}

    public void MoreGames()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");

        // Opens a store search for this publisher's games.
        Application.OpenURL("market://search?q=pub:Example+Studio");
    }

    public void FacebookButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        FacebookManager.instance.ShareRequest();
    }


    public void ShowLeaderBoard()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayGamesManager.instance.ShowLederboard();

    }

    public void ShowAchivements()
    { 
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayGamesManager.instance.ShowAchivements();

    }

    public void FBLogOut()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        FacebookManager.instance.SignOut();
    }

    public void GLogOut()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        PlayGamesManager.instance.SignOut();
    }


    private void Update()
    {
        // Escape, which is also the Android back key, quits straight from the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Tracks whether the settings buttons are showing and must match their active state.
    /// </summary>
    private bool DropDownOpen = false;

        public GameObject musicButton;
	public GameObject sfxButton;
    public GameObject GLoggedOutButton;
    public GameObject FLoggedOutButton;
    public Sprite musicOffSprite;
	public Sprite musicOnSprite;
	public Sprite sfxOffSprite;
	public Sprite sfxOnSprite;
	public string NextMenu;
	/// <summary>
	/// Copied into Constants on Start.
	/// </summary>
	public int rateUsManagerShowingLevel = 2;

    public void PrivacyPolicy()
    {
        // Opens the privacy policy page in the browser.
        Application.OpenURL("http://studio.example/privacy.html");
    }    
}
