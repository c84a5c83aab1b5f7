using UnityEngine;

/// <summary>
/// Pushes every loaded Rigidbody each physics step.
/// </summary>
public class AmazingWind : MonoBehaviour {
	public Rigidbody[] windable;

	// Use this for initialization
	void Start () {
		windable = Resources.FindObjectsOfTypeAll<Rigidbody>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		for(int i = 0; i < windable.Length; i++){
			// (i % 3 - 1) cycles -1, 0, 1, so bodies drift left, straight or right by index.
			windable[i].AddForce(-Vector3.forward * 3f + Vector3.right * 2f * (i % 3 - 1));
		}
	}
}
