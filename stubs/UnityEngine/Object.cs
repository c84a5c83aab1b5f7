// Stand-in for Unity's UnityEngine, not the engine: objects, components and messages, only the
// members the game scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Takes effect at the end of the frame once t seconds of scaled time have passed.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.destroys.Add((obj, Engine.clock + t));
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// A RectTransform takes the place of the object's Transform.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			if (c is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// Calls the method on each behaviour of this object, with the value where it takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				b.Call(methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal object Call(string method, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return null;
			}
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		public void StartCoroutine(string methodName)
		{
			Engine.StartCoroutine(this, (IEnumerator)Call(methodName));
		}
	}

	/// <summary>
	/// The rotation is kept as euler angles in degrees; a parent only nests objects (activity and
	/// FindChild), it does not move its children.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			eulerAngles += eulers;
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			const float deg = 180f / System.MathF.PI;
			eulerAngles = new Vector3(-System.MathF.Asin(d.y / d.magnitude) * deg, System.MathF.Atan2(d.x, d.z) * deg, 0f);
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}
	}

	public class RectTransform : Transform
	{
	}
}
