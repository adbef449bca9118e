/*
 * Loads the scene named by Constants.scenetoload in the background, shows its progress as a bar
 * fill and a whole percentage, and spins an icon meanwhile.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
	private void Start()
	{
		StartCoroutine("LoadLevel");
	}

	private void Update()
	{
		loadingIconCircle.Rotate(0f, 0f, -1f);
		loadingBar.fillAmount = async.progress;
		loadingProgress.text = string.Format("{0:N0}%", async.progress * 100f);
	}

	private IEnumerator LoadLevel()
	{

		async = Application.LoadLevelAsync(Constants.scenetoload);
		yield return async;
	}

	public Transform loadingIconCircle;
	public Image loadingBar;
	public Text loadingProgress;
	private AsyncOperation async;
}
