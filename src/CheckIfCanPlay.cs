/*
 * Mutes the attached AudioSource on enable and every frame whenever the PlayerPrefs flag for its
 * ticked category is 1, and unmutes it otherwise.
 */
using UnityEngine;

public class CheckIfCanPlay : MonoBehaviour
{
    private void OnEnable()
    {
        // && binds tighter than ||, so each flag counts only together with its own checkbox;
        // MuteSFX=1 with only checkOST ticked leaves the sound on.
        if (PlayerPrefs.GetInt("MuteSFX") == 1 && GetComponent<AudioSource>() && checkSFX || PlayerPrefs.GetInt("MuteOST") == 1 && GetComponent<AudioSource>() && checkOST)
		{
			GetComponent<AudioSource>().mute = true;
		}
		else
		{
			GetComponent<AudioSource>().mute = false;
		}
	}
	
	void Update()
	{
		if (PlayerPrefs.GetInt("MuteSFX") == 1 && GetComponent<AudioSource>() && checkSFX || PlayerPrefs.GetInt("MuteOST") == 1 && GetComponent<AudioSource>() && checkOST)
		{
			GetComponent<AudioSource>().mute = true;
		}
		else
		{
			GetComponent<AudioSource>().mute = false;
		}
	}

	public bool checkSFX;

    public bool checkOST;
}
