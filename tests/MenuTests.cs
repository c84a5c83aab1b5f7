/*
 * Checks the menu built from saved stars: which levels open, which sprites and best times their
 * buttons show, and that only an open level's button loads the mission scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static MenuManager OpenMenu()
	{
		Engine.LoadScene(0);
		Scenes.Play(0.02f);
		return Find<MenuManager>("MenuManager");
	}

	[Fact]
	public void SavedStarsOpenLevelsWithTheirStarsAndBestTimes()
	{
		PlayerPrefs.SetInt("lvlStar1", 3);
		PlayerPrefs.SetInt("lvlStar2", 0);
		// -1 marks a locked level, while 0 stars still opens one; 125 seconds shows as 02:05.
		PlayerPrefs.SetInt("lvlStar3", -1);
		PlayerPrefs.SetInt("lvlTimeBest1", 125);
		MenuManager menu = OpenMenu();

		Assert.Equal(new[] { true, true, false, false, false, false, false, false, false, false }, menu.lvlOpen);
		Assert.Same(menu.stars[3], menu.btns[0].transform.FindChild("Image").GetComponent<Image>().sprite);
		Assert.Same(menu.stars[0], menu.btns[1].transform.FindChild("Image").GetComponent<Image>().sprite);
		Assert.Same(menu.LockedLevel, menu.btns[2].GetComponent<Image>().sprite);
		Assert.Equal(0.5f, menu.btns[2].transform.FindChild("Text").GetComponent<Text>().color.a);
		Assert.Equal("Best: 02:05", menu.LvlBestTime[0].text);
		Assert.Equal("", menu.LvlBestTime[1].text);
	}

	[Fact]
	public void FreshStartOpensLevelOneOnlyAndOnlyAnOpenLevelLoads()
	{
		MenuManager menu = OpenMenu();
		Assert.Equal(new[] { true, false, false, false, false, false, false, false, false, false }, menu.lvlOpen);
		// The default of 5 does not come back, so opening the menu stores -1 for level 2.
		Assert.Equal(-1, PlayerPrefs.GetInt("lvlStar2", 5));

		menu.LoadGame(3);
		Scenes.Play(0.02f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("levelCurrent"));

		menu.LoadGame(1);
		Assert.True(menu.loadingText.activeSelf);
		// The load waits, and 0.22 seconds of steps lets it take effect at the end of a frame.
		Scenes.Play(0.22f);
		Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
		Assert.Equal(1, Application.loadedLevel);
	}
}
