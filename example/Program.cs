// The start: does the engine's part for the game. It builds the play screen as the scene would,
// runs frames through the stand-in loop and feeds the phone's accelerometer.
// dotnet run --project example -- MODE PLAYERS SHAKES...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;

public class Scene
{
	public static readonly Vector3 Still = new Vector3(0, -1, 0), Shake = new Vector3(0, -3, 0);
	static readonly string[] Animals = { "Monkey", "Rabbit", "Dog", "Fox", "Cat", "Squirrel", "Bear", "Panda" };

	public readonly UIManager ui;
	public readonly GamePlay play;
	public readonly Animation intro;
	public readonly ChangeAnimal avatars;
	public readonly PunishmentManager punishments;
	public readonly PunishmentControl roulette;
	// What the roulette stopped on, once it has.
	public string punishment;

	public Scene()
	{
		// Like NGUI's root, it scales pixels to world units by the screen's height.
		GameObject root = Add("UI Root", null);
		root.transform.localScale = new Vector3(2f / Screen.height, 2f / Screen.height, 1);
		ui = root.AddComponent<UIManager>();
		root.AddComponent<AndroidCtrl>();
		punishments = root.AddComponent<PunishmentManager>();
		// The punishment asset, as the engine loads it.
		punishments.dataSrc = JsonMapper.ToObject<PunishmentHolder>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "PunishmentHolder.json")));

		ui.panelMenu = Add("Menu", root);
		// The play panel comes before the round panel, so the frame whose shake starts a turn pumps nothing;
		// the modes start before GamePlay, whose InitGame sets mode B's burst point.
		ui.panelPlay = Add("Play", root, false);
		ui.panelPlay.AddComponent<GameModeA>();
		ui.panelPlay.AddComponent<GameModeB>();
		ui.panelPlay.AddComponent<GameModeC>();
		play = ui.panelPlay.AddComponent<GamePlay>();
		play.timeLabel = Add<UILabel>("Time", ui.panelPlay);
		play.stateLabel = Add<UILabel>("State", ui.panelPlay);
		play.numSprite = Add<UISprite>("Round title", ui.panelPlay);
		play.SprBallon = Add<UISprite>("Balloon", ui.panelPlay);
		play.soundBGM = ui.panelPlay.AddComponent<AudioSource>();
		play.soundBoom = Add<UIPlaySound>("Boom", ui.panelPlay);
		play.objTimeBar = Add("Time bar", ui.panelPlay);
		play.objTxtTip = Add("Shake tip", ui.panelPlay);

		UISprite animalSprite = Add<UISprite>("Animal", ui.panelPlay);
		// The animals' atlas: stages 1 to 4 are clips of three frames, stage 5 is a still.
		foreach(string name in Animals)
			for(int stage = 1; stage <= 5; stage++)
				animalSprite.atlas.AddRange(stage == 5 ? new[] { name + stage } : new[] { 1, 2, 3 }.Select(frame => name + stage + "_" + frame));
		play.animal = animalSprite.gameObject.AddComponent<AnimalCtrl>();
		play.animal.animal_sprite = animalSprite;
		play.animal.animal_anim = animalSprite.gameObject.AddComponent<UISpriteAnimation>();
		play.animal.soundInflated = animalSprite.gameObject.AddComponent<AudioSource>();

		play.AnimalObjs = Add("Avatars", ui.panelPlay);
		avatars = play.AnimalObjs.AddComponent<ChangeAnimal>();
		foreach(string name in Animals)
		{
			UISprite avatar = Add<UISprite>(name, play.AnimalObjs);
			avatar.spriteName = name;
			avatar.gameObject.AddComponent<SelfUIToggle>();
		}

		ui.panelTutorial = Add("Tutorial", root, false);
		Add<UILabel>("Tip", ui.panelTutorial);

		ui.panelRound = play.panelRound = Add("Round", root, false);
		GameRoundCtrl round = ui.panelRound.AddComponent<GameRoundCtrl>();
		round.sprStart = Add("Start", ui.panelRound);
		intro = round.sprStart.AddComponent<Animation>();
		((List<EventDelegate>)Serialized(round, "_ShakeToStart").GetValue(round)).Add(new EventDelegate(play.CloseRound));

		ui.panelRoundEnd = Add("Round end", root, false);
		ui.panelPause = Add("Pause", root, false);
		ui.panelClear = Add("Clear", root, false);
		roulette = Add<PunishmentControl>("Roulette", ui.panelClear);
		roulette.gameObject.AddComponent<UIPlaySound>();
		// The reel starts eight slots of 125 up, and its eight labels run down from there.
		GameObject reel = Add("Reel", roulette.gameObject);
		reel.transform.localPosition = new Vector3(0, 1000);
		reel.AddComponent<UIPanel>();
		reel.AddComponent<Rigidbody>();
		Serialized(roulette, "_scrollView").SetValue(roulette, reel.AddComponent<UIScrollView>());
		for(int slot = 0; slot < 8; slot++)
			Add<UILabel>("Slot " + slot, reel).transform.localPosition = new Vector3(0, -125 * slot);
		((List<EventDelegate>)Serialized(roulette, "onComplete").GetValue(roulette)).Add(new EventDelegate(() => punishment = PunishmentControl.current.nowPunishment));
		ui.panelQuit = Add("Quit", root, false);
	}

	static FieldInfo Serialized(object target, string field) => target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);

	static GameObject Add(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() => Add(name, parent).AddComponent<T>();

	// The menu's choice, then the play screen and its tutorial.
	public void Begin(int mode, int players)
	{
		Engine.Step();
		Singleton.Instance.SetGameMode(mode);
		Singleton.Instance.SetPlayerNumber(players);
		play.InitGame();
		Engine.Step();
	}

	// The round panel, then a shake to start once its intro has played.
	public void StartTurn()
	{
		play.CallRound();
		do Engine.Step(); while(intro.isPlaying);
		Input.acceleration = Shake;
		Engine.Step();
	}

	// One player's turn: its start, its shakes, then the phone held still until time up or the burst.
	public void Turn(int shakes)
	{
		StartTurn();
		for(int i = 0; i < shakes && !play.isPause; i++)
			Engine.Step();
		Input.acceleration = Still;
		while(!play.isPause)
			Engine.Step();
	}

	// The clear screen's roulette: a spin, then frames until it stops.
	public void Spin()
	{
		Engine.Step();
		roulette.Run();
		for(int frame = 0; frame < 1000 && punishment == null; frame++)
			Engine.Step();
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		int[] numbers = args.Select(arg => int.TryParse(arg, out int n) ? n : -1).ToArray();
		if(numbers.Length < 3 || numbers.Contains(-1) || numbers[0] < 1 || numbers[0] > 3 || numbers[1] < 1 || numbers[1] > 8)
		{
			Console.WriteLine("usage: dotnet run --project example -- MODE PLAYERS SHAKES...");
			Console.WriteLine("  MODE 1 to 3, PLAYERS 1 to 8, then for each turn in order how many frames that player shakes");
			return 1;
		}
		Scene scene = new Scene();
		scene.Begin(numbers[0], numbers[1]);
		Console.WriteLine("Mode " + numbers[0] + ": " + scene.ui.panelTutorial.GetComponentInChildren<UILabel>().text);
		foreach(int shakes in numbers.Skip(2))
		{
			scene.Turn(shakes);
			GamePlay play = scene.play;
			Console.WriteLine(play.numSprite.spriteName + " | " + play.stateLabel.text + " | balloon " + play.SprBallon.spriteName + " | animal " + play.animal.animal_anim.namePrefix);
			if(scene.ui.panelClear.activeSelf)
			{
				Console.WriteLine(play.stateLabel.text);
				scene.Spin();
				Console.WriteLine(scene.punishments.currentTitle + ": " + scene.punishment);
				break;
			}
		}
		Application.Quit();
		return 0;
	}
}
