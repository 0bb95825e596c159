/*
 * Drives a mute toggle button. MuteSFX and MuteOST flip their PlayerPrefs flag between 0 and 1,
 * and every frame Update shows the sprite indexed by that flag. CheckIfCanPlay reads the same
 * keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteControl : MonoBehaviour
{
	void Update()
	{
		// Fetched lazily on the first frame when the field was left unassigned.
		if (buttonImage == null)
		{
			buttonImage = GetComponent<Image>();
		}

		if (SFX == true)
        {
            // The flag is 0 or 1 and indexes the array directly, so buttonStatesImg needs at least
            // two sprites; a missing key reads as 0.
            buttonImage.sprite = buttonStatesImg[PlayerPrefs.GetInt("MuteSFX")];
        }

		// If SFX and OST are both ticked, this assignment runs last and wins.
		if (OST == true)
        {
            buttonImage.sprite = buttonStatesImg[PlayerPrefs.GetInt("MuteOST")];
        }
	}

    public void MuteSFX()
    {
        // A missing key reads as 0, unmuted, so the first press stores 1. Otherwise the value flips
        // between 0 and 1.
        if (!PlayerPrefs.HasKey("MuteSFX"))
        {
            PlayerPrefs.SetInt("MuteSFX", 1);
        }
        else if (PlayerPrefs.GetInt("MuteSFX") == 1)
        {
            PlayerPrefs.SetInt("MuteSFX", 0);
        }
        else
        {
            PlayerPrefs.SetInt("MuteSFX", 1);
        }
    }

    public void MuteOST()
    {
        // Same three-way toggle as MuteSFX, for the music flag.
        if (!PlayerPrefs.HasKey("MuteOST"))
        {
            PlayerPrefs.SetInt("MuteOST", 1);
        }
        else if (PlayerPrefs.GetInt("MuteOST") == 1)
        {
            PlayerPrefs.SetInt("MuteOST", 0);
        }
        else
        {
            PlayerPrefs.SetInt("MuteOST", 1);
        }
    }

	public Sprite[] buttonStatesImg;

	public bool SFX;
    public bool OST;
	public Image buttonImage;
}
