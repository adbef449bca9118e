/*
 * An inspector entry pairing a level's UI object with its time limit in seconds.
 */
using UnityEngine;

[System.Serializable]
public class Level
{
	public GameObject LevelParentObj;
	public int levelTimeInSeconds;
}
