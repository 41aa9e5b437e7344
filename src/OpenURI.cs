/*
 * Opens the configured address on click, ignoring empty values.
 */
using UnityEngine;

public class OpenURI : MonoBehaviour {

	public string uri;

	void OnClick()
	{
		if (!string.IsNullOrEmpty(uri))
		{
			Application.OpenURL(uri);	
		}

	}
}
