// The player, the host's part of the game: it registers the scenes, loads "start" and plays the
// typed commands on the stand-in engine until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	/// <summary>
	/// Printed for any non-empty line that fits no form below, such as wait without exactly one
	/// number or drag without a trailing number.
	/// </summary>
	const string usage = "commands: wait S | click NAME [N] | drag NAME DY | show";

	public static void Main (string[] args) {
		// The flag must be followed by a RuntimePlatform member name, e.g. "--platform Android";
		// Enum.Parse throws on any other name.
		int platform = Array.IndexOf(args, "--platform");
		if (platform >= 0 && platform + 1 < args.Length) {
			Host.platform = Enum.Parse<RuntimePlatform>(args[platform + 1]);
		}
		Host.output = line => Console.WriteLine(number(Time.time) + "  " + line);
		Scenes.register();
		Host.loadFirst("start");
		string input;
		// Stops at end of input or once the game has set Host.quit; redirected input is echoed so
		// a transcript shows each command before its output.
		while (!Host.quit && (input = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected) {
				Console.WriteLine("> " + input);
			}
			command(input.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}
	}

	static void command (string[] words) {
		string verb = words.FirstOrDefault();
		float value = 0;
		// A trailing number is split off only when a name precedes it, so names may hold spaces:
		// "click findEffect (2)" keeps the whole name because "(2)" is no float, while "click
		// level1 2" asks for the second level1.
		bool last = words.Length > 2 && float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		string name = string.Join(" ", words.Skip(1).Take(words.Length - (last ? 2 : 1)));
		if (verb == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			Host.run(value);
		} else if (verb == "click" && words.Length > 1) {
			GameObject go = find(name, last ? (int)value : 1);
			if (go != null) {
				Host.tap(go);
			}
		} else if (verb == "drag" && last) {
			GameObject go = find(name, 1);
			if (go != null) {
				Host.drag(go, value);
			}
		} else if (verb == "show") {
			show();
		} else if (verb != null) {
			Console.WriteLine(usage);
		}
	}

	/// <summary>
	/// The n-th active object of that name in show order.
	/// </summary>
	static GameObject find (string name, int n) {
		// Searches the loaded scenes in load order, skipping anything under an inactive parent; n
		// of 0 or less acts as 1 because Skip ignores a negative count.
		GameObject go = Host.loadedScenes().SelectMany(Host.shown).Select(e => e.go).Where(g => g.name == name).Skip(n - 1).FirstOrDefault();
		if (go == null) {
			Console.WriteLine("no active object " + name);
		}
		return go;
	}

	static void show () {
		foreach (var scene in Host.loadedScenes()) {
			Console.WriteLine("[" + scene.name + "]");
			foreach (var (go, depth) in Host.shown(scene)) {
				// Roots are indented by 2 spaces, their children by 4, and so on.
				Console.WriteLine(new string(' ', 2 * depth + 2) + describe(go));
			}
		}
	}

	// name, sprite, alpha under 1, text, local position, scale when not 1
	static string describe (GameObject go) {
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Image image = go.GetComponent<Image>();
		Text text = go.GetComponent<Text>();
		// Sprite and colour come from the SpriteRenderer first, then the Image, and colour last
		// from the Text; with none of them it stays white, so no alpha is printed.
		Sprite sprite = renderer != null ? renderer.sprite : image != null ? image.sprite : null;
		Color color = renderer != null ? renderer.color : image != null ? image.color : text != null ? text.color : Color.white;
		Vector3 pos = go.transform.localPosition;
		Vector3 scale = go.transform.localScale;
		return go.name
			+ (sprite != null ? "  sprite " + sprite.name : "")
			+ (color.a < 1 ? "  alpha " + number(color.a) : "")
			+ (text != null && text.text != null ? "  text \"" + text.text.Replace("\n", "\\n") + "\"" : "")
			+ "  at (" + number(pos.x) + ", " + number(pos.y) + ")"
			+ (scale.x != 1 || scale.y != 1 ? "  scale (" + number(scale.x) + ", " + number(scale.y) + ")" : "");
	}

	static string number (float value) {
		// At most two decimals, trailing zeros dropped, a dot in any culture: 0.5 gives "0.5",
		// 1.006 gives "1.01", 300 gives "300".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
