// The start: does the engine's part. Builds the scene (blank placeholder art), runs 60 frames a
// second and passes on the taps, clicks and trigger contacts typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Load builds the scene once; after that, each input line produces one status line, until
		// the end of input.
		Load();
		for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
	}

	public static void Load()
	{
		// LoadLevel clears every object and calls levels[0], so loading level 0 again rebuilds
		// this whole scene with fresh fields.
		Application.levels = new Action[] { BuildScene };
		Application.LoadLevel(0);
	}

	static void BuildScene()
	{
		GameController game = Add<GameController>("Game");
		game.spawnPos = new Vector2(3, 1);
		// Base stands in for the last dropped object until a part is dropped, so an early enter
		// command still has a collider to pass.
		game.lastGameObject = Add<Collider2D>("Base").gameObject;
		game.messageText = Add<Text>("Message");
		// The parts are inactive prefabs, so RunFrame skips them. GameController clones one at
		// random, and the stub's clones start active.
		game.parts = new[] { Part("Wall", false), Part("Window", false) };
		game.finalPart = Part("Roof", true);
		Add<AudioSource>("Music").gameObject.AddComponent<CheckIfCanPlay>().checkOST = true;
		Add<AudioSource>("Sound").gameObject.AddComponent<CheckIfCanPlay>().checkSFX = true;
		Button("SFXButton").SFX = true;
		Button("OSTButton").OST = true;
		Add<Animator>("PauseButton").gameObject.AddComponent<PauseButtonController>();
		PauseMenuLinks menu = Add<PauseMenuLinks>("PauseMenu");
		menu.advertisingIcons = new[] { new GameObject("Icon1"), new GameObject("Icon2"), new GameObject("Icon3") };
		// The icons and the menu start hidden. Showing the menu sends OnEnable, and the tests
		// expect exactly one icon to be active afterwards.
		Array.ForEach(menu.advertisingIcons, icon => icon.SetActive(false));
		menu.gameObject.SetActive(false);
		Add<ReloadLevel>("HomeButton");
		GameObject sign = Add<Collider2D>("Sign").gameObject;
		sign.AddComponent<Animator>();
		// Run's enter command checks this collider, and the status line reads this Animator's
		// Appear flag.
		sign.AddComponent<SignAnimationControl>().bonusMoney = 5;
	}

	static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	// An inactive prefab with a child for its art.
	static GameObject Part(string name, bool last)
	{
		GameObject part = new GameObject(name) { tag = "goodPart" };
		part.AddComponent<Collider2D>().bounds.size = new Vector2(1, 1);
		part.AddComponent<Rigidbody2D>();
		part.AddComponent<Renderer>();
		part.AddComponent<PartControl>().isLastPart = last;
		// The art object becomes a child, so Instantiate copies it along with the part.
		Add<Renderer>(name + "Art").gameObject.AddComponent<Animation>().transform.SetParent(part.transform);
		part.SetActive(false);
		return part;
	}

	static MuteControl Button(string name)
	{
		MuteControl mute = Add<Image>(name).gameObject.AddComponent<MuteControl>();
		// The status line prints these sprite names, and the tests expect the Off sprite after
		// muting.
		mute.buttonStatesImg = new[] { new Sprite { name = name + "On" }, new Sprite { name = name + "Off" } };
		return mute;
	}

	// One typed line; returns the status line.
	public static string Run(string line)
	{
		string[] words = line.Split(' ');
		// This is null for one-word commands such as tap. A name that is not in the scene also
		// gives null, and the commands that use the target then throw.
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		// Any other command clears the flag, and RunFrame clears it after one frame.
		Input.tap = words[0] == "tap";
		if (words[0] == "click") target.SendMessage(words[2]);
		if (words[0] == "show" || words[0] == "hide") target.SetActive(words[0] == "show");
		// The physics' part: the last dropped part enters the sign.
		if (words[0] == "enter" && target.GetComponent<Collider2D>().enabled)
			target.SendMessage("OnTriggerEnter2D", Find<GameController>("Game").lastGameObject.GetComponent<Collider2D>());
		// A tap runs one frame, and wait runs seconds times 60 frames, stopping once at most half
		// a frame is left. For example, wait 0.1 gives 6 frames, while wait 0.005 gives 0.3 and
		// runs none.
		double frames = Input.tap ? 1 : words[0] == "wait" ? double.Parse(words[1], CultureInfo.InvariantCulture) * 60 : 0;
		for (; frames > 0.5; frames--) Application.RunFrame(1 / 60f);
		GameController game = Find<GameController>("Game");
		return $"{game.currentGameState} score {game.score} height {game.height} '{game.messageText.text}' | "
			+ string.Join(" ", Array.ConvertAll(new[] { "MuteSFX", "MuteOST", "Money", "DoQuickStart" }, key => key + " " + PlayerPrefs.GetInt(key)))
			+ $" | muted music {Find<AudioSource>("Music").mute}"
			+ $" sound {Find<AudioSource>("Sound").mute} | buttons {Find<Image>("SFXButton").sprite?.name} {Find<Image>("OSTButton").sprite?.name}"
			+ $" | Hiden {Find<Animator>("PauseButton").GetBool("Hiden")} | icon {Array.Find(Find<PauseMenuLinks>("PauseMenu").advertisingIcons, icon => icon.activeSelf)?.name} | Appear {Find<Animator>("Sign").GetBool("Appear")}";
	}

	public static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
