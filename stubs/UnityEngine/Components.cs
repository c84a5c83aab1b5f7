// Stand-in for Unity's UnityEngine, not the engine: the built-in components the game scripts use.
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Bodies have unit mass: a force changes velocity by force x one fixed step; torque is taken
	/// about axes aligned with the world's. Engine moves non-kinematic bodies each fixed step.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;

		public void AddForce(Vector3 force)
		{
			if (!isKinematic) {
				velocity += force * Time.fixedDeltaTime;
			}
		}

		public void AddRelativeTorque(float x, float y, float z)
		{
			if (!isKinematic) {
				angularVelocity += new Vector3(x, y, z) * Time.fixedDeltaTime;
			}
		}
	}

	public class Collider : Behaviour
	{
		public Rigidbody attachedRigidbody => GetComponent<Rigidbody>();
	}

	/// <summary>
	/// Made by the host when it reports a contact.
	/// </summary>
	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public GameObject gameObject => collider.gameObject;
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main => Engine.objects
			.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>())
			.FirstOrDefault(c => c != null);
	}

	/// <summary>
	/// No clips here: a sound plays until the host clears isPlaying.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object
	{
	}
}
