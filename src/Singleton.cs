using UnityEngine;

/// <summary>
/// The game's settings and scores, shared by the menu, the play screen and the punishments.
/// </summary>
public class Singleton
{
	private static Singleton _instance = null;
	public static Singleton Instance
	{
		get
		{
			if(_instance == null)
				_instance = new Singleton();
			return _instance;
		}
	}

	int gameMode = 1;
	int playerNumber = 1;
	int[] playerScore = new int[0];

	// The player whose turn it is, from 1.
	public int NowPlayIs;

	/// <summary>
	/// The phone's language; one without a punishment list falls back to English.
	/// </summary>
	public SupportLanguage systemLanguage
	{
		get
		{
			SupportLanguage language;
			if(System.Enum.TryParse(Application.systemLanguage.ToString(), out language))
				return language;
			return SupportLanguage.English;
		}
	}

	public void SetGameMode(int mode)
	{
		gameMode = mode;
	}

	public int GetGameMode()
	{
		return gameMode;
	}

	public void SetPlayerNumber(int number)
	{
		playerNumber = number;
	}

	public int GetPlayerNumber()
	{
		return playerNumber;
	}

	public void InitGameData()
	{
		playerScore = new int[playerNumber];
	}

	public void SetPlayerScore(int score)
	{
		playerScore[NowPlayIs - 1] = score;
	}

	/// <summary>
	/// Names the loser, the first player with the lowest score; a burst's -1 is lower than any.
	/// </summary>
	public string GetGameResult()
	{
		int loser = 0;
		for(int i = 1; i < playerScore.Length; i++)
		{
			if(playerScore[i] < playerScore[loser])
				loser = i;
		}
		return "P" + (loser + 1);
	}

	public void SetTip()
	{
		string[] tips = {
			"Fill the balloon past 40 pumps to score; the fewest full balloons loses.",
			"One balloon goes round; the player who bursts it loses.",
			"Each shake pumps a random amount; burst it past 800 or pump the least and you lose."
		};
		UIManager.Instance.panelTutorial.GetComponentInChildren<UILabel>().text = tips[gameMode - 1];
	}
}
