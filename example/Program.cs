// Does Unity's part for the game's scripts: loads the Login, Menu and Main scenes (Scenes.cs),
// runs their frames and passes on a player's typed commands, then prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	private const string Usage = "commands: press NAME, type NAME TEXT, wait SECONDS, quit";

	public static void Main()
	{
		Scenes.Register();
		Host.Start("Login");
		Command("wait 0");
		Console.WriteLine(Usage);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Command(line);
		}
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 3);
		if (words.Length < 2) {
			words = new[] { "help", "" };
		}
		GameObject target = GameObject.Find(words[1]);
		switch (words[0]) {
		case "press":
			if (target != null) {
				UICamera.Touch(target);
			}
			break;
		case "type":
			if (target != null && target.GetComponent<UIInput>() != null) {
				target.GetComponent<UIInput>().text = words.Length > 2 ? words[2] : "";
			}
			break;
		case "wait":
			Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		default:
			Console.WriteLine(Usage);
			return;
		}
		if (words[0] != "wait" && target == null) {
			Console.WriteLine("nothing active is named " + words[1]);
		}
		Host.Run(0.2f);
		PrintScreen();
	}

	private static void PrintScreen()
	{
		Console.WriteLine("== " + Host.Scene + " ==");
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy)) {
			List<string> shown = new List<string>();
			UIImageButton button = o.GetComponent<UIImageButton>();
			UISprite sprite = o.GetComponent<UISprite>();
			UILabel label = o.GetComponent<UILabel>();
			UIInput input = o.GetComponent<UIInput>();
			UISlider slider = o.GetComponent<UISlider>();
			if (button != null) {
				shown.Add("[" + button.normalSprite + (button.isEnabled ? "" : ", disabled") + "]");
			}
			if (sprite != null) {
				shown.Add("<" + sprite.spriteName + ">");
			}
			if (label != null && label.text != "") {
				shown.Add("\"" + label.text.Replace("\n", " ") + "\"");
			}
			if (input != null) {
				shown.Add("input \"" + input.text + "\"");
			}
			if (slider != null) {
				shown.Add("bar " + Math.Round(slider.sliderValue * 100) + "%");
			}
			if (shown.Count > 0) {
				int depth = 0;
				for (Transform t = o.transform.parent; t != null; t = t.parent) {
					depth++;
				}
				Console.WriteLine(new string(' ', 2 * depth) + o.name + " " + string.Join(" ", shown));
			}
		}
		foreach (string drawn in Host.Drawn) {
			Console.WriteLine("drawn: " + drawn);
		}
	}
}
