/*
 * Clears DoQuickStart, then reloads the current scene by its index.
 */
using UnityEngine;

public class ReloadLevel : MonoBehaviour
{

	public void ReloadCurrentLevel()
	{
		PlayerPrefs.SetInt("DoQuickStart", 0);

		Application.LoadLevel(Application.loadedLevel);
	}
}
