/*
 * Pauses play: sets the pause flag, spawns the pause menu, freezes time and hides the HUD.
 */
using UnityEngine;

public class HudMenuHandler : MonoBehaviour
{
	public void PauseGame()
	{
		Constants.isGamePause = true;
		Object.Instantiate(Resources.Load("Menu/PauseMenu"));
		Time.timeScale = 0f;
		GameManager.Instance.HideHudMenu();
    }
}
