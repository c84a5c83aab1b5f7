using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	[Fact]
	public void FreshStartOpensLevelOneOnlyAndChoosingItLoadsTheMission()
	{
		Engine.Reset();
		GameObject go = new GameObject("menu");
		MenuManager menu = go.AddComponent<MenuManager>();
		menu.maxLevel = 10;
		menu.btns = new GameObject[10];
		menu.LvlBestTime = new Text[10];
		menu.lvlStars = new int[10];
		menu.lvlOpen = new bool[10];
		menu.stars = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		menu.loadingText = new GameObject("loading");
		for (int i = 0; i < 10; i++) {
			menu.btns[i] = new GameObject("btn" + (i + 1));
			menu.btns[i].AddComponent<Image>();
			foreach (string child in new[] { "Image", "Text" }) {
				GameObject c = new GameObject(child);
				c.AddComponent<Image>();
				c.AddComponent<Text>();
				c.transform.parent = menu.btns[i].transform;
			}
			menu.LvlBestTime[i] = menu.btns[i].AddComponent<Text>();
		}
		Engine.Step(0.02f);

		Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false }, menu.lvlOpen);
		menu.LoadGame(1);
		Engine.Step(0.02f);
		Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
		Assert.Equal(1, Application.loadedLevel);
	}
}
