/*
 * Activates the current mission's objects and info from levelCurrent at start; StartPointer42
 * brings up the fifth mission, tags its org1 and org2 objects and starts the pointer.
 */
using UnityEngine;

public class MissionController : MonoBehaviour {
	
	public int curMission;
	public GameObject[] missionInfo;
	public GameObject[] org1; 
	public GameObject[] org2; 
	public GameObject[] mission;
	public string[] missionString;
	public Pointer pp;
	
	// Use this for initialization
	void Start () {
		// levelCurrent is 1-based, hence the minus one.
		curMission = PlayerPrefs.GetInt("levelCurrent");
		mission[curMission-1].SetActive(true);
		missionInfo[curMission-1].SetActive(true);
	}

	public void StartPointer42 () {
		pp.gameObject.SetActive(true);
		mission[4].SetActive(true);
		missionInfo[4].SetActive(true);
		org1[4].tag = "org1";
		org2[4].tag = "org2";
		pp.StartAnim(missionString[4], org2[4].GetComponent<Rigidbody>(), org2[4].transform.position);
	} 
	
}
