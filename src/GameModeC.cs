/*
 * Runs one player's pumping turn: playerReady zeroes the total, each Play adds a random amount and
 * flags quit once it passes criticalValue, and Result reports the total or -1 to Singleton.
 */
using UnityEngine;

public class GameModeC : MonoBehaviour {
	private int inflatedValue;
	public int criticalValue;
	private float timeValue;
	private int score;
	private bool isQuit;
	// Use this for initialization
	void Start () {
		isQuit = false;
		criticalValue = 800;
		timeValue = 10;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public float RoundTime {
		get { return timeValue; }
	}
	
	public int InflatedValue {
		get { return inflatedValue; }
	}
	
	public int GameScore {
		get { return score; }
		
	}
	
	public int InflatedLevel {
		get
		{
			// Integer scale to levels 0 to 19, so 400 of 800 gives 400*19/800 = 9.
			if(inflatedValue >= criticalValue)
				return 19;
			else
				return inflatedValue * 19 / criticalValue;
		}
	}
	
	public bool Quit {
		get {
			return isQuit;
		}
	}
	
	public void playerReady(int _player)
	{
		inflatedValue = 0;
		score = 0;
		isQuit = false;
        Debug.Log("Mode C now Player is " + _player);
	}
	
	public void Play() {
		// Adds 5 to 39, because the int Range excludes its upper bound.
		inflatedValue += Random.Range(5, 40);
		if(inflatedValue > criticalValue)
			isQuit = true;
	}
	
	public void Result() {
		if(isQuit){
			Singleton.Instance.SetPlayerScore(-1);
			return;
		}
		Singleton.Instance.SetPlayerScore(inflatedValue);
	}
}
