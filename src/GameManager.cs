/*
 * Runs one mission. Start picks gravity and starting blood from the mission number, then freezes
 * time until StartGameIsPlay runs. While playing, blood drops by bloodLevelDelta once per second
 * of scaled time and a seconds counter advances. Blood reaching zero calls Lose, while Win grades
 * stars from the remaining blood. CloseLvl saves the stars, unlocks the next level and keeps the
 * best time in PlayerPrefs. On missions 7 and 8, gravity flips on a random timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class GameManager : MonoBehaviour {

	public bool gameIsFinish = false;
	public int gameResult = 0;
	public int gameTime;
	public float bloodLevel;
	public float bloodLevelDelta = 0;
	public Text gameTimeText;
	public Text bloodLevelText;
	public Text bloodLevelDeltaText;
	private float bloodT;
	private float timeT;
	public bool gameIsPlay;
	public int StartBloodLevel;
	public GameObject panelWin;
	public GameObject panelLose;
	public GameObject panelPause;
	public GameObject panelGame;
	Grayscale graycomp;
	MissionController mc;
	bool GravityControl = false;
	float GravityTimer;
	bool StrongGravity = false;
	public Camera cam;
	public GameObject GravityText;
	public Text RecordText;
	
	/// <summary>
	/// Resolved in Awake, so mc is already set when this object's Start reads curMission.
	/// </summary>
	void Awake() {
		mc = GameObject.Find("missionController").GetComponent<MissionController>();
	}
	
	// Use this for initialization
	void Start () {
		// Missions outside 1 to 10 leave gravity as it is and keep the StartBloodLevel set in the
		// inspector.
		switch(mc.curMission){
			case 1: case 2:
			Physics.gravity = Vector3.up * -9.8f;
			StartBloodLevel = 10000;
			break;
			
			case 3:
			Physics.gravity = Vector3.up * -0.8f;
			StartBloodLevel = 9000;
			break;
			
			case 4:
			Physics.gravity = Vector3.up * -0.8f;
			StartBloodLevel = 8000;
			break;
			
			case 5:
			Physics.gravity = Vector3.up * -9.8f;
			StartBloodLevel = 6000;
			break;
			
			case 6:
			Physics.gravity = Vector3.up * -9.8f;
			StartBloodLevel = 5000;
			break;
			
			case 7:
			GravityControl = true;
			StartBloodLevel = 4000;
			break;
			
			case 8:
			GravityControl = true;
			StartBloodLevel = 7000;
			break;
			
			case 9:
			Physics.gravity = Vector3.up * -9.8f;
			StartBloodLevel = 2000;
			break;
			
			case 10:
			Physics.gravity = Vector3.up * -0.8f;
			StartBloodLevel = 5000;
			break;
		}
		bloodLevel = StartBloodLevel;
		bloodLevelText.text = ((int)bloodLevel).ToString() + " ml";
		bloodLevelDelta = 10;
		bloodLevelDeltaText.text = "-" + bloodLevelDelta.ToString ();
		bloodT = 1;
		timeT = 1;
		// Time stays frozen until StartGameIsPlay sets the scale back to 1.
		Time.timeScale = 0;
		gameTime = 0;
		// The digits are tens of minutes, minutes, tens of seconds and seconds: 754 s gives
		// 754/600=1, 754/60%10=2, 754%60/10=3 and 754%10=4, shown as 12:34.
		gameTimeText.text = "Time: " + (gameTime / 600).ToString () + (gameTime / 60 % 10).ToString () + ":" + (gameTime % 60 / 10).ToString () + (gameTime % 10).ToString ();
		// 10000 is the default for a mission with no stored best time and is read as no record.
		int recordTime = PlayerPrefs.GetInt("lvlTimeBest" + mc.curMission.ToString(), 10000);
		
		if(recordTime != 10000){
			RecordText.text = "Best Time: " + (recordTime / 600).ToString () + (recordTime / 60 % 10).ToString () + ":" + (recordTime % 60 / 10).ToString () + (recordTime % 10).ToString ();
		}
		else {
			RecordText.text = "Best Time: N/A";
		}
	}

	public void StartGameIsPlay () {
		gameIsPlay = true;
		Time.timeScale = 1;
	}

	
	public void ZoomIn () {
		if (cam.fieldOfView > 30) {
			cam.fieldOfView -= 10;
		}
		else {
			cam.fieldOfView = 30;
		}
	}
	
	public void ZoomOut () {
		if (cam.fieldOfView < 70) {
			cam.fieldOfView += 10;
		}
		else {
			cam.fieldOfView = 70;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// GravityTimer starts at 0, so the first frame switches to weak upward gravity; after that
		// it alternates with normal downward gravity every 8 to 12 seconds.
		if (GravityControl) {
			if (GravityTimer < Time.time) {
				if (StrongGravity) {
					Physics.gravity = Vector3.up * -9.8f;
					GravityText.SetActive(false);
					StrongGravity = false;
				}
				else {
					Physics.gravity = Vector3.up * 0.8f;
					GravityText.SetActive(true);
					StrongGravity = true;
				}
				GravityTimer = Time.time + Random.Range (8f, 12f);
			}
		}
		if (gameIsPlay) {
			UpdateBlood ();
			UpdateTime ();
		}
	}
	
	/// <summary>
	/// Adds one second each time a full second of scaled time has passed, so the clock stops while
	/// paused.
	/// </summary>
	void UpdateTime () {
		timeT -= Time.deltaTime;
		if (timeT < 0) {
			timeT = 1;
			gameTime+=1;
			gameTimeText.text = "Time: " + (gameTime / 600).ToString () + (gameTime / 60 % 10).ToString () + ":" + (gameTime % 60 / 10).ToString () + (gameTime % 10).ToString ();
		}
	}
	
	void UpdateBlood () {
		bloodT -= Time.deltaTime;
	  	if (bloodT < 0) {
			bloodT = 1;
			// With the starting delta of 10 and 5000 ml, blood lasts 500 seconds.
			bloodLevel -= bloodLevelDelta;
			if (!gameIsFinish && bloodLevel <= 0) {
				gameIsFinish = false; 
				Lose ();
				bloodLevel = 0;
			}
			bloodLevelText.text = ((int)bloodLevel).ToString () + "ml";
		}
	}
	
	/// <summary>
	/// val may be negative to slow the loss; the new rate applies from the next one-second tick.
	/// </summary>
	public void ChangeBloodLevelDelta (int val) {
		bloodLevelDelta += val;
		bloodLevelDeltaText.text = "-" + bloodLevelDelta.ToString();
	}

	public void NextLevel () {
		// levelCurrent is 1-based; levels below 10 advance and reload scene 1, while the last
		// level returns to the menu.
		int val = PlayerPrefs.GetInt("levelCurrent");
		if (val < 10) {
			PlayerPrefs.SetInt("levelCurrent", val+1);
			Application.LoadLevel(1);
		} 
		else {LoadMenu();}
	}
	
	public void Lose () {
		if (!gameIsFinish) {
			gameIsFinish = true;
			panelLose.SetActive(true);
			panelGame.SetActive(false);
			Time.timeScale = 0;   
			GameObject.Find("sndDeath").GetComponent<AudioSource>().Play();
			GameObject.Find("ambient_hospital").SetActive(false);
			GameObject.Find("breath").SetActive(false);
			GameObject.Find("monster_near").SetActive(false);
		}
	}
	
	IEnumerator GrayS() {
		float val = 1;
		while (val > 0) {
			yield return new WaitForSeconds(0.2f);
			val -= 0.025f;
		}
	}
	
	/// <summary>
	/// Stars are keyed by levelCurrent and best time by curMission; a stored star count is only
	/// overwritten when the new one is at least as high.
	/// </summary>
	public void CloseLvl (int star) {
		int val = PlayerPrefs.GetInt("levelCurrent");
		Debug.Log("Close level " + PlayerPrefs.GetInt("lvlStar" + val.ToString()) + " and stars are " + star);
		if (PlayerPrefs.GetInt("lvlStar" + val.ToString()) > star) {} 
		else {
			PlayerPrefs.SetInt("lvlStar" + val.ToString(), star);}
			// A locked next level is stored as -1; setting it to 0 unlocks it in the menu.
			if (PlayerPrefs.GetInt("lvlStar" + (val+1).ToString()) < 1) {
				PlayerPrefs.SetInt("lvlStar" + (val+1).ToString(), 0);
			}
			
			if(gameTime < PlayerPrefs.GetInt("lvlTimeBest" + mc.curMission.ToString(), 10000)){
				PlayerPrefs.SetInt("lvlTimeBest" + mc.curMission.ToString(), gameTime);
				Debug.Log("lvlTimeBest" + mc.curMission.ToString());
			}
		}
		
		public void Win () {
			if (!gameIsFinish) {
				// With StartBloodLevel 5000, more than 4000 gives 3 stars, more than 2000 gives 2,
				// more than 0 gives 1, and anything else gives 0.
				if (bloodLevel > StartBloodLevel * 0.8f) {
					CloseLvl(3);} 
				else {
					if (bloodLevel > StartBloodLevel * 0.4f) {
						CloseLvl(2);
					} 
					else {
						if (bloodLevel > 0) {
							CloseLvl(1);
						}
						else {
							CloseLvl(0);
						}
					}
				}
				gameIsFinish = true;
				panelWin.SetActive(true);  
				panelGame.SetActive(false);
				Time.timeScale = 0;      
				Debug.Log("win!");
			}
		}
		
		/// <summary>
		/// gameIsPlay also gates the blood and time updates, so pausing stops both counters.
		/// </summary>
		public void SetPause(bool on) {
			
			gameIsPlay = !on;
			Debug.Log("pause change");    
			if (on) {
				Time.timeScale = 0;
			} 
			else {
				Time.timeScale = 1;
			}
		}
		
		public void Restart () {
			// Time scale is global and survives a scene load, so it is reset from the frozen value
			// the end panels leave.
			Time.timeScale = 1;   
			Application.LoadLevel (Application.loadedLevel);	
		}
		public void LoadMenu () {
			Time.timeScale = 1;
			Application.LoadLevel (0);	
		}


	}
