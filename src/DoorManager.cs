/*
 * Opens both assigned doors when something enters this trigger, skipping any door left unset.
 */
using UnityEngine;

public class DoorManager : MonoBehaviour {

	public Door door1;
	public Door door2;
	
	void OnTriggerEnter () {
		if(door1 != null) {
			door1.OpenDoor ();
		}
		if(door2 != null) {
			door2.OpenDoor ();
		}
	}

}
