/*
 * Checks the screen components as they run in the engine loop. It covers pausing and resuming the
 * round timer, and the share and link buttons judged by what they print. It also covers the back
 * key's quit dialog and save, and how CameraT and UIViewport size their camera and root from the
 * screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ScreenTests : World
{
	/// <summary>
	/// Captures all console output written while action runs, and the finally restores the old
	/// writer even if action throws.
	/// </summary>
	static string Printed(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { action(); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	[Fact]
	public void PauseStopsTheTimerAndBackResumesOnlyOnceTheRoundHasStarted()
	{
		Scene scene = new Scene();
		scene.Begin(1, 1);
		scene.play.CallRound();
		scene.play.CallPause();
		Assert.True(scene.ui.panelPause.activeSelf);
		// The intro is still playing here, so Back leaves the game paused.
		scene.play.CallBack();
		Assert.True(scene.play.isPause);
		Until(() => !scene.intro.isPlaying);
		// One shaken frame followed by stillness gets the round going before the timer is checked.
		Input.acceleration = Scene.Shake;
		Engine.Step();
		Input.acceleration = Scene.Still;
		scene.play.CallPause();
		float timeBar = scene.play.timeBar;
		// A frame passes while paused with timeBar unchanged, and after Back it drops.
		Engine.Step();
		Assert.Equal(timeBar, scene.play.timeBar);
		scene.play.CallBack();
		Engine.Step();
		Assert.True(scene.play.timeBar < timeBar);
		scene.play.CallMenu();
		Assert.True(scene.play.isPause);
		Assert.True(scene.ui.panelMenu.activeSelf);
		Assert.False(scene.ui.panelPlay.activeSelf);
	}

	[Fact]
	public void ShareHandsItsTextToEachService()
	{
		SocialShare share = new GameObject().AddComponent<SocialShare>();
		Engine.Step();
		string printed = Printed(() => { share.PostToFacebook(); share.PostToTwitter(); share.PostToLine(); });
		Assert.Contains("Share on Facebook: Let's party with everyone!", printed);
		Assert.Contains(" http://www.partyapp.example/balloonblast", printed);
		Assert.Contains("#BalloonBlast", printed);
		// Line goes through OpenURL with the text inside the address, while the other services
		// print their text directly.
		Assert.Contains("OpenURL line://msg/text/Let's party with everyone!", printed);
	}

	[Fact]
	public void OpenURIOpensItsAddressOnClickAndNothingWithoutOne()
	{
		OpenURI link = new GameObject().AddComponent<OpenURI>();
		Assert.Equal("", Printed(() => link.gameObject.SendMessage("OnClick")));
		link.uri = "https://example.com/more";
		Assert.Equal("OpenURL https://example.com/more", Printed(() => link.gameObject.SendMessage("OnClick")).Trim());
	}

	[Fact]
	public void BackKeyOpensTheQuitDialogAndYesQuits()
	{
		Scene scene = new Scene();
		Engine.Step();
		Input.keysHeld.Add(KeyCode.Escape);
		Engine.Step();
		Assert.True(scene.ui.panelQuit.activeSelf);
		scene.ui.GetComponent<AndroidCtrl>().QuitGame();
		// Unity's overloaded == reports a destroyed object as null, so this shows the UI was
		// destroyed.
		Assert.True(scene.ui == null);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PunishmentData.txt")));
	}

	[Fact]
	public void CameraTScalesItsRootByTheScreenHeight()
	{
		GameObject eye = new GameObject { tag = "MainCamera" };
		eye.AddComponent<Camera>();
		CameraT fit = eye.AddComponent<CameraT>();
		fit.Root = new GameObject();
		Engine.Step();
		// With the 640-pixel height that World sets, the root is expected at 1/3200 on x and y,
		// with z left at 1.
		Assert.Equal(1f, Camera.main.orthographicSize);
		Assert.Equal(new Vector3(1f / 3200, 1f / 3200, 1), fit.Root.transform.localScale);
	}

	[Fact]
	public void UIViewportFitsItsCameraBetweenTheMarkers()
	{
		Screen.width = 480;
		Screen.height = 320;
		GameObject main = new GameObject { tag = "MainCamera" };
		main.AddComponent<Camera>().orthographicSize = 1;
		UIViewport viewport = new GameObject().AddComponent<Camera>().gameObject.AddComponent<UIViewport>();
		viewport.topLeft = new GameObject().transform;
		viewport.topLeft.position = new Vector3(-1.2f, 0.8f);
		viewport.bottomRight = new GameObject().transform;
		viewport.bottomRight.position = new Vector3(1.2f, -0.8f);
		Engine.Step();
		// No source camera was assigned, so it becomes the main camera.
		Assert.Same(Camera.main, viewport.sourceCamera);
		Rect rect = viewport.camera.rect;
		// At 480 by 320 with size 1, the main view is 3 by 2 units around zero. The markers span
		// 2.4/3 = 0.8 of the width starting at (1.5-1.2)/3 = 0.1. They span 1.6/2 = 0.8 of the
		// height starting at 0.1. The new size, 0.8, is half the marker height.
		Assert.Equal(new[] { 0.1f, 0.1f, 0.8f, 0.8f }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => Math.Abs(a - b) < 1e-4f);
		Assert.Equal(0.8f, viewport.camera.orthographicSize, 4);
	}
}
