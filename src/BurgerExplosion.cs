using UnityEngine;

/// <summary>
/// Any movement lights the fuse; five seconds after the first movement the burger hides and
/// releases the explosion.
/// </summary>
public class BurgerExplosion : MonoBehaviour {

	public GameObject Fitil;
	public GameObject ExplosionSphere;
	public GameObject ExplosionParticles;
	private Vector3 tr_Old_pos;
	private Transform cached_Transf;
	private float TimerOfDoom;
	bool EnableTimer = false;

	// Use this for initialization
	void Start () {
		cached_Transf = transform;
		tr_Old_pos = cached_Transf.position;
		// A far-future time, so the timer check cannot pass before the first movement arms it.
		TimerOfDoom = Time.time + 100000f;
	}
	
	// Update is called once per frame
	void Update () {
		// Compares with the position at the end of the previous frame, so only movement since then
		// counts.
		if (tr_Old_pos != cached_Transf.position) {
			Fitil.SetActive(true); //activating visual fuse
			if(!EnableTimer){ //if this meal is moving first time - setting timer
				TimerOfDoom = Time.time + 5f;
				EnableTimer = true;
			}
		}
		//***************TIMER*****************//
		if(EnableTimer && Time.time > TimerOfDoom){
			GetComponent<Renderer>().enabled = false; //disableing bug-vizualization
			// Pushed far ahead so the explosion steps run only once.
			TimerOfDoom = Time.time + 10000f;
			ExplosionSphere.SetActive(true); //Activating explosion sphere with a script that can to explode everything
			ExplosionParticles.SetActive(true);
			Destroy(ExplosionParticles, 5f);
			GetComponent<Collider>().enabled = false; //disabling collider, for calling explosion every frame
		}
		//***************END OF TIMER*****************//
		tr_Old_pos = cached_Transf.position;
	}
}
