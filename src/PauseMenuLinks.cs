using UnityEngine;

/// <summary>
/// Each time it is enabled, shows one randomly chosen advertisingIcons entry and hides the others.
/// </summary>
public class PauseMenuLinks : MonoBehaviour
{
    private void OnEnable()
	{
    	// With int arguments the upper bound is excluded, so every index can be picked.
    	int icon = Random.Range(0, advertisingIcons.Length);

    	int i = 0;

		foreach (GameObject ico in advertisingIcons)
		{
			if (icon == i)
			{
				ico.SetActive(true);
			}
			else
			{
				ico.SetActive(false);
			}

			i++;
		}
	}

	public GameObject[] advertisingIcons;
}
