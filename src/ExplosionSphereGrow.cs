using UnityEngine;

/// <summary>
/// Lives 0.2 seconds while growing 5 units per second, so each axis gains about 1 unit.
/// </summary>
public class ExplosionSphereGrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy(gameObject, 0.2f); //Destroy object after 0.2 seconds
	}
	
	// Update is called once per frame
	void Update () {
		transform.localScale += Vector3.one * Time.deltaTime * 5; //slow growing
	}
}
