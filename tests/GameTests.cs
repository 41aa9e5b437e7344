using UnityEngine;
using Xunit;

public class GameTests : World
{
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
		ModeBTurn(mode, 1, 50);
		ModeBTurn(mode, 2, 70);
		Assert.Equal(70, mode.GameScore);
		Assert.Equal("P1", Singleton.Instance.GetGameResult());
		ModeBTurn(mode, 1, 50);
		ModeBTurn(mode, 2, 71);
		Assert.True(mode.Quit);
		Assert.Equal("P2", Singleton.Instance.GetGameResult());
	}
}
