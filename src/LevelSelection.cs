/*
 * Builds the level selection screen from saved progress. Start shows the credit, places the
 * highlighter on the saved level, fills in each unlocked level's number and stars, scrolls to the
 * current level, and copies every time limit into Constants. LevelButton reads the pressed
 * button's name as a level index and selects it if it is unlocked. Start and Back swap in another
 * menu prefab loaded by name.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
	private void Start()
	{
		AvailableCreditText.text = PlayerPrefsManager.AvailableCredit.ToString() + "$";
		Constants.CurrentLevel = PlayerPrefsManager.CurrentLevel;
		LevelHighlighter.transform.SetParent(LevelsArray[Constants.CurrentLevel].LevelParentObj.transform);
		LevelHighlighter.transform.SetAsFirstSibling();
		LevelHighlighter.transform.position = LevelsArray[Constants.CurrentLevel].LevelParentObj.transform.position;
		Constants.timePerLevel = new int[LevelsArray.Length];
		Constants.starsPerLevel = new int[LevelsArray.Length];
		for (int i =0; i < LevelsArray.Length; i++)
		{
			// Levels up to and including the unlock value are drawn; for example, 2 shows indexes
			// 0 to 2, labelled 01 to 03.
			if (i <= PlayerPrefsManager.GetUnlockLevels())
			{
				// The current level uses child 1 and other levels child 0. Inside that child,
				// child 1 is hidden, child 0 holds the number, and the stars start at child 2.
				if (i == Constants.CurrentLevel)
				{
					LevelsArray[i].LevelParentObj.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
					LevelsArray[i].LevelParentObj.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", i + 1);
					SnapTo(LevelsArray[i].LevelParentObj.GetComponent<RectTransform>());
					int levelStars = PlayerPrefsManager.GetLevelStars(i);
					if (levelStars > 0)
					{
						// With 3 stars, j runs 2, 3 and 4.
						for (int j = 2; j < levelStars + 2; j++)
						{
							LevelsArray[i].LevelParentObj.transform.GetChild(1).GetChild(j).GetComponent<Image>().sprite = starOnSprite;
						}
					}
				}
				else
				{
					LevelsArray[i].LevelParentObj.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
					LevelsArray[i].LevelParentObj.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = string.Format("{0:00}", i + 1);
					int levelStars = PlayerPrefsManager.GetLevelStars(i);

					if (levelStars > 0)
					{
						for (int k = 2; k < levelStars + 2; k++)
						{
							LevelsArray[i].LevelParentObj.transform.GetChild(0).GetChild(k).GetComponent<Image>().sprite = starOnSprite;
						}
					}
				}
			}
			// Time limits are copied for every level, locked or not.
			Constants.timePerLevel[i] = LevelsArray[i].levelTimeInSeconds;
		}
	}

	public void SnapTo(RectTransform target)
	{
		Canvas.ForceUpdateCanvases();
		// The first term is the content's own position in its own space, which is zero, so the
		// content moves by minus the target's local position. Refreshing the canvases before makes
		// the positions current.
		scroll.content.anchoredPosition = scroll.content.transform.InverseTransformPoint(scroll.content.transform.GetComponent<RectTransform>().position) - scroll.content.transform.InverseTransformPoint(target.position);
		Canvas.ForceUpdateCanvases();
	}
	public void StartButton()
	{
    	AudioManager.Instance.playSFX("PlayButtonSfx");
		Object.Instantiate(Resources.Load("Menu/" + NextMenu));
		Object.Destroy(gameObject);
	}

	public void BackButton()
	{
        AudioManager.Instance.playSFX("DefaultButtonSfx");
		Object.Instantiate(Resources.Load("Menu/" + PreviousMenu));
		Object.Destroy(gameObject);
	}

	public void LevelButton()
	{
		AudioManager.Instance.playSFX("DefaultButtonSfx");
		GameObject selectedButton = EventSystem.current.currentSelectedGameObject;
		// Button names must be integers equal to the array index; int.Parse throws on anything
		// else.
		int levelIndex = int.Parse(selectedButton.name);
		if (levelIndex <= PlayerPrefsManager.GetUnlockLevels())
		{
			Constants.CurrentLevel = int.Parse(selectedButton.name);
			PlayerPrefsManager.CurrentLevel = Constants.CurrentLevel;
			LevelHighlighter.transform.SetParent(LevelsArray[Constants.CurrentLevel].LevelParentObj.transform);
			LevelHighlighter.transform.SetAsFirstSibling();
			LevelHighlighter.transform.position = LevelsArray[Constants.CurrentLevel].LevelParentObj.transform.position;
		}
		else
		{
			InfoPopup.instance.ShowMessage("Level Locked!", 1f, 0.3f);
		}
	}

	public GameObject LevelHighlighter;
	public GameObject LevelsParent;
	public ScrollType scrolltype;
	public Sprite starOnSprite;
	public string NextMenu;
	public string PreviousMenu;
	public Text AvailableCreditText;
	public Level[] LevelsArray;
	public ScrollRect scroll;
	public int levelSpacing;
}
