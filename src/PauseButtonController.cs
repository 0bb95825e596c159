using UnityEngine;

/// <summary>
/// Toggles the Animator's Hiden bool on each call.
/// </summary>
public class PauseButtonController : MonoBehaviour
{
	public void ChangeHidenState()
	{
		GetComponent<Animator>().SetBool("Hiden", !GetComponent<Animator>().GetBool("Hiden"));
	}
}
