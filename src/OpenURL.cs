/*
 * Passes a URL string to Application.OpenURL, so it can serve as a UI button callback.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {

	public void OpenURLstr (string URL) {
		Application.OpenURL(URL);
	}
	
}
