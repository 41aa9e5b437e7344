/*
 * Spins a reel of eight punishment labels and reports where it stops. Run fills the labels from
 * PunishmentManager's current data, jumps to a random slot and pushes the reel down with no drag.
 * Update then goes from Run to Drag after the time limit or a tap, from Drag to Stop once nearly
 * still, and through a three-step bounce to Complete, where OnFinish stores the chosen text and
 * fires onComplete. Until Run is called, _mode is Complete and Update returns at once.
 */
using System.Collections.Generic;

using UnityEngine;

public class PunishmentControl : MonoBehaviour
{

	void Awake()
	{
		// The wrap check in Update measures from this starting position.
		_origin = _scrollView.transform.localPosition;
		Application.targetFrameRate = 30;

		_allLabel = GetComponentsInChildren<UILabel>();

	}

	public void RefreshScrollView()
	{
		_scrollView.GetComponent<UIPanel>().enabled = false;
		_scrollView.GetComponent<UIPanel>().enabled = true;
		_scrollView.GetComponent<UIPanel>().Refresh();
	}

	void Update()
	{
		switch(_mode)
		{
		case PunishmentMode.Complete:
			return;
		case PunishmentMode.Run:
			
			if(Time.time - _startTime >= _totalTime || Input.GetMouseButtonDown(0))
			{
					// Drag 1 lets the reel coast to a halt.
					_scrollView.rigidbody.drag = 1f;
					_mode = PunishmentMode.Drag;
			}
			
			break;
		case PunishmentMode.Drag:
			if(Mathf.Abs(_scrollView.rigidbody.velocity.y) <= 0.5f)
			{
				Vector3 position = _scrollView.transform.localPosition;
				
				// Snaps to a slot boundary. With eachHeight 125 and y = 380, after = 3 and the ID
				// is (3+2)%8+1 = 6, which is a 1-based index into _allLabel; a reel below its origin
				// gives a negative remainder, so TotalItemCount is added back.
				int after = Mathf.FloorToInt(position.y / eachHeight);
				_punishmentID = ((after + 2) % TotalItemCount + TotalItemCount) % TotalItemCount + 1;

				position.y = after * eachHeight;
				_stopPos = position;
				_scrollView.rigidbody.velocity = Vector3.zero;

				_mode = PunishmentMode.Stop;
				_subState = 0;
			}
			
			break;
		case PunishmentMode.Stop:
			Vector3 current = _scrollView.transform.localPosition;
			Vector3 target = _stopPos;
			Vector3 velocity = Vector3.zero;
			// Three sub-steps: overshoot 0.2 slot below the stop, rebound 0.25 slot above it with
			// a click, then settle on it; velocity starts at zero every frame.
			switch(_subState)
			{
			case 0:
				target.y -= eachHeight * 0.2f;
				_scrollView.transform.localPosition = Vector3.SmoothDamp(current, target, ref velocity, 0.08f);
				if(Vector3.Distance(current, target) <= 3f)
					_subState = 1;
				break;
			case 1:
				target.y += eachHeight * 0.25f;
				_scrollView.transform.localPosition = Vector3.SmoothDamp(current, target, ref velocity, 0.02f);
				if(Vector3.Distance(current, target) <= 3f)
				{
					_subState = 2;
					GetComponent<UIPlaySound>().Play();
				}
				break;
			case 2:
				_scrollView.transform.localPosition = Vector3.SmoothDamp(current, target, ref velocity, 0.05f);
				if(Vector3.Distance(current, target) < 1f)
				{
					_mode = PunishmentMode.Complete;
					OnFinish();
				}
				break;
			}
			break;
		}
		
		// Offsetting the clip by the negated position keeps the visible window fixed while the
		// content moves.
		_scrollView.panel.clipOffset = new Vector2(-_scrollView.transform.localPosition.x, -_scrollView.transform.localPosition.y);

		// After scrolling eight slots below the origin the reel is reset, and _stopPos moves up
		// the same span so a pending stop target shifts with it.
		if(_scrollView.transform.localPosition.y <= _origin.y - eachHeight * TotalItemCount)
		{
			_scrollView.ResetPosition();
			_stopPos.y += eachHeight * TotalItemCount;
		}

		// Plays one tick per slot passed.
		if(Mathf.Abs(_scrollView.transform.localPosition.y - _lastPos.y) >= eachHeight)
		{
			GetComponent<UIPlaySound>().Play();
			_lastPos = _scrollView.transform.localPosition;
		}
	}

	private void OnFinish()
	{
		nowPunishment = _allLabel[_punishmentID - 1].text;

		// current points at this reel only while onComplete runs.
		current = this;
		
		EventDelegate.Execute(onComplete);
		
		current = null;
	}


	const int TotalItemCount = 8;
	[SerializeField]
	private UIScrollView _scrollView;
	[SerializeField]
	private float _speed = 100f;
	[SerializeField]
	private float _totalTime = 3f;
	private float _startTime;

	private int _punishmentID;
	public int punishmentID { get{ return _punishmentID; } }
	private PunishmentMode _mode = PunishmentMode.Complete;
	private int _subState;
	
	private Vector3 _direction = Vector3.down;
	private Vector3 _origin = Vector3.zero;
	
	public enum PunishmentMode
	{
		Run = 1,
		Drag,
		Stop,
		Complete
	}

	private List<string> _punishmentData = new List<string>();
	private float eachHeight = 125f;
	
	private Vector3 _stopPos = Vector3.zero;
	public string nowPunishment = string.Empty;
	private UILabel[] _allLabel;
	
	private void RetrieveData()
	{
		_punishmentData.Clear();

		PunishmentData data = PunishmentManager.instance.currentData;

		for(int i = 0; i < data.detail.Length; i++)
		{
			// Empty entries are dropped so they never fill a label.
			if(string.IsNullOrEmpty(data.detail[i])) continue;
			_punishmentData.Add(data.detail[i]);
		}

	}

	public void Run()
	{

		RetrieveData();
		
		for(int i = 0; i < _allLabel.Length; i++)
		{
			// Labels cycle through the entries, so three entries across eight labels give indices
			// 0,1,2,0,1,2,0,1.
			_allLabel[i].text = _punishmentData[i % _punishmentData.Count];
		} // Random start position
		int random = UnityEngine.Random.Range(0, TotalItemCount);
		// The start height is one to eight slots, 125 to 1000.
		_scrollView.transform.localPosition = new Vector3(0f, (random + 1) * eachHeight);
		_mode = PunishmentMode.Run;
		_startTime = Time.time;
		_scrollView.rigidbody.AddForce(_direction * _speed);
		_scrollView.rigidbody.drag = 0f;

		_lastPos = _scrollView.transform.localPosition;
	}
	private Vector3 _lastPos = Vector3.zero;

	[SerializeField]
	List<EventDelegate> onComplete = new List<EventDelegate>();
	
	static public PunishmentControl current = null;
}
