using UnityEngine;

/// <summary>
/// The first goodPart-tagged trigger contact plays Appear and adds any nonzero bonusMoney to the
/// stored Money.
/// </summary>
public class SignAnimationControl : MonoBehaviour
{
	public int bonusMoney;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "goodPart")
		{
			GetComponent<Animator>().SetBool("Appear", true);

			if(bonusMoney != 0){
			PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+bonusMoney);
			}

			// Switched off so the bonus is paid only once.
			GetComponent<Collider2D>().enabled = false;
		}
	}
}
