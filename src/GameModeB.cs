using UnityEngine;

public class GameModeB : MonoBehaviour {

	private int inflatedValue;							// play inflated value	
	private int inflatedTmp;							// inflated balloons	
	public int criticalValue;							// critical value									
	
	private float timeValue;							// play times

	private int score;									// player score

	private bool isQuit = false;								// player quit the game

	// Use this for initialization
	void Start ()
	{
		isQuit = false;
		criticalValue = 120;
		timeValue = 10f;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/* round time propetry
	 * 
	 * */
	public float RoundTime
	{
		get{return timeValue;}
	}

	/* inflated value 
	 * 
	 * get inflated value
	 * */
	public int InflatedValue
	{
		get
		{
			return inflatedValue;
		}
	}

	/* score
	 * 
	 * */
	public int GameScore
	{
		get{return score;}
	}

	/* Inflated Level
	 * 
	 * 根据情况作出相应改变
	 * */
	public int InflatedLevel
	{
		get
		{
			// Clamps to 19; e.g. 2 players give 240, so 120 pumps gives 120*19/240 = 9.
			if(inflatedValue >= criticalValue)
			{
				return 19;
			}
			return inflatedValue*19/criticalValue;
		}
	}

	/* is quit
	 * 
	 * */
	public bool Quit
	{
		get{return isQuit;}
	}

	public void initMode()
	{
		inflatedValue = 0;
		inflatedTmp = 0;
		// Scales the burst point with player count, e.g. 3 players give 360 pumps.
		criticalValue = Singleton.Instance.GetPlayerNumber()*120;
	}
	/* Player reday
	 * 
	 * 玩家准备
	 * */
	public void playerReady(int _player)
	{
		// The balloon is shared across turns; it is reset only on player 1's turn once it has
		// reached the limit.
		if(_player == 1&&inflatedValue>=criticalValue)
		{
            initMode();
		}
		score = 0;
		isQuit = false;
		Debug.Log("Mode B now Player is "+ _player);
	} 

	/* play game
	 * 
	 * */
	public void Play()
	{
		inflatedValue++;
		if(inflatedValue>criticalValue)
		{
			// Going past criticalValue bursts the balloon and marks this player for the penalty.
			isQuit = true;
		}
	}

	/* game result
	 * 
	 * */
	public void Result()
	{
		if(isQuit)
		{
			// A burst records -1 and leaves inflatedTmp unchanged.
			Singleton.Instance.SetPlayerScore(-1);
		}
		else 
		{
			// Scores only this turn's pumps, e.g. 70 total after 50 earlier gives 20; inflatedTmp
			// is then moved up for the next player.
			score = inflatedValue - inflatedTmp;
			inflatedTmp = inflatedValue;
			Singleton.Instance.SetPlayerScore(score);
		}
	}
}
