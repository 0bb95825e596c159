using UnityEngine;
using UnityEngine.UI;

// Spawns the parts, keeps the score and height, and steps through the game states.
public class GameController : MonoBehaviour
{
	public enum GameStates { MainMenu, GameInProgress, FinalPart, GameEnding }

	public GameStates currentGameState;
	public int height;
	public float score;
	public Vector2 spawnPos;
	public GameObject focusedGameObject;
	public GameObject lastGameObject;
	public GameObject[] parts;
	public GameObject finalPart;
	public Text messageText;

	void Start()
	{
		// Skips the main menu; ReloadLevel clears the flag.
		if (PlayerPrefs.GetInt("DoQuickStart") == 1)
		{
			StartGame();
		}
	}

	void Update()
	{
		// A new part comes as soon as none is sliding.
		if ((currentGameState == GameStates.MainMenu || currentGameState == GameStates.GameInProgress) && !focusedGameObject)
		{
			focusedGameObject = Spawn(parts[Random.Range(0, parts.Length)]);
		}
	}

	public void StartGame()
	{
		currentGameState = GameStates.GameInProgress;
	}

	public void IncreaseScore(int heightStep, int points, float multiplier, GameObject part, bool placed)
	{
		height += heightStep;
		score += points * multiplier;
	}

	public void FinalPart(string message)
	{
		currentGameState = GameStates.FinalPart;
		messageText.text = message;
		// PartControl drops the final part and ends the game.
		Spawn(finalPart);
	}

	public void EndingGame()
	{
		currentGameState = GameStates.GameEnding;
	}

	GameObject Spawn(GameObject prefab)
	{
		GameObject part = Instantiate(prefab);
		part.transform.position = spawnPos;
		part.GetComponent<PartControl>().gameContr = this;
		return part;
	}
}
