/*
 * Builds the two scenes the host registers with Engine. The menu has one button per level. The
 * mission scene has a mission, its organs and a body zone per level, plus the game manager,
 * camera, scalpel and sounds. The builders only create objects and set fields; the game's
 * behaviours read them once Engine calls Awake and Start on the next Step. Play then steps frames
 * and reports the trigger contacts between the active zone and its organs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity's scenes: builds the menu (0) and the mission scene (1) from the game's
/// classes, with placeholder sprites and no art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Sizes every per-level array in both scenes, so lvlOpen and the mission arrays hold 10
	/// entries.
	/// </summary>
	public const int Levels = 10;

	public static void Register()
	{
		Engine.RegisterScene(0, Menu);
		Engine.RegisterScene(1, Mission);
	}

	/// <summary>
	/// The parent is set before the activity flag; a child of an inactive object is inactive in the
	/// hierarchy, so Find and Engine skip it.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	public static void Menu()
	{
		MenuManager menu = Add<MenuManager>("MenuManager");
		menu.maxLevel = Levels;
		menu.lvlStars = new int[Levels];
		menu.lvlOpen = new bool[Levels];
		// Four sprites, named 0 to 3 stars; the tests expect stars[n] on the Image child of a
		// level won with n stars.
		menu.stars = Enumerable.Range(0, 4).Select(i => new Sprite { name = i + " stars" }).ToArray();
		menu.LockedLevel = new Sprite { name = "locked" };
		menu.loadingText = Make("Loading", null, false);
		menu.btns = new GameObject[Levels];
		menu.LvlBestTime = new Text[Levels];
		for (int i = 0; i < Levels; i++) {
			menu.btns[i] = Make("Level " + (i + 1));
			menu.btns[i].AddComponent<Image>().sprite = new Sprite { name = "level" };
			Add<Image>("Image", menu.btns[i].transform);
			Add<Text>("Text", menu.btns[i].transform).text = (i + 1).ToString();
			menu.LvlBestTime[i] = Add<Text>("Best", menu.btns[i].transform);
		}
	}

	/// <summary>
	/// Each level's mission holds its body zone and the old and new organ, all inactive until
	/// MissionController starts the chosen one.
	/// </summary>
	public static void Mission()
	{
		MissionController mc = Add<MissionController>("missionController");
		mc.mission = new GameObject[Levels];
		mc.missionInfo = new GameObject[Levels];
		mc.org1 = new GameObject[Levels];
		mc.org2 = new GameObject[Levels];
		mc.missionString = new string[Levels];
		for (int i = 0; i < Levels; i++) {
			// Missions start inactive, and their zones and organs with them, so only the mission
			// that is activated is found or stepped.
			mc.mission[i] = Make("Mission " + (i + 1), null, false);
			mc.missionInfo[i] = Make("Info " + (i + 1), null, false);
			mc.missionString[i] = "Take out this organ";
			gMission zone = Add<gMission>("Zone", mc.mission[i].transform);
			// The old organ sits on the zone at the origin and the new one 3 units off, outside
			// Play's one-unit reach.
			mc.org1[i] = Organ("Old organ", mc.mission[i].transform, new Vector3(0f, 0f, 0f));
			mc.org2[i] = Organ("New organ", mc.mission[i].transform, new Vector3(3f, 0f, 0f));
			gOrgans old = mc.org1[i].AddComponent<gOrgans>();
			old.maxForce = 5f;
			old.bloodDelta = 10;
			// Kinematic, so Engine does not move it until a hard enough hit frees it; with
			// maxForce 5, a hit at 8 frees it and a hit at 3 does not.
			mc.org1[i].GetComponent<Rigidbody>().isKinematic = true;
			zone.org1 = new[] { mc.org1[i] };
			zone.org2 = new[] { mc.org2[i] };
			// These flag and colour arrays have one entry per organ in org1 and org2; a test that
			// adds an organ resizes them to match.
			zone.RemovedOrgans = new bool[1];
			zone.PlacedOrgans = new bool[1];
			zone.org1Colors = new Color[1];
			zone.org2Colors = new Color[1];
			zone.DisabledObjects = new GameObject[0];
		}
		mc.pp = Add<Pointer>("Pointer", null, false);
		mc.pp.text = mc.pp.gameObject.AddComponent<TextMesh>();
		mc.pp.arrow = Make("Arrow", mc.pp.transform);

		GameManager game = Add<GameManager>("GameManager");
		game.gameTimeText = Add<Text>("TimeText");
		game.bloodLevelText = Add<Text>("BloodText");
		game.bloodLevelDeltaText = Add<Text>("BleedText");
		game.RecordText = Add<Text>("RecordText");
		game.panelWin = Make("Win", null, false);
		game.panelLose = Make("Lose", null, false);
		game.panelPause = Make("Pause", null, false);
		game.panelGame = Make("Game");
		game.GravityText = Make("GravityText", null, false);
		game.cam = Add<Camera>("Main Camera");
		game.cam.tag = "MainCamera";
		// camBounds spans x from -5 to 5; the camera test sees the camera's z held within that
		// range.
		game.cam.gameObject.AddComponent<gCameraController>().camBounds = new Rect(-5f, 0f, 10f, 0f);

		GameObject inst = Make("Scalpel");
		inst.tag = "inst";
		inst.AddComponent<Rigidbody>();
		inst.AddComponent<Collider>();
		Add<AudioSource>("sndDeath");
		foreach (string name in new[] { "ambient_hospital", "breath", "monster_near" }) {
			Add<AudioSource>(name);
		}
	}

	public static GameObject Organ(string name, Transform parent, Vector3 position)
	{
		GameObject organ = Make(name, parent);
		organ.transform.position = position;
		organ.AddComponent<Rigidbody>();
		organ.AddComponent<Renderer>();
		organ.AddComponent<Collider>();
		return organ;
	}

	/// <summary>
	/// Steps frames of one fixed step each; after each, the physics part reports every organ within
	/// one unit of the active body zone with OnTriggerStay.
	/// </summary>
	public static void Play(float seconds)
	{
		// The 0.001 margin stops accumulated float error from adding a step: Play(0.02) runs one
		// step and Play(0.24) runs twelve. Contacts are reported even while timeScale is 0, since
		// this check does not use Engine's clock.
		for (float t = 0f; t < seconds - 0.001f; t += Time.fixedDeltaTime) {
			Engine.Step(Time.fixedDeltaTime);
			gMission zone = Resources.FindObjectsOfTypeAll<gMission>().FirstOrDefault(z => z.gameObject.activeInHierarchy);
			foreach (GameObject organ in zone == null ? new GameObject[0] : zone.org1.Concat(zone.org2).ToArray()) {
				if ((organ.transform.position - zone.transform.position).magnitude < 1f) {
					zone.gameObject.SendMessage("OnTriggerStay", organ.GetComponent<Collider>());
				}
			}
		}
	}
}
