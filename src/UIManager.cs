/*
 * Switches the game's screens by turning their panels on and off, reached anywhere through
 * Instance once Awake has run.
 */
using UnityEngine;

/// <summary>
/// Shows one screen's panel for each call and hides the ones it replaces; pause and quit show over
/// what is open.
/// </summary>
public class UIManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it stays null until a UIManager wakes, and a later one replaces it.
	/// </summary>
	public static UIManager Instance;

	public GameObject panelMenu;
	public GameObject panelPlay;
	public GameObject panelTutorial;
	public GameObject panelRound;
	public GameObject panelRoundEnd;
	public GameObject panelPause;
	public GameObject panelClear;
	public GameObject panelQuit;

	void Awake()
	{
		Instance = this;
	}

	public void CallMenu()
	{
		Show(panelMenu, panelPlay, panelTutorial, panelRound, panelRoundEnd, panelPause, panelClear, panelQuit);
	}

	public void CallPlay()
	{
		Show(panelPlay, panelMenu, panelClear);
	}

	public void CallTutorial()
	{
		Show(panelTutorial);
	}

	public void CallRound()
	{
		Show(panelRound, panelTutorial, panelRoundEnd);
	}

	public void CallRoundEnd()
	{
		Show(panelRoundEnd);
	}

	public void CallPause()
	{
		Show(panelPause);
	}

	public void CallClear()
	{
		Show(panelClear, panelRoundEnd);
	}

	public void CallQuit()
	{
		Show(panelQuit);
	}

	/// <summary>
	/// Hides the replaced panels first, then shows panel; unlisted panels keep their state, so
	/// CallTutorial, CallPause, CallRoundEnd and CallQuit only add a panel.
	/// </summary>
	void Show(GameObject panel, params GameObject[] replaced)
	{
		foreach(GameObject other in replaced)
			NGUITools.SetActive(other, false);
		NGUITools.SetActive(panel, true);
	}
}
