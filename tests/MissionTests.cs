/*
 * Plays level missions through GameManager, MissionController and the zone and organ behaviours,
 * with Scenes.Play standing in for physics contacts. Each test loads the mission scene for a level
 * through GameTest.Mission. It then drives time, hits, organ positions and buttons, and checks the
 * HUD texts, saved prefs, gravity and camera.
 */
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
	static MissionController Missions => Find<MissionController>("missionController");

	/// <summary>
	/// The hit carries no relativeVelocity, so only the hand's Rigidbody speed gives its strength
	/// against the old organ's maxForce of 5.
	/// </summary>
	static void Hit(GameObject organ, string tag, float speed)
	{
		GameObject hand = new GameObject("Hand");
		hand.tag = tag;
		hand.AddComponent<Rigidbody>().velocity = new Vector3(speed, 0f, 0f);
		organ.SendMessage("OnCollisionEnter", new Collision { collider = hand.AddComponent<Collider>() });
	}

	/// <summary>
	/// Level 3 with a 65-second best shows 01:05, 9000 ml and weaker gravity; level 1 with a stored
	/// 10000 shows N/A.
	/// </summary>
	[Theory]
	[InlineData(3, 65, "Best Time: 01:05")]
	[InlineData(1, 10000, "Best Time: N/A")]
	public void StartActivatesTheChosenMissionFrozenUntilPlay(int level, int best, string record)
	{
		PlayerPrefs.SetInt("lvlTimeBest" + level, best);
		GameManager game = Mission(level);

		for (int i = 0; i < Scenes.Levels; i++) {
			Assert.Equal(i == level - 1, Missions.mission[i].activeSelf);
			Assert.Equal(i == level - 1, Missions.missionInfo[i].activeSelf);
		}
		Assert.Equal(level == 3 ? -0.8f : -9.8f, Physics.gravity.y);
		Assert.Equal(level == 3 ? "9000 ml" : "10000 ml", game.bloodLevelText.text);
		Assert.Equal("-10", game.bloodLevelDeltaText.text);
		Assert.Equal("Time: 00:00", game.gameTimeText.text);
		Assert.Equal(record, game.RecordText.text);
		// Before StartGameIsPlay the time scale is 0, so two seconds of steps leave the clock and
		// the time text unchanged.
		Scenes.Play(2f);
		Assert.Equal("Time: 00:00", game.gameTimeText.text);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void BleedsEachSecondAndIsLostOnceAtZero()
	{
		GameManager game = Mission(9);
		game.StartGameIsPlay();
		// 1.1 seconds holds one whole second of bleeding at 10, which takes level 9's blood to
		// 1990.
		Scenes.Play(1.1f);
		Assert.Equal("1990ml", game.bloodLevelText.text);
		Assert.Equal("Time: 00:01", game.gameTimeText.text);

		// With 10 left, the next second's bleeding reaches 0 and the mission is lost.
		game.bloodLevel = 10;
		Scenes.Play(1.1f);
		Assert.Equal("0ml", game.bloodLevelText.text);
		Assert.True(game.panelLose.activeSelf);
		Assert.False(game.panelGame.activeSelf);
		Assert.True(Find<AudioSource>("sndDeath").isPlaying);
		Assert.Null(GameObject.Find("ambient_hospital"));
		Assert.Null(GameObject.Find("monster_near"));
		// Losing a second time must not throw, since any exception fails the test.
		game.Lose();
	}

	[Theory]
	[InlineData("inst", 8f, true)]
	[InlineData("inst", 3f, false)]
	[InlineData("Untagged", 8f, false)]
	public void OnlyAHardInstrumentHitFreesTheOrgan(string tag, float speed, bool freed)
	{
		GameManager game = Mission(1);
		Hit(Missions.org1[0], tag, speed);
		Assert.Equal(freed, !Missions.org1[0].GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(freed ? "-20" : "-10", game.bloodLevelDeltaText.text);
	}

	[Fact]
	public void PlacedOrganWinsAfterThreeUnbrokenSeconds()
	{
		GameManager game = Mission(1);
		game.StartGameIsPlay();
		Missions.org1[0].transform.position = new Vector3(-3f, 0f, 0f);
		GameObject organ = Missions.org2[0];
		organ.transform.position = new Vector3(0f, 0f, 0f);
		Scenes.Play(2f);
		// Two seconds in the zone and then 0.1 s out restarts the count: 2.9 s more is not enough,
		// but 3.1 s is. The total of about 5.2 s is saved as a best time of 5.
		organ.transform.position = new Vector3(3f, 0f, 0f);
		Scenes.Play(0.1f);
		organ.transform.position = new Vector3(0f, 0f, 0f);
		Scenes.Play(2.9f);
		Assert.False(game.panelWin.activeSelf);

		Scenes.Play(0.2f);
		Assert.True(game.panelWin.activeSelf);
		Assert.False(game.panelGame.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("lvlStar1"));
		Assert.Equal(0, PlayerPrefs.GetInt("lvlStar2"));
		Assert.Equal(5, PlayerPrefs.GetInt("lvlTimeBest1"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void NoWinWhileAnyOldOrganStaysInTheZone()
	{
		GameManager game = Mission(1);
		game.StartGameIsPlay();
		gMission zone = Missions.mission[0].transform.FindChild("Zone").GetComponent<gMission>();
		GameObject second = Scenes.Organ("Second old organ", Missions.mission[0].transform, new Vector3(0f, 0f, 0f));
		second.tag = "org1";
		// The flag and colour arrays are resized along with org1 to two entries.
		zone.org1 = new[] { Missions.org1[0], second };
		zone.RemovedOrgans = new bool[2];
		zone.org1Colors = new Color[2];
		Missions.org1[0].transform.position = new Vector3(-3f, 0f, 0f);
		Missions.org2[0].transform.position = new Vector3(0f, 0f, 0f);
		// The second old organ still lies on the zone, so 3.2 s pass with no win; once it is moved
		// out, 3.2 s bring the win.
		Scenes.Play(3.2f);
		Assert.False(game.panelWin.activeSelf);

		second.transform.position = new Vector3(-3f, 0f, 0f);
		Scenes.Play(3.2f);
		Assert.True(game.panelWin.activeSelf);
	}

	/// <summary>
	/// Three stars need more than 8000 blood: 8000 gives 2, 4000 gives 1 and 0 gives none.
	/// </summary>
	[Theory]
	[InlineData(8001f, 3)]
	[InlineData(8000f, 2)]
	[InlineData(4000f, 1)]
	[InlineData(0f, 0)]
	public void StarsFollowTheBloodLeft(float blood, int stars)
	{
		GameManager game = Mission(1);
		game.bloodLevel = blood;
		game.Win();
		Assert.Equal(stars, PlayerPrefs.GetInt("lvlStar1"));
	}

	[Fact]
	public void WinKeepsMoreStarsAndAFasterTime()
	{
		PlayerPrefs.SetInt("lvlStar1", 3);
		PlayerPrefs.SetInt("lvlTimeBest1", 2);
		GameManager game = Mission(1);
		// This win earns fewer stars and a slower time than the saved ones, so both saved values
		// stay.
		game.bloodLevel = 1000;
		game.gameTime = 5;
		game.Win();
		Assert.Equal(3, PlayerPrefs.GetInt("lvlStar1"));
		Assert.Equal(2, PlayerPrefs.GetInt("lvlTimeBest1"));
	}

	[Fact]
	public void PauseZoomRestartAndNextLevelButtons()
	{
		GameManager game = Mission(1);
		game.StartGameIsPlay();
		game.SetPause(true);
		Assert.False(game.gameIsPlay);
		Assert.Equal(0f, Time.timeScale);
		game.SetPause(false);
		Assert.True(game.gameIsPlay);
		Assert.Equal(1f, Time.timeScale);

		// Zoom steps the field of view by 10 from 60 and keeps it within 30 to 70, so 25 zooms in
		// to 30 and 75 zooms out to 70.
		game.ZoomIn();
		Assert.Equal(50f, game.cam.fieldOfView);
		game.cam.fieldOfView = 25f;
		game.ZoomIn();
		Assert.Equal(30f, game.cam.fieldOfView);
		game.ZoomOut();
		Assert.Equal(40f, game.cam.fieldOfView);
		game.cam.fieldOfView = 75f;
		game.ZoomOut();
		Assert.Equal(70f, game.cam.fieldOfView);

		game.SetPause(true);
		// Restart from pause restores time scale 1 and reloads the scene, so a new GameManager
		// exists two steps later.
		game.Restart();
		Assert.Equal(1f, Time.timeScale);
		Scenes.Play(0.04f);
		Assert.NotSame(game, Find<GameManager>("GameManager"));

		// NextLevel goes from level 1 to mission 2; from level 10 it loads the menu.
		Find<GameManager>("GameManager").NextLevel();
		Scenes.Play(0.04f);
		Assert.Equal(2, Missions.curMission);
		PlayerPrefs.SetInt("levelCurrent", 10);
		Find<GameManager>("GameManager").NextLevel();
		Scenes.Play(0.02f);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(7)]
	[InlineData(8)]
	public void GravityFlipsWithItsText(int level)
	{
		GameManager game = Mission(level);
		game.StartGameIsPlay();
		Scenes.Play(0.02f);
		// Levels 7 and 8 turn gravity upward and show its text; about 12 seconds later gravity is
		// back to -9.8 and the text is hidden.
		Assert.Equal(0.8f, Physics.gravity.y);
		Assert.True(game.GravityText.activeSelf);
		Scenes.Play(12.1f);
		Assert.Equal(-9.8f, Physics.gravity.y);
		Assert.False(game.GravityText.activeSelf);
	}

	[Fact]
	public void CameraPansAtTheEdgesWithinItsBounds()
	{
		GameManager game = Mission(1);
		game.StartGameIsPlay();
		Transform cam = game.cam.transform;
		// The screen is 800 wide by default. The mouse at x 760, near the right edge, pans z down
		// about 5 units a second until it stops at -5. At x 40 the camera pans up to 5, and at
		// 400, in the middle, it does not move.
		Engine.SetMouse(760f, 300f, true);
		Scenes.Play(0.5f);
		Assert.InRange(cam.position.z, -2.6f, -2.4f);
		Scenes.Play(2f);
		Assert.Equal(-5f, cam.position.z);
		Engine.SetMouse(40f, 300f, true);
		Scenes.Play(3f);
		Assert.Equal(5f, cam.position.z);
		Engine.SetMouse(400f, 300f, true);
		Scenes.Play(0.5f);
		Assert.Equal(5f, cam.position.z);
	}

	[Fact]
	public void PointerShowsAtTheOrganUntilItMoves()
	{
		Mission(1);
		// This activates mission 5 and shows the pointer on its new organ, with the mission string
		// and the arrow about a unit above.
		Missions.StartPointer42();
		Scenes.Play(0.02f);
		Pointer pointer = Missions.pp;
		Assert.True(pointer.gameObject.activeSelf);
		Assert.True(Missions.mission[4].activeSelf);
		Assert.Equal("Take out this organ", pointer.text.text);
		Assert.Equal(Missions.org2[4].transform.position, pointer.transform.position);
		Assert.InRange(pointer.arrow.transform.position.y, 0.9f, 1.1f);

		// The new organ is not kinematic, so Engine moves it and the pointer hides.
		Missions.org2[4].GetComponent<Rigidbody>().velocity = new Vector3(2f, 0f, 0f);
		Scenes.Play(0.02f);
		Assert.False(pointer.gameObject.activeSelf);
	}

	[Fact]
	public void HealthPacksHealAndBombsHurtOnce()
	{
		GameManager game = Mission(1);
		GameObject body = new GameObject("Body");
		body.AddComponent<HealsAndBombs>();
		Collider Item(string tag) {
			GameObject item = new GameObject(tag);
			item.tag = tag;
			item.AddComponent<Renderer>();
			return item.AddComponent<Collider>();
		}
		Collider pack = Item("HealthPack"), mini = Item("HealthMini"), bomb = Item("BurgerBomb");

		// The pack heals 1000 from level 1's 10000 only the first time and turns black. The mini
		// heals 500 and is hidden. The two bomb stays cost 3000 in all.
		body.SendMessage("OnTriggerEnter", pack);
		body.SendMessage("OnTriggerEnter", pack);
		Assert.Equal(11000f, game.bloodLevel);
		Assert.Equal(Color.black, pack.GetComponent<Renderer>().material.color);
		body.SendMessage("OnTriggerEnter", mini);
		Assert.Equal(11500f, game.bloodLevel);
		Assert.False(mini.gameObject.activeSelf);
		body.SendMessage("OnTriggerStay", bomb);
		body.SendMessage("OnTriggerStay", bomb);
		Assert.Equal(8500f, game.bloodLevel);
	}
}
