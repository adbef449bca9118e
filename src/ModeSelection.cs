/*
 * Runs a mode-selection menu. A forward ray from RayCastPoint picks the mode object in front of
 * it, and ModeHighlighter is parented to that object. The trailing digit of the hit object's name
 * becomes Constants.CurrentMode. Each pick runs UpdateModeValues, which saves the mode, redraws
 * credit, settles the unlock status and shows or hides the priced lock button. SelectButton opens
 * the mode's next menu only when the mode is unlocked, and both SelectButton and BackButton
 * destroy this menu.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Inspector data for one mode. ModeObject's name is the key for stored unlock status and level
/// counts, and the ray logic expects that name to end in the mode's index in modesArray.
/// </summary>
[System.Serializable]
public class Modes
{

    public GameObject ModeObject;

    public bool Islocked;

    [ConditionalHide("Islocked" , true)]
    public int PriceToUnlock;

    public string ModeSelectedCharacter;

    public string ModeNextMenu;


}


public class ModeSelection : MonoBehaviour
{
    public static ModeSelection Instance;
    /// <summary>
    /// Set by UpdateModeValues and read by SelectButton.
    /// </summary>
    bool modeIsUnLocked;
    /// <summary>
    /// False until the scrolling list brings the saved mode under the ray; after that Update stops
    /// auto-scrolling.
    /// </summary>
    bool gameBegin;

    [Header("If there specific character selection for each mode")]
    public bool ModeSpecificCharacterSelection;

    [Header("If you want to choose the Mode Default Characters")]
    public bool ModeSelectedCharacters;

	public Text AvailableCredit;

    public GameObject RayCastPoint;

    public GameObject ModeHighlighter;

    public GameObject ModesParent;

    public Modes[] modesArray;

    public GameObject LockButton;

    public string PreviousMenu;

    /// <summary>
    /// Number of unlocked levels the previous mode needs before this mode opens for free; 0 or less
    /// turns that path off.
    /// </summary>
    public int UnlockLevelsCountToUnlockNextMode = 3;

    void Awake()
	{

        if(ModeSpecificCharacterSelection)
		{
            Constants.modeSpecificCharacterSelection = true;

		}
		else{
            Constants.modeSpecificCharacterSelection = false;
		}

		if (ModeSelectedCharacters)
		{
			Constants.ModeSelectedCharacters = true;

		}
		else
		{
			Constants.ModeSelectedCharacters = false;
		}

		Instance = this;

	}

	void Start()
    {
        Constants.CurrentMode = PlayerPrefsManager.CurrentMode;
       
      UpdateModeValues();

    }


    public void Update()
    {

        // Phase one: advance the list each frame until the ray hits the mode saved from the last
        // session, then enable sliding and switch to phase two.
        if (gameBegin == false)
        {

            ListPositionCtrl.Instance.nextContent();

            RaycastHit hit;
            if (Physics.Raycast(RayCastPoint.transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity))
            {

                ModeHighlighter.transform.SetParent(hit.collider.transform, false);

                ModeHighlighter.transform.position = hit.collider.transform.position;


                ModeHighlighter.transform.position = hit.collider.transform.position;

                if (hit.collider.name == modesArray[Constants.CurrentMode].ModeObject.name)
                {
                    gameBegin = true;
                    ListPositionCtrl.Instance.setSlidingEffect();

                }
            }
        }


        // Phase two: whatever the ray hits becomes the current mode, refreshed on every frame it
        // hits something.
        if (gameBegin == true)
        {

            RaycastHit hit;
            if (Physics.Raycast(RayCastPoint.transform.position, transform.TransformDirection(Vector3.forward), out hit, Mathf.Infinity))
            {


                ModeHighlighter.transform.SetParent(hit.collider.transform, false);

                ModeHighlighter.transform.position = hit.collider.transform.position;

                // Uses only the last character as the index, so "Mode3" selects modesArray[3]; a
                // name that does not end in a digit makes int.Parse throw.
                Constants.CurrentMode = int.Parse(hit.collider.name.ToCharArray()[hit.collider.name.Length - 1 ].ToString());

                UpdateModeValues();


            }
        }


    }

    public void UnlockButton()
    {
        AudioManager.Instance.playSFX("DefaultButtonSfx");
		if(PlayerPrefsManager.UseCredit(modesArray[Constants.CurrentMode].PriceToUnlock))
		{

            UnlockNewMode();
			AvailableCredit.text = PlayerPrefsManager.AvailableCredit.ToString() + "$";
            LockButton.SetActive(false);

		}
		else{

            InfoPopup.instance.ShowMessage("Not Enogh Credit!",1f,.3f);
		}

    }


    public void SelectButton()
    {
        AudioManager.Instance.playSFX("PlayButtonSfx");

        if (modeIsUnLocked)
        {
            // The scene number is one past the mode index, e.g. mode 2 sets 3.
            Constants.scenetoload = Constants.CurrentMode + 1;
            Constants.modeSelectedCharacterName = modesArray[Constants.CurrentMode].ModeSelectedCharacter;
            Resources.UnloadUnusedAssets();
            Instantiate(Resources.Load("Menu/" + modesArray[Constants.CurrentMode].ModeNextMenu));
            Destroy(this.transform.gameObject);

		}
        else
        {
            InfoPopup.instance.ShowMessage("Mode Locked!", 1f, .3f);
        }

    }

	public void BackButton()
	{
        AudioManager.Instance.playSFX("DefaultButtonSfx");
        Resources.UnloadUnusedAssets();
        Instantiate(Resources.Load("Menu/" +PreviousMenu));
        Destroy(gameObject);
	}

    void UpdateModeValues()
    {
        PlayerPrefsManager.CurrentMode = Constants.CurrentMode;

        AvailableCredit.text = PlayerPrefsManager.AvailableCredit.ToString() + "$";

		// Only a stored false is overwritten, with !Islocked, so a mode that was bought or earned
		// stays unlocked.
		if (PlayerPrefsManager.GetModeUnlockStatus(modesArray[Constants.CurrentMode].ModeObject.name) == false)
        {
           PlayerPrefsManager.SetModeUnlockStatus(modesArray[Constants.CurrentMode].ModeObject.name, !modesArray[Constants.CurrentMode].Islocked);
        }


		try
		{
            
			// With the default of 3, the current mode unlocks once the previous mode reports 3 or
			// more unlocked levels; for mode 0 the index -1 throws and the catch skips the check.
			if (PlayerPrefsManager.GetUnlockLevels(modesArray[Constants.CurrentMode - 1].ModeObject.name) >= UnlockLevelsCountToUnlockNextMode && UnlockLevelsCountToUnlockNextMode>0)
			{
				UnlockNewMode();

			}
		

		}
		catch
		{

            // no previous mode exists

		}


        // Read after the possible auto-unlock so the lock button reflects it.
        modeIsUnLocked = PlayerPrefsManager.GetModeUnlockStatus(modesArray[Constants.CurrentMode].ModeObject.name);

        LockButton.transform.GetChild(0).GetComponent<Text>().text  = "Price: " + modesArray[Constants.CurrentMode].PriceToUnlock + "$";

        LockButton.SetActive(!modeIsUnLocked);


	}


	/// <summary>
	/// PlayGamesManager maps only modes 1 to 4, so unlocking mode 0 reports no achievement.
	/// </summary>
	void UnlockNewMode()
	{
		PlayerPrefsManager.SetModeUnlockStatus(modesArray[Constants.CurrentMode].ModeObject.name, true);
    
		PlayGamesManager.instance.UpdateModeAchivements(Constants.CurrentMode);
	}

}
