using UnityEngine;

/// <summary>
/// Turns only around the vertical axis to face the main camera, so the sprite stays upright.
/// </summary>
public class BillboardLaub : MonoBehaviour {
	
	private Transform mainCamTransform;
	private Transform cachedTransform;
	
	
	// Use this for initialization
	void Start () {
		mainCamTransform = Camera.main.transform;
		cachedTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		
		Vector3 verticalLeveler = mainCamTransform.position - cachedTransform.position; 
		verticalLeveler.x = verticalLeveler.z = 0.0f; 

		// Target is the camera's x and z at this object's own height, which keeps the look
		// direction level.
		cachedTransform.LookAt(mainCamTransform.position- verticalLeveler); 
	}
}
