/*
 * Runs a swap check: org1 objects must leave this trigger and every org2 object must sit in it.
 * Both groups flash on a two-second cycle, org1 toward red and org2 toward white. OnTriggerStay
 * marks which objects overlap; FixedUpdate reads those flags, clears them after a step in which
 * trigger data arrived, and calls GameManager.Win once the goal has held for more than 3 seconds.
 */
using UnityEngine;

public class gMission : MonoBehaviour
{
	public int time;
	public float WinTimer;
    MissionController mc;

	public bool mis41;
	public bool mis42;
	public GameObject[] org1;
	public GameObject[] org2;
	/// <summary>
	/// Indexed like org1; an entry is true while that object overlaps the trigger, and any true
	/// entry blocks the win.
	/// </summary>
	public bool[] RemovedOrgans;
	/// <summary>
	/// Indexed like org2; every entry must be true to win.
	/// </summary>
	public bool[] PlacedOrgans;
	public bool OldStillThere;
	public bool NewPlaced;
	private int i;

	public Color[] org1Colors;
	public Color[] org2Colors;

	public GameObject[] DisabledObjects;
	private bool ColliderCheck;

	void Awake () 
	{
		this.mc = GameObject.Find("missionController").GetComponent<MissionController>();
	}

	void Start () 
	{
		// The colour arrays must be at least as long as the organ arrays, since each starting
		// material colour is stored at the same index for the flashing.
		for (i = 0; i < this.org1.Length; i++) 
		{
			this.org1[i].SetActive(true);
			this.org1[i].tag = "org1";
			this.org1Colors[i] = this.org1[i].GetComponent<Renderer>().material.color;
		}
		for (i = 0; i < this.org2.Length; i++) 
		{
			this.org2[i].SetActive(true);
			this.org2[i].tag = "org2";
			this.org2Colors[i] = this.org2[i].GetComponent<Renderer>().material.color;
		}
		for (i = 0; i < this.DisabledObjects.Length; i++) 
		{
			this.DisabledObjects[i].SetActive(false);
		}
	}

	void FixedUpdate () 
	{
		this.OldStillThere = false;
		for (i = 0; i < this.org1.Length; i++) 
		{
			// In each two-second cycle the first second fades from red back to the stored colour
			// and the second fades toward red, using Time.time % 1 as the blend.
			if (Time.time % 2 >= 1) 
			{
				this.org1[i].GetComponent<Renderer>().material.color = 
					Color.Lerp(this.org1Colors[i], Color.red, Time.time % 1);
			}
			else
			{
				this.org1[i].GetComponent<Renderer>().material.color = 
					Color.Lerp(Color.red, this.org1Colors[i], Time.time % 1);
			}
			if (this.RemovedOrgans[i] == true) 
			{
				this.OldStillThere = true;
			}
		}

		// Starts true, so an empty org2 array only needs org1 to be clear.
		this.NewPlaced = true;
		for (i = 0; i < this.org2.Length; i++) 
		{
			if (Time.time % 2 >= 1) 
			{
				this.org2[i].GetComponent<Renderer>().material.color = 
					Color.Lerp(this.org2Colors[i], Color.white, Time.time % 1);
			}
			else
			{
				this.org2[i].GetComponent<Renderer>().material.color = 
					Color.Lerp(Color.white, this.org2Colors[i], Time.time % 1);
			}
			if (this.PlacedOrgans[i] == false) 
			{
				this.NewPlaced = false;
			}
		}

		// Flags set by the last trigger callbacks have just been read above, so they are cleared
		// here for the next round.
		if (this.ColliderCheck == false) 
		{
			for (i = 0; i < this.org1.Length; i++)
				this.RemovedOrgans[i] = false;
			for (i = 0; i < this.org2.Length; i++)
				this.PlacedOrgans[i] = false;
			ColliderCheck = true;
		}

		// WinTimer grows by deltaTime, which is the fixed step inside FixedUpdate, and any break
		// in the condition resets it to zero.
		if (this.OldStillThere == false && this.NewPlaced == true) 
		{
			this.WinTimer += Time.deltaTime;
		} 
		else
		{
			this.WinTimer = 0;
		}
		// WinTimer is not reset here, so Win runs again on each later step while the condition
		// holds.
		if(WinTimer>3f){
			GameObject.Find ("GameManager").GetComponent<GameManager> ().Win ();
			Debug.Log("Win! Really!");
		}
	}

	void OnTriggerStay(Collider coll)
	{
		if (coll.gameObject.tag == "org1") 
		{
			for (i = 0; i < this.org1.Length; i++) 
			{
				if (coll.gameObject == this.org1[i]) 
				{
					this.RemovedOrgans[i] = true;
				}
			}
		}
		if (coll.gameObject.tag == "org2") 
		{
			for (i = 0; i < this.org2.Length; i++) 
			{
				if (coll.gameObject == this.org2[i]) 
				{
					this.PlacedOrgans[i] = true;
				}
			}
		}
		// Signals that trigger data arrived, so the next FixedUpdate clears the flags after
		// reading them.
		this.ColliderCheck = false;
	}
}
