/*
 * Waits until the start animation stops, then fires the shake-to-start callbacks and hides itself
 * when acceleration exceeds power.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameRoundCtrl : MonoBehaviour
{
    //游戏中的内容
    public GameObject sprNext;
    public GameObject sprPlayer;
    public GameObject sprRound;
    public GameObject sprStart;
	public GameObject sprShake;

	public int power;

	[SerializeField]
	private List<EventDelegate> _ShakeToStart = new List<EventDelegate>();

    void Start()
    {
		power=2;
    }

    void Update()
    {
		if (sprStart.GetComponent<Animation>().isPlaying)
        {
			return;
		}

		// Magnitude is in g and reads about 1 at rest, so 2 needs a firm shake.
		if (Input.acceleration.magnitude>power)
		{
			EventDelegate.Execute(_ShakeToStart);
			NGUITools.SetActive(this.gameObject, false);
				
		}
			
			
	}
}
