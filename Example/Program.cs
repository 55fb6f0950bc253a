// The start: does the host's part for the home screen of the character-collecting game. It taps
// the characters, levels up when it can and prints what it sees. The save stays in the stand-in's
// PlayerPrefs, so a second run goes on from the first, with the slots refilled from the time passed.
using System;
using UnityEngine;

HomeScreen home = new HomeScreen();
GemDirector director = home.director;

void Print(string what)
{
	int filled = Array.FindAll(director.gems, g => g.touchOK).Length;
	Console.WriteLine(what + ": exp " + director.goldUi.text + ", level " + director.levelUi.text + ", next " + director.levelUpMadeUi.text
		+ " | saved exp " + PlayerPrefs.GetInt("exp") + ", level " + PlayerPrefs.GetInt("level") + ", gemFlag " + PlayerPrefs.GetInt("gemFlag", 13)
		+ ", totalGold " + PlayerPrefs.GetInt("totalGold") + ", totalHero " + PlayerPrefs.GetInt("totalHero") + " | slots filled " + filled);
}

Console.WriteLine("save: " + Application.persistentDataPath + " (slots filled when saved: " + PlayerPrefs.GetInt("gemFlag", 13) + ")");
home.root.SetActive(true);
Host.Run(1);
Print("start");

foreach (GemGetControl gem in director.gems)
{
	if (!gem.touchOK) continue;
	home.Touch(gem);
	Print("tap " + gem.name);
	if (home.levelButton.onObj.activeSelf)
	{
		home.levelButton.SendMessage("OnClick");
		Print("level up");
	}
}
