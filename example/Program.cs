// Runs Jack Sword from its splash and reads commands, one a line, until the input ends:
//   frames N | tap NAME | hold NAME N | tilt X | background | foreground | show NAME
// Options: --screen WIDTHxHEIGHT (default 720x1280), --prefs FILE (default jacksword.prefs here).
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args)
	{
		int width = 720, height = 1280;
		string prefs = "jacksword.prefs";
		for (int i = 0; i + 1 < args.Length; i += 2)
			if (args[i] == "--screen") {
				string[] size = args[i + 1].Split ('x');
				width = int.Parse (size[0]);
				height = int.Parse (size[1]);
			} else if (args[i] == "--prefs")
				prefs = args[i + 1];
		Scene.Start (width, height, prefs);
		Status ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			switch (words[0]) {
			case "frames":
				Scene.Frames (int.Parse (words[1]));
				break;
			case "tap":
				if (!Scene.Tap (words[1]))
					Console.WriteLine ("no active object " + words[1]);
				break;
			case "hold":
				if (!Scene.Hold (words[1], int.Parse (words[2])))
					Console.WriteLine ("no active object " + words[1]);
				break;
			case "tilt":
				Scene.Tilt (float.Parse (words[1], System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "background":
			case "foreground":
				Scene.Background (words[0] == "background");
				break;
			case "show":
				foreach (string shown in Scene.Show (words[1]))
					Console.WriteLine (shown);
				break;
			default:
				Console.WriteLine ("unknown command " + words[0]);
				break;
			}
			Status ();
		}
	}

	static void Status ()
	{
		Console.WriteLine ("frame " + Host.frameCount + " level " + Host.level + " scene " + GameManager.currentScene + " score " + GameManager.score
			+ " combo " + GameManager.combo + " best " + GameManager.bestScore + " bestCombo " + GameManager.bestCombo
			+ " kills " + GameManager.killCounts + " mute " + GameManager.muteCounter);
	}
}
