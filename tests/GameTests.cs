/*
 * xUnit tests that drive the game through the same typed commands Program.Run accepts, then check
 * GameController fields, PlayerPrefs and component state. xUnit builds a new instance for each
 * test, so the constructor runs first every time. It clears PlayerPrefs and the pointer-over-UI
 * flag and rebuilds the scene, because these are static and would otherwise carry over from one
 * test to the next.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using States = GameController.GameStates;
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

	/// <summary>
	/// This hides Program.Run, discards the status lines and runs the lines in order.
	/// </summary>
	static void Run(params string[] lines) => System.Array.ForEach(lines, line => Program.Run(line));

	static GameObject StartAndSlide()
	{
		// The 0.1 second wait runs 6 frames, so after StartGame a part has spawned at x 3 and
		// started sliding.
		Run("click Game StartGame", "wait 0.1");
		return Game.focusedGameObject;
	}

	[Fact]
	public void TapDropsTheSlidingPart()
	{
		GameObject part = StartAndSlide();
		Assert.InRange(part.transform.position.x, 0f, 2.9f);
		Run("tap", "wait 0.1");
		// After one tap, the height is 1, the score is 10, the spawn point has risen from y 1 to
		// 2, and the part's collider is on.
		Assert.Equal((1, 10f, 2f, true), (Game.height, Game.score, Game.spawnPos.y, part.GetComponent<Collider2D>().enabled));
		foreach (Transform art in part.transform) Assert.True(art.GetComponent<Animation>().isPlaying);
		Assert.True(Game.focusedGameObject && Game.focusedGameObject != part);
		Run("wait 2");
		Assert.True(part.GetComponent<Rigidbody2D>().isKinematic);
		Assert.Null(part.GetComponent<PartControl>());
	}

	[Fact]
	public void TapDropsNothingInTheMenuOrOverTheUI()
	{
		// This tap comes in the main menu. The next one comes while the pointer is over the UI.
		Run("wait 0.1", "tap");
		EventSystem.current.pointerOverUI = true;
		StartAndSlide();
		Run("tap");
		Assert.Equal(0, Game.height);
	}

	[Fact]
	public void UntappedPartPassesAndAnotherComes()
	{
		GameObject part = StartAndSlide();
		Run("wait 1");
		// Converting to bool gives false here, because the untapped part has been destroyed while
		// a new one is focused.
		Assert.Equal((false, true, 0f), ((bool)part, (bool)Game.focusedGameObject, Game.score));
	}

	[Fact]
	public void RepeatedPartBringsTheRoofAndEndsTheGame()
	{
		// With a single prefab, every spawn is the same part, so the second drop repeats the
		// first.
		Game.parts = new[] { Game.parts[0] };
		StartAndSlide();
		Run("tap", "wait 0.1", "tap", "wait 0.1");
		Assert.Equal(Syladex.Localization.GetString("message_NoRepeat"), Game.messageText.text);
		Assert.Equal(("Roof(Clone)", 20f, States.GameEnding), (Game.lastGameObject.name, Game.score, Game.currentGameState));
	}

	[Theory]
	[InlineData("SFXButton", "MuteSFX", "Sound", "Music")]
	[InlineData("OSTButton", "MuteOST", "Music", "Sound")]
	public void MuteButtonMutesItsSource(string button, string key, string source, string other)
	{
		Run($"click {button} {key}", "wait 0.1");
		Assert.Equal((1, true, false, button + "Off"), (PlayerPrefs.GetInt(key), Find<AudioSource>(source).mute, Find<AudioSource>(other).mute, Find<Image>(button).sprite.name));
		// A second click sets the key back to 0.
		Run($"click {button} {key}");
		Assert.Equal(0, PlayerPrefs.GetInt(key));
	}

	[Fact]
	public void PauseButtonFlipsHiden()
	{
		for (int i = 1; i <= 2; i++)
		{
			Run("click PauseButton ChangeHidenState");
			Assert.Equal(i == 1, Find<Animator>("PauseButton").GetBool("Hiden"));
		}
	}

	[Fact]
	public void PauseMenuShowsOneIconEachTime()
	{
		for (int i = 0; i < 10; i++)
		{
			// Each show sends OnEnable again.
			Run("hide PauseMenu", "show PauseMenu");
			Assert.Single(Find<PauseMenuLinks>("PauseMenu").advertisingIcons, icon => icon.activeSelf);
		}
	}

	[Fact]
	public void HomeReloadsANewGameInTheMenu()
	{
		PlayerPrefs.SetInt("DoQuickStart", 1);
		// Reloading makes GameController.Start see DoQuickStart at 1, so the game begins without a
		// click.
		Load();
		Run("wait 0.1", "tap");
		Assert.Equal((States.GameInProgress, 10f), (Game.currentGameState, Game.score));
		// The home button clears the flag and reloads into the main menu with a zero score.
		Run("click HomeButton ReloadCurrentLevel", "wait 0.1");
		Assert.Equal((0, States.MainMenu, 0f), (PlayerPrefs.GetInt("DoQuickStart"), Game.currentGameState, Game.score));
	}

	[Fact]
	public void SignPaysForADroppedPartOnce()
	{
		// Before any drop, enter passes the Base collider, and the sign stays hidden.
		Run("enter Sign");
		Assert.False(Find<Animator>("Sign").GetBool("Appear"));
		StartAndSlide();
		// The second enter for the same part pays nothing more, so Money stays at 5.
		Run("tap", "enter Sign", "enter Sign");
		Assert.Equal((true, 5), (Find<Animator>("Sign").GetBool("Appear"), PlayerPrefs.GetInt("Money")));
	}
}
