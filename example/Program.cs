/*
 * Drives the game from the console, as a player would. It loads the menu, presses a locked and an
 * open level button, and starts level 1's mission. It then frees the old organ with a scalpel hit
 * and holds the new organ in the body zone until the win panel shows, then goes back to the menu.
 * Each action is followed by Scenes.Play so that Engine runs the frames that apply it. ShowMenu
 * and ShowHud print what they find by name in the current scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The host's part: loads the menu, then plays one mission as a player would, printing what the
// player sees.
Scenes.Register();
Engine.LoadScene(0);
Scenes.Play(0.02f);
MenuManager menu = ShowMenu("1. The menu");
// On fresh prefs level 3 is locked, so this press leaves loaded level 0, as MenuTests also
// expects.
menu.LoadGame(3);
Scenes.Play(0.02f);
Console.WriteLine("Pressed level 3: loaded level " + Application.loadedLevel);
menu.LoadGame(1);
// Loading level 1 takes effect only after a delay; MenuTests sees it done after 0.22 seconds of
// steps.
Scenes.Play(0.24f);
Console.WriteLine("Pressed level 1: loaded level " + Application.loadedLevel);

GameManager game = GameObject.Find("GameManager").GetComponent<GameManager>();
ShowHud("2. Before Start", game);
game.StartGameIsPlay();
Scenes.Play(3f);
ShowHud("   After Start and 3 seconds", game);

MissionController mc = GameObject.Find("missionController").GetComponent<MissionController>();
GameObject oldOrgan = mc.org1[0], newOrgan = mc.org2[0];
Rigidbody scalpel = GameObject.Find("Scalpel").GetComponent<Rigidbody>();
scalpel.velocity = new Vector3(0f, 0f, -8f);
oldOrgan.SendMessage("OnCollisionEnter", new Collision { collider = scalpel.GetComponent<Collider>(), relativeVelocity = scalpel.velocity });
Console.WriteLine("3. Scalpel hits the old organ at 8 (maxForce 5): freed " + !oldOrgan.GetComponent<Rigidbody>().isKinematic);
ShowHud("  ", game);

oldOrgan.transform.position = new Vector3(-3f, 0f, 0f);
// Vector3.one * 0.1 lies about 0.17 from the zone at the origin, inside the one-unit reach of
// Scenes.Play; the old organ, 3 units away, is outside it.
newOrgan.transform.position = Vector3.one * 0.1f;
float waited = 0f;
while (!game.panelWin.activeSelf && waited < 10f) {
	Scenes.Play(0.02f);
	waited += 0.02f;
}
Console.WriteLine($"4. New organ in the zone, old one out: win panel {game.panelWin.activeSelf} after {waited:F2} s, stars {PlayerPrefs.GetInt("lvlStar1")}");
ShowHud("  ", game);

game.LoadMenu();
Scenes.Play(0.04f);
ShowMenu("5. Back to the menu");

static MenuManager ShowMenu(string title)
{
	Console.WriteLine(title + " (loaded level " + Application.loadedLevel + ")");
	MenuManager menu = GameObject.Find("MenuManager").GetComponent<MenuManager>();
	for (int i = 0; i < menu.maxLevel; i++) {
		Transform btn = menu.btns[i].transform;
		string state = menu.btns[i].GetComponent<Image>().sprite == menu.LockedLevel ? "locked" : "open";
		Console.WriteLine($"   Level {i + 1}: {state}, {btn.FindChild("Image").GetComponent<Image>().sprite.name} {menu.LvlBestTime[i].text}");
	}
	return menu;
}

static void ShowHud(string title, GameManager game)
{
	Console.WriteLine($"{title} blood {game.bloodLevelText.text}, bleeding {game.bloodLevelDeltaText.text}, {game.gameTimeText.text}, {game.RecordText.text}");
}
