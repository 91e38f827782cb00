// The console host, in the engine's player's place: loads a scene (1 unless given) and plays it with
// the commands read from standard input: wait S, tap NAME, drag NAME TARGET, drag NAME X Y, show NAME.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static void Main (string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float x, y;
			if (words.Length == 0) continue;
			else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], out x)) Host.Run(x);
			else if (words[0] == "tap" && words.Length == 2) Host.Tap(words[1]);
			else if (words[0] == "drag" && words.Length == 3) Host.Drag(words[1], words[2]);
			else if (words[0] == "drag" && words.Length == 4 && float.TryParse(words[2], out x) && float.TryParse(words[3], out y)) Host.Drag(words[1], x, y);
			else if (words[0] == "show" && words.Length == 2) Show(words[1]);
			else Console.WriteLine("unknown command: " + line);
		}
	}

	/// <summary>
	/// Writes the object's position, scale, z rotation, sprite name, alpha and, for a button, whether
	/// it is on.
	/// </summary>
	static void Show (string name)
	{
		GameObject shown = Host.Find(name, false);
		if (shown == null)
		{
			Console.WriteLine("nothing named " + name);
			return;
		}
		Transform t = shown.transform;
		tk2dSprite sprite = shown.GetComponent<tk2dSprite>();
		tk2dButton button = shown.GetComponent<tk2dButton>();
		Console.WriteLine(name + ": position " + Text(t.position) + " scale " + Text(t.localScale)
			+ " rotation " + t.localRotation.eulerAngles.z.ToString("0.##")
			+ (sprite == null ? "" : " sprite \"" + sprite.CurrentSprite.name + "\" alpha " + sprite.color.a.ToString("0.##"))
			+ (button == null ? "" : button.enabled ? " button on" : " button off"));
	}

	static string Text (Vector3 v)
	{
		return "(" + v.x.ToString("0.##") + ", " + v.y.ToString("0.##") + ", " + v.z.ToString("0.##") + ")";
	}
}
