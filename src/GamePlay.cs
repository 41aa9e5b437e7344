/*
 * Runs the shake-to-pump party game. InitGame reads the player count and mode from Singleton. Each
 * turn goes CallRound (pause, next player, reset the chosen mode) and then CloseRound (unpause,
 * music, time bar). While unpaused, Update advances the clock, forwards each strong shake to the
 * active mode, redraws the balloon and ends the turn on quit or time-out. Pause, back and menu
 * calls toggle isPause, the UI and the music.
 */
using UnityEngine;
using System.Collections.Generic;

public class GamePlay : MonoBehaviour {
	public UILabel timeLabel;
	public UILabel stateLabel;

	public UISprite numSprite;
	public AnimalCtrl animal;
	public UISprite SprBallon;
	public GameObject AnimalObjs;
	
	private int gameMode;
	
	public bool isPause = true;
	
	GameModeA modeA;
	GameModeB modeB;
	GameModeC modeC;
	
	bool isAwake;
	public bool isQuit;
	
	int member;
	int _player;
	
	float timeForRound = 10;
	float timePass;
	public float timeBar = 1f;
	
	int shakes;
	int shakeScore;
	
	int inflatedLevel;

    #region Animal

    ChangeAnimal animals;
    #endregion

    #region Sound
    /// <summary>
    /// 當下環境音
    /// </summary>
	public AudioSource soundBGM;
    public UIPlaySound soundBoom;
    #endregion

    /// <summary>
    /// 每回合的動畫
    /// </summary>
	List<string> roundSprName;

    /// <summary>
    /// 氣球樣式
    /// </summary>
	List<string> ballonSprName;

    /// <summary>
    /// 第幾回合
    /// </summary>
	public GameObject panelRound;

    /// <summary>
    /// 時間條
    /// </summary>
	public GameObject objTimeBar;

    /// <summary>
    /// 打氣提示
    /// </summary>
	public GameObject objTxtTip;
	// Use this for initialization

	void Start () {

        // init
        Debug.Log("start");

		timeLabel.text = string.Empty;
		stateLabel.text = string.Empty;

		modeA = gameObject.GetComponent<GameModeA>();
		modeB = gameObject.GetComponent<GameModeB>();
		modeC = gameObject.GetComponent<GameModeC>();

		InitSpriteList();

        // 動畫
		animals = AnimalObjs.GetComponent<ChangeAnimal>();


		
		isAwake = true;

		InitGame();
		

	}
	
	// Update is called once per frame
	void Update () {
		if(isPause)
			return;

        // 計時
		timePass += Time.deltaTime;
        // Share of the round left, so 2.5 s into a 10 s round gives 0.75.
        timeBar = 1f - (timePass / timeForRound);

		// Input.acceleration is in g, so any frame above 2 g counts as one pump.
		if(Input.acceleration.magnitude > 2f){
			
			
			animal.Reset();
			// The mode 1 branch copies no quit flag, unlike modes 2 and 3.
			if(gameMode == 1){
				modeA.Play();
				
				shakes = modeA.InflatedValue;
				shakeScore = modeA.GameScore;
				inflatedLevel = modeA.InflatedLevel;
			}else if(gameMode == 2){

				modeB.Play();
				shakes = modeB.InflatedValue;
				shakeScore = modeB.GameScore;
				inflatedLevel = modeB.InflatedLevel;
				isQuit = modeB.Quit;
			}else if(gameMode == 3){
				modeC.Play();
				shakes = modeC.InflatedValue;
				shakeScore = modeC.GameScore;
				inflatedLevel = modeC.InflatedLevel;
				isQuit = modeC.Quit;
			}
			Inflated();
		}
		// Shows the mode number until the first pump, then the score over the pump total.
		if(shakes == 0 )
			stateLabel.text = "Mode " + gameMode;
		if(shakes > 0 )
			stateLabel.text = shakeScore + " / " + shakes;
		
		timeLabel.text = timePass + "";
		
		// A burst reports the score and goes straight to Clear, ending the game without the
		// time-out handover.
		if(isQuit){
			animal.states = 5;
			timePass = 0;
			Result();
			Clear();
			return;
		}

		if(timePass > timeForRound){
			animal.Stop();
			timePass = 0;
            TimeUp();
			return;
		}

		// Checked from the latest threshold down so the first match wins: timePass 6 gives state 3
		// and 9 gives state 4.
		if(timePass > 8f){
            animal.states = 4;
			return;
		}
		if(timePass > 5f){
            animal.states = 3;
			return;
		}
		if(timePass > 3f){
            animal.states = 2;
			return;
		}
		if(timePass > 0){
            animal.states = 1;
			return;
		}

       
	}
	
	void Inflated(){
        // Level 19 is the last balloon sprite, so the burst sound plays whenever Inflated runs at
        // it.
        if (inflatedLevel == 19)
        {
            soundBoom.Play();
        }

		// inflatedLevel must be 0 to 19 to index the twenty BR names.
		SprBallon.spriteName = ballonSprName[inflatedLevel];
		
	}
	void TimeUp(){
        Debug.Log("Time Out / Clear");
		Result();
		
		
		// After the last player, mode 2 wraps _player to 0 so the next CallRound restarts at
		// player 1, and other modes end the game; earlier turns hand over through CallEndRound.
		if(member == _player){
            if (gameMode == 2)
            {
                _player = 0;
                CallEndRound();
            }
            else
            {
                Clear();
            }
		}else{
			CallEndRound();
		}
	}
	
	void Clear(){
		
		soundBGM.Stop();
		inflatedLevel = 0;
		isPause = true;
		stateLabel.text = " loser is  " + Singleton.Instance.GetGameResult();
		UIManager.Instance.CallClear();
	}

	void Result(){
		switch(gameMode){
		case 1:
			modeA.Result();
			break;
		case 2:
			modeB.Result();
			break;
		case 3:
			modeC.Result();
			break;
		default:
			break;
		}

	}

	public void InitGame(){


		// Before Start has run, the components InitGame needs are not yet looked up, so only the
		// play screen is shown.
		if(!isAwake){
			UIManager.Instance.CallPlay();
			return;
		}

		_player = 0;
		timePass = 0;
		timeBar = 1f;
		
		Singleton.Instance.InitGameData();

		member = Singleton.Instance.GetPlayerNumber();
        animals.InitAnimal(member);

		gameMode = Singleton.Instance.GetGameMode();


		modeB.initMode();
		
		UIManager.Instance.CallPlay();



        UIManager.Instance.CallTutorial();
		objTimeBar.SetActive(false);
		objTxtTip.SetActive(false);

        Singleton.Instance.SetTip();

	}
	
	public void CallRound(){
		isPause = true;
		isQuit = false;
		// roundSprName has eight titles, so _player must stay between 1 and 8.
		_player++;
		
		numSprite.spriteName = roundSprName[_player - 1];
        animal.SetAnimal = _player;

        animal.states = 0;
       

        animals.ChangeTo(_player-1);
		


		switch(gameMode){
		case 1:
			// Mode 2 leaves inflatedLevel alone, so the balloon carries over between turns there.
			inflatedLevel = 0;
			timeForRound = modeA.RoundTime;
			modeA.playerReady(_player);
			break;
		case 2:
			timeForRound = modeB.RoundTime;
			modeB.playerReady(_player);
			break;
		case 3:
			inflatedLevel = 0;
			timeForRound = modeC.RoundTime;
			modeC.playerReady(_player);
			break;
		default:
			// Unknown modes still get a 5 s round.
			timeForRound = 5f;
			break;
		}
		// Sets the balloon sprite to match inflatedLevel before the turn starts.
		Inflated();
		Singleton.Instance.NowPlayIs = _player;

        UIManager.Instance.CallRound();

		objTimeBar.SetActive(false);
		objTxtTip.SetActive(true);
	}
	
	public void CloseRound(){
		isPause = false;

		soundBGM.Stop();
		// Stop before Play restarts the music from the beginning each turn.
		soundBGM.Play();
		objTimeBar.SetActive(true);
		objTxtTip.SetActive(false);
		
	}
	
	public void CallEndRound(){
		isPause = true;
		
		UIManager.Instance.CallRoundEnd();
	}
	
	
	public void CallPause(){

		isPause = true;
		
		UIManager.Instance.CallPause();
		
		soundBGM.Pause();
		
	}
	
	public void CallBack(){
		// While the round panel is showing the game stays paused, and CloseRound resumes it
		// instead.
		if(NGUITools.GetActive(panelRound))
			return;

		
		isPause = false;
		
		soundBGM.Play();
		
	}

	public void CallMenu() {
		isPause = true;
		
		UIManager.Instance.CallMenu();
	}
	

	
	void InitSpriteList(){
		string[] spr = new string[]{"Playing_UI_TitleP1","Playing_UI_TitleP2","Playing_UI_TitleP3","Playing_UI_TitleP4",
													"Playing_UI_TitleP5","Playing_UI_TitleP6","Playing_UI_TitleP7","Playing_UI_TitleP8"};
		roundSprName = new List<string>(spr);
		

		string[] spr2 = new string[]{"BR000","BR001","BR002","BR003","BR004","BR005","BR006",
									"BR007","BR008","BR009","BR010","BR011","BR012","BR013",
									"BR014","BR015","BR016","BR017","BR018","BR019"};
		ballonSprName = new List<string>(spr2);
	}
}
