using UnityEngine;

public class GameModeA : MonoBehaviour {

	private int inflatedValue;							// play inflated value											
	public int criticalValue;							// critical value		

	private float timeValue;							// play times

	public int score;									// player score

	// Use this for initialization
	void Start ()
	{
		criticalValue = 40;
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
		get{return inflatedValue;}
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
				// Clamps to 19 so the level range is 0 to 19, e.g. 20 pumps of 40 gives 20*19/40 =
				// 9.
				if(inflatedValue >= criticalValue)
				{
					return 19;
				}
				return inflatedValue*19/criticalValue;
			}
		}

	/* Player reday
	 * 
	 * 玩家准备
	 * */
	public void playerReady(int _player)
	{
		inflatedValue = 0;
		score = 0;
		Debug.Log("Mode A now Player is "+_player);
	} 

	/* play game
	 * 
	 * */
	public void Play()
	{
		inflatedValue++;

		// The 41st pump of 40 counts a full inflation, scores one, and empties the balloon.
		if(inflatedValue>criticalValue)
		{
			inflatedValue = 0;
			score++;
		}
	}

	/* game result
	 * 
	 * */
	public void Result()
	{
		Singleton.Instance.SetPlayerScore(score);
	}
}
