/*
 * Builds the level select from PlayerPrefs. Each level's star count, with -1 meaning locked,
 * decides whether its button opens and which star sprite it shows. Choosing an open level stores
 * it as levelCurrent and loads the game scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {
	public GameObject[] btns;
	public Sprite[] stars;
	public int[] lvlStars;
	public bool[] lvlOpen;
	public int maxLevel;
	public GameObject loadingText;
	public Sprite LockedLevel;
	public Text[] LvlBestTime;

	// Use this for initialization
	void Start () {
		for (int i = 0; i < maxLevel; i++) {
			if (PlayerPrefs.HasKey("lvlStar" + (i+1).ToString())) { 
				lvlStars[i] = PlayerPrefs.GetInt ("lvlStar" + (i+1).ToString());
			}
			
			else{
				// The first run writes defaults so that only level 1 starts open.
				if (i == 0) {
					lvlStars[i] = 0;
				}
				else {
					lvlStars[i] = -1;
				}
				PlayerPrefs.SetInt("lvlStar" + (i+1).ToString(), lvlStars[i]);
			}
			
			int recordTime = PlayerPrefs.GetInt("lvlTimeBest" + (i+1), 10000);
			if(recordTime != 10000){
				LvlBestTime[i].text = "Best: " + (recordTime / 600).ToString () + (recordTime / 60 % 10).ToString () + ":" + (recordTime % 60 / 10).ToString () + (recordTime % 10).ToString ();
			}
			else {
				LvlBestTime[i].text = string.Empty;
			}
		}
		for (int i = 0; i < maxLevel; i++) {
			if (lvlStars[i] >= 0) {
				lvlOpen[i] = true;
			} 
			else {
				lvlOpen[i] = false;
			}
		}
		for (int i = 0; i < maxLevel; i++) {
			if (lvlStars[i] >= 0) {
				// Star counts 0 to 3 index straight into stars, so it needs four sprites.
				btns[i].transform.FindChild("Image").GetComponent<Image>().sprite = stars[lvlStars[i]];
			}
			else {
				
				btns[i].transform.FindChild("Text").GetComponent<Text>().color = new Color(0.75f,0.75f,0.75f,0.5f);
				
				btns[i].transform.FindChild("Image").GetComponent<Image>().sprite = stars[0];
				btns[i].transform.FindChild("Image").GetComponent<Image>().color = new Color(0.25f,0.25f,0.25f);
				btns[i].GetComponent<Image>().sprite = LockedLevel;
			}
		}
	}

	public void LoadGame (int lvlId) {
		// lvlId is 1-based, matching the lvlStar keys.
		if (lvlOpen[lvlId - 1]) {
			PlayerPrefs.SetInt("levelCurrent", lvlId);
			StartCoroutine("lvlLoad");
			loadingText.SetActive(true);
		}
	} 
	

	IEnumerator lvlLoad () {
		// The short wait lets the loading text appear before the scene load.
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel (1);
	}
}
