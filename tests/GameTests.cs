/*
 * Drives the game through the example's Scene and the stub frame loop, then checks titles,
 * sprites, sounds and the named loser after given shakes per turn. Six of the seven tests build a
 * Scene, Begin a mode and player count, and play turns frame by frame. The mode B test instead
 * drives that component directly, with pumps in place of frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : World
{
	/// <summary>
	/// A mode B turn with no frames: it makes player the current one in Singleton, readies the
	/// mode, pumps the given number of times and ends the turn with Result.
	/// </summary>
	static void ModeBTurn(GameModeB mode, int player, int pumps)
	{
		Singleton.Instance.NowPlayIs = player;
		mode.playerReady(player);
		for(int i = 0; i < pumps; i++)
			mode.Play();
		mode.Result();
	}

	[Fact]
	public void ModeBScoresATurnsOwnPumpsAndNamesTheBurstAsLoser()
	{
		GameModeB mode = new GameObject().AddComponent<GameModeB>();
		Engine.Step();
		Singleton.Instance.SetPlayerNumber(2);
		Singleton.Instance.InitGameData();
		mode.initMode();
		// P1 pumps 50 times and P2 70 times, and the test expects a score of 70 and P1 as the
		// loser, since GetGameResult picks the first lowest score.
		ModeBTurn(mode, 1, 50);
		ModeBTurn(mode, 2, 70);
		Assert.Equal(70, mode.GameScore);
		Assert.Equal("P1", Singleton.Instance.GetGameResult());
		// The second round's 71 pumps are expected to end the game, with P2 named as the loser.
		ModeBTurn(mode, 1, 50);
		ModeBTurn(mode, 2, 71);
		Assert.True(mode.Quit);
		Assert.Equal("P2", Singleton.Instance.GetGameResult());
	}

	static Scene Played(int mode, int players, params int[] turns)
	{
		Scene scene = new Scene();
		scene.Begin(mode, players);
		foreach(int shakes in turns)
			scene.Turn(shakes);
		return scene;
	}

	[Fact]
	public void ModeOneLoserFillsTheFewestBalloons()
	{
		// Three players shake for 90, 20 and 45 frames, so P2, with the fewest frames, is expected
		// to lose.
		Scene scene = Played(1, 3, 90, 20, 45);
		Assert.True(scene.ui.panelClear.activeSelf);
		Assert.Equal(" loser is  P2", scene.play.stateLabel.text);
	}

	[Fact]
	public void ModeTwoGoesRoundUntilTheBalloonBursts()
	{
		// The turns run P1, P2, P1, so a title and a loser of P1 mean the third turn is expected
		// to burst the balloon.
		Scene scene = Played(2, 2, 100, 100, 100);
		Assert.Equal("Playing_UI_TitleP1", scene.play.numSprite.spriteName);
		Assert.Equal("BR019", scene.play.SprBallon.spriteName);
		Assert.True(scene.play.soundBoom.timesPlayed > 0);
		Assert.Equal("Monkey5", scene.play.animal.animal_anim.namePrefix);
		Assert.Equal(" loser is  P1", scene.play.stateLabel.text);
	}

	[Theory]
	[InlineData(10, 170, "Playing_UI_TitleP2")] // past 800 at once: the third player never plays
	[InlineData(20, 2, "Playing_UI_TitleP3")] // no pop: the lowest total
	public void ModeThreeLoserPopsOrPumpsTheLeast(int first, int second, string lastTitle)
	{
		Scene scene = new Scene();
		scene.Begin(3, 3);
		// Once the clear panel is up, no more turns are played, so the last title names the player
		// whose turn ended the game.
		foreach(int shakes in new[] { first, second, 20 })
			if(!scene.ui.panelClear.activeSelf)
				scene.Turn(shakes);
		Assert.Equal(lastTitle, scene.play.numSprite.spriteName);
		Assert.Equal(" loser is  P2", scene.play.stateLabel.text);
	}

	[Fact]
	public void ShakeStartsTheRoundOnlyAfterTheIntro()
	{
		Scene scene = new Scene();
		scene.Begin(1, 1);
		scene.play.CallRound();
		// Acceleration stays at Shake from here on, and the test expects this held shake to start
		// the round only once the intro has finished.
		Input.acceleration = Scene.Shake;
		Engine.Step();
		Assert.True(scene.intro.isPlaying);
		Assert.True(scene.play.isPause);
		Assert.True(scene.ui.panelRound.activeSelf);
		Until(() => !scene.intro.isPlaying);
		Assert.False(scene.play.isPause);
		Assert.False(scene.ui.panelRound.activeSelf);
	}

	[Fact]
	public void AnimalGrowsByStageAndStillsAtTimeUp()
	{
		// After seven zero-shake turns it is the eighth player's turn, and Panda is eighth in the
		// Scene's animal order.
		Scene scene = Played(1, 8, 0, 0, 0, 0, 0, 0, 0);
		UISpriteAnimation clip = scene.play.animal.animal_anim;
		scene.StartTurn();
		Input.acceleration = Scene.Still;
		Engine.Step();
		Until(() => scene.play.timeBar < 0.8f);
		Assert.Equal(("Panda1", 6), (clip.namePrefix, clip.framesPerSecond));
		Until(() => scene.play.timeBar < 0.6f);
		Assert.Equal(("Panda2", 6), (clip.namePrefix, clip.framesPerSecond));
		Until(() => scene.play.timeBar < 0.15f);
		Assert.Equal(("Panda4", 2), (clip.namePrefix, clip.framesPerSecond));
		// At time up the prefix names one frame, Panda4_1, which the stub clip just holds.
		Until(() => scene.play.isPause);
		Assert.Equal("Panda4_1", clip.namePrefix);
	}

	[Fact]
	public void AvatarsShowThePlayersAndHighlightOneAtATime()
	{
		Scene scene = new Scene();
		scene.Begin(1, 3);
		// Indexing all eight afterwards needs the unused avatars to stay active objects, because
		// GetComponentsInChildren leaves inactive ones out; only their enabled flag is expected to
		// be off.
		UISprite[] avatars = scene.avatars.GetComponentsInChildren<UISprite>();
		Assert.Equal(3, avatars.Count(avatar => avatar.enabled));
		scene.avatars.ChangeTo(0);
		scene.avatars.ChangeTo(1);
		// There are only eight avatars, indices 0 to 7, so 8 matches none, and avatar 1 is
		// expected to stay the only one on.
		scene.avatars.ChangeTo(8);
		Assert.Equal(new[] { 1 }, Enumerable.Range(0, 8).Where(i => avatars[i].GetComponent<SelfUIToggle>().value));
	}
}
