using UnityEngine;

/// <summary>
/// Swings open once about its vertical axis; the second wing of a pair takes a negative angle.
/// </summary>
public class Door : MonoBehaviour {

	public float openAngle = 90f;
	bool isOpen = false;

	public void OpenDoor () {
		if (!isOpen) {
			transform.Rotate(0f, openAngle, 0f);
			isOpen = true;
		}
	}
}
