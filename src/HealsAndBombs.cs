/*
 * Changes the GameManager's blood level when this object touches tagged pickups or burger bombs,
 * untagging or hiding each one so it counts only once.
 */
using UnityEngine;

public class HealsAndBombs : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) {
		if(other.tag == "HealthPack"){
			GameObject.Find("GameManager").GetComponent<GameManager>().bloodLevel += 1000;
			other.GetComponent<Renderer>().material.color = Color.black;
			other.tag = "Untagged";
		}
		else if (other.tag == "HealthMini"){
			GameObject.Find("GameManager").GetComponent<GameManager>().bloodLevel += 500;
			other.gameObject.SetActive(false);
		}
	}

	void OnTriggerStay(Collider other){
		if(other.tag == "BurgerBomb"){
			// Untagging at once keeps the stay callback from subtracting 3000 again on later
			// physics steps.
			GameObject.Find("GameManager").GetComponent<GameManager>().bloodLevel -= 3000;
			other.tag = "Untagged";
		}
	}
}
