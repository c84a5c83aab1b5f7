using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine with the example's scenes registered.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Scenes.Register();
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static GameManager Mission(int level)
	{
		PlayerPrefs.SetInt("levelCurrent", level);
		Engine.LoadScene(1);
		Scenes.Play(0.02f);
		return Find<GameManager>("GameManager");
	}
}
