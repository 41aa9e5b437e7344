/*
 * Drives whole scenes frame by frame to check four things: the device language picks the
 * punishment list, the roulette lands on an entry of the current title whether it runs out, is
 * tapped or is dragged, and the chosen order survives a quit and restart.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PunishmentTests : World
{
	[Fact]
	public void ThePhonesLanguagePicksTheListAndNowOrderTheTitle()
	{
		// An unknown language falls back to English, and Japanese is set before the Scene is built
		// so that its manager reads it.
		Application.systemLanguage = SystemLanguage.Unknown;
		Assert.Equal(SupportLanguage.English, Singleton.Instance.systemLanguage);
		Application.systemLanguage = SystemLanguage.Japanese;
		Scene scene = new Scene();
		Engine.Step();
		Assert.Same(scene.punishments.dataSrc.punishmentList3, scene.punishments.allData);
		Assert.Equal("ウォームアップ", scene.punishments.currentTitle);
		// Changing nowOrder alone leaves currentTitle stale until updateInfo runs.
		scene.punishments.dataSrc.nowOrder = 1;
		scene.punishments.updateInfo();
		Assert.Equal("チャレンジ", scene.punishments.currentTitle);
	}

	[Fact]
	public void RouletteStopsOnAPunishmentOfTheTitleAndATapCutsTheSpinShort()
	{
		Scene scene = new Scene();
		Engine.Step();
		scene.ui.CallClear();
		float start = Time.time;
		scene.Spin();
		Assert.Contains(scene.punishment, scene.punishments.currentData.detail);
		Assert.True(Time.time - start > 3f);

		scene.punishment = null;
		start = Time.time;
		scene.roulette.Run();
		// Pressing button 0 during the run ends the spin early, so less than three seconds pass.
		Input.mouseButtonsDown.Add(0);
		Until(() => scene.punishment != null);
		Assert.True(Time.time - start < 3f);
	}

	[Fact]
	public void AReelDraggedBelowTwoSlotsUnderItsOriginStopsOnAPunishment()
	{
		Scene scene = new Scene();
		scene.ui.CallClear();
		Transform reel = scene.roulette.gameObject.GetComponentInChildren<UIScrollView>().transform;
		reel.localPosition = Vector3.zero;
		Engine.Step();
		scene.roulette.Run();
		// The reel is moved down from the origin it had before the first step, and the roulette
		// must still settle on a punishment.
		reel.localPosition = new Vector3(0f, -300f);
		Until(() => scene.punishment != null);
		Assert.Contains(scene.punishment, scene.punishments.currentData.detail);
	}

	[Fact]
	public void WhatOneManagerSavesTheNextStartLoads()
	{
		Scene scene = new Scene();
		Engine.Step();
		scene.punishments.dataSrc.nowOrder = 1;
		// Quitting writes the file into this test's own data folder, and the next Scene reads it
		// back in English.
		Application.Quit();
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PunishmentData.txt")));
		scene = new Scene();
		Engine.Step();
		Assert.Equal(1, scene.punishments.dataSrc.nowOrder);
		Assert.Equal("Challenge", scene.punishments.currentTitle);
	}
}
