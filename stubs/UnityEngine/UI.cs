// Stand-in for Unity's UI and Standard Assets' image effects: only what the game scripts use.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}

namespace UnityStandardAssets.ImageEffects
{
	public class Grayscale : UnityEngine.MonoBehaviour
	{
	}
}
