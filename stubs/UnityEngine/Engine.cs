// Stand-in for the Unity player, not the engine: the host (the example, the tests) registers scene
// builders, sets input and steps frames here, in Unity's order. Physics contacts are the host's to
// report with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resume;
			public int frame;
		}

		// Allows for float rounding when comparing times.
		const double Slack = 1e-5;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
		internal static int? levelToLoad;
		internal static double clock;
		static double fixedClock;
		static int frame;

		public static void RegisterScene(int index, Action build)
		{
			scenes[index] = build;
		}

		/// <summary>
		/// Destroys every object, then builds the level's scene.
		/// </summary>
		public static void LoadScene(int index)
		{
			foreach (GameObject g in objects.ToList()) {
				Remove(g);
			}
			routines.Clear();
			destroys.Clear();
			levelToLoad = null;
			Application.loadedLevel = index;
			if (scenes.TryGetValue(index, out Action build)) {
				build();
			}
		}

		public static void SetMouse(float x, float y, bool pressed)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.mouseButtons[0] = pressed;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		public static void PressKey(KeyCode key)
		{
			keysPressed.Add(key);
		}

		/// <summary>
		/// Clears objects, scenes, prefs, time and input.
		/// </summary>
		public static void Reset()
		{
			LoadScene(0);
			scenes.Clear();
			PlayerPrefs.values.Clear();
			clock = fixedClock = frame = 0;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			Time.timeScale = 1f;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			SetMouse(0f, 0f, false);
			SetScreen(800, 600);
			keysPressed.Clear();
			Input.keysDown.Clear();
			GUI.labels.Clear();
		}

		/// <summary>
		/// One frame: Awake and Start, fixed steps, Update, coroutines, OnGUI, destroys, level load.
		/// </summary>
		public static void Step(float seconds)
		{
			frame++;
			Input.keysDown = new HashSet<KeyCode>(keysPressed);
			keysPressed.Clear();
			Time.realtimeSinceStartup += seconds;
			StartNew();

			double scaled = seconds * Time.timeScale;
			for (fixedClock += scaled; fixedClock + Slack >= Time.fixedDeltaTime; fixedClock -= Time.fixedDeltaTime) {
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
				foreach (Rigidbody rb in Active<Rigidbody>().Where(r => !r.isKinematic)) {
					rb.transform.position += rb.velocity * Time.fixedDeltaTime;
					rb.transform.eulerAngles += rb.angularVelocity * (Time.fixedDeltaTime * 180f / MathF.PI);
				}
			}

			clock += scaled;
			Time.time = (float)clock;
			Time.deltaTime = (float)scaled;
			Send("Update");
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.gameObject.activeInHierarchy) {
					routines.Remove(r);
				}
				else if (r.frame < frame && clock + Slack >= r.resume && !Advance(r)) {
					routines.Remove(r);
				}
			}
			GUI.labels.Clear();
			Send("OnGUI");
			foreach ((Object obj, double due) d in destroys.ToList().Where(d => clock + Slack >= d.due)) {
				destroys.Remove(d);
				Remove(d.obj);
			}
			if (levelToLoad is int level) {
				LoadScene(level);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) {
				routines.Add(r);
			}
		}

		// Runs to the next yield: null waits a frame, WaitForSeconds waits scaled time.
		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) {
				return false;
			}
			r.frame = frame;
			r.resume = clock + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
			return true;
		}

		// A snapshot, so scripts may add or remove objects meanwhile.
		static List<T> Active<T>()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();
		}

		// Until no more become active: Awake for each, then Start for the enabled ones.
		static void StartNew()
		{
			bool more = true;
			while (more) {
				more = false;
				foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.awoken)) {
					b.awoken = more = true;
					b.Call("Awake");
				}
				foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => b.enabled && !b.started)) {
					b.started = more = true;
					b.Call("Start");
				}
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => b.enabled && b.started)) {
				if (b.gameObject.activeInHierarchy) {
					b.Call(message);
				}
			}
		}

		static void Remove(Object obj)
		{
			if (obj is GameObject g) {
				g.destroyed = true;
				objects.Remove(g);
				foreach (Transform child in g.transform.children.ToList()) {
					Remove(child.gameObject);
				}
			}
			else if (obj is Component c) {
				c.gameObject.components.Remove(c);
			}
		}
	}
}
