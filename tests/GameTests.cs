using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using static Program;

public class GameTests
{
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		EventSystem.current.pointerOverUI = false;
		Load();
	}

	static GameController Game => Find<GameController>("Game");

	static void Run(params string[] lines) => System.Array.ForEach(lines, line => Program.Run(line));

	static GameObject StartAndSlide()
	{
		Run("click Game StartGame", "wait 0.1");
		return Game.focusedGameObject;
	}

	[Fact]
	public void TapDropsTheSlidingPart()
	{
		GameObject part = StartAndSlide();
		Assert.InRange(part.transform.position.x, 0f, 2.9f);
		Run("tap", "wait 0.1");
		Assert.Equal((1, 10f, 2f, true), (Game.height, Game.score, Game.spawnPos.y, part.GetComponent<Collider2D>().enabled));
		foreach (Transform art in part.transform) Assert.True(art.GetComponent<Animation>().isPlaying);
		Assert.True(Game.focusedGameObject && Game.focusedGameObject != part);
		Run("wait 2");
		Assert.True(part.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Null(part.GetComponent<PartControl>());
	}
}
