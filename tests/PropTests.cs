/*
 * Tests attach gameplay prop components to newly built objects, advance the scene with
 * Scenes.Play, and assert what those components changed on objects, labels, audio and physics.
 * Each test builds its own objects through Make. Objects that a component is expected to switch on
 * start inactive, so their later activation can be seen. Collisions and triggers are delivered
 * straight to the handlers with SendMessage.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropTests : GameTest
{
	/// <summary>
	/// The active flag is set before returning, so an object made with false stays hidden until the
	/// component under test activates it.
	/// </summary>
	static GameObject Make(string name, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	[Fact]
	public void BurgerBlowsUpFiveSecondsAfterItFirstMoves()
	{
		BurgerExplosion burger = Make("Burger").AddComponent<BurgerExplosion>();
		burger.gameObject.AddComponent<Renderer>();
		burger.gameObject.AddComponent<Collider>();
		// Fuse, sphere and particles start inactive, so each later true activeSelf shows the
		// burger switched it on.
		burger.Fitil = Make("Fuse", false);
		burger.ExplosionSphere = Make("Sphere", false);
		burger.ExplosionSphere.AddComponent<ExplosionSphereGrow>();
		burger.ExplosionParticles = Make("Particles", false);
		// Nothing has moved yet, so the fuse must stay off; the countdown starts only on the first
		// move.
		Scenes.Play(0.04f);
		Assert.False(burger.Fitil.activeSelf);

		// This move starts the five-second count.
		burger.transform.position = Vector3.one;
		Scenes.Play(4.9f);
		Assert.True(burger.Fitil.activeSelf);
		Assert.False(burger.ExplosionSphere.activeSelf);
		// The total is now 5.1 seconds after the move, which passes the limit. The burger hides
		// its own renderer and collider, shows the particles and grows the sphere past scale 1.
		Scenes.Play(0.2f);
		Assert.False(burger.GetComponent<Renderer>().enabled);
		Assert.False(burger.GetComponent<Collider>().enabled);
		Assert.True(burger.ExplosionParticles.activeSelf);
		Assert.True(burger.ExplosionSphere.transform.localScale.x > 1f);
		// At 5.3 seconds the sphere object is gone, while the particles object still exists.
		Scenes.Play(0.2f);
		Assert.Null(GameObject.Find("Sphere"));
		Assert.NotNull(GameObject.Find("Particles"));
	}

	[Fact]
	public void TriggerOpensBothDoorsOnceAndSkipsAMissingOne()
	{
		DoorManager doors = Make("Doors").AddComponent<DoorManager>();
		doors.door1 = Make("Left").AddComponent<Door>();
		doors.door2 = Make("Right").AddComponent<Door>();
		doors.door2.openAngle = -90f;
		// The first trigger opens both doors. The second call checks that a repeat trigger does
		// not rotate them again.
		doors.gameObject.SendMessage("OnTriggerEnter", Make("Body").AddComponent<Collider>());
		doors.gameObject.SendMessage("OnTriggerEnter");
		Assert.Equal(90f, doors.door1.transform.eulerAngles.y);
		Assert.Equal(-90f, doors.door2.transform.eulerAngles.y);

		// With door1 cleared, the trigger must skip the null door and still open the other one.
		doors.door1 = null;
		doors.door2 = Make("Single").AddComponent<Door>();
		doors.gameObject.SendMessage("OnTriggerEnter");
		Assert.Equal(90f, doors.door2.transform.eulerAngles.y);
	}

	[Fact]
	public void FpsLabelCountsTheLastSecondAndF1Toggles()
	{
		Make("Fps").AddComponent<FpsCounter>();
		Scenes.Play(1.5f);
		// Substring(6) drops a fixed six-character prefix of the first label. After 1.5 seconds
		// the number covers the last full second and should fall between 50 and 52.
		Assert.InRange(float.Parse(GUI.labels[0].Substring(6)), 50f, 52f);
		Engine.PressKey(KeyCode.F1);
		Scenes.Play(0.04f);
		Assert.Empty(GUI.labels);
		Engine.PressKey(KeyCode.F1);
		Scenes.Play(0.02f);
		Assert.Single(GUI.labels);
	}

	[Fact]
	public void LinksOpenAndShowOnlyWithAMenu()
	{
		// Opening a link is observed as console output here. The writer is restored before
		// asserting, so a failed assert does not leave the console redirected.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Make("Link").AddComponent<OpenURL>().OpenURLstr("https://example.org/a");
		Make("Button").AddComponent<BtnUrl>().OpenGameURL("https://example.org/b");
		Console.SetOut(console);
		Assert.Contains("https://example.org/a", output.ToString());
		Assert.Contains("https://example.org/b", output.ToString());

		ShowHideUrls urls = Make("Urls").AddComponent<ShowHideUrls>();
		urls.menu = new[] { Make("Menu", false), Make("Options", false) };
		urls.btn1 = Make("Btn1");
		urls.btn2 = Make("Btn2");
		Scenes.Play(0.02f);
		Assert.False(urls.btn1.activeSelf || urls.btn2.activeSelf);
		// Activating any single menu, here index 1, is enough to show both buttons.
		urls.menu[1].SetActive(true);
		Scenes.Play(0.02f);
		Assert.True(urls.btn1.activeSelf && urls.btn2.activeSelf);
	}

	[Fact]
	public void OrganSoundPlaysOnHardHitsAQuarterSecondApart()
	{
		GameObject organ = Make("Organ");
		AudioSource snd = organ.AddComponent<AudioSource>();
		organ.AddComponent<OrganSND>();
		Scenes.Play(0.02f);
		void Hit(float speed) => organ.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(speed, 0f, 0f) });

		// Speed 1 is too soft to play the sound, while speed 3 plays it.
		Hit(1f);
		Assert.False(snd.isPlaying);
		Hit(3f);
		Assert.True(snd.isPlaying);
		// The flag is reset by hand so the next play can be detected.
		snd.isPlaying = false;
		// At 0.2 seconds the hit is still within the quarter-second gap, so it is ignored. At 0.3
		// seconds it plays.
		Scenes.Play(0.2f);
		Hit(3f);
		Assert.False(snd.isPlaying);
		Scenes.Play(0.1f);
		Hit(3f);
		Assert.True(snd.isPlaying);
	}

	[Fact]
	public void AmbientScriptsMoveWhatTheyDrive()
	{
		// The wind is expected to push B0 toward negative x and B2 toward positive x, and the
		// middle body only toward negative z.
		Rigidbody[] bodies = { Make("B0").AddComponent<Rigidbody>(), Make("B1").AddComponent<Rigidbody>(), Make("B2").AddComponent<Rigidbody>() };
		Make("Wind").AddComponent<AmazingWind>();
		Rigidbody head = Make("Head").AddComponent<Rigidbody>();
		head.gameObject.AddComponent<gHeadMover>();
		gSwipe swipe = Make("Swipe").AddComponent<gSwipe>();
		swipe.rotator = swipe.transform;
		swipe.speed = 2f;
		Transform globe = Make("Globe").AddComponent<Worldmap>().transform;
		Camera cam = Make("Camera").AddComponent<Camera>();
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0f, 5f, -10f);
		Transform sign = Make("Sign").AddComponent<BillboardLaub>().transform;
		// The direction from the sign to the camera is (-10, 5, -10). Its horizontal heading,
		// atan2(-10, -10), is -135 degrees, which is the yaw asserted below.
		sign.position = new Vector3(10f, 0f, 0f);
		gHeart heart = Make("Heart").AddComponent<gHeart>();
		heart.heartNum = 60;
		heart.img = Make("Pulse").AddComponent<RectTransform>();
		gFader fader = Make("Fader").AddComponent<gFader>();
		fader.img = fader.gameObject.AddComponent<Image>();

		Scenes.Play(1f);
		Assert.True(bodies[0].velocity.x < 0f && bodies[1].velocity.x == 0f && bodies[2].velocity.x > 0f);
		Assert.True(bodies[1].transform.position.z < 0f);
		Assert.Equal(100f, swipe.transform.eulerAngles.z);
		Assert.InRange(globe.eulerAngles.y, 2.9f, 3.1f);
		Assert.InRange(sign.eulerAngles.y, -135.1f, -134.9f);
		Assert.InRange(fader.img.color.a, 0.45f, 0.55f);
		// At 1.75 seconds the pulse is scaled up. At 2.25 seconds it is back at 1, and the fader
		// has removed its own object.
		Scenes.Play(0.75f);
		Assert.True(heart.img.localScale.x > 1f);
		Scenes.Play(0.5f);
		Assert.Equal(1f, heart.img.localScale.x);
		Assert.Null(GameObject.Find("Fader"));
		Scenes.Play(40f);
		Assert.NotEqual(0f, head.angularVelocity.y);
	}
}
