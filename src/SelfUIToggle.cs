using UnityEngine;

/// <summary>
/// Highlights its own avatar sprite when on, and turns the other toggles under the same parent off.
/// </summary>
public class SelfUIToggle : MonoBehaviour
{
	bool isOn;

	public bool value
	{
		get { return isOn; }
		set
		{
			isOn = value;
			GetComponent<UISprite>().alpha = isOn ? 1f : 0.5f;
			if(!isOn)
				return;
			foreach(SelfUIToggle other in transform.parent.GetComponentsInChildren<SelfUIToggle>())
			{
				if(other != this)
					other.value = false;
			}
		}
	}
}
